using System;
using Microsoft.Practices.Unity;
using Microsoft.Practices.Unity.InterceptionExtension;
using Ixlazo.Unity;

namespace Ixlazo.Windows.ViewModel.Validation
{
    /// <summary>
    /// Provides methods to create and issue ViewData objects.
    /// </summary>
    public class ValidatableViewDataBuilder : IValidatableViewDataBuilder
    {
        /// <summary>
        /// Gets or sets a container.
        /// </summary>
        /// <value>A container.</value>
        [Dependency]
        public IUnityContainer Container { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="ValidatableViewDataBuilder"/> class.
        /// </summary>
        public ValidatableViewDataBuilder()
        {
        }

        /// <summary>
        /// Creates a ViewData object as the specified type and returns it.
        /// </summary>
        /// <typeparam name="T">The type of the ViewData.</typeparam>
        /// <returns>An created instance of the specified type.</returns>
        public T CreateViewData<T>() where T : ValidatableViewData
        {
            // Setup is checked before every resolve, so a container without interception fails
            // here rather than handing back a plain object whose setters are never validated.
            this.CheckSetup();
            return UnityContainerUtility.Resolve<T>(this.Container);
        }

        /// <summary>
        /// Creates a ViewData object as the specified type and returns it.
        /// </summary>
        /// <param name="viewDataType">The type of the ViewData.</param>
        /// <returns>An created instance of the specified type.</returns>
        public ValidatableViewData CreateViewData(Type viewDataType)
        {
            this.CheckSetup();
            // The container is checked before the argument, so a missing interception setup is
            // reported even when viewDataType is null.
            ArgumentChecker.CheckNotNull<Type>("viewDataType", viewDataType);
            // Resolving through the container is what lets the interception handler wrap the
            // property calls. An instance created with "new" would not be intercepted.
            return (ValidatableViewData)UnityContainerUtility.Resolve(this.Container, viewDataType);
        }

        /// <summary>
        /// Checks required containing settings.
        /// </summary>
        protected virtual void CheckSetup()
        {
            // Both the Interception extension and SetInterceptorExtension must already be added to
            // the container. Without them the property handlers never run.
            UnityContainerUtility.CheckRequiredConfigure<Interception>(this.Container);
            UnityContainerUtility.CheckRequiredConfigure<SetInterceptorExtension>(this.Container);
        }
    }
}
