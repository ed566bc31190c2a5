using System.Windows.Forms;

namespace Ixlazo.Windows.Forms.Events
{
    /// <summary>
    /// 要求データ生成後のイベントに渡される引数を提供します。
    /// </summary>
    /// <remarks>
    /// 要求データの内容を
    /// <see cref="Ixlazo.Windows.Forms.Controls.EventProcessWorker.BuiltRequest"/>イベントの
    /// 各ハンドラから編集できます。
    /// </remarks>
    public class RequestDataBuiltEventArgs : EventProcEventArgs
    {
        /// <summary>
        /// イベント処理の基になるビュー データを取得する。
        /// </summary>
        /// <value>イベント処理の基になるビュー データ。</value>
        public object ViewData
        {
            get;
            private set;
        }

        /// <summary>
        /// 生成された要求オブジェクトを取得または設定する。
        /// </summary>
        /// <remarks>
        /// <para>値に対する変更は、ハンドラ間で共有される。</para>
        /// </remarks>
        /// <value>
        /// 生成された要求オブジェクト。
        /// 生成されていない場合は null。
        /// </value>
        public object RequestData
        {
            get;
            set;
        }

        /// <summary>
        /// 新しいインスタンスを初期化する。
        /// </summary>
        /// <param name="context">イベント処理のコンテキスト情報。</param>
        /// <param name="viewData">イベント処理の基になるビュー データ。</param>
        public RequestDataBuiltEventArgs(EventProcessContext context, 
            object viewData)
            : base(context)
        {
            // ViewData is fixed at construction. RequestData starts as null and is writable. The
            // same args instance is passed to every BuiltRequest handler, so each handler sees the
            // value left by the one before it.
            ViewData = viewData;
        }
    }
}
