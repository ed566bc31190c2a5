using System;

namespace Ixlazo.Windows.ViewModel.Validation
{
    /// <summary>
    /// Defines methods to create ViewData objects.
    /// </summary>
    public interface IValidatableViewDataBuilder
    {
        /// <summary>
        /// Creates a ViewData object as the specified type.
        /// </summary>
        /// <typeparam name="T">The type of the ViewData.</typeparam>
        /// <returns>An created instance of the specified type.</returns>
        T CreateViewData<T>() where T : ValidatableViewData;

        /// <summary>
        /// Creates a ViewData object as the specified type.
        /// </summary>
        /// <param name="viewDataType">The type of the ViewData.</param>
        /// <returns>An created instance of the specified type.</returns>
        ValidatableViewData CreateViewData(Type viewDataType);
    }
}
