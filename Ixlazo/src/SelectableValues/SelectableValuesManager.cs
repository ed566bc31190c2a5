/*
 * Obtains a SelectableValuesManager from an application-type Unity container and uses its injected
 * InfoManager to read or reload value lists by category. GetManager rejects other container types
 * with ArgumentException and wraps resolution failures in InvalidOperationException. The reload
 * methods visit each container in UnityManager.ApplicationContainers in turn and clear cached
 * information before initializing it again.
 */
using System;
using System.Collections.Generic;
using Microsoft.Practices.Unity;
using Ixlazo.Properties;
using Ixlazo.Unity;

namespace Ixlazo.SelectableValues
{
    /// <summary>
    /// 汎用コード管理クラスです。
    /// </summary>
    public class SelectableValuesManager
    {
        /// <summary>
        /// 汎用コード管理クラスを取得します。
        /// </summary>
        /// <param name="container">Unity コンテナ。</param>
        /// <returns>汎用コード管理クラス。</returns>
        public static SelectableValuesManager GetManager(IUnityContainer container)
        {
            ArgumentChecker.CheckNotNull("container", container);
            UnityContainerType containerType = UnityContainerUtility.GetContainerType(container);
            // Only Application containers are accepted; any other kind fails before resolution is
            // attempted.
            if (containerType != UnityContainerType.Application)
            {
                // アプリケーションコンテナを指定してください。
                // Unity コンテナの種類={0}  
                string message = MessageResources.ErrorUnityInvalidApplicationContainer.GetMessage(
                    containerType);
                throw new ArgumentException(message, "container");
            }
            // When resolution fails, the original ResolutionFailedException is kept as the inner
            // exception of the InvalidOperationException.
            try
            {
                // Unity コンテナを使用して、
                // SelectableValuesManager を取得します。
                return container.Resolve<SelectableValuesManager>();
            }
            catch (ResolutionFailedException e)
            {
                // 汎用コード管理機能の設定に失敗しました。
                // type={0}, Unity コンテナの種類={2}, Unity コンテナ名=[{3}]
                throw new InvalidOperationException(
                    MessageResources.ErrorSelectableValuesExtensionSetupFailed.GetMessage(
                        typeof(SelectableValuesManager),
                        null,
                        UnityContainerUtility.GetContainerType(container),
                        UnityContainerUtility.GetContainerName(container)),
                    e);
            }
        }

        /// <summary>
        /// Unity コンテナを取得または設定します。
        /// </summary>
        [Dependency]
        public IUnityContainer Container { get; set; }

        /// <summary>
        /// 汎用コード情報管理クラスを取得または設定します。
        /// </summary>
        [Dependency]
        public ISelectableValuesInfoManager InfoManager { get; set; }

        /// <summary>
        /// 指定した汎用コード区分に対する汎用コード情報一覧を取得します。
        /// </summary>
        /// <param name="container">Unity コンテナ。</param>
        /// <param name="categoryName">汎用コード区分。</param>
        /// <returns>汎用コード情報一覧。</returns>
        public static IList<SelectableValue> GetSelectableValues(IUnityContainer container, string categoryName)
        {
            SelectableValuesManager manager = GetManager(container);
            // Delegates entirely to InfoManager, which decides how unknown categories and caching
            // are handled.
            return manager.InfoManager.GetSelectableValues(categoryName);
        }

        /// <summary>
        /// 全ての汎用コード情報の取得元からリロードします。
        /// </summary>
        public static void ReloadAll()
        {
            // Unity コンテナ一覧を取得します。
            IEnumerable<IUnityContainer> containers = UnityManager.ApplicationContainers;
            // An exception from any container stops the loop. Containers visited earlier stay
            // reloaded, and later ones are left untouched.
            foreach (IUnityContainer container in containers)
            {
                // Unity コンテナから汎用コード管理クラスを取得します。
                SelectableValuesManager manager = GetManager(container);

                // 汎用コード情報管理クラスのオブジェクトを初期化します。
                manager.InfoManager.ClearAll();
                // ClearAll runs first so that no stale information remains before InitializeAll
                // rebuilds it.
                manager.InfoManager.InitializeAll();
            }
        }

        /// <summary>
        /// 汎用コード情報の取得元からリロードします。
        /// </summary>
        /// <param name="categoryName">リロード対象の汎用コード区分。</param>
        public static void Reload(string categoryName)
        {
            // Unity コンテナ一覧を取得します。
            IEnumerable<IUnityContainer> containers = UnityManager.ApplicationContainers;
            foreach (IUnityContainer container in containers)
            {
                // Unity コンテナから汎用コード管理クラスを取得します。
                SelectableValuesManager manager = GetManager(container);

                // 汎用コード情報管理クラスのオブジェクトを初期化します。
                manager.InfoManager.Clear(categoryName);
                // Only the named category is cleared and rebuilt. The info object is fetched again
                // after Clear, and Initialize runs on whatever the info manager returns at that
                // point.
                manager.InfoManager.GetSelectableValuesInfo(categoryName).Initialize();
            }
        }
    }
}
