using Microsoft.Practices.Unity;
using Ixlazo.Windows.Forms.Events;
using Ixlazo.Windows.Forms.Events.Extensions;
using Ixlazo.Windows.ViewModel.Validation.Properties;

namespace Ixlazo.Windows.ViewModel.Validation.Events
{
    /// <summary>
    /// Provides methods to delegate to form method called by the event.
    /// </summary>
    public class ValidatableDelegateToFormEventProcessExtension : DefaultEventProcessExtension
    {
        /// <summary>
        /// Sets up event process components.
        /// </summary>
        protected override void SetupEventProcessComponents()
        {
            // The base components are registered first, so the validator registration below
            // replaces any earlier mapping for the same interface.
            base.SetupEventProcessComponents();
            // The container-controlled lifetime makes the validator a single instance shared by
            // every resolve from this container.
            this.Container.RegisterType<
                IEventProcCompViewDataValidator, SimpleMessageViewDataValidator>(
                    new ContainerControlledLifetimeManager());
        }
    }
}
