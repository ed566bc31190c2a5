namespace Ixlazo.Windows.Forms.Events
{
    /// <summary>
    /// イベント処理要求(イベント処理の定義情報)を保持するクラスです。
    /// </summary>
    public class EventProcessInfo
    {
        /// <summary>
        /// イベントIDを取得または設定する。
        /// </summary>
        public string EventId { get; set; }

        /// <summary>
        /// イベント処理名を取得または設定する。null の場合は "Default"。
        /// </summary>
        public string EventProcessName { get; set; }

        /// <summary>
        /// 進捗情報セット名を取得または設定する。null の場合は "Default"。
        /// </summary>
        public string ProgressSetName { get; set; }

        /// <summary>
        /// 入力値検証の定義情報を取得または設定する。
        /// </summary>
        public ViewDataValidationInfo ViewDataValidation { get; set; }

        /// <summary>
        /// 要求データ生成の定義情報を取得または設定する。
        /// </summary>
        public RequestDataBuildInfo RequestDataBuild { get; set; }

        /// <summary>
        /// ビジネスロジック実行の定義情報を取得または設定する。
        /// </summary>
        public BizLogicExecutionInfo BizLogicExecution { get; set; }

        /// <summary>
        /// 応答データ反映の定義情報を取得または設定する。
        /// </summary>
        public ResponseDataReflectionInfo ResponseDataReflection { get; set; }
    }
}
