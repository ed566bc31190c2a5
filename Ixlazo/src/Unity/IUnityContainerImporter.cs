/*
 * Declares importing into a Unity container, with a switch for throwing on errors.
 */
using Microsoft.Practices.Unity;
namespace Ixlazo.Unity
{
    public interface IUnityContainerImporter
    {
        bool ThrowOnError { get; set; }
        void Import(IUnityContainer container);
    }
}
