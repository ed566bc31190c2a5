/*
 * Lets a designer pick an event process name from a drop-down list. EditValue logs assembly hash
 * codes when tracing is on, runs the Unity setup, and then hands over to ObjectSelectorEditor,
 * whose edit calls FillTreeWithData to populate the selector. FillTreeWithData resolves the edited
 * project's assembly, its application container and the event process manager for that container.
 * It adds each registered name as a top-level node whose label and value are the same string, so
 * picking an entry returns that name.
 */
using System;
using System.Design;
using System.ComponentModel.Design;
using System.ComponentModel;
using System.Reflection;
using Ixlazo.Design;
using Ixlazo.Windows.Forms.Events;

namespace Ixlazo.Windows.Forms.Controls.Design
{
    /// <summary>
    /// イベント処理名を一覧から選択するエディタです。
    /// </summary>
    public class EventProcessNameEditor : ObjectSelectorEditor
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
        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            try
            {

                // Runs only when tracing is on. Hash codes taken through typeof and through
                // Type.GetType let a trace reader compare which Assembly objects the designer has
                // loaded.
                if (_log.IsTraceEnabled)
                {
                    Ixlazo.Text.MessageBuilder message = new Ixlazo.Text.MessageBuilder();
                    message.SetMainMessage("[{0}]で編集開始", this.GetType());
                    message.AppendAddition("Assembly.HashCode", this.GetType().Assembly.GetHashCode());
                    message.AppendAddition("Ixlazo.Assembly.HashCode", typeof(Ixlazo.Version).Assembly.GetHashCode());
                    message.AppendAddition("Ixlazo.Windows.Assembly.HashCode", typeof(Version).Assembly.GetHashCode());
                    message.AppendAddition("Ixlazo.Design.Assembly.HashCode", typeof(Ixlazo.Design.Version).Assembly.GetHashCode());
                    message.AppendAddition("Ixlazo(Type.GetType(string)).Assembly.HashCode", Type.GetType("Ixlazo.Version, Ixlazo").Assembly.GetHashCode());
                    message.AppendAddition("Ixlazo(Type.GetType(string)).Windows.Assembly.HashCode", Type.GetType("Ixlazo.Windows.Version, Ixlazo.Windows").Assembly.GetHashCode());
                    message.AppendAddition("Ixlazo(Type.GetType(string)).Design.Assembly.HashCode", Type.GetType("Ixlazo.Design.Version, Ixlazo.Design").Assembly.GetHashCode());
                    message.AppendAddition("Unity.Assembly.HashCode", typeof(Microsoft.Practices.Unity.IUnityContainer).Assembly.GetHashCode());
                    _log.Trace(message.ToString());
                }

                // 参照しているアセンブリをロードするセットアップを行います。
                Ixlazo.Design.Unity.UnityManagerWrapper.Setup(provider);

                // The setup is done before this call, so the list filling that the base editor
                // triggers runs after it.
                return base.EditValue(context, provider, value);
            }
            catch(Exception e)
            {
                // The exception is logged and rethrown with a bare throw, so the caller keeps the
                // original stack trace.
                _log.Error("エラー発生",e);
                throw;
            }
        }

        /// <summary>
        /// 編集中のアセンブリのイベント処理マネージャが持つイベント処理名を
        /// ツリーノードに表示します。
        /// </summary>
        /// <param name="selector"></param>
        /// <param name="context"></param>
        /// <param name="provider"></param>
        protected override void FillTreeWithData(Selector selector, ITypeDescriptorContext context, IServiceProvider provider)
        {
            // The base call runs first, then the names are appended to the selector.
            base.FillTreeWithData(selector, context, provider);

            // The names come from the manager tied to the edited project's container, looked up by
            // that project's assembly name.
            var assembly = ServiceProviderUtility.GetEditingAssembly(provider);
            var container = Ixlazo.Design.Unity.UnityManagerWrapper.GetApplicationContainer(assembly.GetName());
            var manager = Ixlazo.Windows.Forms.Events.EventProcessManager.GetManager(container);

            foreach (var item in manager.InfoManager.EventProcessNames)
            {
                // Each name is both label and value and has no parent node, so the list is flat.
                selector.AddNode(item, item, null);
            }
        }

    }
}
