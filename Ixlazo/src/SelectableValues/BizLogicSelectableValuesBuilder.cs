using Microsoft.Practices.Unity;
using Ixlazo.BizLogic;
using Ixlazo.Properties;

namespace Ixlazo.SelectableValues {
    /// <summary>
    /// <see cref="SelectableValue" /> のコレクションを作成するメソッドを持つクラス <see cref="ISelectableValuesBuilder"/> を
    /// <see cref="BizLogicInfo"/> に登録されているビジネスロジックに委譲するビルダクラスです。
    /// </summary>
    /// <seealso cref="ISelectableValuesBuilder"/>
    /// <seealso cref="BizLogicManager"/>
    public class BizLogicSelectableValuesBuilder : ISelectableValuesBuilder {

        /// <summary>
        /// アプリケーションのルートとなる <see cref="IUnityContainer" /> の
        /// インスタンスを取得または設定します。
        /// </summary>
        /// <remarks>
        /// <para>
        /// このプロパティは、 DI コンテナによって設定されます。DI 対象のプロパティ設定を
        /// サポートしている DI コンテナの場合に有効となります。
        /// </para>
        /// 利用者は、 <see cref="Container"/> プロパティで設定された DI コンテナから、
        /// <see cref="IBizLogicExecutor"/> や <see cref="BizLogicManager"/> の
        /// インスタンスを取得して、ビジネスロジックを実行することができます。
        /// </remarks>
        [Dependency]
        public IUnityContainer Container {
            get;
            set;
        }

        /// <summary>
        /// ビジネスロジックの実行に必要な情報が格納されている
        /// <see cref="BizLogicInfo"/> のインスタンスを取得または設定します。
        /// </summary>
        public BizLogicInfo BizLogicInfo {
            get;
            set;
        }


        #region ISelectableValuesBuilder メンバ

        /// <summary>
        /// <see cref="SelectableValue" /> のコレクションである
        /// <see cref="System.Collections.Generic.IList{SelectableValue}" />
        /// のインスタンスを作成します。
        /// </summary>
        /// <returns>作成した
        /// <see cref="System.Collections.Generic.IList{SelectableValue}" />
        /// のインスタンス。</returns>
        /// <remarks>
        /// <para>
        /// 作成処理を委譲するビジネスロジックには、
        /// <see cref="System.Collections.Generic.IList{SelectableValue}" />
        /// 型を返すビジネスロジックを登録する必要があります。
        /// </para>
        /// </remarks>
        /// <exception cref="System.InvalidOperationException">
        /// <para>
        /// 委譲するビジネスロジックの実行に失敗した場合にスローされます。
        /// </para>
        /// <para>
        /// 次の場合に、<see cref="System.InvalidOperationException"/> がスローされます。
        /// <list type="unordered">
        /// <item>ビジネスロジックを実行するための
        /// <see cref="IBizLogicExecutor"/> が見つからない場合
        /// <see cref="BizLogicInfo.ExecutorName"/> プロパティが
        /// 登録されていないかもしれません。</item>
        /// <item>
        /// 委譲するビジネスロジックの実行結果が、
        /// <see cref="System.Collections.Generic.IList{SelectableValue}" />
        /// 型ではない場合
        /// </item>
        /// </list>
        /// </para>
        /// </exception>
        public virtual System.Collections.Generic.IList<SelectableValue> CreateSelectableValues() {
            // The input is always null, so the registered business logic must build its list
            // without any input. This call throws InvalidOperationException when no executor is
            // registered under BizLogicInfo.ExecutorName.
            object result = BizLogicManager.ExecuteBizLogic(this.Container, this.BizLogicInfo, null);
            return ToSelectableValues(result);
        }

        #endregion

        /// <summary>
        /// 委譲したビジネスロジックの実行結果を
        /// <see cref="System.Collections.Generic.IList{SelectableValue}" />
        /// に変換して返します。
        /// </summary>
        /// <param name="bizLogicResult">
        /// 委譲したビジネスロジックの実行結果。</param>
        /// <returns>
        /// <see cref="System.Collections.Generic.IList{SelectableValue}" />
        /// のインスタンス。</returns>
        /// <exception cref="System.InvalidOperationException">
        /// 実行結果の型が、
        /// <see cref="System.Collections.Generic.IList{SelectableValue}" />
        /// 型ではない場合、スローされます。</exception>
        protected virtual System.Collections.Generic.IList<SelectableValue> ToSelectableValues(object bizLogicResult) {
            // Any implementation of IList<SelectableValue> is accepted as is. Other list types,
            // arrays of other element types and null all fall through to the exception.
            System.Collections.Generic.IList<SelectableValue> selectableValues = bizLogicResult as System.Collections.Generic.IList<SelectableValue>;
            if (selectableValues == null) {
                // The message names the expected type and the BizLogicInfo, so the misconfigured
                // logic can be identified.
                throw new System.InvalidOperationException(
                    MessageResources.ErrorSelectableValuesInvalidBizLogicResult.GetMessage(
                        typeof(System.Collections.Generic.IList<SelectableValue>),
                        this.BizLogicInfo));
            }
            return selectableValues;
        }
    }
}
