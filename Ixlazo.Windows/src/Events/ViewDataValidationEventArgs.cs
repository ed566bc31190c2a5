/*
 * Carries the view data that was validated and its validation errors to handlers of the event
 * raised after the validation results are shown, on top of the event-processing context kept by
 * the base class.
 */
using System.Collections.Generic;
using Ixlazo.ExceptionHandling;

namespace Ixlazo.Windows.Forms.Events
{
    /// <summary>
    /// 入力値検証結果の表示後のイベントに渡される引数を提供します。
    /// </summary>
    public class ViewDataValidationEventArgs : EventProcEventArgs
    {
        /// <summary>
        /// 検証したビュー データを取得する。
        /// </summary>
        public object ViewData
        {
            get;
            // Private setter, so handlers can read the validated data but only the constructor
            // assigns it.
            private set;
        }

        /// <summary>
        /// 入力値検証のエラー情報を取得する。
        /// </summary>
        public IList<ErrorInfo> ValidationErrors
        {
            get;
            private set;
        }

        /// <summary>
        /// 新しいインスタンスを初期化する。
        /// </summary>
        /// <param name="context">イベント処理のコンテキスト情報。</param>
        /// <param name="viewData">検証したビュー データ。</param>
        /// <param name="validationErrors">入力値検証のエラー情報。</param>
        public ViewDataValidationEventArgs(
            EventProcessContext context, object viewData, IList<ErrorInfo> validationErrors)
            : base(context)
        {
            // Both arguments are stored as given, with no null check; the list reference is kept,
            // so later changes to that list by its owner are visible here.
            ViewData = viewData;
            ValidationErrors = validationErrors;
        }
    }
}
