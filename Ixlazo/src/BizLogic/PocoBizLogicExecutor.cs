using Microsoft.Practices.Unity;
using Ixlazo.Reflection;

namespace Ixlazo.BizLogic
{
    /// <summary>
    /// Plain Old CLR Object（POCO）で実装されたビジネスロジックを実行する実行器です。
    /// </summary>
    /// <remarks>
    /// ビジネスロジックは <see cref="InfoManager"/> によって Unity コンテナからビジネスロジック名で取得されます。
    /// </remarks>
    public class PocoBizLogicExecutor : IBizLogicExecutor
    {
        /// <summary>
        /// ビジネスロジックの情報を管理する <see cref="IBizLogicInfoManager"/> を取得または設定します。
        /// </summary>
        [Dependency("ClientBizLogic")]
        public IBizLogicInfoManager InfoManager { get; set; }

        /// <summary>
        /// ビジネスロジックを実行し、その結果を返します。
        /// </summary>
        /// <param name="info">ビジネスロジック情報。</param>
        /// <param name="input">ビジネスロジックへの入力値。</param>
        /// <returns>ビジネスロジックの実行結果。</returns>
        public object ExecuteBizLogic(BizLogicInfo info, object input)
        {
            ArgumentChecker.CheckNotNull("info", info);

            object bizLogic = InfoManager.GetBizLogic(info);
            var methodInfo = InfoManager.GetBizLogicMethod(info);
            var arguments = InfoManager.BuildArguments(info, input);

            // ビジネスロジックの例外（BizLogicException など）はそのまま呼出し元へ伝わる。
            return ReflectionUtility.InvokeMethod(bizLogic, methodInfo, arguments);
        }
    }
}
