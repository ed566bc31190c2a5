/*
 * Applies one container element of a Unity configuration section to a container. TryLoad picks the
 * element by name and reports whether it existed, and Load turns a missing element into a
 * configuration error.
 */
using System.Configuration;
using Microsoft.Practices.Unity;
using Microsoft.Practices.Unity.Configuration;
using Ixlazo.Properties;

namespace Ixlazo.Unity
{
    /// <summary>
    /// Unity 構成セクションの内容をコンテナに反映するユーティリティクラスです。
    /// </summary>
    /// <remarks>
    /// ログ用コンテナの読み込み中にも呼び出されるため、このクラスはログを出力しません。
    /// </remarks>
    public static class UnityConfigurationUtility
    {
        /// <summary>
        /// 構成セクションのコンテナ要素の内容をコンテナに反映します。
        /// </summary>
        /// <param name="container">反映先のコンテナ。</param>
        /// <param name="section">Unity 構成セクション。</param>
        /// <param name="containerName">コンテナ要素の名前。null の場合は名前の無いコンテナ要素。</param>
        /// <exception cref="ConfigurationErrorsException">指定した名前のコンテナ要素が無い場合。</exception>
        public static void Load(IUnityContainer container, UnityConfigurationSection section, string containerName)
        {
            // TryLoad has already configured the container when it returns true, so the throw
            // below runs only when nothing was applied.
            if (!TryLoad(container, section, containerName))
            {
                throw new ConfigurationErrorsException(
                    MessageResources.ErrorUnityConfigurationNotFound.GetMessage(containerName));
            }
        }

        /// <summary>
        /// 構成セクションのコンテナ要素の内容を、要素がある場合だけコンテナに反映します。
        /// </summary>
        /// <param name="container">反映先のコンテナ。</param>
        /// <param name="section">Unity 構成セクション。</param>
        /// <param name="containerName">コンテナ要素の名前。null の場合は名前の無いコンテナ要素。</param>
        /// <returns>コンテナ要素があり反映した場合は true、無い場合は false。</returns>
        public static bool TryLoad(IUnityContainer container, UnityConfigurationSection section, string containerName)
        {
            ArgumentChecker.CheckNotNull("container", container);
            ArgumentChecker.CheckNotNull("section", section);
            // A null name selects the section's default (unnamed) element; any other name is
            // looked up through the name indexer.
            UnityContainerElement element = containerName == null
                ? section.Containers.Default
                : section.Containers[containerName];
            // A null element is treated as absent, so the container is left untouched and the
            // caller gets false.
            if (element == null)
            {
                return false;
            }
            element.Configure(container);
            return true;
        }
    }
}
