using System;
using System.Windows.Forms;
using System.Design;
using System.Windows.Forms.Design;
using System.Reflection;
using System.ComponentModel.Design;

namespace Ixlazo.Design
{
    internal static class ServiceProviderUtility
    {
        /// <summary>
        /// 現在編集が行われているプロジェクト（アセンブリ）を取得します。
        /// </summary>
        /// <param name="provider"></param>
        /// <returns></returns>
        internal static Assembly GetEditingAssembly(IServiceProvider provider)
        {
            // Assumes a designer host. The host resolves the root class name first, as it knows the
            // edited project's types; otherwise it is resolved with throwOnError true, so a name
            // that cannot be resolved throws instead of returning null.
            var service = provider.GetService(typeof(IDesignerHost)) as IDesignerHost;
            var rootType = service.GetType(service.RootComponentClassName) ?? Type.GetType(service.RootComponentClassName, true);
            // The assembly is looked up again by name so that the latest build is used, not the
            // copy the root type was loaded from.
            var assembly = DesignTimeReflectionUtility.GetAssemblyForLatestBuild(rootType.Assembly.GetName());
            return assembly;
        }

        /// <summary>
        /// コンポーネントデザイナによりフォームを表示します。
        /// </summary>
        /// <param name="provider"></param>
        /// <param name="form"></param>
        /// <returns></returns>
        internal static DialogResult ShowDialog(IServiceProvider provider, Form form)
        {
            // Requires IWindowsFormsEditorService, which is available only inside a property
            // editor session.
            var srv = provider.GetService(
                typeof(IWindowsFormsEditorService)) as IWindowsFormsEditorService;

            return srv.ShowDialog(form);

        }



    }
}
