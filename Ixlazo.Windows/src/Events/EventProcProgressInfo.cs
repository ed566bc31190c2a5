namespace Ixlazo.Windows.Forms.Events
{
    /// <summary>
    /// イベント処理の各段階の進捗率をまとめた、名前付きの進捗情報セットです。
    /// </summary>
    /// <remarks>
    /// プロパティ名は<see cref="Extensions.EventProcessExtension"/>の ProgressInfoProp* 定数です。
    /// 値が null の段階では進捗は通知されません。
    /// </remarks>
    public class EventProcProgressInfo
    {
        /// <summary>開始時の進捗情報を取得または設定する。</summary>
        public ProgressInfo Start { get; set; }

        /// <summary>入力値検証の進捗情報を取得または設定する。</summary>
        public ProgressInfo ViewDataValidation { get; set; }

        /// <summary>要求データ生成の進捗情報を取得または設定する。</summary>
        public ProgressInfo RequestDataBuild { get; set; }

        /// <summary>ビジネスロジック実行の進捗情報を取得または設定する。</summary>
        public ProgressInfo BizLogicExecution { get; set; }

        /// <summary>応答データ反映の進捗情報を取得または設定する。</summary>
        public ProgressInfo ResponseDataReflection { get; set; }

        /// <summary>完了時の進捗情報を取得または設定する。</summary>
        public ProgressInfo Completion { get; set; }
    }
}
