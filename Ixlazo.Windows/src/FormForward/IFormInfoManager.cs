/*
 * Tracks FormInfo for forms and their openers. It has one Show method per display mode, each
 * taking the form and its opener, plus Reshow, Close and Hide.
 */
using System.Windows.Forms;

namespace Ixlazo.Windows.Forms.FormForward
{
    public interface IFormInfoManager
    {
        FormInfo GetFormInfo(Form form);
        FormInfo GetOpenerFormInfo(Form form);

        void ShowModeless(Form form, Form opener);
        void ShowAsChild(Form form, Form opener);
        void ShowWindowModal(Form form, Form opener);
        void ShowApplicationModal(Form form, Form opener);

        void Reshow(Form form);

        void Close(Form form);
        void Hide(Form form);

    }
}
