/*
 * Declares creation of a Unity dependency injection container.
 */
using Microsoft.Practices.Unity;
namespace Ixlazo.Unity
{
    public interface IUnityContainerBuilder
    {
        IUnityContainer CreateContainer();
    }
}
