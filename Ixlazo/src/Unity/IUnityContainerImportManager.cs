/*
 * Declares extracting importers into a Unity container, either with a given importer or without
 * one.
 */
using Microsoft.Practices.Unity;
namespace Ixlazo.Unity
{
    public interface IUnityContainerImportManager
    {
        void ExtractImporter(IUnityContainer container, IUnityContainerImporter importer);
        void ExtractImporter(IUnityContainer container);
    }
}
