/*
 * Marker attribute for classes that carries no data; one is allowed per class, and subclasses
 * inherit it.
 */
using System;

namespace Ixlazo.Validation.Validators {
    [AttributeUsage(AttributeTargets.Class, Inherited = true, AllowMultiple = false)]
    public sealed class EventSpecificValidationAttribute : Attribute {
        public EventSpecificValidationAttribute()
            : base() {
        }
    }
}
