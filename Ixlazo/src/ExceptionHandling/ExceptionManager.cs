/*
 * Routes an exception to the handler registered by name in the bootstrap Unity container and
 * returns that handler's result. When nothing resolves under the name, it logs that the default is
 * used, registers RethrowExceptionHandler under that name as one container-held instance, and
 * resolves it, so later lookups of that name in that container succeed without the fallback.
 */
using System;
using Microsoft.Practices.Unity;
using Ixlazo.Logging;
using Ixlazo.Properties;
using Ixlazo.Unity;

namespace Ixlazo.ExceptionHandling
{
    /// <summary>
    ///  例外處理是統一的類別管理。
    /// </summary>
    public static class ExceptionManager
    {
        /// <summary>
        ///  例外日誌記錄器。
        /// </summary>
        private static readonly ILogger _log = LogManager.GetLogger();

        /// <summary>
        ///  指定名稱的異常處理程序精度。如果尚未註冊指定名稱的標註處理程序，則將該 RethrowExceptionHandler 用作預設例外處理程序。
        /// </summary>
        /// <param name="exceptionToHandle">要判斷是否針對業務邏輯和資料存取適用的例外狀況。</param>
        /// <param name="name">例外處理程序在 Unity 容器中註冊的名稱。</param>
        /// <returns>
        /// <para>例外處理程序傳回的值。</para>
        /// </returns>
        /// <exception cref="T:System.Exception">這個方法可以引發異常狀況的例外狀況 <paramref name="exceptionToHandle"/>。</exception>
        public static bool HandleException(Exception exceptionToHandle, string name)
        {
            IExceptionHandler handler = GetExceptionHandler(name);
            // The same name is passed on to the handler, which may return a result or throw.
            return handler.HandleException(exceptionToHandle, name);
        }

        /// <summary>
        ///  取得例外處理程序。
        /// </summary>
        /// <param name="name">用例外處理來註冊容器的名稱。</param>
        /// <returns><see cref="T:Ixlazo.ExceptionHandling.IExceptionHandler"/> 的實作物件。</returns>
        private static IExceptionHandler GetExceptionHandler(string name)
        {
            IUnityContainer container = UnityManager.GetBootstrapContainer();
            try
            {
                // 從 Unity 容器取得。
                return container.Resolve<IExceptionHandler>(name);
            }
            catch (ResolutionFailedException)
            {
                // 沒有找到時記錄訊息並使用 RethrowExceptionHandler。
                _log.Info(MessageResources.InfoExceptionHandlingUseDefaultExceptionHandler.GetMessage(name));
                // ContainerControlledLifetimeManager keeps a single handler instance for this name
                // in the container.
                container.RegisterType<IExceptionHandler, RethrowExceptionHandler>(name, new ContainerControlledLifetimeManager());
                return container.Resolve<IExceptionHandler>(name);
            }
        }
    }
}
