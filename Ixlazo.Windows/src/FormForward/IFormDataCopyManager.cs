/*
 * Copies data between a parent form and its forward form in either direction, following an
 * IMappingInfo mapping.
 */
namespace Ixlazo.Windows.Forms.FormForward
{
    using System.Windows.Forms;

    using Ixlazo.DataCopy;

    public interface IFormDataCopyManager
    {
        void CopyBackward(Form parentForm, Form forwardForm, IMappingInfo mapping);
        void CopyForward(Form parentForm, Form forwardForm, IMappingInfo mapping);
    }
}
