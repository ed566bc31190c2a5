/*
 * Declares loading Unity containers for the log, bootstrap, framework and application layers; the
 * application layer and its application name are both keyed by an assembly name.
 */
using System.Reflection;
using Microsoft.Practices.Unity;
namespace Ixlazo.Unity
{
    public interface IUnityContainerLoader
    {
        void LoadLogContainer(IUnityContainer container);
        void LoadBootstrapContainer(IUnityContainer container);
        void LoadFrameworkContainer(IUnityContainer container);
        void LoadApplicationContainer(IUnityContainer container, AssemblyName assemblyName);

        string GetApplicationName(AssemblyName assemblyName);
    }
}
