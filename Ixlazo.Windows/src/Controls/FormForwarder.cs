/*
 * Component placed on a form that opens other screens by ID and closes or rewinds the scope of
 * forms opened together. Each call finds the form from TargetControl, resolves the flow controller
 * from the application container of that form's assembly, and delegates to it. Forward first packs
 * the form, screen ID, group, mapping and event reporter into a context. Handlers added to
 * ForwardFormLoading and ForwardFormClosed are stored in a reporter created lazily over the
 * component's Events list. The same reporter is handed to every forward, so the controller raises
 * the events on this component's handlers.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Microsoft.Practices.Unity;
using Ixlazo.DataCopy;
using Ixlazo.Unity;
using Ixlazo.Windows.Forms.FormForward;
using Ixlazo.Windows.Forms.Properties;

namespace Ixlazo.Windows.Forms.Controls
{
    /// <summary>
    /// 配置先のフォームから、画面IDで指定した画面へ遷移するコンポーネントです。
    /// </summary>
    /// <remarks>
    /// 遷移の処理は、配置先フォームのアセンブリのアプリケーションコンテナに登録された
    /// <see cref="IFormForwardFlowController"/> (<see cref="FormForwardExtension"/>) が行います。
    /// </remarks>
    [Designer("Ixlazo.Windows.Forms.Controls.Design.FormForwarderDesigner, Ixlazo.Design")]
    public class FormForwarder : Component
    {
        /// <summary>
        /// 画面遷移のイベントを発火するオブジェクト。
        /// </summary>
        private IFormForwardEventReporter _eventReporter;

        /// <summary>
        /// <see cref="FormForwarder"/>の新しいインスタンスを初期化します。
        /// </summary>
        public FormForwarder()
        {
        }

        /// <summary>
        /// コンテナを利用して、<see cref="FormForwarder"/>の新しいインスタンスを初期化します。
        /// </summary>
        /// <param name="container">このコンポーネントが新しく登録されるコンテナ。</param>
        public FormForwarder(IContainer container)
        {
            // Registering with the designer's container ties this component's lifetime to it; a
            // null container throws here.
            container.Add(this);
        }

        /// <summary>
        /// 設置先のコントロールを取得または設定します。
        /// </summary>
        [Browsable(false)]
        public Control TargetControl { get; set; }

        /// <summary>
        /// 遷移元となるフォーム (<see cref="TargetControl"/>のフォーム) を取得します。
        /// </summary>
        [Browsable(false)]
        public Form TargetForm
        {
            get
            {
                // TargetControl has no default, so every member that needs the form throws until
                // the designer or caller sets it.
                if (this.TargetControl == null)
                {
                    throw new InvalidOperationException(
                        MessageResources.ErrorInvalidPropertyNull.GetMessage(
                            this.GetType(),
                            "TargetControl"));
                }

                // FindForm walks up the parent chain, so the control must already sit on a form; a
                // control not yet placed on one yields null and the second error.
                Form targetForm = TargetControl.FindForm();
                if (targetForm == null)
                {
                    throw new InvalidOperationException(
                        MessageResources.ErrorControlsTargetFormNotFound.GetMessage(
                            TargetControl.GetType(),
                            TargetControl.Name));
                }

                // The form is looked up on each access rather than cached, so moving the control
                // to another form changes the source of later calls.
                return targetForm;
            }
        }

        /// <summary>
        /// フォーム遷移グループの名前を取得または設定します。
        /// 設定した場合、遷移先はこの名前のスコープに加わります (遷移元が同じグループのスコープにない場合は新しいスコープを開始します)。
        /// null の場合、遷移先は遷移元のスコープに加わります。
        /// </summary>
        [DefaultValue((string)null)]
        [Category("000.基本情報")]
        public string ForwardGroup { get; set; }

        /// <summary>
        /// 遷移先のフォームを表示する直前に発生します。
        /// </summary>
        [Category("100.画面遷移")]
        public event EventHandler<ForwardFormLoadingEventArgs> ForwardFormLoading
        {
            // Subscriptions go straight into the reporter, creating it on first use, so handlers
            // added before any forward are still raised for it.
            add { EventReporter.AddForwardFormLoadingHandler(value); }
            remove { EventReporter.RemoveForwardFormLoadingHandler(value); }
        }

        /// <summary>
        /// 遷移先のフォームが閉じた (隠れた) ときに発生します。
        /// </summary>
        [Category("100.画面遷移")]
        public event EventHandler<ForwardFormClosedEventArgs> ForwardFormClosed
        {
            add { EventReporter.AddForwardFormClosedHandler(value); }
            remove { EventReporter.RemoveForwardFormClosedHandler(value); }
        }

        /// <summary>
        /// 画面IDで指定した画面へ遷移します。
        /// </summary>
        /// <param name="screenId">遷移先の画面ID。</param>
        /// <param name="forwardType">遷移の種類。</param>
        /// <param name="mapping">
        /// 遷移元から遷移先へのビュー データのマッピング情報。戻るときは逆向きに使用します。
        /// null の場合はプロパティ名で対応付けます。
        /// </param>
        /// <returns>遷移先のフォーム。</returns>
        public Form Forward(string screenId, FormForwardType forwardType, IMappingInfo mapping)
        {
            FormForwardContext context = new FormForwardContext();
            // Reading TargetForm here means a missing control or form throws before any controller
            // is resolved.
            context.OpenerForm = TargetForm;
            context.ScreenId = screenId;
            context.ForwardGroup = ForwardGroup;
            context.Mapping = mapping;
            // This is the same reporter instance that holds the handlers added through this
            // component's events.
            context.EventReporter = EventReporter;

            // FlowController resolves afresh on every access, so it is read once and the chosen
            // method runs on that instance.
            IFormForwardFlowController controller = FlowController;
            switch (forwardType)
            {
                case FormForwardType.ShowModeless:
                    return controller.ShowModelessForm(context);
                case FormForwardType.ShowAsChild:
                    return controller.ShowAsChildForm(context);
                case FormForwardType.ShowWindowModal:
                    return controller.ShowWindowModalForm(context);
                case FormForwardType.ShowApplicationModal:
                    return controller.ShowApplicationModalForm(context);
                case FormForwardType.ShowAndHide:
                    return controller.ShowAndHideForm(context);
                // Any value outside the five handled kinds raises an invalid-enum argument error
                // instead of falling back to a default kind.
                default:
                    throw ArgumentChecker.CreateInvalidEnumArgumentException("forwardType", forwardType);
            }
        }

        /// <summary>
        /// 配置先フォームのスコープにあるフォームをすべて閉じます。
        /// </summary>
        public void CloseScope()
        {
            // Only the form is passed; the controller decides which forms share its scope.
            FlowController.CloseScope(TargetForm);
        }

        /// <summary>
        /// 配置先フォームのスコープの開始フォームへ戻り、他のフォームを隠します。
        /// </summary>
        /// <returns>開始フォーム。スコープがない場合は null。</returns>
        public Form BackToStartFormOnSameScopeWithHidingOtherForms()
        {
            return FlowController.BackToStartFormOnSameScopeWithHidingOtherForms(TargetForm);
        }

        /// <summary>
        /// 配置先フォームのスコープの開始フォームへ戻り、他のフォームを閉じてスコープを閉じます。
        /// </summary>
        /// <returns>開始フォーム。スコープがない場合は null。</returns>
        public Form BackToStartFormWithCloseScope()
        {
            return FlowController.BackToStartFormWithCloseScope(TargetForm);
        }

        /// <summary>
        /// 画面遷移のイベントを発火するオブジェクトを生成します。
        /// </summary>
        /// <returns>画面遷移のイベントを発火するオブジェクト。</returns>
        protected virtual IFormForwardEventReporter CreateEventReporter()
        {
            // Events is the component's own handler list, so the reporter's handlers are held by
            // this component.
            return new FormForwardEventReporter(Events);
        }

        /// <summary>
        /// 画面遷移のイベントを発火するオブジェクトを取得します。未生成の場合は生成します。
        /// </summary>
        protected IFormForwardEventReporter EventReporter
        {
            get
            {
                // The reporter is created on first access and then reused, so every subscription,
                // removal and forward share one instance, including one supplied by an overridden
                // CreateEventReporter.
                if (_eventReporter == null)
                {
                    _eventReporter = CreateEventReporter();
                }

                return _eventReporter;
            }
        }

        /// <summary>
        /// 配置先フォームのアセンブリのアプリケーションコンテナから、画面遷移を制御するオブジェクトを取得します。
        /// </summary>
        protected virtual IFormForwardFlowController FlowController
        {
            get
            {
                // The container is chosen by the form's assembly name, so forms from different
                // assemblies can be served by differently registered controllers.
                IUnityContainer container = UnityManager.GetApplicationContainer(
                    FormUtility.GetFormAssemblyName(TargetForm));
                return UnityContainerUtility.Resolve<IFormForwardFlowController>(container);
            }
        }
    }
}
