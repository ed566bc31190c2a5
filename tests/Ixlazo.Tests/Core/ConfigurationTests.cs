/*
 * Exercises IxlazoConfigurationManager's three ways to find a configuration section: in the
 * running application's config, in a named assembly's own config file, and in a config file given
 * by a relative path. For each lookup, the Get form is expected to throw when the section or file
 * is missing, and the matching Try form to return null. SampleAssembly builds the AssemblyName
 * that the assembly lookup uses, pointing its CodeBase at a dll under the test output directory.
 */
using System;
using System.Configuration;
using System.IO;
using System.Reflection;
using Ixlazo.Configuration;
using Xunit;

namespace Ixlazo.Tests.Core
{
    /// <summary>
    /// Sections from the application, an assembly's own config file and any config file.
    /// </summary>
    public class ConfigurationTests
    {
        /// <summary>
        /// Builds an AssemblyName whose CodeBase points to
        /// BaseDirectory/Config/Core/&lt;name&gt;.dll. Building it never opens the file, so it also
        /// works for the missing NoSuchAssembly.
        /// </summary>
        private static AssemblyName SampleAssembly(string name)
        {
            string path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Config", "Core", name + ".dll");
            // new Uri(path).AbsoluteUri turns the local path into the file URI form that CodeBase
            // carries.
            return new AssemblyName(name) { CodeBase = new Uri(path).AbsoluteUri };
        }

        [Fact]
        public void AppSectionsAndTryForms()
        {
            Assert.NotNull(IxlazoConfigurationManager.GetAppConfigSection<ConnectionStringsSection>("connectionStrings"));
            // A missing section gives null from the Try form, while the Get form below throws
            // ConfigurationErrorsException.
            Assert.Null(IxlazoConfigurationManager.TryGetAppConfigSection<AppSettingsSection>("noSuchSection"));
            Assert.Throws<ConfigurationErrorsException>(
                () => IxlazoConfigurationManager.GetAppConfigSection<AppSettingsSection>("noSuchSection"));
        }

        [Fact]
        public void AssemblySectionsComeFromTheAssemblyConfigFile()
        {
            AppSettingsSection section = IxlazoConfigurationManager.GetAssemblyConfigSection<AppSettingsSection>(
                SampleAssembly("CoreSample"), "appSettings");
            Assert.Equal("Core", section.Settings["Area"].Value);

            // When the assembly's config file does not exist, the Try form returns null and the
            // Get form throws FileNotFoundException rather than ConfigurationErrorsException.
            Assert.Null(IxlazoConfigurationManager.TryGetAssemblyConfigSection<AppSettingsSection>(
                SampleAssembly("NoSuchAssembly"), "appSettings"));
            Assert.Throws<FileNotFoundException>(() => IxlazoConfigurationManager.GetAssemblyConfigSection<AppSettingsSection>(
                SampleAssembly("NoSuchAssembly"), "appSettings"));
        }

        [Fact]
        public void FileSectionsResolveRelativeToTheIxlazoAssembly()
        {
            // The path is relative and reaches the same CoreSample.dll.config as the assembly
            // lookup above, so both must read the same "Area" value.
            AppSettingsSection section = IxlazoConfigurationManager.GetConfigSection<AppSettingsSection>(
                Path.Combine("Config", "Core", "CoreSample.dll.config"), "appSettings");
            Assert.Equal("Core", section.Settings["Area"].Value);

            Assert.Null(IxlazoConfigurationManager.TryGetConfigSection<AppSettingsSection>(
                Path.Combine("Config", "Core", "NoSuch.config"), "appSettings"));
        }
    }
}
