using System.Collections.Generic;
using System.Windows.Forms;

namespace Ixlazo.Windows.Forms.FormForward
{
    /// <summary>
    /// 1つのフォーム遷移グループで開かれたフォームをまとめるスコープです。
    /// 最初に加えられたフォームが開始フォームになります。
    /// </summary>
    public class FormForwardGroupScope
    {
        /// <summary>
        /// スコープを使用中のフォーム (加えられた順) です。
        /// </summary>
        private readonly List<Form> _forms = new List<Form>();

        /// <summary>
        /// フォーム遷移グループの名前を指定して、<see cref="FormForwardGroupScope"/>の新しいインスタンスを初期化します。
        /// </summary>
        /// <param name="forwardGroup">フォーム遷移グループの名前。</param>
        public FormForwardGroupScope(string forwardGroup)
        {
            ForwardGroup = forwardGroup;
        }

        /// <summary>
        /// フォーム遷移グループの名前を取得します。
        /// </summary>
        public string ForwardGroup { get; private set; }

        /// <summary>
        /// 開始フォームを取得します。開始フォームがスコープを離れた後は null です。
        /// </summary>
        public Form StartForm { get; private set; }

        /// <summary>
        /// スコープを使用中のフォームを、加えられた順に取得します。
        /// </summary>
        public IEnumerable<Form> UsingForms
        {
            get { return _forms.ToArray(); }
        }

        /// <summary>
        /// フォームがスコープを使用中かどうかを返します。
        /// </summary>
        /// <param name="form">フォーム。</param>
        /// <returns>使用中の場合は true。</returns>
        public bool ContainsForm(Form form)
        {
            return _forms.Contains(form);
        }

        /// <summary>
        /// フォームの画面キーを、フォームの型の属性から取得します。
        /// </summary>
        /// <param name="form">フォーム。</param>
        /// <returns>画面キー。</returns>
        public ScreenKey GetScreenKey(Form form)
        {
            return ScreenKey.FromFormType(form.GetType());
        }

        /// <summary>
        /// フォームをスコープに加えます。最初のフォームは開始フォームになります。
        /// </summary>
        /// <param name="form">フォーム。</param>
        public void AddForm(Form form)
        {
            ArgumentChecker.CheckNotNull("form", form);

            if (_forms.Count == 0)
            {
                StartForm = form;
            }
            _forms.Add(form);
        }

        /// <summary>
        /// フォームをスコープから外します。
        /// </summary>
        /// <param name="form">フォーム。</param>
        public void RemoveForm(Form form)
        {
            _forms.Remove(form);
            if (object.ReferenceEquals(form, StartForm))
            {
                StartForm = null;
            }
        }
    }
}
