/*
 * Finds the FormForwardGroupScope a form belongs to, creates a scope from a forward group name,
 * and releases scopes.
 */
using System.Windows.Forms;

namespace Ixlazo.Windows.Forms.FormForward
{
    public interface IFormForwardGroupScopeManager
    {
        FormForwardGroupScope GetScope(Form form);
        FormForwardGroupScope CreateScope(string forwardGroup);
        void ReleaseScope(FormForwardGroupScope scope);
    }
}
