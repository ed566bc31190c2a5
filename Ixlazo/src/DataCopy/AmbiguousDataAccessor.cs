namespace Ixlazo.DataCopy
{
    /// <summary>
    /// 値が null のため構造を決められないデータ（複合型やリストの null など）にアクセスするためのクラスです。
    /// </summary>
    /// <remarks>
    /// キーを持たず、データ型は <see cref="DataAccessDataType.Ambiguous"/> です。
    /// コピー戦略は相手側のデータ型に合わせてコピー方法を選びます。
    /// </remarks>
    public class AmbiguousDataAccessor : SimpleDataAccessor
    {
        /// <summary>
        /// インスタンスを初期化します。
        /// </summary>
        /// <param name="target">対象となる値。通常は null。</param>
        public AmbiguousDataAccessor(object target)
            : base(target)
        {
        }

        /// <summary>
        /// データ型を取得します。
        /// </summary>
        /// <remarks>常に <see cref="DataAccessDataType.Ambiguous"/>。</remarks>
        public override DataAccessDataType DataType
        {
            get { return DataAccessDataType.Ambiguous; }
        }
    }
}
