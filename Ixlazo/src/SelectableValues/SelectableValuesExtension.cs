/*
 * Registers SelectableValuesManager and ISelectableValuesInfoManager as singletons when the
 * extension is added to a Unity container, then calls the virtual Setup. A subclass overrides
 * Setup and calls the Register helpers to map category names to value builders. Each helper sends
 * a concrete builder type and its property injections to RegisterBuilder. RegisterBuilder
 * registers the builder as ISelectableValuesBuilder under the category name, with one instance per
 * category in each container.
 */
using System;
using System.Collections.Generic;

using Microsoft.Practices.Unity;

using Ixlazo.BizLogic;
using Ixlazo.Logging;
using Ixlazo.Unity;

namespace Ixlazo.SelectableValues
{
    /// <summary>
    /// SelectableValuesManager機能を提供する、Unity拡張クラスです。
    /// </summary>
    public class SelectableValuesExtension : UnityContainerExtension
    {
        /// <summary>
        /// ロガー。
        /// </summary>
        private static readonly ILogger _log = LogManager.GetLogger();

        /// <summary>
        /// <see cref="IUnityContainer"/> を拡張するとき限定で動作する初期化処理を実行します。
        /// </summary>
        protected override void Initialize()
        {
            // ログを出力する。
            UnityContainerExtensionUtility.LogMessage(_log, this.GetType(), this.Container);

            // SelectableValuesManager を登録する。
            this.Container.RegisterType<SelectableValuesManager>(new ContainerControlledLifetimeManager());
            // Setup runs after these two registrations, so an override can already resolve the
            // manager types.
            this.Container.RegisterType<ISelectableValuesInfoManager, SelectableValuesInfoManager>(new ContainerControlledLifetimeManager());
            
            // 初期化処理を行う。
            this.Setup();
        }

        /// <summary>
        /// 初期化処理を実行します。継承したクラスでオーバーライドして使用してください。
        /// </summary>
        protected virtual void Setup()
        {
        }

        /// <summary>
        /// enumから、SelectableValuesの値を取得するビルダを登録します。
        /// </summary>
        /// <param name="categoryName">カテゴリ名。</param>
        /// <param name="enumType">enumの型。</param>
        protected void RegisterFromEnum(string categoryName, Type enumType)
        {
            // The Type is wrapped in InjectionParameter<Type> so Unity injects the Type object
            // itself; a bare Type given to InjectionProperty would be read as a request to resolve
            // that type.
            this.RegisterBuilder<EnumSelectableValuesBuilder>(categoryName,
                new InjectionProperty("EnumType", new InjectionParameter<Type>(enumType))
                );
        }

        /// <summary>
        /// DBから、SelectableValuesの値を取得するビルダを登録します。
        /// </summary>
        /// <param name="categoryName">カテゴリ名。</param>
        /// <param name="sql">ValueとTextの列名を持つSQL文。</param>
        protected void RegisterFromDatabase(string categoryName, string sql)
        {
            // ResolvedParameter<IUnityContainer> injects the container that builds the builder,
            // and the SQL string is injected as a literal value.
            this.RegisterBuilder<DatabaseSelectableValuesBuilder>(categoryName,
                new InjectionProperty("Container", new ResolvedParameter<IUnityContainer>()),
                new InjectionProperty("Sql", sql)
                );
        }

        /// <summary>
        /// 検索系のビジネスロジックから、SelectableValuesの値を取得するビルダを登録します。
        /// </summary>
        /// <param name="categoryName">カテゴリ名。</param>
        /// <param name="info">ビジネスロジック情報。</param>
        protected void RegisterFromBizLogic(string categoryName, BizLogicInfo info)
        {
            // The given BizLogicInfo instance is injected as is, together with the resolving
            // container.
            this.RegisterBuilder<BizLogicSelectableValuesBuilder>(categoryName,
                new InjectionProperty("Container", new ResolvedParameter<IUnityContainer>()),
                new InjectionProperty("BizLogicInfo", info)
                );
        }

        /// <summary>
        /// 定義済みのSelectableValuesの値を取得するビルダを登録します。
        /// </summary>
        /// <param name="categoryName">カテゴリ名。</param>
        /// <param name="selectableValues">SelectableValuesのリスト。</param>
        protected void Register(string categoryName, IList<SelectableValue> selectableValues)
        {
            // The list instance passed in is injected itself, so changes made to it later are
            // visible to the builder.
            this.RegisterBuilder<DefinedSelectableValuesBuilder>(categoryName,
                new InjectionProperty("SelectableValues", selectableValues)
                );
        }

        /// <summary>
        /// SelectableValuesの値を返すビルダを登録します。
        /// </summary>
        /// <param name="categoryName">カテゴリ名。</param>
        /// <param name="injectionMembers">インジェクション メンバ コレクション。</param>
        protected void RegisterBuilder<TBuilder>(string categoryName, params InjectionMember[] injectionMembers) where TBuilder : ISelectableValuesBuilder
        {
            // The category name is the registration name. The lifetime manager keeps the first
            // builder created for each category, and the injections are applied when that instance
            // is built.
            this.Container.RegisterType<ISelectableValuesBuilder, TBuilder>(categoryName, new ContainerControlledLifetimeManager(), injectionMembers);
        }
    }
}
