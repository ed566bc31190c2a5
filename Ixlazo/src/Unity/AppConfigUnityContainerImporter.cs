/*
 * Loads Unity registrations from the application configuration's Unity section into a given
 * container, optionally for a named container element. ThrowOnError chooses between two paths. The
 * strict path gets the section and calls UnityConfigurationUtility.Load. The lenient path skips a
 * missing section and calls TryLoad. ContainerName is passed unchanged to both load methods,
 * including when it is null.
 */
using System.Text;
using Microsoft.Practices.Unity;
using Microsoft.Practices.Unity.Configuration;
using Ixlazo.Configuration;

namespace Ixlazo.Unity
{
    /// <summary>
    /// アプリケーション構成ファイルに記述された情報を使用して、
    /// Unity コンテナを設定する機能を持つクラスです。
    /// </summary>
    public class AppConfigUnityContainerImporter : ConfigUnityContainerImporterBase
    {
        /// <summary>
        /// <see cref="AppConfigUnityContainerImporter"/> クラスのインスタンスを初期化します。
        /// </summary>
        [InjectionConstructor]
        public AppConfigUnityContainerImporter()
            : this(null)
        {
        }

        /// <summary>
        /// <see cref="AppConfigUnityContainerImporter"/> クラスのインスタンスを初期化します。
        /// </summary>
        /// <param name="containerName">コンテナ名。</param>
        public AppConfigUnityContainerImporter(string containerName)
            : base()
        {
            // The parameterless injection constructor passes null here.
            this.ContainerName = containerName;
        }

        /// <summary>
        /// アプリケーション構成ファイルに記述された情報を使用して、
        /// Unity コンテナを設定します。
        /// </summary>
        /// <param name="container">Unity コンテナ。</param>
        public override void Import(IUnityContainer container)
        {
            ArgumentChecker.CheckNotNull("container", container);

            // In the strict path, a missing section or a load error surfaces as an exception to
            // the caller.
            if (ThrowOnError)
            {
                UnityConfigurationSection configurationSection =
                    IxlazoConfigurationManager.GetAppConfigSection<UnityConfigurationSection>(UnityConfigurationSection.SectionName);
                UnityConfigurationUtility.Load(container, configurationSection, ContainerName);
            }
            else
            {
                UnityConfigurationSection configurationSection =
                    IxlazoConfigurationManager.TryGetAppConfigSection<UnityConfigurationSection>(UnityConfigurationSection.SectionName);
                // When the section is missing, the container is left unchanged.
                if (configurationSection != null)
                    UnityConfigurationUtility.TryLoad(container, configurationSection, ContainerName);
            }
        }

        /// <summary>
        /// このインスタンスの値をシリアライズして文字列化します。
        /// </summary>
        /// <returns>
        /// このインスタンスのシリアライズされた文字列値。
        /// </returns>
        public override string ToString()
        {
            // Example: a ContainerName of "Main" gives "アプリケーション構成ファイル, ContainerName=[Main]". A
            // null name prints empty brackets, because AppendFormat formats null as an empty
            // string.
            StringBuilder builder = new StringBuilder();
            // アプリケーション構成ファイル
            builder.Append("アプリケーション構成ファイル");
            // ContainerName
            builder.AppendFormat(", ContainerName=[{0}]", this.ContainerName);

            return builder.ToString();
        }
    }
}
