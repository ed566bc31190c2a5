/*
 * Exposes state from inside the site's application domain to the tests through a SiteHost
 * subclass. A handler attached in the constructor counts framework startups. RecordingListener
 * gathers trace events into a static list, and Log copies that list under the same lock. The
 * remaining members pass through to the configuration manager and to SiteHost.CreateServiceHost.
 * DescribeHost and GetAppConfigSection turn their results and the expected errors into strings, so
 * callers across the domain boundary compare plain text.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Diagnostics;
using System.ServiceModel.Activation;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using Ixlazo.Configuration;
using Ixlazo.Examples.ServiceHost;
using Ixlazo.Server;
using WcfServiceHost = System.ServiceModel.ServiceHost;

namespace Ixlazo.Tests.Server
{
    /// <summary>The example's site host, with a look into the site's application domain for the tests.</summary>
    public class SiteProbe : SiteHost
    {
        /// <summary>
        /// Counts only the Startup events raised after this instance subscribed; a startup that
        /// happened earlier is not seen.
        /// </summary>
        private int _startups;

        public SiteProbe()
        {
            IxlazoFramework.Startup += delegate { _startups++; };
        }

        public int Startups { get { return _startups; } }

        public bool Initialized { get { return IxlazoServicesFramework.Initialized; } }

        public string[] Log
        {
            // Locks the same list that TraceEvent adds to, and ToArray hands back a copy, so later
            // trace lines do not change an array already returned.
            get { lock (RecordingListener.Lines) { return RecordingListener.Lines.ToArray(); } }
        }

        /// <summary>Creates (without opening) a host as the site host does and describes its endpoints, or the error.</summary>
        public string DescribeHost(string factoryType, string constructorString, string address)
        {
            try
            {
                // Type.GetType with true throws for an unknown name, and the cast throws for a
                // type that is not a ServiceHostFactory; the catch below reports either one as
                // text.
                ServiceHostFactory factory = (ServiceHostFactory)Activator.CreateInstance(Type.GetType(factoryType, true));
                // The host is built but never opened, so no address is bound.
                WcfServiceHost host = SiteHost.CreateServiceHost(factory, constructorString, new Uri[] { new Uri(address) });
                List<string> parts = new List<string> { host.Description.ServiceType.Name };
                foreach (ServiceEndpoint endpoint in host.Description.Endpoints)
                {
                    BindingElementCollection elements = endpoint.Binding.CreateBindingElements();
                    // One part per endpoint: binding type, message encoder element type, contract
                    // name and address, separated by spaces. If a binding has no encoder element,
                    // Find returns null, the call on it fails, and the catch reports that failure.
                    parts.Add(endpoint.Binding.GetType().Name + " " + elements.Find<MessageEncodingBindingElement>().GetType().Name
                              + " " + endpoint.Contract.Name + " " + endpoint.Address.Uri);
                }
                ServiceThrottlingBehavior throttling = host.Description.Behaviors.Find<ServiceThrottlingBehavior>();
                // A dash stands for a host without a throttling behavior.
                parts.Add("maxConcurrentCalls=" + (throttling == null ? "-" : throttling.MaxConcurrentCalls.ToString()));
                // For example, a service with one endpoint and no throttling gives three parts:
                // the service type name, the endpoint line, then "maxConcurrentCalls=-".
                return string.Join("|", parts);
            }
            catch (Exception ex)
            {
                // Any exception, including a bad Uri or a failing factory, is returned as
                // "TypeName: message" instead of being thrown.
                return ex.GetType().Name + ": " + ex.Message;
            }
        }

        public string LoaderType
        {
            get { return IxlazoConfigurationManager.ConfigurationLoader.GetType().FullName; }
        }

        public string GetConfigFilePath(string filePath)
        {
            return IxlazoConfigurationManager.ConfigurationLoader.GetConfigFilePath(filePath);
        }

        /// <summary>The type of the site config's section, or the error for a missing one.</summary>
        public string GetAppConfigSection(string sectionName)
        {
            try
            {
                // Only ConfigurationErrorsException is turned into text; other exceptions reach
                // the caller.
                return IxlazoConfigurationManager.GetAppConfigSection<ConfigurationSection>(sectionName).GetType().Name;
            }
            catch (ConfigurationErrorsException ex)
            {
                return ex.GetType().Name + ": " + ex.Message;
            }
        }
    }

    /// <summary>Trace listener of the site's Web.config; keeps the lines in the site's domain.</summary>
    public class RecordingListener : TraceListener
    {
        /// <summary>
        /// Static, so every listener instance created from the config shares one list per
        /// application domain.
        /// </summary>
        public static readonly List<string> Lines = new List<string>();

        /// <summary>
        /// Stores "eventType source: message", so a warning from source Src with text x is kept as
        /// "Warning Src: x".
        /// </summary>
        public override void TraceEvent(TraceEventCache eventCache, string source, TraceEventType eventType, int id, string message)
        {
            lock (Lines)
            {
                Lines.Add(eventType + " " + source + ": " + message);
            }
        }

        /// <summary>
        /// Text written to the listener directly is dropped, so the list holds only what reaches
        /// the TraceEvent overload above.
        /// </summary>
        public override void Write(string message)
        {
        }

        public override void WriteLine(string message)
        {
        }
    }
}
