using System.Collections.Generic;
using Microsoft.Practices.Unity;
using Ixlazo.Properties;
using Ixlazo.Unity;
using Ixlazo.Text;
using Ixlazo.Collections;

namespace Ixlazo.BizLogic {

    /// <summary>
    /// ビジネスロジックを実行するための
    /// <see cref="IBizLogicExecutor"/> のサービスメソッドを持つクラスです。
    /// </summary>
    public class BizLogicManager {

        /// <summary>
        /// <paramref name="container"/> に登録されている <see cref="BizLogicManager"/> を取得します。
        /// </summary>
        /// <param name="container">アプリケーションコンテナ</param>
        /// <returns>
        /// 取得した <see cref="BizLogicManager"/>。
        /// </returns>
        /// <exception cref="System.ArgumentException">
        /// アプリケーションコンテナ以外のコンテナが指定された場合にスローされます。
        /// </exception>
        /// <exception cref="System.InvalidOperationException">
        /// <see cref="BizLogicManager"/>が<paramref name="container"/>に登録されていない場合にスローされます。
        /// </exception>
        /// <seealso cref="Ixlazo.Unity"/>
        public static BizLogicManager GetManager(IUnityContainer container) {
            ArgumentChecker.CheckNotNull("container", container);
            // Only the application container may be used. Other container kinds are rejected
            // before any resolution is attempted.
            UnityContainerType containerType = UnityContainerUtility.GetContainerType(container);
            if (containerType != UnityContainerType.Application) {
                throw new System.ArgumentException(
                    MessageResources.ErrorUnityInvalidApplicationContainer
                        .GetMessage(containerType), "container");
            }
            try {
                // A Unity resolution failure is rethrown as InvalidOperationException with the
                // container type and name, keeping the original as the inner exception.
                return container.Resolve<BizLogicManager>();
            } catch (ResolutionFailedException e) {
                throw new System.InvalidOperationException(
                    MessageResources.ErrorBizLogicExtensionSetupFailed
                        .GetMessage(
                            typeof(BizLogicManager),
                            null,
                            UnityContainerUtility.GetContainerType(container),
                            UnityContainerUtility.GetContainerName(container)),
                    e);
            }
        }

        /// <summary>
        /// ビジネスロジックのサービスメソッドを取得します。
        /// </summary>
        /// <typeparam name="TBizLogic">取得したいビジネスロジックの型。</typeparam>
        /// <param name="container">アプリケーションコンテナ。</param>
        /// <param name="executorName">ビジネスロジックのサービスメソッドに対する DI キー。
        /// </param>
        /// <param name="bizLogicName">ビジネスロジックのサービスメソッドの名称。
        /// </param>
        /// <returns>取得したビジネスロジックのサービスメソッド。</returns>
        /// <exception cref="System.ArgumentException">
        /// <para>次の場合にスローされます。</para>
        /// <list type="unordered">
        /// <item>指定したキーにビジネスロジックのサービスメソッドがの登録がない場合。</item>
        /// <item>指定した型で取得できない場合。</item>
        /// </list>
        /// </exception>
        /// <seealso cref="IBizLogicExecutor.InfoManager"/>
        /// <seealso cref="IBizLogicInfoManager.GetBizLogic"/>
        public static TBizLogic GetBizLogic<TBizLogic>(
            IUnityContainer container,
            string executorName,
            string bizLogicName) {
            // Each call resolves the manager from the container again; nothing is cached here.
            BizLogicManager manager = GetManager(container);
            IBizLogicExecutor executor = manager.GetExecutor(executorName);
            return executor.InfoManager.GetBizLogic<TBizLogic>(bizLogicName);
        }

        /// <summary>
        /// ビジネスロジックのサービスメソッドを取得します。
        /// </summary>
        /// <typeparam name="TBizLogic">取得したいビジネスロジックの型。</typeparam>
        /// <param name="container">アプリケーションコンテナ。</param>
        /// <param name="bizLogicName">ビジネスロジックのサービスメソッドの名称。
        /// </param>
        /// <returns>取得したビジネスロジックのサービスメソッド。</returns>
        /// <exception cref="System.ArgumentException">
        /// <para>次の場合にスローされます。</para>
        /// <list type="unordered">
        /// <item>指定したキーにビジネスロジックのサービスメソッドがの登録がない場合。</item>
        /// <item>指定した型で取得できない場合。</item>
        /// </list>
        /// </exception>
        /// <seealso cref="DefaultExecutorName"/>
        /// <seealso cref="IBizLogicExecutor.InfoManager"/>
        /// <seealso cref="IBizLogicInfoManager.GetBizLogic"/>
        public static TBizLogic GetBizLogic<TBizLogic>(
            IUnityContainer container,
            string bizLogicName) {
            BizLogicManager manager = GetManager(container);
            // Without an explicit executor name, DefaultExecutorName is used, which is
            // "ClientBizLogic" unless it has been changed.
            IBizLogicExecutor executor = manager.GetExecutor(manager.DefaultExecutorName);
            return executor.InfoManager.GetBizLogic<TBizLogic>(bizLogicName);
        }

