namespace Ixlazo.Windows.Forms.Events
{
    /// <summary>
    /// 未定義時に使われるイベント処理の開始処理を行うための空の実装クラスです。
    /// </summary>
    public class EmptyStartHandler : IEventProcCompStartHandler
    {
        /// <summary>
        /// イベント処理の開始に必要な処理を実行する。
        /// </summary>
        /// <param name="context">イベント処理のコンテキスト情報。</param>
        /// <remarks>
        /// 本実装では、処理を行いません。
        /// </remarks>
        public void HandleStart(EventProcessContext context)
        {
        }
    }
}
