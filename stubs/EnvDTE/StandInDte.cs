// Stand-in for Visual Studio's DTE automation object (EnvDTE.DTE), which only a running Visual
// Studio hands to its designers. It answers only the members that Ixlazo.Design's DteAccessor
// reads: DTE.SelectedItems, SelectedItems.Count, SelectedItems.Item(1), SelectedItem.ProjectItem,
// ProjectItem.ContainingProject, Project.FileName and Project.Name, i.e. one selected item that
// belongs to the given project. Every other member throws NotSupportedException.
using System;
using System.Collections.Generic;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using EnvDTE;

namespace DteStandIn
{
    /// <summary>
    /// Creates a DTE object whose selected item lies in one project.
    /// </summary>
    public static class StandInDte
    {
        /// <summary>
        /// Creates a DTE object whose first selected item belongs to the project in
        /// <paramref name="projectFileName"/> named <paramref name="projectName"/>.
        /// </summary>
        public static DTE Create( string projectFileName, string projectName )
        {
            var project = MemberProxy.Create<Project>( new Dictionary<string, object>
            {
                { "get_FileName", projectFileName },
                { "get_Name", projectName },
            } );
            var projectItem = MemberProxy.Create<ProjectItem>( new Dictionary<string, object>
            {
                { "get_ContainingProject", project },
            } );
            var selectedItem = MemberProxy.Create<SelectedItem>( new Dictionary<string, object>
            {
                { "get_ProjectItem", projectItem },
            } );
            var selectedItems = MemberProxy.Create<SelectedItems>( new Dictionary<string, object>
            {
                { "get_Count", 1 },
                { "Item", selectedItem },
            } );
            return MemberProxy.Create<DTE>( new Dictionary<string, object>
            {
                { "get_SelectedItems", selectedItems },
            } );
        }

        /// <summary>
        /// Answers calls on an interface from a fixed table of member names and results.
        /// </summary>
        private sealed class MemberProxy : RealProxy
        {
            private readonly IDictionary<string, object> _results;

            private MemberProxy( Type interfaceType, IDictionary<string, object> results )
                : base( interfaceType )
            {
                _results = results;
            }

            internal static T Create<T>( IDictionary<string, object> results )
            {
                return (T)new MemberProxy( typeof( T ), results ).GetTransparentProxy();
            }

            public override IMessage Invoke( IMessage msg )
            {
                var call = (IMethodCallMessage)msg;
                object result;
                if( !_results.TryGetValue( call.MethodName, out result ) )
                {
                    return new ReturnMessage( new NotSupportedException(
                        call.MethodBase.DeclaringType.Name + "." + call.MethodName + " is not answered by the DTE stand-in." ), call );
                }
                return new ReturnMessage( result, null, 0, call.LogicalCallContext, call );
            }
        }
    }
}
