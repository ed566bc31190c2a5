/*
 * Reads the bindings and behaviors sections of the application configuration and turns named
 * entries into WCF objects. A binding is created from its section's binding type and then filled
 * by the named configuration element. Behaviour lists are built from each extension element of a
 * named service or endpoint behaviour set. All name lookups are ordinal and case-sensitive, and a
 * missing section entry, a missing configuration or an object of the wrong type throws
 * ConfigurationErrorsException. The section properties ask the configuration manager on every
 * read, and they and CreateBehavior are virtual, so a subclass can replace the source or the
 * creation step.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Reflection;
using System.ServiceModel.Channels;
using System.ServiceModel.Configuration;
using System.ServiceModel.Description;
using Ixlazo.Configuration;
using Ixlazo.Server.ServiceModel.Properties;

namespace Ixlazo.Server.ServiceModel
{
    /// <summary>
    /// アプリケーション構成(サーバではweb.config)の system.serviceModel の bindings, behaviors から、
    /// バインディングとビヘイビアを作成する機能を提供します。
    /// </summary>
    /// <remarks>
    /// クライアント側の接続設定は<see cref="Ixlazo.ServiceModel.WcfClientConfigurationManager"/>が扱います。
    /// </remarks>
    public class WcfServiceConfigurationManager : IWcfServiceConfigurationManager
    {
        /// <summary>
        /// 指定したバインディングセクションのバインディング構成からバインディングを作成します。
        /// </summary>
        /// <param name="bindingSectionName">バインディングセクションの名称(例: basicHttpBinding)。</param>
        /// <param name="bindingConfigurationName">バインディング構成の名称。</param>
        /// <returns>構成を適用したバインディング。</returns>
        public virtual Binding CreateBinding(string bindingSectionName, string bindingConfigurationName)
        {
            // Both names must be non-null; the ordinal compare below treats basicHttpBinding and
            // BasicHttpBinding as different.
            ArgumentChecker.CheckNotNull("bindingSectionName", bindingSectionName);
            ArgumentChecker.CheckNotNull("bindingConfigurationName", bindingConfigurationName);

            BindingCollectionElement collection = null;
            // The first collection whose BindingName equals the section name, e.g. netTcpBinding,
            // is taken.
            foreach (BindingCollectionElement element in BindingsSection.BindingCollections)
            {
                if (string.Equals(element.BindingName, bindingSectionName))
                {
                    collection = element;
                    break;
                }
            }
            if (collection == null)
            {
                throw new ConfigurationErrorsException(
                    MessageResources.ErrorServiceModelBindingNotFound.GetMessage(bindingSectionName));
            }

            IBindingConfigurationElement configuration = null;
            // Inside that section, the named binding element is found the same way, with the first
            // exact match winning.
            foreach (IBindingConfigurationElement element in collection.ConfiguredBindings)
            {
                if (string.Equals(element.Name, bindingConfigurationName))
                {
                    configuration = element;
                    break;
                }
            }
            if (configuration == null)
            {
                throw new ConfigurationErrorsException(
                    MessageResources.ErrorServiceModelBindingConfigurationNotFound.GetMessage(
                        bindingSectionName, bindingConfigurationName));
            }

            // A new binding with default settings is made from the section's type; the as cast
            // gives null instead of an exception when the type is not a Binding.
            Binding binding = Activator.CreateInstance(collection.BindingType) as Binding;
            if (binding == null)
            {
                throw new ConfigurationErrorsException(
                    MessageResources.ErrorServiceModelInvalidBindingType.GetMessage(
                        bindingSectionName, collection.BindingType, typeof(Binding)));
            }
            // ApplyConfiguration overwrites the defaults with the configured values, so the
            // returned binding follows the named configuration.
            configuration.ApplyConfiguration(binding);
            return binding;
        }

        /// <summary>
        /// 指定したサービスビヘイビア構成のビヘイビアを作成します。
        /// </summary>
        /// <param name="serviceBehaviorConfigurationName">サービスビヘイビア構成の名称。</param>
        /// <returns>構成に記述されたサービスビヘイビアの一覧。</returns>
        public virtual IEnumerable<IServiceBehavior> CreateServiceBehaviors(string serviceBehaviorConfigurationName)
        {
            ArgumentChecker.CheckNotNull("serviceBehaviorConfigurationName", serviceBehaviorConfigurationName);

            // The first set with an exactly matching name wins; a set with no elements returns an
            // empty list, which leaves the host's behaviours unchanged in the builder's replace
            // loop.
            foreach (ServiceBehaviorElement behaviors in BehaviorsSection.ServiceBehaviors)
            {
                if (string.Equals(behaviors.Name, serviceBehaviorConfigurationName))
                {
                    List<IServiceBehavior> result = new List<IServiceBehavior>();
                    foreach (BehaviorExtensionElement element in behaviors)
                    {
                        // Each element must create an IServiceBehavior; one that creates only
                        // another kind of behaviour aborts the whole set.
                        IServiceBehavior behavior = CreateBehavior(element) as IServiceBehavior;
                        if (behavior == null)
                        {
                            throw new ConfigurationErrorsException(
                                MessageResources.ErrorServiceModelInvalidServiceBehaviorType.GetMessage(
                                    serviceBehaviorConfigurationName, element.BehaviorType, typeof(IServiceBehavior)));
                        }
                        result.Add(behavior);
                    }
                    return result;
                }
            }
            // This is reached only when no service behaviour set has the name.
            throw new ConfigurationErrorsException(
                MessageResources.ErrorServiceModelServiceBehaviorNotFound.GetMessage(serviceBehaviorConfigurationName));
        }

        /// <summary>
        /// 指定したエンドポイントビヘイビア構成のビヘイビアを作成します。
        /// </summary>
        /// <param name="endpointBehaviorConfigurationName">エンドポイントビヘイビア構成の名称。</param>
        /// <returns>構成に記述されたエンドポイントビヘイビアの一覧。</returns>
        public virtual IEnumerable<IEndpointBehavior> CreateEndpointBehaviors(string endpointBehaviorConfigurationName)
        {
            ArgumentChecker.CheckNotNull("endpointBehaviorConfigurationName", endpointBehaviorConfigurationName);

            // This follows the same lookup and type rules as the service behaviours, checked
            // against IEndpointBehavior.
            foreach (EndpointBehaviorElement behaviors in BehaviorsSection.EndpointBehaviors)
            {
                if (string.Equals(behaviors.Name, endpointBehaviorConfigurationName))
                {
                    List<IEndpointBehavior> result = new List<IEndpointBehavior>();
                    foreach (BehaviorExtensionElement element in behaviors)
                    {
                        IEndpointBehavior behavior = CreateBehavior(element) as IEndpointBehavior;
                        if (behavior == null)
                        {
                            throw new ConfigurationErrorsException(
                                MessageResources.ErrorServiceModelInvalidEndpointBehaviorType.GetMessage(
                                    endpointBehaviorConfigurationName, element.BehaviorType, typeof(IEndpointBehavior)));
                        }
                        result.Add(behavior);
                    }
                    return result;
                }
            }
            throw new ConfigurationErrorsException(
                MessageResources.ErrorServiceModelEndpointBehaviorNotFound.GetMessage(endpointBehaviorConfigurationName));
        }

        /// <summary>
        /// ビヘイビア構成要素からビヘイビアを作成します。
        /// </summary>
        /// <param name="element">ビヘイビア構成要素。</param>
        /// <returns>作成したビヘイビア。</returns>
        protected virtual object CreateBehavior(BehaviorExtensionElement element)
        {
            // BehaviorExtensionElement.CreateBehavior is protected internal, so it is called
            // through reflection, as the WCF runtime does.
            MethodInfo method = typeof(BehaviorExtensionElement).GetMethod(
                "CreateBehavior", BindingFlags.Instance | BindingFlags.NonPublic);
            try
            {
                // Invoke wraps anything thrown inside CreateBehavior in TargetInvocationException;
                // passing its InnerException on keeps the real cause.
                return method.Invoke(element, null);
            }
            catch (TargetInvocationException ex)
            {
                throw new InvalidOperationException(
                    MessageResources.ErrorServiceModelReflectionInvocationFailed.GetMessage(
                        element.GetType(), method.Name),
                    ex.InnerException);
            }
        }

        /// <summary>
        /// バインディング設定を取得します。
        /// </summary>
        protected virtual BindingsSection BindingsSection
        {
            get
            {
                // The path is the section group followed by the section name.
                return IxlazoConfigurationManager
                    .GetAppConfigSection<BindingsSection>("system.serviceModel/bindings");
            }
        }

        /// <summary>
        /// ビヘイビア設定を取得します。
        /// </summary>
        protected virtual BehaviorsSection BehaviorsSection
        {
            get
            {
                return IxlazoConfigurationManager
                    .GetAppConfigSection<BehaviorsSection>("system.serviceModel/behaviors");
            }
        }
    }
}
