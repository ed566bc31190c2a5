using System;
using System.Windows.Forms;

namespace Ixlazo.Windows.Forms.FormForward
{
    /// <summary>
    /// 画面遷移で管理するフォームの情報です。<see cref="Form.Tag"/>に設定して使用します
    /// (<see cref="FormInfoUtility"/>)。
    /// </summary>
    public class FormInfo
    {
        /// <summary>
        /// 対象のフォームを指定して、<see cref="FormInfo"/>の新しいインスタンスを初期化します。
        /// </summary>
        /// <param name="form">対象のフォーム。</param>
        public FormInfo(Form form)
        {
            ArgumentChecker.CheckNotNull("form", form);

            Form = form;
        }

        /// <summary>
        /// 対象のフォームを取得します。
        /// </summary>
        public Form Form { get; private set; }

        /// <summary>
        /// 呼び出し元のフォームを取得または設定します。
        /// </summary>
        public Form OpenerForm { get; set; }

        /// <summary>
        /// フォームの現在の状態を取得または設定します。
        /// </summary>
        public FormState State { get; set; }

        /// <summary>
        /// 表示中の表示モードを取得または設定します。表示中でない場合は<see cref="FormState.Unknown"/>です。
        /// </summary>
        public FormState ShowingState { get; set; }

        /// <summary>
        /// 最後に表示したときの表示モードを取得または設定します。再表示に使用します。
        /// </summary>
        public FormState LastShownState { get; set; }

        /// <summary>
        /// フォームを閉じる (隠す) 理由を取得または設定します。
        /// </summary>
        public string CloseReason { get; set; }

        /// <summary>
        /// フォームが閉じた (隠れた) ときに呼び出すハンドラを取得または設定します。
        /// </summary>
        public EventHandler<FormOpenerFormClosedEventArgs> ClosedHandler { get; set; }

        /// <summary>
        /// <see cref="FormInfo"/>を設定する前に<see cref="Form.Tag"/>に設定されていたオブジェクトを取得または設定します。
        /// </summary>
        public object Tag { get; set; }
    }
}
