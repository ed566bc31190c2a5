/*
 * Declares an editor that adds nothing to InstantiableUITypeEditor and inherits all its behavior
 * unchanged.
 */
using Ixlazo.Design.ComponentModel;
using Ixlazo.Windows.Forms.Events.Design;


namespace Ixlazo.DataCopy.Design
{
    public class DesignTimeMappingInfoEditor : InstantiableUITypeEditor
    {
    }
}
