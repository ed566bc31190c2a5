using System.Windows.Forms;

namespace Ixlazo.Windows.Forms.Events
{
    /// <summary>
    /// イベント処理中にロックするコントロールの情報を保持するクラスです。
    /// </summary>
    /// <remarks>
    /// 登録されたフォーム ロッカー(<see cref="IEventProcCompFormLocker"/>)が
    /// <see cref="EventProcessContext.LockControls"/>から参照します。
    /// </remarks>
    public class LockControlInfo
    {
        /// <summary>
        /// ロックするコントロールを取得または設定する。
        /// </summary>
        public Control Control { get; set; }
    }
}
