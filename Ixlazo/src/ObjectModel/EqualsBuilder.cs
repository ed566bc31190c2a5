namespace Ixlazo.ObjectModel
{
    /// <summary>
    /// <see cref="object.Equals(object)"/> 処理の等価性判定向けのユーティリティクラスです。
    /// </summary>
    public class EqualsBuilder
    {
        /// <summary>
        /// 値が等しかったら true、値が異なったら false を取得します。
        /// </summary>
        public bool IsEqual { get; private set; }

        /// <summary>
        /// EqualsBuilder のインスタンスを初期化します。
        /// </summary>
        /// <param name="target1">等価性判定対象1。</param>
        /// <param name="target2">等価性判定対象2。</param>
        public EqualsBuilder(object target1, object target2)
            : this(target1, target2, true)
        {
        }

        /// <summary>
        /// EqualsBuilder のインスタンスを初期化します。
        /// </summary>
        /// <param name="target1">等価性判定対象1。</param>
        /// <param name="target2">等価性判定対象2。</param>
        /// <param name="baseIsEqual">初期状態の値。</param>
        public EqualsBuilder(object target1, object target2, bool baseIsEqual)
        {
            // Passing false as baseIsEqual gives a result that stays false whatever is appended.
            this.IsEqual = baseIsEqual;
            System.Type type1 = target1 == null ? null : target1.GetType();
            System.Type type2 = target2 == null ? null : target2.GetType();
            // The runtime types are compared first, so objects of different types are never equal,
            // for example a base instance and a derived one. Two nulls count as equal.
            this.Append(type1, type2);
        }

        /// <summary>
        /// 値の比較を行います。
        /// 値が異なっていた場合には、インスタンスの値を false にします。
        /// </summary>
        /// <typeparam name="T">値の型。</typeparam>
        /// <param name="value1">値1。</param>
        /// <param name="value2">値2。</param>
        public void Append<T>(T value1, T value2)
        {
            // Null equals only null. A non-null value is compared with its own Equals, so the
            // result depends on which argument comes first.
            if (value1 == null)
            {
                if (value2 != null)
                {
                    this.SetNotEqual();
                }
                return;
            }

            if (value2 == null
                || !value1.Equals(value2))
            {
                // The result can only move from true to false; once false, later Append calls
                // never restore it.
                this.SetNotEqual();
            }
        }

        /// <summary>
        /// インスタンスの値を false にします。
        /// </summary>
        private void SetNotEqual()
        {
            this.IsEqual = false;
        }
    }
}
