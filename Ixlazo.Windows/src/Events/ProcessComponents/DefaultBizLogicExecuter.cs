using System;
using System.Windows.Forms;
using Microsoft.Practices.Unity;
using Ixlazo.BizLogic;
using Ixlazo.Unity;
using Ixlazo.Windows.ViewModel;

namespace Ixlazo.Windows.Forms.Events.ProcessComponents
{
    /// <summary>
    /// ビジネスロジック実行のデフォルトの実装クラスです。
    /// </summary>
    public class DefaultBizLogicExecuter : IEventProcCompBizLogicExecuter
    {
        /// <summary>
        /// ビジネスロジックを実行するための依存性注入コンテナを取得または設定します。
        /// </summary>
        /// <remarks>
        /// 依存性注入コンテナの取得にローカル コンテナの使用が必要な場合、
        /// 本プロパティにローカル コンテナを設定した上でイベント処理定義に登録してください。
        /// </remarks>
        [Dependency]
        public IUnityContainer Container { get; set; }

        /// <summary>
        /// ビジネスロジックを実行します。
        /// </summary>
        /// <param name="context">イベント処理のコンテキスト情報。</param>
        /// <param name="requestData">要求オブジェクト。</param>
        /// <returns>応答オブジェクト。</returns>
        /// <exception cref="System.ArgumentNullException">
        /// <para><paramref name="context"/> が null 参照ですが、値を受け入れません。</para>
        /// <para>
        /// <paramref name="context"/> の
        /// <see cref="EventProcessContext.ProcessInfo"/> プロパティが null 参照ですが、値を受け入れません。
        /// </para>
        /// </exception>
        /// <remarks>
        /// <para>
        /// 取得されるビジネスロジック情報の
        /// <see cref="BizLogicInfo.MethodName"/> プロパティが
        /// 空の文字列、かつ、
        /// <see cref="BizLogicInfo.BizLogicType"/> および
        /// <see cref="BizLogicInfo.BizLogicName"/> プロパティが null 参照の場合、
        /// ビジネスロジックは呼び出されず、常に null 参照が返却されます。
        /// 以下のいずれかに当てはまる場合が該当します。
        /// <list type="bullet">
        /// <item>
        /// <description>
        /// <see cref="EventProcessContext.ProcessInfo"/> プロパティの
        /// <see cref="EventProcessInfo.BizLogicExecution"/> プロパティが null 参照である。
        /// </description>
        /// </item>
        /// <item>
        /// <description>
        /// <see cref="EventProcessContext.ProcessInfo"/> プロパティの
        /// <see cref="EventProcessInfo.BizLogicExecution"/> プロパティの
        /// <see cref="BizLogicExecutionInfo.BizLogic"/> プロパティが null 参照である。
        /// </description>
        /// </item>
        /// <item>
        /// <description>
        /// 取得されたビジネスロジック情報の全プロパティが null 参照である。
        /// </description>
        /// </item>
        /// </list>
        /// </para>
        /// </remarks>
        public object ExecuteBizLogic(EventProcessContext context, object requestData)
        {
            //---------------------------------------------------------------- 引数チェック
            ArgumentChecker.CheckNotNull("context", context);
            // ProcessInfo is checked here because GetBizLogicInfo, including any override, reads
            // context.ProcessInfo without checking it first.
            ArgumentChecker.CheckNotNull("context.ProcessInfo", context.ProcessInfo);

            // A null info means no business logic is configured. The call and CheckError are both
            // skipped and null is returned, so CheckError only ever sees a real response.
            BizLogicInfo info = GetBizLogicInfo(context);
            if (info == null)
            {
                return null;
            }

            //---------------------------------------------------------------- ビジネスロジック実行
            object responseData = BizLogicManager.ExecuteBizLogic(Container, info, requestData);

            // CheckError runs before the response is returned, so an override can throw on an
            // error response. The base implementation does nothing, so by default every response
            // passes through unchanged.
            CheckError(context, responseData);

            return responseData;
        }

        /// <summary>
        /// ビジネスロジック情報を取得する。
        /// </summary>
        /// <param name="context">イベント処理のコンテキスト情報。</param>
        /// <returns>ビジネスロジック情報。</returns>
        protected virtual BizLogicInfo GetBizLogicInfo(EventProcessContext context)
        {
            // A missing BizLogicExecution and a missing BizLogic are both treated as "not
            // configured", not as errors.
            if (context.ProcessInfo.BizLogicExecution == null
                || context.ProcessInfo.BizLogicExecution.BizLogic == null)
            {
                return null;
            }

            BizLogicInfo info = context.ProcessInfo.BizLogicExecution.BizLogic;
            // The info counts as unset only when all three identifiers are empty. An empty
            // BizLogicName is treated the same as null. If any one identifier is set, the info is
            // returned as is and the executor decides whether it can be used.
            if (string.IsNullOrEmpty(info.BizLogicName)
                    && info.BizLogicType == null
                    && string.IsNullOrEmpty(info.MethodName))
            {
                return null;
            }

            return info;
        }

        /// <summary>
        /// ビジネスロジックの応答エラーを確認する。
        /// </summary>
        /// <param name="context">イベント処理のコンテキスト情報。</param>
        /// <param name="responseData">ビジネスロジックの応答。</param>
        protected virtual void CheckError(EventProcessContext context, object responseData)
        {
        }
    }
}
