/*
 * Loads Unity registrations from a configuration file into a given container. The constructors or
 * properties supply the path and container name. Import reads the unity section at that path
 * through the Ixlazo configuration manager and passes it, with the container name, to the Unity
 * configuration utility. ThrowOnError chooses between a strict branch that uses Load and a lenient
 * branch that skips a missing section and uses TryLoad.
 */
using System;
using System.Text;
using Microsoft.Practices.Unity;
using Microsoft.Practices.Unity.Configuration;
using Ixlazo.Configuration;

namespace Ixlazo.Unity
{
    public class FileConfigUnityContainerImporter : ConfigUnityContainerImporterBase
    {
        /// <summary>
        /// Unity uses this constructor when resolving the importer, so the instance starts with a
        /// null ConfigurationPath and ContainerName; ConfigurationPath must be set before Import is
        /// called.
        /// </summary>
        [InjectionConstructor]
        public FileConfigUnityContainerImporter()
            : this(null, null)
        {
        }

        public FileConfigUnityContainerImporter(string configurationPath)
            : this(configurationPath, null)
        {
        }

        public FileConfigUnityContainerImporter(string configurationPath,
            string containerName)
        {
            ConfigurationPath = configurationPath;
            ContainerName = containerName;
        }

        public string ConfigurationPath { get; set; }

        public override void Import(IUnityContainer container)
        {
            // ARGUMENT CHECK
            ArgumentChecker.CheckNotNull("container", container);
            // A null path fails here with InvalidOperationException before any file is read; an
            // empty string still passes this check.
            if (ConfigurationPath == null)
            {
                throw new InvalidOperationException(
                    Properties.MessageResources.ErrorInvalidPropertyNull.
                    GetMessage(GetType(), "ConfigurationPath"));
            }

            if (ThrowOnError)
            {
                // from file configration.
                // if <unity> tag is not found, UnityException is thrown.
                UnityConfigurationSection unitySection
                    = IxlazoConfigurationManager.GetConfigSection
                       <UnityConfigurationSection>(ConfigurationPath,
                            UnityConfigurationSection.SectionName);

                UnityConfigurationUtility.Load(container,
                    unitySection, ContainerName);
            }
            else
            {
                // from file configration.
                // if <unity> tag is not found, return null.
                UnityConfigurationSection unitySection
                                 = IxlazoConfigurationManager.
                                    TryGetConfigSection<UnityConfigurationSection>(ConfigurationPath,
                                         UnityConfigurationSection.SectionName);

                // In lenient mode a missing section means nothing is registered, and Import
                // returns normally.
                if (unitySection != null)
                {
                    UnityConfigurationUtility.TryLoad(container,
                        unitySection, ContainerName);
                }
            }
        }

        public override string ToString()
        {
            StringBuilder returnValue = new StringBuilder();
            // AppendFormat writes null values as empty text, so an importer with no path or name
            // gives "ConfigurationPath=[], ContainerName=[]".
            returnValue.AppendFormat("ConfigurationPath=[{0}]", ConfigurationPath);
            returnValue.AppendFormat(", ContainerName=[{0}]", ContainerName);
            return returnValue.ToString();
        }
    }
}
