/*
 * Edits a business-logic info object at design time when the property under edit belongs to that
 * object itself. After optional tracing and the Unity setup, EditValue resolves the edited
 * project's assembly and its application container. It fills a BizLogicInfoSelectionForm from
 * context.Instance rather than from the incoming value and shows the form through the editor
 * service. On OK the four fields are written back between change notifications, and the result is
 * read again from the instance for the property being edited. On cancel the incoming value is
 * returned.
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
    /// ビジネスロジックの情報を選択フォームで編集するUITypeEditorです。
    /// </summary>
    public class BizLogicInfoPropertyEditor : UITypeEditor
    {
        /// <summary>
        /// Shared by all instances. EditValue uses it for the trace message and for the error log.
        /// </summary>
        private static readonly Ixlazo.Logging.ILogger _log = Ixlazo.Logging.LogManager.GetLogger();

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
                // Runs only when tracing is on. It compares assemblies reached through typeof with
                // those found by Type.GetType, by their hash codes, so a trace shows whether
                // separate Assembly objects are loaded for one library.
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

                // No base edit runs here, unlike BizLogicInfoEditor, so the setup is followed
                // directly by the assembly and container lookups.
                Assembly assembly = ServiceProviderUtility.GetEditingAssembly(provider);
                Microsoft.Practices.Unity.IUnityContainer container = Ixlazo.Design.Unity.UnityManagerWrapper.GetApplicationContainer(assembly.GetName());

                // エディタを表示して
                BizLogicInfo info = context.Instance as BizLogicInfo;
                // The object edited is the instance that owns the property. The form therefore
                // starts from all four of its fields, not only from the one property the grid
                // opened.
                BizLogicInfoSelectionForm form = new BizLogicInfoSelectionForm();
                form.ExecutorName = info.ExecutorName;
                form.BizLogicType = info.BizLogicType;
                form.BizLogicName = info.BizLogicName;
                form.MethodName = info.MethodName;
                form.UnityContainer = container;
                form.MainAssembly = ServiceProviderUtility.GetEditingAssembly(provider);
                DialogResult result = ServiceProviderUtility.ShowDialog(provider, form);

                // On OK all four fields are updated, whichever property was opened. The returned
                // value is then read through the property descriptor, so the grid gets the new
                // value of that one property. For example, editing MethodName returns the
                // MethodName now stored in the instance.
                if (result == DialogResult.OK)
                {
                    // OKボタンがクリックされたら値を更新します。

                    // プロパティの更新
                    context.OnComponentChanging();
                    info.ExecutorName = form.ExecutorName;
                    info.BizLogicType = form.BizLogicType;
                    info.BizLogicName = form.BizLogicName;
                    info.MethodName = form.MethodName;
                    context.OnComponentChanged();

                    // 値の返却はプロパティごとに行います。
                    return context.PropertyDescriptor.GetValue(context.Instance);
                }
                else
                {
                    // キャンセルならそのまま返す
                    return value;
                }

            }
            catch(Exception exp)
            {
                // The exception is logged and rethrown with a bare throw, so the original stack
                // trace is kept.
                _log.Error("エラー発生",exp);
                throw;
            }
        }

    }
}
