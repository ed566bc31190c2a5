/*
 * Edits a business-logic info value at design time through a modal selection dialog. EditValue
 * logs assembly hash codes when tracing is on, runs the Unity setup with the service provider, and
 * then lets the base instantiable editor produce a value. It then resolves the edited project's
 * assembly and its application container, fills a BizLogicInfoSelectionForm from the base editor's
 * value, and shows the form through the editor service. On OK the four fields are copied back into
 * that same object between change notifications. On cancel the incoming value is returned
 * unchanged.
 */
using System;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing.Design;
using System.Diagnostics;
using System.Security.Permissions;
using System.Reflection;
using System.Design;
using Ixlazo.Design;

namespace Ixlazo.BizLogic.Design
{
    /// <summary>
    /// ビジネスロジックの情報をインスタンス化して選択フォームで編集するエディタです。
    /// </summary>
    public class BizLogicInfoEditor : Ixlazo.Design.ComponentModel.InstantiableUITypeEditor
    {
        /// <summary>
        /// Shared by all instances. EditValue uses it for the trace message and for the error log.
        /// </summary>
        private static readonly Ixlazo.Logging.ILogger _log = Ixlazo.Logging.LogManager.GetLogger();

        /// <summary>
        /// 編集イベントを行います。
        /// </summary>
        /// <param name="context"></param>
        /// <param name="provider"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        [PermissionSet(SecurityAction.LinkDemand, Name = "FullTrust")]
        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            try
            {
                // The whole block runs only when tracing is on. It records hash codes of
                // assemblies reached through compile-time typeof and through name lookup with
                // Type.GetType. A trace reader can compare them to see whether the designer holds
                // separate Assembly objects for the same library.
                if (_log.IsTraceEnabled)
                {
                    Ixlazo.Text.MessageBuilder message = new Ixlazo.Text.MessageBuilder();
                    message.SetMainMessage("[{0}]で編集開始", this.GetType());
                    message.AppendAddition("Assembly.HashCode", this.GetType().Assembly.GetHashCode());
                    message.AppendAddition("Ixlazo.Assembly.HashCode", typeof(Ixlazo.Version).Assembly.GetHashCode());
                    message.AppendAddition("Ixlazo.Windows.Assembly.HashCode", typeof(Ixlazo.Windows.Version).Assembly.GetHashCode());
                    message.AppendAddition("Ixlazo.Design.Assembly.HashCode", typeof(Ixlazo.Design.Version).Assembly.GetHashCode());
                    message.AppendAddition("Ixlazo(Type.GetType(string)).Assembly.HashCode", Type.GetType("Ixlazo.Version, Ixlazo").Assembly.GetHashCode());
                    message.AppendAddition("Ixlazo(Type.GetType(string)).Windows.Assembly.HashCode", Type.GetType("Ixlazo.Windows.Version, Ixlazo.Windows").Assembly.GetHashCode());
                    message.AppendAddition("Ixlazo(Type.GetType(string)).Design.Assembly.HashCode", Type.GetType("Ixlazo.Design.Version, Ixlazo.Design").Assembly.GetHashCode());
                    message.AppendAddition("Unity.Assembly.HashCode", typeof(Microsoft.Practices.Unity.IUnityContainer).Assembly.GetHashCode());
                    _log.Trace(message.ToString());
                }

                // 参照しているアセンブリをロードするセットアップを行います。
                Ixlazo.Design.Unity.UnityManagerWrapper.Setup(provider);

                // The object the base editor returns is the one the form edits and the one an OK
                // returns. The incoming value is returned only on cancel.
                object result = base.EditValue(context, provider, value);

                Assembly assembly = ServiceProviderUtility.GetEditingAssembly(provider);
                Microsoft.Practices.Unity.IUnityContainer container = Ixlazo.Design.Unity.UnityManagerWrapper.GetApplicationContainer(assembly.GetName());

                // All four fields are copied to the form, so the dialog opens on the current
                // selection. The form also receives the container and the edited assembly.
                BizLogicInfo info = result as BizLogicInfo;
                BizLogicInfoSelectionForm form = new BizLogicInfoSelectionForm();
                form.ExecutorName = info.ExecutorName;
                form.BizLogicType = info.BizLogicType;
                form.BizLogicName = info.BizLogicName;
                form.MethodName = info.MethodName;
                form.UnityContainer = container;
                form.MainAssembly = ServiceProviderUtility.GetEditingAssembly(provider);
                DialogResult dresult = ServiceProviderUtility.ShowDialog(provider, form);

                if (dresult == DialogResult.OK)
                {
                    // The notifications come before and after the four assignments, so the
                    // designer is told about the change around the writes.
                    context.OnComponentChanging();
                    info.ExecutorName = form.ExecutorName;
                    info.BizLogicType = form.BizLogicType;
                    info.BizLogicName = form.BizLogicName;
                    info.MethodName = form.MethodName;
                    context.OnComponentChanged();

                    return result;
                }
                else
                {
                    // Cancel, or any other dialog result, discards the object from the base editor
                    // and keeps the original value.
                    return value;
                }
            }
            catch (Exception exp)
            {
                // The exception is logged and rethrown with a bare throw, so the caller still sees
                // the original stack trace.
                _log.Error("エラー発生", exp);
                throw;
            }
        }

        /// <summary>
        /// 型エディタを編集するには、モードレスかモーダルか
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>
        [PermissionSet(SecurityAction.LinkDemand, Name = "FullTrust")]
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            // Modal makes the property grid offer a button that opens EditValue as a dialog.
            return UITypeEditorEditStyle.Modal;
        }

    }
}
