using System;
using Ixlazo.ComponentModel;

namespace Ixlazo.Windows.Forms.Events
{
    /// <summary>
    /// <see cref="ViewDataValidationInfo"/>の型コンバータです。
    /// </summary>
    public class ViewDataValidationInfoConverter : InstantiableConverter
    {
        #region プロパティ・メソッド

        /// <summary>
        /// 変換先のクラスの型を取得します。
        /// </summary>
        protected override Type TargetType
        {
            get { return typeof(ViewDataValidationInfo); }
        }

        /// <summary>
        /// プロパティ名一覧を生成します。
        /// </summary>
        /// <returns>プロパティ名一覧を返します。</returns>
        protected override string[] CreatePropertyNames()
        {
            // Keep this consistent with the constructor parameter types below: one name, Ruleset,
            // with one string parameter.
            return new[] { "Ruleset" };
        }

        /// <summary>
        /// コンストラクタに指定するパラメタの型の配列を生成します。
        /// </summary>
        /// <returns>型の配列を返します。</returns>
        protected override Type[] CreateConstructorParameterTypes()
        {
            // The ruleset is passed to the constructor as a string.
            return new[] { typeof(string) };
        }

        #endregion
    }
}
