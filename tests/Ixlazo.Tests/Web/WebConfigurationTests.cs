/*
 * Checks how SqlConfiguration and RequestControllerConfiguration resolve names from a web
 * application's configuration. Both run inside the domain that WebServer.CreateHost sets up for a
 * config folder. Each test builds a Probe in that domain and calls through it, so the framework
 * reads that folder's web.config.
 */
using System;
using System.Configuration;
using System.IO;
using IXLAZO.Fw.Web.Configuration.RequestController;
using IXLAZO.Fw.Web.Configuration.Sql;
using Ixlazo.Examples.WebHost;
using Xunit;

namespace Ixlazo.Tests.Web
{
    /// <summary>
    /// SqlConfiguration and RequestControllerConfiguration read the sections of a web application's
    /// web.config (Config/Web/sections, with both sections; Config/Web/empty, without).
    /// </summary>
    public class WebConfigurationTests
    {
        /// <summary>Calls the framework inside the web application's domain.</summary>
        public sealed class Probe : MarshalByRefObject
        {
            public string GetSql(string name) { return SqlConfiguration.GetSql(name); }
            public string GetRequestControllerType(string name) { return RequestControllerConfiguration.GetRequestControllerType(name); }
        }

        private static Probe InApplication(string folder)
        {
            // CreateHost returns a Probe made in the application's domain, and MarshalByRefObject
            // lets the test's calls reach it across the domain boundary.
            return (Probe)WebServer.CreateHost(typeof(Probe), Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Config", "Web", folder));
        }

        [Fact]
        public void SectionsAreReadByName()
        {
            Probe probe = InApplication("sections");
            Assert.Equal("SELECT * FROM ORDERS WHERE ID = @ID", probe.GetSql("SelectOrder"));
            // An unknown SQL name throws, while an unknown controller name below gives null, so
            // the two sections treat a missing entry differently.
            Assert.Throws<ConfigurationErrorsException>(() => probe.GetSql("SelectNothing"));
            Assert.Equal("Sample.OrderController, Sample", probe.GetRequestControllerType("order"));
            Assert.Null(probe.GetRequestControllerType("none"));
        }

        [Fact]
        public void MissingSectionsGiveTheDocumentedResults()
        {
            Probe probe = InApplication("empty");
            // Without the sections the results match the missing-entry cases of the other test:
            // GetSql still throws and the controller lookup still returns null.
            Assert.Throws<ConfigurationErrorsException>(() => probe.GetSql("SelectOrder"));
            Assert.Null(probe.GetRequestControllerType("order"));
        }
    }
}
