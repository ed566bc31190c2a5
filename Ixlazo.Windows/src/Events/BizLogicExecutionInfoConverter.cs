/*
 * Configures InstantiableConverter to convert BizLogicExecutionInfo, describing it by the single
 * property name "BizLogic" and a constructor taking one object.
 */
using System;
using Ixlazo.BizLogic;
using Ixlazo.ComponentModel;
using Ixlazo.Unity;
using Ixlazo.Windows.Forms.Properties;

namespace Ixlazo.Windows.Forms.Events
{
    /// <summary>
    /// <see cref="BizLogicExecutionInfo"/>の型コンバータです。
    /// </summary>
    public class BizLogicExecutionInfoConverter : InstantiableConverter
    {
        #region プロパティ・メソッド

        /// <summary>
        /// 変換先のクラスの型を取得します。
        /// </summary>
        protected override Type TargetType
        {
            get { return typeof(BizLogicExecutionInfo); }
        }

        /// <summary>
        /// プロパティ名一覧を生成します。
        /// </summary>
        /// <returns>プロパティ名一覧を返します。</returns>
        protected override string[] CreatePropertyNames()
        {
            // Single-entry list, the same length as the constructor parameter type array below.
            return new[] { "BizLogic" };
        }

        /// <summary>
        /// コンストラクタに指定するパラメタの型の配列を生成します。
        /// </summary>
        /// <returns>型の配列を返します。</returns>
        protected override Type[] CreateConstructorParameterTypes()
        {
            // The one constructor parameter is typed object, so any value can be supplied for it.
            return new[] { typeof(object) };
        }

        #endregion
    }
}
