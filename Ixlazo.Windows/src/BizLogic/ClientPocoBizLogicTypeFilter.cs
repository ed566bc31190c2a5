using System;
using System.Windows.Forms;
using Ixlazo.BizLogic;
using Ixlazo.Windows.ViewModel;

namespace Ixlazo.Windows.Forms.BizLogic
{
    /// <summary>
    /// クライアント POCO のビジネスロジック型のフィルターを表します。
    /// </summary>
    /// <remarks>
    /// 以下に当てはまるビジネスロジックのみをサポートします。
    /// <list type="bullet">
    /// <item>
    /// <description>
    /// <see cref="PocoBizLogicTypeFilter"/>の条件に当てはまる。
    /// </description>
    /// </item>
    /// <item>
    /// <description>
    /// <see cref="Form"/>の具象クラスまたは派生クラスでない。
    /// </description>
    /// </item>
    /// <item>
    /// <description>
    /// <see cref="UserControl"/>の具象クラスまたは派生クラスでない。
    /// </description>
    /// </item>
    /// <item>
    /// <description>
    /// <see cref="ViewDataBase"/>の具象クラスまたは派生クラスでない。
    /// </description>
    /// </item>
    /// </list>
    /// </remarks>
    public class ClientPocoBizLogicTypeFilter : PocoBizLogicTypeFilter
    {
        #region IBizLogicTypeFilter メンバー

        /// <summary>
        /// ビジネスロジックとしてサポートする型かどうかを取得します。
        /// </summary>
        /// <param name="type">チェック対象の型。</param>
        /// <returns>
        /// <paramref name="type"/> がビジネスロジックとしてサポートできる型であれば true、
        /// そうでなければ false。
        /// </returns>
        public override bool IsSupportedBizLogicType(Type type)
        {
            // The base rules are applied first. Any type assignable to Form, UserControl or
            // ViewDataBase, subclasses included, is then rejected, so screen and view-data classes
            // never qualify as business logic even if they meet the POCO rules.
            return base.IsSupportedBizLogicType(type)
                   && !typeof(Form).IsAssignableFrom(type)
                   && !typeof(UserControl).IsAssignableFrom(type)
                   && !typeof(ViewDataBase).IsAssignableFrom(type);
        }

        #endregion
    }
}
