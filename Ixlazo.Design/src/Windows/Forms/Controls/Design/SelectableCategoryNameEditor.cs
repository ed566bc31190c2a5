/*
 * Drop-down editor offering the selectable-value category names defined for the project being
 * edited. EditValue sets up Unity for the given provider before handing over to the standard
 * selector. FillTreeWithData fills the selector's tree from the SelectableValuesManager bound to
 * that project's container. Any exception is logged and rethrown unchanged.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using Microsoft.Practices.Unity;
using Ixlazo.Design.Unity;
using Ixlazo.Logging;
using Ixlazo.SelectableValues;
using Ixlazo.Text;

namespace Ixlazo.Windows.Forms.Controls.Design
{
    public class SelectableCategoryNameEditor : ObjectSelectorEditor
    {
        private static readonly ILogger _log = LogManager.GetLogger();

        public override object EditValue( ITypeDescriptorContext context, IServiceProvider provider, object value )
        {
            try
            {
                // Trace-only diagnostics: each assembly is reached once by typeof and once by
                // Type.GetType. Unequal hash codes show two Assembly objects loaded under one
                // name.
                if( _log.IsTraceEnabled )
                {
                    MessageBuilder builder = new MessageBuilder();
                    builder.SetMainMessage( "[{0}]で編集開始", this.GetType() );
                    builder.AppendAddition( "Assembly.HashCode", this.GetType().Assembly.GetHashCode().ToString() );
                    builder.AppendAddition( "Ixlazo.Assembly.HashCode", typeof( Ixlazo.Version ).Assembly.GetHashCode().ToString() );
                    builder.AppendAddition( "Ixlazo.Windows.Assembly.HashCode", typeof( Ixlazo.Windows.Version ).Assembly.GetHashCode().ToString() );
                    builder.AppendAddition( "Ixlazo.Design.Assembly.HashCode", typeof( Ixlazo.Design.Version ).Assembly.GetHashCode().ToString() );
                    builder.AppendAddition( "Ixlazo(Type.GetType(string)).Assembly.HashCode", Type.GetType( "Ixlazo.Version, Ixlazo" ).Assembly.GetHashCode().ToString() );
                    builder.AppendAddition( "Ixlazo(Type.GetType(string)).Windows.Assembly.HashCode", Type.GetType( "Ixlazo.Windows.Version, Ixlazo.Windows" ).Assembly.GetHashCode().ToString() );
                    builder.AppendAddition( "Ixlazo(Type.GetType(string)).Design.Assembly.HashCode", Type.GetType( "Ixlazo.Design.Version, Ixlazo.Design" ).Assembly.GetHashCode().ToString() );
                    builder.AppendAddition( "Unity.Assembly.HashCode", typeof( IUnityContainer ).Assembly.GetHashCode().ToString() );
                    _log.Trace( builder.ToString() );
                }

                // Must come before base.EditValue, whose FillTreeWithData call reads the
                // application container for the edited assembly.
                UnityManagerWrapper.Setup( provider );
                return base.EditValue( context, provider, value );
            }
            catch( Exception ex )
            {
                _log.Error( "エラー発生", ex );
                throw;
            }
        }

        protected override void FillTreeWithData( Selector selector, ITypeDescriptorContext context, IServiceProvider provider )
        {
            // Base nodes come first, then one node per category.
            base.FillTreeWithData( selector, context, provider );

            System.Reflection.Assembly assembly = Ixlazo.Design.ServiceProviderUtility.GetEditingAssembly( provider );
            // Looked up by the edited assembly's name, so the categories belong to that project's
            // container.
            IUnityContainer container = UnityManagerWrapper.GetApplicationContainer( assembly.GetName() );

            SelectableValuesManager manager = SelectableValuesManager.GetManager( container );

            foreach( string categoryName in manager.InfoManager.CategoryNames )
            {
                // The node's value is the category name itself, which becomes the property value
                // when picked. A null parent places the node at the top level.
                selector.AddNode( categoryName, categoryName, null );
            }
        }
    }
}
