/*
 * Drives navigation between forms. Five Show methods, one per FormForwardType value, each take a
 * FormForwardContext and return a Form. The remaining members reshow a form, close a scope, or
 * return to a start form.
 */
using System.Windows.Forms;

namespace Ixlazo.Windows.Forms.FormForward
{
    public interface IFormForwardFlowController
    {
        Form ShowApplicationModalForm(FormForwardContext context);
        Form ShowModelessForm(FormForwardContext context);
        Form ShowWindowModalForm(FormForwardContext context);
        Form ShowAsChildForm(FormForwardContext context);
        Form ShowAndHideForm(FormForwardContext context);

        void Reshow(Form targetForm);

        void CloseScope(Form current);

        Form BackToStartFormOnSameScopeWithHidingOtherForms(Form current);

        Form BackToStartFormWithCloseScope(Form current);
    }
}
