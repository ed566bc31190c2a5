namespace Ixlazo.Windows.Forms.Events
{
    /// <summary>
    /// イベント処理の1つの段階が占める進捗率(0～100)の範囲を保持するクラスです。
    /// </summary>
    public class ProgressInfo
    {
        /// <summary>
        /// 段階の開始時の進捗率を取得する。
        /// </summary>
        public int Start { get; private set; }

        /// <summary>
        /// 段階の終了時の進捗率を取得する。
        /// </summary>
        public int End { get; private set; }

        /// <summary>
        /// 段階内で通知される値の最小値を取得する。
        /// </summary>
        public int Minimum { get; private set; }

        /// <summary>
        /// 段階内で通知される値の最大値を取得する。
        /// </summary>
        public int Maximum { get; private set; }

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
            Start = start;
            End = end;
            Minimum = minimum;
            Maximum = maximum;
        }
    }
}
