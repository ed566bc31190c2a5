/*
 * Checks IxlazoFramework's Run and Exit lifecycle and InitializationManager, using an IInitializer
 * registered as a singleton in the bootstrap container. RecordingInitializer and the Startup and
 * Shutdown handlers append to the shared Calls list, so each test can assert the exact order of
 * steps. Calls, the two events and the lazy flag are all static. That is why the constructor
 * clears and subscribes, and Dispose unsubscribes and switches lazy initialization back off.
 */
using System;
using System.Collections.Generic;
using Ixlazo.Initialization;
using Ixlazo.Unity;
using Microsoft.Practices.Unity;
using Xunit;

namespace Ixlazo.Tests.Core
{
    /// <summary>
    /// Start and exit of the framework with the initializer of the bootstrap container.
    /// </summary>
    public class FrameworkTests : IDisposable
    {
        /// <summary>
        /// Shared by the tests and by the initializer classes below; xUnit runs the tests of one
        /// class one after another, so a single list is enough.
        /// </summary>
        public static readonly List<string> Calls = new List<string>();

        public FrameworkTests()
        {
            // Starts from fresh containers and a terminated InitializationManager, whatever ran before.
            IxlazoFramework.Exit();
            Calls.Clear();
            IxlazoFramework.Startup += OnStartup;
            IxlazoFramework.Shutdown += OnShutdown;
        }

        public void Dispose()
        {
            IxlazoFramework.Startup -= OnStartup;
            IxlazoFramework.Shutdown -= OnShutdown;
            IxlazoFramework.IsLazyInitialization = false;
            // Exit also resets the containers, so each test starts from the config files.
            IxlazoFramework.Exit();
        }

        private static void OnStartup(object sender, EventArgs e) { Calls.Add("Startup"); }

        private static void OnShutdown(object sender, EventArgs e) { Calls.Add("Shutdown"); }

        /// <summary>
        /// The container-controlled lifetime makes repeated resolves of IInitializer return one
        /// instance, the same way it works for the real registration.
        /// </summary>
        private static void UseInitializer<T>() where T : IInitializer
        {
            UnityManager.GetBootstrapContainer().RegisterType<IInitializer, T>(new ContainerControlledLifetimeManager());
        }

        [Fact]
        public void RunAndExitInitializeThenTerminate()
        {
            UseInitializer<RecordingInitializer>();

            IxlazoFramework.Run();
            Assert.True(IxlazoFramework.IsRunning);
            IxlazoFramework.Exit();

            Assert.False(IxlazoFramework.IsRunning);
            // Initialize runs before Startup is raised, and Terminate runs before Shutdown.
            Assert.Equal(new[] { "Initialize", "Startup", "Terminate", "Shutdown" }, Calls);
        }

        [Fact]
        public void LazyRunBootsOnlyAndInitializeRunsOnce()
        {
            UseInitializer<RecordingInitializer>();
            // In lazy mode, Run only calls InitializeForBoot; the full Initialize is left for an
            // explicit InitializationManager.Initialize call.
            IxlazoFramework.IsLazyInitialization = true;

            IxlazoFramework.Run();
            Assert.Equal(new[] { "InitializeForBoot", "Startup" }, Calls);

            InitializationManager.Initialize();
            Assert.Equal("Initialize", Calls[2]);
            // After initialization, a second call to either Initialize or InitializeForBoot throws
            // InvalidOperationException.
            Assert.Throws<InvalidOperationException>(() => InitializationManager.Initialize());
            Assert.Throws<InvalidOperationException>(() => InitializationManager.InitializeForBoot());
        }

        [Fact]
        public void FailingInitializerStopsRun()
        {
            UseInitializer<FailingInitializer>();

            // The initializer's ApplicationException arrives wrapped twice: in an
            // InitializationException, which sits inside an InvalidOperationException. Run then
            // leaves IsRunning false and never raises Startup.
            var ex = Assert.Throws<InvalidOperationException>(() => IxlazoFramework.Run());

            Assert.IsType<InitializationException>(ex.InnerException);
            Assert.IsType<ApplicationException>(ex.InnerException.InnerException);
            Assert.False(IxlazoFramework.IsRunning);
            Assert.DoesNotContain("Startup", Calls);
        }
    }

    /// <summary>
    /// Overrides the three Internal hooks of InitializerBase only to record which ones the
    /// framework calls and in what order.
    /// </summary>
    public class RecordingInitializer : InitializerBase
    {
        protected override void InternalInitializeForBoot() { FrameworkTests.Calls.Add("InitializeForBoot"); }

        protected override void InternalInitialize() { FrameworkTests.Calls.Add("Initialize"); }

        protected override void InternalTerminate() { FrameworkTests.Calls.Add("Terminate"); }
    }

    /// <summary>
    /// Only InternalInitialize is overridden, and it throws; the boot and terminate hooks keep
    /// InitializerBase's behaviour.
    /// </summary>
    public class FailingInitializer : InitializerBase
    {
        protected override void InternalInitialize() { throw new ApplicationException("initializer failed"); }
    }
}
