namespace Ixlazo.Windows.Forms.Events
{
    /// <summary>
    /// ビジネスロジックを実行するためのインタフェースです。
    /// </summary>
    public interface IEventProcCompBizLogicExecuter
    {
        /// <summary>
        /// Runs the business logic off the UI thread and returns its response.
        /// </summary>
        object ExecuteBizLogic(EventProcessContext context, object requestData);
    }
}
