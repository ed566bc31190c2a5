/*
 * Drives each forward transition and the return from it. Each Show method calls PrepareForm, which
 * creates the form by screen id, copies view data forward, places the form in a group scope and
 * raises the loading event. The Show method then hands the form to the opener, together with a
 * closed handler bound to the same context. When the opener reports the form closed or hidden,
 * OnForwardFormClosed copies data back. For a closed form it also removes the form from its scope,
 * releases a scope left empty and, after ShowAndHide, reshows the opener, before raising the
 * closed event. The other methods close, hide or reshow forms across a scope.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Microsoft.Practices.Unity;

namespace Ixlazo.Windows.Forms.FormForward
{
    /// <summary>
    /// 画面遷移の流れを制御するクラスです。
    /// 遷移先のフォームを画面IDから生成し、ビュー データをコピーしてスコープに加え、指定の方法で表示します。
    /// 遷移先が閉じた (隠れた) ときは、ビュー データを遷移元へコピーして戻し、閉じたイベントを発火します。
    /// </summary>
    public class FormForwardFlowController : IFormForwardFlowController
    {
        /// <summary>
        /// <see cref="CloseScope"/>でフォームを閉じる理由です。
        /// </summary>
        public const string CloseReasonCloseScope = "CloseScope";

        /// <summary>
        /// 開始フォームへ戻る際にフォームを閉じる (隠す) 理由です。
        /// </summary>
        public const string CloseReasonBackToStartForm = "BackToStartForm";

        /// <summary>
        /// <see cref="FormForwardType.ShowAndHide"/>で遷移元を隠す理由です。
        /// </summary>
        public const string CloseReasonShowAndHide = "ShowAndHide";

        /// <summary>
        /// フォームを生成するオブジェクトを取得または設定します。
        /// </summary>
        [Dependency]
        public IFormFactory FormFactory { get; set; }

        /// <summary>
        /// フォームを表示するオブジェクトを取得または設定します。
        /// </summary>
        [Dependency]
        public IFormOpener FormOpener { get; set; }

        /// <summary>
        /// フォーム間でデータをコピーするオブジェクトを取得または設定します。
        /// </summary>
        [Dependency]
        public IFormDataCopyManager DataCopyManager { get; set; }

        /// <summary>
        /// フォーム遷移グループスコープを管理するオブジェクトを取得または設定します。
        /// </summary>
        [Dependency]
        public IFormForwardGroupScopeManager ScopeManager { get; set; }

        /// <summary>
        /// 遷移先をアプリケーション全体のモーダルで表示します。遷移先が閉じるまで戻りません。
        /// </summary>
        /// <param name="context">画面遷移のコンテキスト情報。</param>
        /// <returns>遷移先のフォーム。</returns>
        public Form ShowApplicationModalForm(FormForwardContext context)
        {
            // PrepareForm has already set context.ForwardType and ForwardForm, so the closed
            // handler built from the same context sees both.
            Form form = PrepareForm(context, FormForwardType.ShowApplicationModal);
            FormOpener.ShowApplicationModalForm(form, context.OpenerForm, CreateClosedHandler(context));
            return form;
        }

        /// <summary>
        /// 遷移先をモードレスで表示します。
        /// </summary>
        /// <param name="context">画面遷移のコンテキスト情報。</param>
        /// <returns>遷移先のフォーム。</returns>
        public Form ShowModelessForm(FormForwardContext context)
        {
            Form form = PrepareForm(context, FormForwardType.ShowModeless);
            FormOpener.ShowModelessForm(form, context.OpenerForm, CreateClosedHandler(context));
            return form;
        }

        /// <summary>
        /// 遷移先を遷移元のウィンドウに対してモーダルで表示します。
        /// </summary>
        /// <param name="context">画面遷移のコンテキスト情報。</param>
        /// <returns>遷移先のフォーム。</returns>
        public Form ShowWindowModalForm(FormForwardContext context)
        {
            Form form = PrepareForm(context, FormForwardType.ShowWindowModal);
            FormOpener.ShowWindowModalForm(form, context.OpenerForm, CreateClosedHandler(context));
            return form;
        }

        /// <summary>
        /// 遷移先を遷移元の子フォームとして表示します。
        /// </summary>
        /// <param name="context">画面遷移のコンテキスト情報。</param>
        /// <returns>遷移先のフォーム。</returns>
        public Form ShowAsChildForm(FormForwardContext context)
        {
            Form form = PrepareForm(context, FormForwardType.ShowAsChild);
            FormOpener.ShowAsChildForm(form, context.OpenerForm, CreateClosedHandler(context));
            return form;
        }

        /// <summary>
        /// 遷移先をモードレスで表示して遷移元を隠します。遷移先が閉じると遷移元を再表示します。
        /// </summary>
        /// <param name="context">画面遷移のコンテキスト情報。</param>
        /// <returns>遷移先のフォーム。</returns>
        public Form ShowAndHideForm(FormForwardContext context)
        {
            Form form = PrepareForm(context, FormForwardType.ShowAndHide);
            FormOpener.ShowModelessForm(form, context.OpenerForm, CreateClosedHandler(context));
            // The new form is shown before the opener is hidden. When it later closes,
            // OnForwardFormClosed reshows the opener because ForwardType is ShowAndHide.
            FormOpener.Hide(context.OpenerForm, CloseReasonShowAndHide);
            return form;
        }

        /// <summary>
        /// 隠したフォームを再表示します。
        /// </summary>
        /// <param name="targetForm">再表示するフォーム。</param>
        public void Reshow(Form targetForm)
        {
            FormOpener.ReshowForm(targetForm);
        }

        /// <summary>
        /// フォームのスコープにあるすべてのフォームを、新しいものから閉じます。
        /// 最後のフォームが閉じるとスコープは解放されます。
        /// </summary>
        /// <param name="current">スコープ内のフォーム。</param>
        public void CloseScope(Form current)
        {
            FormForwardGroupScope scope = ScopeManager.GetScope(current);
            if (scope == null)
            {
                return;
            }
            // The loop walks a copy of the scope's forms, so forms leaving the scope as they close
            // do not disturb it. Closing newest first closes forwarded forms before the forms that
            // opened them.
            foreach (Form form in GetFormsNewestFirst(scope, null))
            {
                FormOpener.Close(form, CloseReasonCloseScope);
            }
        }

        /// <summary>
        /// スコープの開始フォームへ戻ります。開始フォーム以外のフォームは閉じずに隠し、スコープに残します。
        /// </summary>
        /// <param name="current">スコープ内のフォーム。</param>
        /// <returns>開始フォーム。スコープまたは開始フォームがない場合は null。</returns>
        public Form BackToStartFormOnSameScopeWithHidingOtherForms(Form current)
        {
            FormForwardGroupScope scope = ScopeManager.GetScope(current);
            if (scope == null || scope.StartForm == null)
            {
                // Without a scope or a start form there is nothing to return to, so no form is
                // hidden.
                return null;
            }
            Form startForm = scope.StartForm;
            foreach (Form form in GetFormsNewestFirst(scope, startForm))
            {
                // Forms already hidden are skipped, so the opener is not asked to hide them a
                // second time.
                if (form.Visible)
                {
                    FormOpener.Hide(form, CloseReasonBackToStartForm);
                }
            }
            // The start form may itself be hidden, for example after a ShowAndHide from it, so it
            // is reshown only in that case.
            if (!startForm.Visible)
            {
                FormOpener.ReshowForm(startForm);
            }
            return startForm;
        }

        /// <summary>
        /// スコープの開始フォームへ戻り、スコープを閉じます。開始フォーム以外のフォームは閉じ、
        /// 開始フォームはスコープを離れて表示されたまま残ります。
        /// </summary>
        /// <param name="current">スコープ内のフォーム。</param>
        /// <returns>開始フォーム。スコープまたは開始フォームがない場合は null。</returns>
        public Form BackToStartFormWithCloseScope(Form current)
        {
            FormForwardGroupScope scope = ScopeManager.GetScope(current);
            if (scope == null || scope.StartForm == null)
            {
                return null;
            }
            Form startForm = scope.StartForm;
            foreach (Form form in GetFormsNewestFirst(scope, startForm))
            {
                FormOpener.Close(form, CloseReasonBackToStartForm);
            }
            // The start form is taken out of the scope before the scope is released, so it is no
            // longer listed there and stays open outside any scope.
            scope.RemoveForm(startForm);
            ScopeManager.ReleaseScope(scope);
            if (!startForm.Visible)
            {
                FormOpener.ReshowForm(startForm);
            }
            return startForm;
        }

        /// <summary>
        /// 遷移先のフォームを生成し、ビュー データをコピーしてスコープに加え、表示直前のイベントを発火します。
        /// </summary>
        /// <param name="context">画面遷移のコンテキスト情報。</param>
        /// <param name="forwardType">遷移の種類。</param>
        /// <returns>遷移先のフォーム。</returns>
        protected virtual Form PrepareForm(FormForwardContext context, FormForwardType forwardType)
        {
            ArgumentChecker.CheckNotNull("context", context);

            // If CreateForm throws, for example for an unknown screen id, nothing has been copied
            // or added to a scope yet.
            Form form = FormFactory.CreateForm(context.ScreenId);
            context.ForwardType = forwardType;
            context.ForwardForm = form;
            // The forward copy comes before the form is shown or the loading event fires, so
            // handlers see the copied view data.
            DataCopyManager.CopyForward(context.OpenerForm, form, context.Mapping);

            // グループ名の指定がないか、遷移元のスコープと同じグループの場合は遷移元のスコープに加わる。
            FormForwardGroupScope scope = ScopeManager.GetScope(context.OpenerForm);
            // Example: the opener is in a scope for group A. A null or empty ForwardGroup joins A,
            // ForwardGroup A also joins A, and ForwardGroup B creates a new B scope. With no
            // opener scope and no group, scope stays null and the form joins no scope.
            if (!string.IsNullOrEmpty(context.ForwardGroup)
                && (scope == null || scope.ForwardGroup != context.ForwardGroup))
            {
                scope = ScopeManager.CreateScope(context.ForwardGroup);
            }
            if (scope != null)
            {
                scope.AddForm(form);
            }

            // EventReporter is optional. Without one, no loading event is raised.
            if (context.EventReporter != null)
            {
                context.EventReporter.ReportForwardFormLoading(this, new ForwardFormLoadingEventArgs(context));
            }
            return form;
        }

        /// <summary>
        /// 遷移先が閉じた (隠れた) ときのハンドラを作成します。
        /// </summary>
        /// <param name="context">画面遷移のコンテキスト情報。</param>
        /// <returns>ハンドラ。</returns>
        private EventHandler<FormOpenerFormClosedEventArgs> CreateClosedHandler(FormForwardContext context)
        {
            // The delegate captures this context, so each form's close is handled with the opener,
            // mapping and forward type of its own transition.
            return delegate(object sender, FormOpenerFormClosedEventArgs e)
            {
                OnForwardFormClosed(context, e);
            };
        }

        /// <summary>
        /// 遷移先が閉じた (隠れた) とき、ビュー データを遷移元へ戻し、閉じた場合はスコープから外して、
        /// 閉じたイベントを発火します。
        /// </summary>
        /// <param name="context">画面遷移のコンテキスト情報。</param>
        /// <param name="e">閉じたフォームの情報。</param>
        protected virtual void OnForwardFormClosed(FormForwardContext context, FormOpenerFormClosedEventArgs e)
        {
            Form form = e.ForwardForm;
            // Data is copied back on every close or hide, not only on a final close, so edits made
            // in a form that is only hidden also reach the opener.
            DataCopyManager.CopyBackward(context.OpenerForm, form, context.Mapping);

            // A form reported with any state other than Closed stays in its scope, so
            // BackToStartFormOnSameScopeWithHidingOtherForms or Reshow can show it again later.
            if (e.CloseState == FormState.Closed)
            {
                FormForwardGroupScope scope = ScopeManager.GetScope(form);
                if (scope != null)
                {
                    scope.RemoveForm(form);
                    // The last form leaving a scope releases it.
                    if (!scope.UsingForms.GetEnumerator().MoveNext())
                    {
                        ScopeManager.ReleaseScope(scope);
                    }
                }
                // The opener is reshown only after ShowAndHide, and only if it still exists and is
                // hidden. An opener disposed in the meantime, or already visible again, is left as
                // it is.
                if (context.ForwardType == FormForwardType.ShowAndHide
                    && !context.OpenerForm.IsDisposed && !context.OpenerForm.Visible)
                {
                    FormOpener.ReshowForm(context.OpenerForm);
                }
            }

            if (context.EventReporter != null)
            {
                // View data is read from the form again here, after the backward copy. It may be
                // null if the form has none.
                context.EventReporter.ReportForwardFormClosed(this,
                    new ForwardFormClosedEventArgs(context, FormUtility.TryGetViewData(form), e));
            }
        }

        /// <summary>
        /// スコープ内のフォームを新しいものから順に返します。
        /// </summary>
        /// <param name="scope">スコープ。</param>
        /// <param name="except">除くフォーム。</param>
        /// <returns>フォームの一覧。</returns>
        private static List<Form> GetFormsNewestFirst(FormForwardGroupScope scope, Form except)
        {
            // Copying the scope's forms into a new list lets callers close or remove forms while
            // they loop over the result.
            List<Form> forms = new List<Form>(scope.UsingForms);
            // A null except, or a form not in the list, leaves the list unchanged.
            forms.Remove(except);
            // Reversing yields newest first when UsingForms lists forms in the order they were
            // added.
            forms.Reverse();
            return forms;
        }
    }
}
