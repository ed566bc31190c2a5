/*
 * Provides the forms and view data used by the forwarding tests, together with
 * FormForwardEnvironment, which points the framework at Config/FormForward. The environment
 * records the current container loader, stops the framework, and installs ConfigFolderLoader.
 * Container then builds or returns the application container for this assembly through that
 * loader. Dispose stops the framework again and restores the recorded loader. The forms differ
 * only in their screen id and group attributes, which the tests forward to by name.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Ixlazo.Unity;
using Ixlazo.Windows.Forms.Controls;
using Ixlazo.Windows.Forms.FormForward;
using Microsoft.Practices.Unity;
using Xunit;

namespace Ixlazo.Tests.FormForward
{
    public class OrderViewData
    {
        public string Customer { get; set; }
        public string Answer { get; set; }
    }

    public class DetailViewData
    {
        public string Name { get; set; }
        public string Answer { get; set; }
    }

    /// <summary>A form with a <see cref="FormForwarder"/> on it, as the designer sets it up.</summary>
    public class ForwardingForm : Form
    {
        /// <summary>
        /// Each form has its own forwarder, and the tests forward through the forwarder of the form
        /// that is currently open.
        /// </summary>
        public readonly FormForwarder Forwarder = new FormForwarder();

        public ForwardingForm()
        {
            // The forwarder acts on behalf of this form, for example as the owner or the form it
            // hides.
            Forwarder.TargetControl = this;
        }
    }

    public class OrderForm : ForwardingForm
    {
        public OrderForm()
        {
            ViewData = new OrderViewData();
        }

        public OrderViewData ViewData { get; private set; }
    }

    /// <summary>
    /// Detail is the screen id the tests pass to Forward.
    /// </summary>
    [ScreenId("Detail")]
    public class DetailForm : ForwardingForm
    {
        public DetailViewData ViewData { get; private set; }

        public DetailForm()
        {
            ViewData = new DetailViewData();
        }
    }

    /// <summary>
    /// StepA and StepB share the Order group, so forwarding between them keeps them in one group
    /// scope.
    /// </summary>
    [ScreenGroupName("Order"), ScreenId("StepA")]
    public class StepAForm : ForwardingForm
    {
    }

    [ScreenGroupName("Order"), ScreenId("StepB")]
    public class StepBForm : ForwardingForm
    {
    }

    /// <summary>
    /// Loads the application container from Config/FormForward/IxlazoApplication.config (FormForwardExtension) while the
    /// framework is stopped; Dispose ends the framework and restores the loader.
    /// </summary>
    internal sealed class FormForwardEnvironment : IDisposable
    {
        /// <summary>
        /// The field initializer runs before the constructor body, so it captures the loader in use
        /// before this environment replaces it.
        /// </summary>
        private readonly IUnityContainerLoader _previousLoader = UnityManager.ContainerLoader;

        public FormForwardEnvironment()
        {
            // The framework is stopped before the loader is swapped here, and again in Dispose
            // before it is restored.
            IxlazoFramework.Exit();
            UnityManager.ContainerLoader = new ConfigFolderLoader();
        }

        public static IUnityContainer Container
        {
            // Keyed by this test assembly's name, so it is the container the forwarders resolve
            // screens from.
            get { return UnityManager.GetApplicationContainer(typeof(FormForwardEnvironment).Assembly.GetName()); }
        }

        public static void PumpUntil(Func<bool> done)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (!done())
            {
                Assert.True(watch.Elapsed < TimeSpan.FromSeconds(20), "timed out");
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        public void Dispose()
        {
            IxlazoFramework.Exit();
            UnityManager.ContainerLoader = _previousLoader;
        }

        private sealed class ConfigFolderLoader : RuntimeUnityContainerLoader
        {
            public ConfigFolderLoader()
            {
                // Only the application common importer is set, reading the application
                // configuration file name from the Config/FormForward folder.
                ApplicationCommonContainerImporter = new FileConfigUnityContainerImporter(ConfigPath(ApplicationConfigurationPath));
            }

            private static string ConfigPath(string fileName)
            {
                return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Config", "FormForward", fileName);
            }

            /// <summary>
            /// Left empty, so no per-assembly registrations are added beyond what the common
            /// importer supplies.
            /// </summary>
            protected override void InternalLoadApplicationContainer(IUnityContainer container, AssemblyName assemblyName)
            {
            }
        }
    }
}
