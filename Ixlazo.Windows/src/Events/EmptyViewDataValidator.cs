using System.Collections.Generic;

namespace Ixlazo.Windows.Forms.Events
{
    using ErrorInfo = Ixlazo.ExceptionHandling.ErrorInfo;

    /// <summary>
    /// 未定義時に使われる入力値検証のための空の実装クラスです。
    /// </summary>
    public class EmptyViewDataValidator : IEventProcCompViewDataValidator
    {
        /// <summary>
        /// ビュー データを検証する。
        /// </summary>
        /// <param name="context">イベント処理のコンテキスト情報。</param>
        /// <param name="viewData">検証するビュー データ。</param>
        /// <returns>常に true。</returns>
        public bool ValidateViewData(EventProcessContext context, object viewData)
        {
            return true;
        }

        /// <summary>
        /// 検証結果を表示する。
        /// </summary>
        /// <param name="context">イベント処理のコンテキスト情報。</param>
        /// <param name="viewData">検証したビュー データ。</param>
        /// <remarks>
        /// 本実装では、処理を行いません。
        /// </remarks>
        public void DisplayValidationResults(EventProcessContext context, object viewData)
        {
        }

        /// <summary>
        /// 検証エラーを取得する。
        /// </summary>
        /// <param name="context">イベント処理のコンテキスト情報。</param>
        /// <param name="viewData">検証したビュー データ。</param>
        /// <returns>常に空のリスト。</returns>
        public IList<ErrorInfo> GetValidationErrors(EventProcessContext context, object viewData)
        {
            return new List<ErrorInfo>();
        }
    }
}
