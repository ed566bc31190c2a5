using System;
using System.Collections.Generic;
using Ixlazo.ExceptionHandling;

namespace Ixlazo.Windows.Forms.Events
{
    /// <summary>
    /// イベント処理の結果を保持するクラスです。
    /// </summary>
    public class EventProcessResult
    {
        /// <summary>
        /// 入力値検証の結果を取得または設定する。検証を通過した場合は true。
        /// </summary>
        public bool IsValid { get; set; }

        /// <summary>
        /// 入力値検証のエラー情報を取得または設定する。検証を通過した場合は null。
        /// </summary>
        public IList<ErrorInfo> ValidationErrors { get; set; }

        /// <summary>
        /// ビジネスロジックに渡した要求データを取得または設定する。
        /// </summary>
        public object RequestData { get; set; }

        /// <summary>
        /// ビジネスロジックの応答データを取得または設定する。
        /// </summary>
        public object ResponseData { get; set; }

        /// <summary>
        /// イベント処理がキャンセルされたかどうかを取得または設定する。
        /// </summary>
        public bool Cancelled { get; set; }

        /// <summary>
        /// 処理中に発生した例外を取得または設定する。発生していない場合は null。
        /// </summary>
        public Exception Error { get; set; }
    }
}
