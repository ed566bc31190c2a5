using System.Windows.Forms;
using Ixlazo.DataCopy;

namespace Ixlazo.Windows.Forms.FormForward
{
    /// <summary>
    /// 1回の画面遷移の要求と、その結果を表すコンテキスト情報です。
    /// </summary>
    public class FormForwardContext
    {
        /// <summary>
        /// 遷移元のフォームを取得または設定します。
        /// </summary>
        public Form OpenerForm { get; set; }

        /// <summary>
        /// 遷移先の画面IDを取得または設定します。
        /// </summary>
        public string ScreenId { get; set; }

        /// <summary>
        /// 遷移の種類を取得または設定します。
        /// </summary>
        public FormForwardType ForwardType { get; set; }

        /// <summary>
        /// フォーム遷移グループの名前を取得または設定します。
        /// null の場合、遷移先は遷移元のスコープに加わります。
        /// </summary>
        public string ForwardGroup { get; set; }

        /// <summary>
        /// 遷移元から遷移先へのビュー データのマッピング情報を取得または設定します。
        /// 戻るときは逆向きに使用します。null の場合はプロパティ名で対応付けます。
        /// </summary>
        public IMappingInfo Mapping { get; set; }

        /// <summary>
        /// 遷移先のフォームを取得または設定します。
        /// </summary>
        public Form ForwardForm { get; set; }

        /// <summary>
        /// 遷移のイベントを発火するオブジェクトを取得または設定します。
        /// </summary>
        public IFormForwardEventReporter EventReporter { get; set; }
    }
}
