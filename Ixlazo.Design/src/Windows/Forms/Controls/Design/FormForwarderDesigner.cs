/*
 * When the component is newly added in the designer, sets its TargetControl property by reflection
 * to the root component. TargetControl becomes null if the root is not a Control.
 */
using System.Collections;
using System.Windows.Forms;
using Ixlazo.Design.ComponentModel;
using Ixlazo.Reflection;

namespace Ixlazo.Windows.Forms.Controls.Design
{
    public class FormForwarderDesigner : WindowsFormsComponentDesigner
    {
        public override void InitializeNewComponent( IDictionary defaultValues )
        {
            base.InitializeNewComponent( defaultValues );
            var targetControl = RootComponent as Control;
            ReflectionUtility.SetPropertyValue( Component, "TargetControl", targetControl );
        }
    }
}
