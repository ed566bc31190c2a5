/*
 * Unity container extension base class for the event framework. When the extension is added to a
 * container, Initialize logs the extension, registers the event process manager, the process-info
 * manager and the progress-info manager as single shared instances per container, and registers
 * the progress manager so each resolve gets a new one. It then calls the abstract Setup, where a
 * derived class registers its named event processes and progress sets with the two protected
 * helpers. The helpers need Container, so they only work from Setup or later.
 */
using Microsoft.Practices.Unity;
using Ixlazo.Logging;
using Ixlazo.Unity;

namespace Ixlazo.Windows.Forms.Events.Extensions
{
    /// <summary>
    /// イベント処理機能を提供する、Unity拡張の基底クラスです。
    /// </summary>
    /// <remarks>
    /// イベント処理の管理クラスを登録した後、<see cref="Setup"/>で
    /// イベント処理コンポーネント、イベント処理、進捗情報セットを登録します。
    /// </remarks>
    public abstract class EventProcessExtension : UnityContainerExtension
    {
        #region 定数

        /// <summary>開始時の進捗情報のプロパティ名です。</summary>
        protected const string ProgressInfoPropStart = "Start";

        /// <summary>入力値検証の進捗情報のプロパティ名です。</summary>
        protected const string ProgressInfoPropViewDataValidation = "ViewDataValidation";

        /// <summary>要求データ生成の進捗情報のプロパティ名です。</summary>
        protected const string ProgressInfoPropRequestDataBuild = "RequestDataBuild";

        /// <summary>ビジネスロジック実行の進捗情報のプロパティ名です。</summary>
        protected const string ProgressInfoPropBizLogicExecution = "BizLogicExecution";

        /// <summary>応答データ反映の進捗情報のプロパティ名です。</summary>
        protected const string ProgressInfoPropResponseDataReflection = "ResponseDataReflection";

        /// <summary>完了時の進捗情報のプロパティ名です。</summary>
        protected const string ProgressInfoPropCompletion = "Completion";

        #endregion

        /// <summary>
        /// ロガー。
        /// </summary>
        private static readonly ILogger _log = LogManager.GetLogger();

        #region 機能拡張の初期化

        /// <summary>
        /// <see cref="IUnityContainer"/> を拡張するとき限定で動作する初期化処理を実行します。
        /// </summary>
        protected override void Initialize()
        {
            // ログを出力する。
            UnityContainerExtensionUtility.LogMessage(_log, this.GetType(), this.Container);

            // 管理クラスを登録する。
            this.Container.RegisterType<EventProcessManager>(new ContainerControlledLifetimeManager());
            // One shared EventProcessInfoManager per container. Its [Dependency] Container
            // property is filled on resolve, and it resolves IEventProcess by name, with null or
            // empty falling back to "Default".
            this.Container.RegisterType<IEventProcessInfoManager, EventProcessInfoManager>(
                new ContainerControlledLifetimeManager());
            // Shared singleton, so every caller resolving IEventProcProgressInfoManager from this
            // container gets the same instance.
            this.Container.RegisterType<IEventProcProgressInfoManager, EventProcProgressInfoManager>(
                new ContainerControlledLifetimeManager());
            // Transient: each EventProcessContext gets its own progress state.
            this.Container.RegisterType<IEventProcProgressManager, EventProcProgressManager>();

            // 初期化処理を行う。
            this.Setup();
        }

        /// <summary>
        /// イベント処理コンポーネント、イベント処理、進捗情報セットを登録します。
        /// </summary>
        protected abstract void Setup();

        #endregion

        #region 登録メソッド

        /// <summary>
        /// イベント処理を登録します。
        /// </summary>
        /// <typeparam name="TEventProcess">イベント処理の型です。</typeparam>
        /// <param name="name">イベント処理名です。</param>
        protected void RegisterEventProcess<TEventProcess>(string name)
            where TEventProcess : IEventProcess
        {
            // The name is the Unity registration name. GetEventProcess resolves it, and
            // EventProcessNames lists it. Because the lifetime is per container, one instance per
            // name serves every run, so any state it keeps is shared between runs.
            this.Container.RegisterType<IEventProcess, TEventProcess>(
                name, new ContainerControlledLifetimeManager());
        }

        /// <summary>
        /// 進捗情報セットを登録します。
        /// </summary>
        /// <param name="name">進捗情報セット名です。</param>
        /// <param name="infos">
        /// <see cref="EventProcProgressInfo"/>のプロパティ名(ProgressInfoProp*)と進捗情報の組です。
        /// </param>
        protected void RegisterEventProgressSet(string name, params PropertyValueMapping<ProgressInfo>[] infos)
        {
            // Each mapping becomes a property injection, so the steps left out stay null.
            InjectionMember[] injectionMembers = new InjectionMember[infos.Length];
            // One injection member per mapping. With no mappings the array is empty and every
            // progress property keeps its default.
            for (int i = 0; i < infos.Length; i++)
            {
                // Unity sets the property with this name on EventProcProgressInfo to Value when
                // the instance is built. For example, the mapping (ProgressInfoPropStart, p) sets
                // Start to p.
                injectionMembers[i] = new InjectionProperty(infos[i].PropertyName, infos[i].Value);
            }

            // Registered under the set name as a container singleton, so the object is built with
            // these values on first resolve and then reused.
            this.Container.RegisterType<EventProcProgressInfo, EventProcProgressInfo>(
                name, new ContainerControlledLifetimeManager(), injectionMembers);
        }

        #endregion
    }
}
