/*
 * Configures a Unity container with the default event-processing setup in which the form receives
 * delegated work. It registers one implementation per processing-stage interface, a process named
 * "Default" of type EventProcess, and three named progress sets. Setup runs these three steps in a
 * fixed order, each a virtual method, so a subclass can replace one step and keep the others.
 * Component registrations are unnamed and use ContainerControlledLifetimeManager, so each
 * interface resolves to a single shared instance within that container.
 */
using Microsoft.Practices.Unity;
using Ixlazo.Unity;
using Ixlazo.Unity.Extensions;
using Ixlazo.Windows.Forms.Events.ProcessComponents;

namespace Ixlazo.Windows.Forms.Events.Extensions
{
    /// <summary>
    /// イベント処理機能の拡張を提供する型で、
    /// フォームが委譲先となるフレームワークのデフォルト動作を定義するクラスです。
    /// </summary>
    public class DelegateToFormEventProcessExtension : EventProcessExtension
    {
        #region 機能拡張の初期化

        /// <summary>
        /// 初期化を行います。
        /// </summary>
        protected override void Setup()
        {
            // Order is components, then processes, then progress sets; an override of Setup that
            // skips a step leaves that part unregistered.
            SetupEventProcessComponents();
            SetupEventProcesses();
            SetupEventProgressSets();
        }

        #endregion

        #region イベント処理コンポーネントのセットアップ

        /// <summary>
        /// イベント処理コンポーネントのセットアップを行います。
        /// </summary>
        protected virtual void SetupEventProcessComponents()
        {
            // 開始要求の処理
            Container.RegisterType<IEventProcCompStartHandler, EmptyStartHandler>(
                new ContainerControlledLifetimeManager());

            // フォームのロック
            Container.RegisterType<IEventProcCompFormLocker, DelegateToFormFormLocker>(
                new ContainerControlledLifetimeManager());

            // 要求データの構築
            Container.RegisterType<IEventProcCompRequestDataBuilder, DefaultRequestDataBuilder>(
                new ContainerControlledLifetimeManager());

            // 入力チェック処理
            Container.RegisterType<IEventProcCompViewDataValidator, EmptyViewDataValidator>(
                new ContainerControlledLifetimeManager());

            // ビジネスロジックの実行
            Container.RegisterType<IEventProcCompBizLogicExecuter, DefaultBizLogicExecuter>(
                new ContainerControlledLifetimeManager());

            // 応答データの反映
            Container.RegisterType<IEventProcCompResponseDataReflector, DefaultResponseDataReflector>(
                new ContainerControlledLifetimeManager());

            // エラー処理
            Container.RegisterType<IEventProcCompErrorHandler, DefaultErrorHandler>(
                new ContainerControlledLifetimeManager());

            // 完了した場合の処理
            Container.RegisterType<IEventProcCompCompletionHandler, DelegateToFormCompletionHandler>(
                new ContainerControlledLifetimeManager());

            // 進捗状態の変化に対する処理
            Container.RegisterType<IEventProcCompProgressChangedHandler, DelegateToFormProgressChangedHandler>(
                new ContainerControlledLifetimeManager());
        }

        #endregion

        #region イベント処理のセットアップ

        /// <summary>
        /// イベント処理のセットアップを行います。
        /// </summary>
        protected virtual void SetupEventProcesses()
        {
            // Registers the EventProcess type under the name "Default" through the base class's
            // RegisterEventProcess.
            RegisterEventProcess<EventProcess>("Default");
        }

        #endregion

        #region 進捗情報セットのセットアップ

        /// <summary>
        /// 進捗情報セットのセットアップを行います。
        /// </summary>
        protected virtual void SetupEventProgressSets()
        {
            // In the "Default" set each stage's first value equals the previous stage's second
            // (10–20, 20–30, 30–90, 90–100). Only the business-logic stage uses the four-argument
            // form. Start and Completion take a single value, 0 and 100.
            RegisterEventProgressSet(
                "Default",
                new PropertyValueMapping<ProgressInfo>(
                    ProgressInfoPropStart,
                    new ProgressInfo(0)),
                new PropertyValueMapping<ProgressInfo>(
                    ProgressInfoPropViewDataValidation,
                    new ProgressInfo(10, 20)),
                new PropertyValueMapping<ProgressInfo>(
                    ProgressInfoPropRequestDataBuild,
                    new ProgressInfo(20, 30)),
                new PropertyValueMapping<ProgressInfo>(
                    ProgressInfoPropBizLogicExecution,
                    new ProgressInfo(30, 90, 1, 100)),
                new PropertyValueMapping<ProgressInfo>(
                    ProgressInfoPropResponseDataReflection,
                    new ProgressInfo(90, 100)),
                new PropertyValueMapping<ProgressInfo>(
                    ProgressInfoPropCompletion,
                    new ProgressInfo(100)));

            // The "Nothing" set maps only Start and Completion, leaving validation, request
            // building, business logic and response reflection without an entry.
            RegisterEventProgressSet(
                "Nothing",
                new PropertyValueMapping<ProgressInfo>(
                    ProgressInfoPropStart,
                    new ProgressInfo(0)),
                new PropertyValueMapping<ProgressInfo>(
                    ProgressInfoPropCompletion,
                    new ProgressInfo(100)));

            // The "BizLogicOnly" set gives the business-logic stage the whole 0 to 100 span
            // instead of 30 to 90.
            RegisterEventProgressSet(
                "BizLogicOnly",
                new PropertyValueMapping<ProgressInfo>(
                    ProgressInfoPropStart,
                    new ProgressInfo(0)),
                new PropertyValueMapping<ProgressInfo>(
                    ProgressInfoPropBizLogicExecution,
                    new ProgressInfo(0, 100, 1, 100)),
                new PropertyValueMapping<ProgressInfo>(
                    ProgressInfoPropCompletion,
                    new ProgressInfo(100)));
        }
        #endregion
    }
}
