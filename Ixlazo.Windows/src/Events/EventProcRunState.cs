namespace Ixlazo.Windows.Forms.Events
{
    /// <summary>
    /// イベント処理の実行状態を表します。
    /// </summary>
    public enum EventProcRunState
    {
        /// <summary>開始前。</summary>
        NotStarted,
        /// <summary>開始処理中。</summary>
        Started,
        /// <summary>入力値検証中。</summary>
        Validating,
        /// <summary>要求データ生成中。</summary>
        BuildingRequest,
        /// <summary>ビジネスロジック実行中。</summary>
        Executing,
        /// <summary>応答データ反映中。</summary>
        ReflectingResponse,
        /// <summary>完了処理中。</summary>
        Completing,
        /// <summary>完了。</summary>
        Completed,
    }
}
