/*
 * Checks the Unity containers that UnityManager builds from config files, and what
 * UnityContainerUtility reports about them. There are log, bootstrap and framework containers,
 * plus one per application assembly. It also checks how Resolve and TryResolve react to
 * unregistered types and to types that cannot be built. Dispose exits the framework after each
 * test so that the Unbuildable registration made on the bootstrap container does not reach later
 * tests.
 */
using System;
using System.Configuration;
using System.Reflection;
using Ixlazo.ExceptionHandling;
using Ixlazo.Logging;
using Ixlazo.Unity;
using Microsoft.Practices.Unity;
using Xunit;

namespace Ixlazo.Tests.Core
{
    /// <summary>
    /// Containers loaded from the Ixlazo*.config files beside Ixlazo.dll.
    /// </summary>
    public class ContainerTests : IDisposable
    {
        public void Dispose()
        {
            IxlazoFramework.Exit();
        }

        [Fact]
        public void ContainersHoldWhatTheirFilesRegister()
        {
            IUnityContainer log = UnityManager.GetLogContainer();
            Assert.True(UnityContainerUtility.IsRegistered<ILoggerFactory>(log));

            IUnityContainer bootstrap = UnityManager.GetBootstrapContainer();
            Assert.Equal(UnityContainerType.Bootstrap, UnityContainerUtility.GetContainerType(bootstrap));
            Assert.IsType<RethrowExceptionHandler>(UnityContainerUtility.Resolve<IExceptionHandler>(bootstrap, "InitializationFailure"));
            // For a name with no registration, TryResolve returns null instead of throwing.
            Assert.Null(UnityContainerUtility.TryResolve<IExceptionHandler>(bootstrap, "NoSuchPolicy"));

            IUnityContainer framework = UnityManager.GetFrameworkContainer();
            Assert.Equal(UnityManager.FrameworkContainerName, UnityContainerUtility.GetContainerName(framework));

            AssemblyName application = typeof(ContainerTests).Assembly.GetName();
            // The application container for this test assembly is expected to carry
            // SetInterceptorExtension and IGreeter. It is cached per assembly, so the second call
            // must return the same instance.
            IUnityContainer container = UnityManager.GetApplicationContainer(application);
            Assert.NotNull(container.Configure<SetInterceptorExtension>());
            Assert.Contains(typeof(IGreeter), UnityContainerUtility.GetTypes(container));
            Assert.Same(container, UnityManager.GetApplicationContainer(application));
        }

        [Fact]
        public void MissingApplicationFileIsReported()
        {
            // An assembly with no matching config file throws ConfigurationErrorsException rather
            // than yielding an empty container.
            Assert.Throws<ConfigurationErrorsException>(
                () => UnityManager.GetApplicationContainer(new AssemblyName("NoSuchApplication")));
        }

        [Fact]
        public void ResolveWrapsFailureAndTryResolveRethrowsForRegisteredType()
        {
            IUnityContainer bootstrap = UnityManager.GetBootstrapContainer();
            // IDisposable has no registration in the bootstrap container, so Resolve reports the
            // failure as InvalidOperationException.
            Assert.Throws<InvalidOperationException>(() => UnityContainerUtility.Resolve<IDisposable>(bootstrap));

            // Once the type is registered, TryResolve no longer hides the failure: the
            // ResolutionFailedException from Unbuildable's constructor passes through.
            bootstrap.RegisterType<IComparable, Unbuildable>();
            Assert.Throws<ResolutionFailedException>(() => UnityContainerUtility.TryResolve<IComparable>(bootstrap));
        }

        /// <summary>
        /// A registered type whose constructor always throws, so every attempt to build it fails
        /// inside Unity.
        /// </summary>
        public class Unbuildable : IComparable
        {
            public Unbuildable() { throw new NotSupportedException(); }

            public int CompareTo(object obj) { return 0; }
        }
    }
}
