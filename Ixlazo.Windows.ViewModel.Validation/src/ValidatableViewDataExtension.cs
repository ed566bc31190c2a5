/*
 * A Unity container extension that wires up view data validation when it is added to a container.
 * It logs the extension, adds an interception policy whose matching rule picks view data
 * properties and whose call handler runs on them, then registers the validator, the error message
 * builder, the ruleset manager, the view data builder and ValidatableViewDataManager, each with
 * one shared instance per container.
 */
using Microsoft.Practices.Unity;
using Microsoft.Practices.Unity.InterceptionExtension;
using Ixlazo.Logging;
using Ixlazo.Unity;

namespace Ixlazo.Windows.ViewModel.Validation {
    /// <summary>
    /// [ワーカークラス] for Unityコンテナの拡張クラス。
    /// </summary>
    public class ValidatableViewDataExtension : UnityContainerExtension {
        /// <summary>
        /// ロガー。
        /// </summary>
        private readonly static ILogger _log = LogManager.GetLogger();

        /// <summary>
        /// コンテナの初期化を行います。
        /// </summary>
        protected override void Initialize() {
            UnityContainerExtensionUtility.LogMessage(_log, this.GetType(), Container);

            // The policy below is added to the container's Interception extension, which is
            // fetched here.
            var interception = UnityContainerUtility.GetRequiredConfigure<Interception>(Container);
            // The matching rule and the call handler each get a container-controlled lifetime, so
            // one instance of each serves every intercepted call.
            interception.AddPolicy("ValidatableViewDataProperties")
                        .AddMatchingRule<ValidatableViewDataPropertiesMatchingRule>(new ContainerControlledLifetimeManager())
                        .AddCallHandler<ValidatableViewDataPropertiesCallHandler>(new ContainerControlledLifetimeManager());

            // Each registration resolves to one shared instance, so ValidationRulesetManager keeps
            // its cache of mappings for the life of the container.
            Container.RegisterType<IValidatableViewDataValidator, ValidatableViewDataValidator>(new ContainerControlledLifetimeManager());
            Container.RegisterType<IValidationErrorMessageBuilder, ValidationErrorMessageBuilder>(new ContainerControlledLifetimeManager());
            Container.RegisterType<IValidationRulesetManager, ValidationRulesetManager>(new ContainerControlledLifetimeManager());
            Container.RegisterType<IValidatableViewDataBuilder, ValidatableViewDataWithNestedBuilder>(new ContainerControlledLifetimeManager());
            Container.RegisterType<ValidatableViewDataManager>(new ContainerControlledLifetimeManager());
        }
    }
}
