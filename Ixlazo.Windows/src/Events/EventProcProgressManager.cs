using System.ComponentModel;

namespace Ixlazo.Windows.Forms.Events
{
    /// <summary>
    /// 1回のイベント処理の進捗率を管理するクラスです。
    /// </summary>
    /// <remarks>
    /// イベント処理コンテキストごとに生成されます。
    /// </remarks>
    public class EventProcProgressManager : IEventProcProgressManager
    {
        /// <summary>
        /// 現在の進捗率を取得します。
        /// </summary>
        public int CurrentPercentage { get; private set; }

        /// <summary>
        /// 進捗率が設定されたときに発生します。
        /// </summary>
        public event ProgressChangedEventHandler ProgressChanged;

        /// <summary>
        /// 段階の開始時の進捗率を設定し、<see cref="ProgressChanged"/>を発生させます。
        /// </summary>
        /// <param name="progress">段階の進捗情報です。null の場合は何もしません。</param>
        public void SetProgress(ProgressInfo progress)
        {
            // A step that the progress set leaves out (null) reports nothing.
            if (progress == null)
            {
                return;
            }

            CurrentPercentage = progress.Start;

            ProgressChangedEventHandler handler = ProgressChanged;
            if (handler != null)
            {
                handler(this, new ProgressChangedEventArgs(CurrentPercentage, null));
            }
        }
    }
}
