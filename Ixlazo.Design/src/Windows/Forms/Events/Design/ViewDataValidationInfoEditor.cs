/*
 * Inherits InstantiableUITypeEditor unchanged, with no overrides or added state.
 */
using Ixlazo.Design.ComponentModel;
using Ixlazo.Logging;
using Ixlazo.Text;

namespace Ixlazo.Windows.Forms.Events.Design
{
    public class ViewDataValidationInfoEditor : InstantiableUITypeEditor
    {
    }
}
