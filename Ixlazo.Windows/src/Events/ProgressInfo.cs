namespace Ixlazo.Windows.Forms.Events
{
    /// <summary>
    /// イベント処理の1つの段階の開始時の進捗率(0～100)を保持するクラスです。
    /// </summary>
    public class ProgressInfo
    {
        /// <summary>
        /// 段階の開始時の進捗率を取得する。
        /// </summary>
        public int Start { get; private set; }

        /// <summary>
        /// 進捗率を指定して、新しいインスタンスを初期化する。
        /// </summary>
        /// <param name="percentage">進捗率。</param>
        public ProgressInfo(int percentage)
            : this(percentage, percentage)
        {
        }

        /// <summary>
        /// 開始時と終了時の進捗率を指定して、新しいインスタンスを初期化する。
        /// </summary>
        /// <param name="start">開始時の進捗率。</param>
        /// <param name="end">終了時の進捗率。</param>
        public ProgressInfo(int start, int end)
            : this(start, end, start, end)
        {
        }

        /// <summary>
        /// 開始時と終了時の進捗率、段階内で通知される値の範囲を指定して、新しいインスタンスを初期化する。
        /// </summary>
        /// <param name="start">開始時の進捗率。</param>
        /// <param name="end">終了時の進捗率。</param>
        /// <param name="minimum">段階内で通知される値の最小値。</param>
        /// <param name="maximum">段階内で通知される値の最大値。</param>
        public ProgressInfo(int start, int end, int minimum, int maximum)
        {
            // Only the start is reported (EventProcProgressManager.SetProgress); the end and the
            // range inside the step are accepted for the callers' progress sets.
            Start = start;
        }
    }
}
