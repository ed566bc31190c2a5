/*
 * Wraps the IDE automation object to report the folder and name of the project that owns the first
 * selected item. The factory methods get the DTE service from a service provider or from a
 * component's site. Every property re-reads the selection on each call, so results follow the
 * user's current selection.
 */
using System;
using System.ComponentModel;
using System.IO;
using EnvDTE;
using Ixlazo.Reflection;


namespace Ixlazo.Design
{
    public class DteAccessor : IDteAccessor
    {
        internal DTE Dte { get; private set; }

        private DteAccessor( DTE dte )
        {
            ArgumentChecker.CheckNotNull( "dte", dte );

            Dte = dte;
        }

        public string CurrentProjectPath
        {
            get
            {
                Project currentProject = CurrentProject;

                if( currentProject == null )
                    return null;

                // The project folder is the parent of its project file; for example,
                // C:\src\App\App.csproj gives C:\src\App.
                var parentDirectory = Directory.GetParent( currentProject.FileName );
                return parentDirectory.FullName;
            }
        }

        public string CurrentProjectName
        {
            get
            {
                Project currentProject = CurrentProject;

                if( currentProject == null )
                    return null;

                return currentProject.Name;
            }
        }

        internal Project CurrentProject
        {
            get
            {
                SelectedItems selectedItems = Dte.SelectedItems;

                if( selectedItems == null )
                    return null;

                if( selectedItems.Count == 0 )
                    return null;

                // EnvDTE collections are 1-based, so this is the first selected item; any others
                // are ignored.
                SelectedItem selectedItem = selectedItems.Item( 1 );

                ProjectItem projectItem = selectedItem.ProjectItem;

                // A selection that is not a project item has no ProjectItem, so both path and name
                // come back null.
                if( projectItem == null )
                    return null;

                return projectItem.ContainingProject;
            }
        }

        public static DteAccessor CreateAccessor( IServiceProvider provider )
        {
            // A null provider yields a null accessor. A provider without a DTE service passes null
            // to the constructor's ArgumentChecker.CheckNotNull.
            if( provider == null )
                return null;

            var dte = provider.GetService( typeof( DTE ) ) as DTE;
            var dteAccessor = new DteAccessor( dte ); ;

            return dteAccessor;
        }

        public static DteAccessor CreateAccessor( IComponent component )
        {
            if( component == null )
                return null;

            ISite site = component.Site;

            // A component not sited on a designer has no service source, so null is returned.
            if( site == null )
                return null;

            var dte = site.GetService( typeof( DTE ) ) as DTE;
            var dteAccessor = new DteAccessor( dte );

            return dteAccessor;
        }
    }
}
