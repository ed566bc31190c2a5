using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Ixlazo.Tests.Core;
using Ixlazo.Unity;
using Ixlazo.Windows.Forms.MessageNotification;
using Microsoft.Practices.Unity;

namespace Ixlazo.Tests.Windows
{
    /// <summary>
    /// Points the framework at the config files in Config/Windows (through its own container loader, swapped
    /// while the framework is not running), clears what DefaultExceptionHandler logged and closes the message
    /// dialogs that MessageNotifier shows, noting their caption and message. Dispose ends the framework and
    /// restores the previous loader.
    /// </summary>
    internal sealed class WindowsTestEnvironment : IDisposable
    {
        private readonly IUnityContainerLoader _previousLoader = UnityManager.ContainerLoader;
        private readonly HashSet<Form> _caught = new HashSet<Form>();

        /// <summary>What DefaultExceptionHandler logs (its TraceSource in App.config), one "Error:message + exception" per entry.</summary>
        public static readonly List<string> ErrorLog = RecordingTraceListener.Messages;
        public readonly List<string> Dialogs = new List<string>();
        /// <summary>Called once a caught dialog's ShowDialog has returned.</summary>
        public Action DialogClosed;

        public WindowsTestEnvironment()
        {
            UnityManager.ContainerLoader = new ConfigFolderLoader();
            // Exit drops the containers that earlier tests built from other configuration.
            IxlazoFramework.Exit();
            ErrorLog.Clear();
            Application.Idle += CatchDialogs;
        }

        private static string ConfigPath(string fileName)
        {
            return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Config", "Windows", fileName);
        }

        /// <summary>Runs the message loop for <paramref name="form"/>, ending it after 20 s at the latest.</summary>
        public static void Run(Form form)
        {
            using (var watchdog = new Timer { Interval = 20000 })
            {
                watchdog.Tick += (sender, e) => Application.ExitThread();
                watchdog.Start();
                Application.Run(form);
            }
        }

        private void CatchDialogs(object sender, EventArgs e)
        {
            foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
            {
                var dialog = form as IMessageDialog;
                if (dialog != null && form.Visible && _caught.Add(form))
                {
                    Dialogs.Add(form.Text + ":" + dialog.Message);
                    form.DialogResult = DialogResult.OK;
                }
            }
            // The displayer disposes a dialog once its ShowDialog has returned.
            if (_caught.RemoveWhere(form => form.IsDisposed) > 0 && DialogClosed != null)
            {
                DialogClosed();
            }
        }

        public void Dispose()
        {
            Application.Idle -= CatchDialogs;
            IxlazoFramework.Exit();
            UnityManager.ContainerLoader = _previousLoader;
        }

        /// <summary>Reads the bootstrap file and the application file of each assembly from Config/Windows.</summary>
        private sealed class ConfigFolderLoader : RuntimeUnityContainerLoader
        {
            public ConfigFolderLoader()
            {
                BootstrapContainerImporter = new FileConfigUnityContainerImporter(ConfigPath(BootstrapConfigurationPath));
            }

            protected override IUnityContainerImporter CreateApplicationContainerImporter(AssemblyName assemblyName)
            {
                return new FileConfigUnityContainerImporter(ConfigPath(assemblyName.Name + ".config"));
            }
        }
    }
}
