/*
 * Builds a new, empty Unity container on each call; no registrations or extensions are added here.
 */
using Microsoft.Practices.Unity;

namespace Ixlazo.Unity
{
    /// <summary>
    /// .NET Frameworkの実行時に、Unityコンテナを構築するクラス。
    /// </summary>
    public class RuntimeUnityContainerBuilder : IUnityContainerBuilder
    {
        #region IUnityContainerBuilder メンバ

        /// <summary>
        /// Unityコンテナを作成する。
        /// </summary>
        /// <returns>Unityコンテナ</returns>
        public IUnityContainer CreateContainer()
        {
            return new UnityContainer();
        }

        #endregion
    }
}
