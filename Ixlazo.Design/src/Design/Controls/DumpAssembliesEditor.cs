/*
 * Property-grid editor that opens DumpAssembliesForm as a modal dialog and turns the dialog result
 * into the property's new value.
 */
using EnvDTE;
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Security.Permissions;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using Ixlazo.Logging;
using Ixlazo.Reflection;
using Microsoft.Practices.Unity;
using Ixlazo.Configuration;
using Ixlazo.Windows.Forms.Events;
using Ixlazo.Windows.Forms.Events.Design;


namespace Ixlazo.Design.Controls
{
    public class DumpAssembliesEditor : UITypeEditor
    {
        private static readonly ILogger _log = LogManager.GetLogger();

        [PermissionSet( SecurityAction.LinkDemand, Name = "FullTrust" )]
        public override object EditValue( ITypeDescriptorContext context, IServiceProvider provider, object value )
        {
            try
            {
                var form = new DumpAssembliesForm();
                var service = provider.GetService( typeof( IWindowsFormsEditorService ) ) as IWindowsFormsEditorService;
                // An OK result yields the fixed string OK. Any other result returns the incoming
                // value, leaving the property unchanged.
                var result = service.ShowDialog( form );

                if( result == DialogResult.OK )
                {
                    return "OK";
                }
                else
                {
                    return value;
                }
            }
            catch( Exception ex )
            {
                // The error is logged, then rethrown with its original stack trace to the designer
                // that called EditValue.
                _log.Error( "エラー発生", ex );
                throw;
            }
        }

        [PermissionSet( SecurityAction.LinkDemand, Name = "FullTrust" )]
        public override UITypeEditorEditStyle GetEditStyle( ITypeDescriptorContext context )
        {
            // Modal makes the property grid show a button whose click calls EditValue.
            return UITypeEditorEditStyle.Modal;
        }
    }
}
