/*
 * Keeps an in-memory list of form-transition group scopes in creation order. CreateScope builds a
 * scope through the overridable InternalCreateScope and appends it. GetScope scans the list and
 * returns the first scope that contains the given form. ReleaseScope removes a scope only when
 * none of its forms is still in use. The list has no synchronization.
 */
using Ixlazo.Collections;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Ixlazo.Windows.Forms.Properties;

namespace Ixlazo.Windows.Forms.FormForward
{
    /// <summary>
    /// フォーム遷移グループスコープを管理するクラスです。
    /// </summary>
    public class FormForwardGroupScopeManager : IFormForwardGroupScopeManager
    {
        /// <summary>
        /// Because the list is kept in creation order, a form found in several scopes resolves to
        /// the earliest-created one.
        /// </summary>
        private List<FormForwardGroupScope> scopes = new List<FormForwardGroupScope>();

        /// <summary>
        /// フォームに関連付けられたフォーム遷移グループスコープを取得します。
        /// </summary>
        /// <param name="form">フォーム</param>
        /// <returns>フォームに関連付けられたフォーム遷移グループスコープ</returns>
        public FormForwardGroupScope GetScope(Form form)
        {
            ArgumentChecker.CheckNotNull("form", form);

            foreach (FormForwardGroupScope scope in this.scopes)
            {
                if (scope.ContainsForm(form))
                {
                    return scope;
                }
            }
            // Null means no registered scope contains the form.
            return null;
        }

        /// <summary>
        /// フォーム遷移グループスコープを作成します。
        /// </summary>
        /// <param name="forwardGroup">作成対象のフォーム遷移グループの名前</param>
        /// <returns>作成されたフォーム遷移グループスコープ</returns>
        public FormForwardGroupScope CreateScope(string forwardGroup)
        {
            ArgumentChecker.CheckNotNull("forwardGroup", forwardGroup);

            FormForwardGroupScope scope = this.InternalCreateScope(forwardGroup);
            // Group names are not checked for duplicates, so two scopes can share one name.
            scopes.Add(scope);
            return scope;
        }

        /// <summary>
        /// フォーム遷移グループスコープを解放します。
        /// </summary>
        /// <param name="scope">解放対象のフォーム遷移グループスコープ</param>
        public void ReleaseScope(FormForwardGroupScope scope)
        {
            ArgumentChecker.CheckNotNull("scope", scope);

            // Any form still in use blocks release. The count is reported in the exception
            // message.
            int restFormCount = EnumerableUtility.Count<Form>(scope.UsingForms);

            if (restFormCount != 0)
            {
                Type formType = null;
                ScreenKey screenKey = default(ScreenKey);

                // Without a start form, the message gets a null type and a default ScreenKey.
                if (scope.StartForm != null)
                {
                    formType = scope.StartForm.GetType();
                    screenKey = scope.GetScreenKey(scope.StartForm);
                }

                throw new InvalidOperationException(
                    MessageResources.ErrorFormForwardCannotReleaseScopeBecauseAliveFormExisting.GetMessage(
                    scope.ForwardGroup,
                    formType,
                    screenKey,
                    restFormCount));
            }

            // Removing a scope that is not in the list does nothing and raises no error.
            scopes.Remove(scope);
        }

        /// <summary>
        /// フォーム遷移グループスコープを内部で作成します。
        /// </summary>
        /// <param name="forwardGroup">作成対象のフォーム遷移グループの名前</param>
        /// <returns>作成されたフォーム遷移グループスコープ</returns>
        protected virtual FormForwardGroupScope InternalCreateScope(string forwardGroup)
        {
            // Override to supply a scope subclass. CreateScope registers whatever this returns.
            return new FormForwardGroupScope(forwardGroup);
        }
    }
}
