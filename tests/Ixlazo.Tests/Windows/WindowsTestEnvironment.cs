using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Ixlazo.Logging;
using Ixlazo.Unity;
using Ixlazo.Windows.Forms.ExceptionHandling;
using Ixlazo.Windows.Forms.MessageNotification;
using Microsoft.Practices.Unity;

namespace Ixlazo.Tests.Windows
{
    /// <summary>
    /// Points the framework at the config files in Config/Windows (through its own container loader, swapped
    /// while the framework is not running), records what DefaultExceptionHandler logs and closes the message
    /// dialogs that MessageNotifier shows, noting their caption and message. Dispose ends the framework and
    /// restores the previous loader and logger factory.
    /// </summary>
    internal sealed class WindowsTestEnvironment : IDisposable
    {
        private readonly IUnityContainer _logContainer = UnityManager.GetLogContainer();
        private readonly ILoggerFactory _previousLoggerFactory;
        private readonly IUnityContainerLoader _previousLoader = UnityManager.ContainerLoader;
        private readonly HashSet<Form> _caught = new HashSet<Form>();

        public static readonly List<string> ErrorLog = new List<string>();
        public readonly List<string> Dialogs = new List<string>();
        /// <summary>Called once a caught dialog's ShowDialog has returned.</summary>
        public Action DialogClosed;

        public WindowsTestEnvironment(string bootstrapConfig)
        {
            // Getting a logger first makes LogManager register its default factory if none is configured.
            LogManager.GetLogger(typeof(WindowsTestEnvironment));
            _previousLoggerFactory = _logContainer.Resolve<ILoggerFactory>();
            _logContainer.RegisterInstance<ILoggerFactory>(new RecordingLoggerFactory(_previousLoggerFactory));
            UnityManager.ContainerLoader = new ConfigFolderLoader(bootstrapConfig);
            // Exit drops the containers that earlier tests built from other configuration.
            IxlazoFramework.Exit();
            ErrorLog.Clear();
            Application.Idle += CatchDialogs;
        }

        public static string ConfigPath(string fileName)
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
            _logContainer.RegisterInstance<ILoggerFactory>(_previousLoggerFactory);
        }

        /// <summary>Reads every container file from Config/Windows.</summary>
        private sealed class ConfigFolderLoader : RuntimeUnityContainerLoader
        {
            public ConfigFolderLoader(string bootstrapConfig)
            {
                BootstrapContainerImporter = new FileConfigUnityContainerImporter(ConfigPath(bootstrapConfig));
                FrameworkContainerImporter = new FileConfigUnityContainerImporter(ConfigPath(FrameworkConfigurationPath));
                ApplicationCommonContainerImporter = new FileConfigUnityContainerImporter(ConfigPath(ApplicationConfigurationPath));
            }

            protected override IUnityContainerImporter CreateApplicationContainerImporter(AssemblyName assemblyName)
            {
                return new FileConfigUnityContainerImporter(ConfigPath(assemblyName.Name + ".config"));
            }
        }

        /// <summary>Gives DefaultExceptionHandler a logger that records its errors; other loggers as before.</summary>
        private sealed class RecordingLoggerFactory : ILoggerFactory
        {
            private readonly ILoggerFactory _inner;

            public RecordingLoggerFactory(ILoggerFactory inner)
            {
                _inner = inner;
            }

            public ILogger GetLogger(string name, params object[] args)
            {
                return _inner.GetLogger(name, args);
            }

            public ILogger GetLogger(Type type, params object[] args)
            {
                return type == typeof(DefaultExceptionHandler) ? new ErrorRecorder() : _inner.GetLogger(type, args);
            }
        }

        private sealed class ErrorRecorder : ILogger
        {
            public string Name { get { return typeof(DefaultExceptionHandler).FullName; } }
            public bool IsTraceEnabled { get { return false; } }
            public bool IsDebugEnabled { get { return false; } }
            public bool IsInfoEnabled { get { return false; } }
            public bool IsWarnEnabled { get { return false; } }
            public bool IsErrorEnabled { get { return true; } }
            public bool IsFatalEnabled { get { return false; } }
            public void Trace(object message) { }
            public void Trace(object message, Exception ex) { }
            public void TraceFormat(string format, params object[] arguments) { }
            public void Debug(object message) { }
            public void Debug(object message, Exception ex) { }
            public void DebugFormat(string format, params object[] arguments) { }
            public void Info(object message) { }
            public void Info(object message, Exception ex) { }
            public void InfoFormat(string format, params object[] arguments) { }
            public void Warn(object message) { }
            public void Warn(object message, Exception ex) { }
            public void WarnFormat(string format, params object[] arguments) { }
            public void Error(object message) { Error(message, null); }
            public void Error(object message, Exception ex) { ErrorLog.Add(message + "|" + (ex == null ? null : ex.GetType().Name)); }
            public void ErrorFormat(string format, params object[] arguments) { Error(string.Format(format, arguments)); }
            public void Fatal(object message) { }
            public void Fatal(object message, Exception ex) { }
            public void FatalFormat(string format, params object[] arguments) { }
        }
    }
}
