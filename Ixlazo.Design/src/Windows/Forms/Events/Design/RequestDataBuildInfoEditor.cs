/*
 * Adds nothing to InstantiableUITypeEditor and uses its behavior as inherited.
 */
using Ixlazo.Design.ComponentModel;
using Ixlazo.Logging;
using Ixlazo.Text;

namespace Ixlazo.Windows.Forms.Events.Design
{
    public class RequestDataBuildInfoEditor : InstantiableUITypeEditor
    {
    }
}