        /// <summary>
        /// ビジネスロジックを実行する <see cref="IBizLogicExecutor" /> を取得します。
        /// </summary>
        /// <param name="container">アプリケーションコンテナ。</param>
        /// <param name="executorName">ビジネスロジックのサービスメソッドに対する DI キー。
        /// </param>
        /// <returns>ビジネスロジックを実行する <see cref="IBizLogicExecutor" />。</returns>
        /// <exception cref="System.InvalidOperationException">
        /// <para>次の場合にスローされます。</para>
        /// <list type="unordered">
        /// <item><paramref name="executorName"/> で指定したキーがアプリケーションコンテナに
        /// 登録されていない場合。</item>
        /// <item><see cref="IBizLogicExecutor"/> を継承していないクラスが指定された場合。</item>
        /// </list>
        /// </exception>
        /// <seealso cref="ExecutorNames"/>
        public static IBizLogicExecutor GetExecutor(IUnityContainer container, string executorName) {
            BizLogicManager manager = GetManager(container);
            return manager.GetExecutor(executorName);
        }

        /// <summary>
        /// ビジネスロジックを実行します。
        /// </summary>
        /// <param name="container">アプリケーションコンテナ。</param>
        /// <param name="info">
        /// <see cref="IBizLogicInfoManager"/>から取得した、ビジネスロジックの実行に必要な情報。
        /// </param>
        /// <param name="input">ビジネスロジックへの入力値。</param>
        /// <returns>ビジネスロジックの実行結果。</returns>
        /// <exception cref="System.InvalidOperationException">
        /// <para>
        /// <see cref="IBizLogicExecutor.ExecuteBizLogic"/> に <paramref name="info" /> が示す
        /// BizLogicExecutor が挿入されていかった場合にスローされます。
        /// </para>
        /// </exception>
        public static object ExecuteBizLogic(IUnityContainer container, BizLogicInfo info, object input) {
            // info must not be null, because its ExecutorName is read before any check.
            IBizLogicExecutor executor = GetExecutor(container, info.ExecutorName);
            return executor.ExecuteBizLogic(info, input);
        }


        #region プロパティ

        /// <summary>
        /// BizLogicManager に注入された <see cref="IUnityContainer" /> を取得または設定します。
        /// </summary>
        [Dependency]
        public IUnityContainer Container {
            get;
            set;
        }

        /// <summary>
        /// BizLogicExecutor の明示的な指定が無い場合に使われるキー。
        /// </summary>
        public string DefaultExecutorName {
            get;
            set;
        }

        /// <summary>
        /// コンテナに登録されている <see cref="IBizLogicExecutor"/> のキー一覧。
        /// </summary>
        /// <seealso cref="GetExecutor"/>
        public virtual IEnumerable<string> ExecutorNames {
            get {
                // Every key registered for IBizLogicExecutor in the injected container is
                // collected and returned sorted.
                IEnumerable<string> names = UnityContainerUtility.GetAllKeys(this.Container, typeof(IBizLogicExecutor));
                names = EnumerableUtility.Sort(names);
                return names;
            }
        }

        #endregion

        /// <summary>
        /// <see cref="BizLogicManager" /> のインスタンスを初期化します。
        /// </summary>
        public BizLogicManager() {
            // This default applies whenever the two-argument GetBizLogic overload is used.
            DefaultExecutorName = "ClientBizLogic";
        }

        /// <summary>
        /// 指定されたキーの <see cref="IBizLogicExecutor" /> を取得します。
        /// </summary>
        /// <param name="executorName">ビジネスロジックのサービスメソッドに対する DI キー。</param>
        /// <returns>指定されたキーの <see cref="IBizLogicExecutor" />。</returns>
        /// <exception cref="System.InvalidOperationException">
        /// <para>
        /// 次の場合にスローされます。
        /// <list type="unordered">
        /// <item><paramref name="executorName"/> で指定したキーがアプリケーションコンテナに
        /// 登録されていない場合。</item>
        /// <item><see cref="IBizLogicExecutor"/> を継承していないクラスが指定された場合。</item>
        /// </list>
        /// </para>
        /// </exception>
        public virtual IBizLogicExecutor GetExecutor(string executorName) {
            // Resolution goes through the injected Container, not the container that was passed to
            // the static helpers.
            return UnityContainerUtility.Resolve<IBizLogicExecutor>(this.Container, executorName);
        }
    }
}
