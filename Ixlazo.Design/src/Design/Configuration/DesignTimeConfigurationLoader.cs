/*
 * Resolves configuration files against the project currently selected in the IDE, so design-time
 * code reads that project's App.config and assembly config files. Setup must run first. It
 * installs an instance of this class as IxlazoConfigurationManager.ConfigurationLoader and gives
 * it an IDE accessor, which every path-building member reads through Dte. The public section
 * getters only choose a file path. They pass it to GetConfigSection or TryGetConfigSection, which
 * trace the request and then defer to the base loader.
 */
using System;
using System.IO;
using System.Reflection;
using Ixlazo.Configuration;
using Ixlazo.Design.Unity;
using Ixlazo.Logging;
using Ixlazo.Text;


namespace Ixlazo.Design.Configuration
{
    public class DesignTimeConfigurationLoader : ConfigurationLoader
    {
        /// <summary>
        /// Set only by Setup. It stays null until then, and also when Setup was given a null
        /// provider, because CreateAccessor returns null for it.
        /// </summary>
        private IDteAccessor _dte;

        /// <summary>
        /// Throws InvalidOperationException while _dte is unset, so any path lookup before Setup
        /// fails here rather than with a null reference.
        /// </summary>
        public IDteAccessor Dte
        {
            get
            {
                if( _dte == null )
                    throw new System.InvalidOperationException(
                        "WindowsDesignTimeConfigurationLoader.Setup(IServiceProvider)実行後に利用してください。");

                return _dte;
            }
        }

        public override string AppConfigFilePath
        {
            // Always App.config in the selected project's folder. When nothing is selected the
            // project path is null and Path.Combine throws ArgumentNullException.
            get { return Path.Combine( Dte.CurrentProjectPath, "App.config" ); }
        }

        public override string GetAssemblyConfigFilePath( AssemblyName assemblyName )
        {
            ArgumentChecker.CheckNotNull( "assemblyName", assemblyName );

            string assemblyFileName = Path.GetFileName( assemblyName.CodeBase );
            return Path.Combine( Dte.CurrentProjectPath, assemblyFileName );
        }

        public override T GetAppConfigSection<T>( string sectionName )
        {
            ArgumentChecker.CheckNotNull( "sectionName", sectionName );

            string filePath = AppConfigFilePath;
            return GetConfigSection<T>( filePath, sectionName );
        }

        public override T TryGetAppConfigSection<T>( string sectionName )
        {
            ArgumentChecker.CheckNotNull( "sectionName", sectionName );

            string filePath = AppConfigFilePath;
            return TryGetConfigSection<T>( filePath, sectionName );
        }

        public override T GetAssemblyConfigSection<T>( AssemblyName assemblyName, string sectionName )
        {
            ArgumentChecker.CheckNotNull( "assemblyName", assemblyName );
            ArgumentChecker.CheckNotNull( "sectionName", sectionName );

            string filePath = GetAssemblyConfigFilePath( assemblyName );
            return GetConfigSection<T>( filePath, sectionName );
        }

        public override T TryGetAssemblyConfigSection<T>( AssemblyName assemblyName, string sectionName )
        {
            ArgumentChecker.CheckNotNull( "assemblyName", assemblyName );
            ArgumentChecker.CheckNotNull( "sectionName", sectionName );

            string filePath = GetAssemblyConfigFilePath( assemblyName );
            return TryGetConfigSection<T>( filePath, sectionName );
        }

        public override T GetConfigSection<T>( string filePath, string sectionName )
        {
            ILogger log = LogManager.GetLogger();

            // The trace block reads Dte, so with tracing enabled this also throws before Setup.
            // Logging never changes the result, which comes from the base call below.
            if( log.IsTraceEnabled )
            {
                MessageBuilder builder = new MessageBuilder();
                builder.SetMainMessage( "GetConfigSection([{0}], [{1}])", filePath, sectionName );
                builder.AppendAddition( "Dte.CurrentProjectName", Dte.CurrentProjectName );
                builder.AppendAddition( "Dte.CurrentProjectPath", Dte.CurrentProjectPath );
                builder.AppendAddition( "ConfigFilePath", GetConfigFilePath( filePath ) );
                log.Trace( builder.ToString() );
            }

            return base.GetConfigSection<T>( filePath, sectionName );
        }

        public override T TryGetConfigSection<T>( string filePath, string sectionName )
        {
            ILogger log = LogManager.GetLogger();

            if( log.IsTraceEnabled )
            {
                MessageBuilder builder = new MessageBuilder();
                builder.SetMainMessage( "TryGetConfigSection([{0}], [{1}])", filePath, sectionName );
                builder.AppendAddition( "Dte.CurrentProjectName", Dte.CurrentProjectName );
                builder.AppendAddition( "Dte.CurrentProjectPath", Dte.CurrentProjectPath );
                builder.AppendAddition( "ConfigFilePath", GetConfigFilePath( filePath ) );
                log.Trace( builder.ToString() );
            }

            return base.TryGetConfigSection<T>( filePath, sectionName );
        }

        public override string GetConfigFilePath( string filePath )
        {
            string configFilePath;
            // Rooted paths pass through unchanged, while relative ones are taken against the
            // project folder. For example, Sub\a.config becomes <project folder>\Sub\a.config.
            if( Path.IsPathRooted( filePath ) )
            {
                configFilePath = filePath;
            }
            else
            {
                configFilePath = Path.Combine( Dte.CurrentProjectPath, filePath );
            }

            return configFilePath;
        }

        /// <summary>
        /// Order matters: the container reset comes first, then the loader is installed, and only
        /// then is the cast certain to find a DesignTimeConfigurationLoader to receive the
        /// accessor. Each call replaces the accessor, so the loader follows the latest provider.
        /// </summary>
        public static void Setup( IServiceProvider provider )
        {
            UnityManagerWrapper.ResetContainer();
            SetupWindowsDesignTimeConfigurationLoader();
            var configurationLoader = IxlazoConfigurationManager.ConfigurationLoader as DesignTimeConfigurationLoader;
            configurationLoader._dte = DteAccessor.CreateAccessor( provider );
        }

        private static void SetupWindowsDesignTimeConfigurationLoader()
        {
            // An existing instance is kept, so repeated Setup calls reuse one loader and only swap
            // its accessor. A loader of any other type is replaced.
            if( !typeof( DesignTimeConfigurationLoader ).IsInstanceOfType(
                IxlazoConfigurationManager.ConfigurationLoader ) )
            {
                IxlazoConfigurationManager.ConfigurationLoader = new DesignTimeConfigurationLoader();
            }
        }
    }
}
