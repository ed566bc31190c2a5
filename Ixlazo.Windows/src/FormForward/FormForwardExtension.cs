/*
 * Unity container extension that registers the screen-forwarding services as container-controlled
 * singletons. For an application container, it also registers each Form type marked with
 * ScreenIdAttribute under its screen id, so FormFactory can resolve the type by name. Initialize
 * logs first, then registers the six service mappings, then scans the loaded assemblies whose full
 * name equals the container's name.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.Practices.Unity;
using Ixlazo.Logging;
using Ixlazo.Unity;

namespace Ixlazo.Windows.Forms.FormForward
{
    /// <summary>
    /// 画面遷移機能を提供する、Unity拡張クラスです。アプリケーションコンテナに追加します。
    /// </summary>
    /// <remarks>
    /// 画面遷移の各コンポーネントを登録し、アプリケーションのアセンブリ (コンテナ名のアセンブリ) にある
    /// <see cref="ScreenIdAttribute"/>付きのフォームの型を、画面IDの名前で<see cref="Type"/>として登録します。
    /// </remarks>
    public class FormForwardExtension : UnityContainerExtension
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

            // 画面遷移のコンポーネントを登録する。
            this.Container.RegisterType<IFormInfoManager, FormInfoManager>(new ContainerControlledLifetimeManager());
            // ContainerControlledLifetimeManager keeps one instance per registration in this
            // container. Every resolve from it therefore gets the same scope manager, opener and
            // flow controller.
            this.Container.RegisterType<IFormForwardGroupScopeManager, FormForwardGroupScopeManager>(new ContainerControlledLifetimeManager());
            this.Container.RegisterType<IFormOpener, FormForwardOpener>(new ContainerControlledLifetimeManager());
            this.Container.RegisterType<IFormFactory, FormFactory>(new ContainerControlledLifetimeManager());
            this.Container.RegisterType<IFormDataCopyManager, FormDataCopyManager>(new ContainerControlledLifetimeManager());
            this.Container.RegisterType<IFormForwardFlowController, FormForwardFlowController>(new ContainerControlledLifetimeManager());

            // アプリケーションのアセンブリにある画面を登録する。
            if (UnityContainerUtility.GetContainerType(this.Container) == UnityContainerType.Application)
            {
                // The container name is compared with Assembly.FullName, so it must be the full
                // display name, including version, culture and public key token, not the simple
                // name.
                string assemblyName = UnityContainerUtility.GetContainerName(this.Container);
                // Only assemblies already loaded at this point are scanned. An assembly loaded
                // later has its screens left unregistered.
                foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
                {
                    if (assembly.FullName == assemblyName)
                    {
                        RegisterScreens(assembly);
                    }
                }
            }
        }

        /// <summary>
        /// アセンブリにある<see cref="ScreenIdAttribute"/>付きのフォームの型を、画面IDの名前で登録します。
        /// </summary>
        /// <param name="assembly">アセンブリ。</param>
        protected void RegisterScreens(Assembly assembly)
        {
            // GetTypes throws ReflectionTypeLoadException if any type in the assembly cannot be
            // loaded, and that stops Initialize.
            foreach (Type type in assembly.GetTypes())
            {
                ScreenIdAttribute screenId = (ScreenIdAttribute)Attribute.GetCustomAttribute(type, typeof(ScreenIdAttribute));
                if (screenId != null && typeof(Form).IsAssignableFrom(type))
                {
                    // Types that carry the attribute but are not Form types are skipped.
                    // Registering a second type under the same screen id replaces the earlier one,
                    // so the last one scanned wins.
                    this.Container.RegisterInstance<Type>(screenId.ScreenId, type);
                }
            }
        }
    }
}
