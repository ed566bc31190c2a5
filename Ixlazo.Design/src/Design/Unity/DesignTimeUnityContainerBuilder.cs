/*
 * Shares one builder whose CreateContainer returns a new DesignTimeUnityContainer on each call.
 */
using Microsoft.Practices.Unity;
using Ixlazo.Unity;


namespace Ixlazo.Design.Unity
{
    public class DesignTimeUnityContainerBuilder : IUnityContainerBuilder
    {
        private static readonly IUnityContainerBuilder _instance = new DesignTimeUnityContainerBuilder();

        public static IUnityContainerBuilder Instance
        {
            get { return _instance; }
        }

        public IUnityContainer CreateContainer()
        {
            return new DesignTimeUnityContainer();
        }
    }
}
