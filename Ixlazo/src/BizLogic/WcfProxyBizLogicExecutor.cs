/*
 * Calls server-side business logic through a generated WCF proxy. The InfoManager, injected under
 * the "WcfProxy" name, supplies the proxy object, the method to invoke and the argument array, and
 * ReflectionUtility runs the call on that proxy. The proxy is closed after a successful call and
 * aborted if any step after it was obtained throws; the exception is then rethrown unchanged.
 */
using System;
using System.ServiceModel;
using Microsoft.Practices.Unity;
using Ixlazo.Reflection;

namespace Ixlazo.BizLogic
{
    /// <summary>
    ///  生成された WCF プロキシ（<see cref="ClientBase{TChannel}"/> の派生クラス）を使用して
    ///  サーバー側のビジネスロジックを呼び出す実行器です。
    /// </summary>
    public class WcfProxyBizLogicExecutor : IBizLogicExecutor
    {
        /// <summary>
        /// IBizLogicExecutorの登録キーとして使用する、WCF プロキシを使用する実行器の名前。
        /// </summary>
        public const string InstanceName = "WcfProxy";

        /// <summary>ビジネスロジックの情報アクセス機能があるビジネスロジック情報アクセス管理器を取得、設定します。</summary>
        [Dependency(WcfProxyBizLogicExecutor.InstanceName)]
        public IBizLogicInfoManager InfoManager { get; set; }

        /// <summary>
        ///  ビジネスロジックの実行を行います。
        /// </summary>
        /// <param name="info">ビジネスロジック情報。</param>
        /// <param name="input">ビジネスロジックへの引数。</param>
        /// <returns>ビジネスロジックの実行結果。</returns>
        public object ExecuteBizLogic(BizLogicInfo info, object input)
        {
            ArgumentChecker.CheckNotNull("info", info);
            // The method name is checked before the proxy is obtained, so failing here leaves no
            // proxy behind that would need closing.
            ArgumentChecker.CheckNotNull("info.MethodName", info.MethodName);

            // プロキシは呼出しごとに生成し、成功時は Close、失敗時は Abort する。
            var proxy = (ICommunicationObject)InfoManager.GetBizLogic(info);
            // The try block starts only once the proxy exists, so an exception from GetBizLogic
            // itself has nothing to abort and goes straight to the caller.
            try
            {
                var methodInfo = InfoManager.GetBizLogicMethod(info);
                var arguments = InfoManager.BuildArguments(info, input);

                // Close sits inside the try, so if Close itself throws, the catch block still
                // aborts the proxy.
                object result = ReflectionUtility.InvokeMethod(proxy, methodInfo, arguments);
                proxy.Close();
                return result;
            }
            catch (Exception)
            {
                // Abort closes the proxy at once, without the graceful shutdown that Close tries.
                proxy.Abort();
                // A bare throw keeps the original exception and its stack trace.
                throw;
            }
        }
    }
}
