/*
 * Decides whether a type may be treated as a business logic type by rejecting a fixed set of kinds
 * of type. The single method is virtual, so a derived filter can widen or narrow the test.
 */
using System;
using Microsoft.Practices.Unity;
using Ixlazo.Reflection;
using Ixlazo.Collections;
using Ixlazo.ComponentModel;
using Ixlazo.ServiceModel;

/////////////////////////
// ##sec:Ixlazo.BizLogic.PocoBizLogicTypeFilter
//
namespace Ixlazo.BizLogic
{ // 名前空間

    /// <summary>
    ///  通常のクラスやインターフェースだけをビジネスロジックの型として扱う型フィルタを表します。
    /// </summary>
    public class PocoBizLogicTypeFilter : IBizLogicTypeFilter
    {
        /// <summary>
        ///  <paramref name="type"/>がビジネスロジックの型として対象になるかどうかを示す値が戻ります。
        /// </summary>
        /// <param name="type">判定する対象の型。</param>
        /// <returns>列挙型、例外、コンテナ拡張、サービスコントラクト、WCFプロキシ、ジェネリック型定義のいずれでもなければtrue。そうでなければfalse。</returns>
        public virtual bool IsSupportedBizLogicType(System.Type type)
        {
            // The null check comes first, so none of the later tests receives null.
            // IsAssignableFrom also matches subclasses, so any derived exception or container
            // extension is excluded. An open generic definition such as List<> is rejected, while
            // a closed List<int> passes the last test.
            return
                #region guard clause
                (type != null)
                && !typeof(System.Enum).IsAssignableFrom(type)
                && !typeof(System.Exception).IsAssignableFrom(type)
                && !typeof(UnityContainerExtension).IsAssignableFrom(type)
                && !WcfUtility.IsServiceContractType(type)
                && !WcfUtility.IsWcfProxyType(type)
                && !type.IsGenericTypeDefinition
                #endregion
                ;
        }
    }
}
