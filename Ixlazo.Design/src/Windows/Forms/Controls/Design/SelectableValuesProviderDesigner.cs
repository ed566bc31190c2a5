/*
 * Designer that, when its component is first created on a design surface, points the component's
 * TargetControl property at the root component being designed. The root is cast with as, so a root
 * that is not a Control leaves TargetControl null.
 */
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Windows.Forms;
using System.Collections.Generic;
using Microsoft.Practices.Unity;
using Ixlazo.Configuration;
using Ixlazo.Design.ComponentModel;
using Ixlazo.Logging;
using Ixlazo.Reflection;
using Ixlazo.SelectableValues;
using Ixlazo.Text;
using Ixlazo.Windows.Forms.Events;


namespace Ixlazo.Windows.Forms.Controls.Design
{
    public class SelectableValuesProviderDesigner : WindowsFormsComponentDesigner
    {
        public override void InitializeNewComponent(IDictionary defaultValues)
        {
            base.InitializeNewComponent(defaultValues);
            var targetControl = RootComponent as Control;
            ReflectionUtility.SetPropertyValue(Component, "TargetControl", targetControl);
        }
    }
}
