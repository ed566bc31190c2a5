/*
 * Drop-down editor that lists progress set names for the project being edited and lets the user
 * pick one as the property value. EditValue prepares the Unity containers for the given provider,
 * then runs the standard selector. FillTreeWithData fills its tree with the names held by that
 * project's EventProcessManager. Failures are logged and rethrown.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Reflection;
using Microsoft.Practices.Unity;
using Ixlazo.Design.Unity;
using Ixlazo.Logging;
using Ixlazo.Text;
using Ixlazo.Windows.Forms.Events;


namespace Ixlazo.Windows.Forms.Controls.Design
{
    public class ProgressSetNameEditor : ObjectSelectorEditor
    {
        private static readonly ILogger _log = LogManager.GetLogger();

        public override object EditValue( ITypeDescriptorContext context, IServiceProvider provider, object value )
        {
            try
            {
                // Logs hash codes of the same assemblies reached by typeof and by Type.GetType.
                // Differing codes reveal two separate Assembly objects loaded under one name.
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

                // Runs before base.EditValue because the base fills the tree through
                // FillTreeWithData, which asks UnityManagerWrapper for the project's container.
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
            // Base entries stay first; the progress set names follow.
            base.FillTreeWithData( selector, context, provider );

            Assembly assembly = Ixlazo.Design.ServiceProviderUtility.GetEditingAssembly( provider );
            // The container is chosen by the name of the assembly under edit, so each project gets
            // its own list of sets.
            IUnityContainer container = UnityManagerWrapper.GetApplicationContainer( assembly.GetName() );

            EventProcessManager manager = EventProcessManager.GetManager( container );

            foreach( string progressSetName in manager.ProgressInfoManager.ProgressSetNames )
            {
                // Label and value are the same name, so choosing a node stores the name string. A
                // null parent puts each node at the top level.
                selector.AddNode( progressSetName, progressSetName, null );
            }
        }
    }
}
