using System;
using System.IO;
using System.Reflection;
using Ixlazo.Unity;
using Microsoft.Practices.Unity;

namespace Ixlazo.Tests.Services
{
    /// <summary>
    /// Runs each test against the application container "Ixlazo.Tests.Services", loaded by UnityManager from
    /// IxlazoApplication.config and Ixlazo.Tests.Services.config beside Ixlazo.dll; the framework is reset
    /// before and after, so no other application container takes part.
    /// </summary>
    public abstract class ServicesTestBase : IDisposable
    {
        private static readonly AssemblyName Application = new AssemblyName("Ixlazo.Tests.Services");

        protected ServicesTestBase()
        {
            IxlazoFramework.Exit();
            string configDirectory = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Config", "Services");
            string ixlazoDirectory = Path.GetDirectoryName(typeof(UnityManager).Assembly.Location);
            File.Copy(
                Path.Combine(configDirectory, "Ixlazo.Tests.Services.config"),
                Path.Combine(ixlazoDirectory, "Ixlazo.Tests.Services.config"),
                true);

            // The connection string "ServicesTest" names |DataDirectory|; every test gets an empty database.
            string dataDirectory = Path.Combine(Path.GetTempPath(), "ixlazo-services-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dataDirectory);
            AppDomain.CurrentDomain.SetData("DataDirectory", dataDirectory);
        }

        protected IUnityContainer Container
        {
            get { return UnityManager.GetApplicationContainer(Application); }
        }

        public virtual void Dispose()
        {
            IxlazoFramework.Exit();
        }
    }
}
