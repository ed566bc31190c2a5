using System;
using Microsoft.Practices.Unity;
using Ixlazo.Properties;
using Ixlazo.Unity;

namespace Ixlazo.Data
{
    /// <summary>
    /// データアクセス機能のコンポーネントを Unity コンテナから取得する機能を提供します。
    /// </summary>
    public static class DbAccessManager
    {
        /// <summary>
        /// <paramref name="container"/> から <see cref="DbCommandExecutor"/> を取得します。
        /// </summary>
        /// <typeparam name="T">取得する <see cref="DbCommandExecutor"/> の型。</typeparam>
        /// <param name="container">Unity コンテナ。</param>
        /// <param name="name">登録名。<c>null</c> の場合は既定の登録を使用します。</param>
        /// <returns>取得した <see cref="DbCommandExecutor"/>。</returns>
        /// <exception cref="ArgumentNullException"><paramref name="container"/>が<c>null</c>です。</exception>
        /// <exception cref="InvalidOperationException">
        /// <see cref="DbCommandExecutor"/> またはその <see cref="IDbProviderManager"/> を取得できません。
        /// </exception>
        public static T GetDbCommandExecutor<T>(IUnityContainer container, string name)
            where T : DbCommandExecutor
        {
            ArgumentChecker.CheckNotNull("container", container);

            try
            {
                return container.Resolve<T>(name);
            }
            catch (ResolutionFailedException e)
            {
                // データアクセス機能拡張のインスタンス化または設定に失敗しました。
                throw new InvalidOperationException(
                    MessageResources.ErrorDataExtensionSetupFailed.GetMessage(
                        typeof(T),
                        name,
                        UnityContainerUtility.GetContainerType(container),
                        UnityContainerUtility.GetContainerName(container)),
                    e);
            }
        }
    }
}
