/*
 * Chooses the type of a destination value during data copy and creates an instance of it. The type
 * comes from a context registration for the destination's PropertyPath or AbstractPropertyPath.
 * Failing that, it is the source value's runtime type when that value fits the destination's
 * holder type, and otherwise the holder type itself. Complex values are built by their
 * parameterless constructor through Activator. List values become an array of the requested size
 * or a collection instance, with an IList<T> type swapped for List<T>. Every failure raises
 * InvalidOperationException whose message carries path, data type, holder type, value type and
 * value for both entries.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Ixlazo.Properties;
using Ixlazo.Reflection;

namespace Ixlazo.DataCopy
{
    public class DataInstantiationStrategy : IDataInstantiationStrategy
    {
        /// <summary>
        /// Resolves the type through the overridable GetInstantiationType and builds it through the
        /// overridable CreateInstance. Subclasses can change either step alone.
        /// </summary>
        public virtual object CreateDestinationComplexValue(DataEntry source, DataEntry destination)
        {
            var instType = this.GetInstantiationType(source, destination);
            if (instType == null) { throw new InvalidOperationException(MessageResources.ErrorDataCopyInstantiationTypeNotFound.GetMessage(DataEntryUtility.TryGetPropertyPath(source), DataEntryUtility.TryGetDataType(source), DataEntryUtility.TryGetHolderType(source), DataEntryUtility.TryGetValueType(source), source == null ? null : source.Value, DataEntryUtility.TryGetPropertyPath(destination), DataEntryUtility.TryGetDataType(destination), DataEntryUtility.TryGetHolderType(destination), DataEntryUtility.TryGetValueType(destination), destination == null ? null : destination.Value)); }

            return this.CreateInstance(source, destination, instType);
        }

        /// <summary>
        /// size matters only for arrays. Any other collection is created empty through its
        /// constructor, and size is not used.
        /// </summary>
        public virtual object CreateDestinationListValue(DataEntry source, DataEntry destination, int size)
        {
            var instType = this.GetInstantiationListType(source, destination);
            if (instType == null) { throw new InvalidOperationException(MessageResources.ErrorDataCopyInstantiationTypeNotFound.GetMessage(DataEntryUtility.TryGetPropertyPath(source), DataEntryUtility.TryGetDataType(source), DataEntryUtility.TryGetHolderType(source), DataEntryUtility.TryGetValueType(source), source == null ? null : source.Value, DataEntryUtility.TryGetPropertyPath(destination), DataEntryUtility.TryGetDataType(destination), DataEntryUtility.TryGetHolderType(destination), DataEntryUtility.TryGetValueType(destination), destination == null ? null : destination.Value)); }

            if (instType.IsArray)
            {
                var elmType = instType.GetElementType();
                // The array is filled with element defaults. For example, int[] with size 3 gives
                // { 0, 0, 0 }.
                return Array.CreateInstance(elmType, size);
            }
            else
            {
                var list = this.CreateInstance(source, destination, instType);
                var innerList = list as IList;
                // A read-only IList cannot take added elements, so it is rejected here rather than
                // returned.
                if ((innerList != null) && innerList.IsReadOnly)
                {
                    throw new InvalidOperationException(MessageResources.ErrorDataCopyResizeCollectionFailedInInstantiation.GetMessage(list.GetType(), DataEntryUtility.TryGetPropertyPath(source), DataEntryUtility.TryGetDataType(source), DataEntryUtility.TryGetHolderType(source), DataEntryUtility.TryGetValueType(source), source == null ? null : source.Value, DataEntryUtility.TryGetPropertyPath(destination), DataEntryUtility.TryGetDataType(destination), DataEntryUtility.TryGetHolderType(destination), DataEntryUtility.TryGetValueType(destination), destination == null ? null : destination.Value));
                }
                return list;
            }
        }

        protected virtual Type GetInstantiationType(DataEntry source, DataEntry destination)
        {
            // A registered type takes precedence over both the source's type and the holder type.
            var instType = this.GetRegisteredType(destination);
            if (instType == null)
            {
                var holderType = DataEntryUtility.GetHolderType(destination);
                // Using the source value's own type keeps a derived type. For example, with holder
                // type Animal and a source value of type Dog, a Dog is created. A null source, a
                // null value, or a value not assignable to the holder type falls back to the
                // holder type.
                if ((source != null) && (source.Value != null) && holderType.IsInstanceOfType(source.Value))
                {
                    instType = source.Value.GetType();
                }
                else
                {
                    instType = holderType;
                }
            }
            return instType;
        }

        protected virtual object CreateInstance(DataEntry source, DataEntry destination, Type instantiationType)
        {
            try
            {
                // Activator.CreateInstance needs a public parameterless constructor.
                // MissingMethodException derives from MemberAccessException, so a missing
                // constructor is also wrapped below. Exceptions thrown inside a constructor are
                // not caught here.
                return Activator.CreateInstance(instantiationType);
            }
            catch (MemberAccessException ex)
            {
                throw new InvalidOperationException(MessageResources.ErrorDataCopyInstantiationFailed.GetMessage(instantiationType, DataEntryUtility.TryGetPropertyPath(source), DataEntryUtility.TryGetDataType(source), DataEntryUtility.TryGetHolderType(source), DataEntryUtility.TryGetValueType(source), source == null ? null : source.Value, DataEntryUtility.TryGetPropertyPath(destination), DataEntryUtility.TryGetDataType(destination), DataEntryUtility.TryGetHolderType(destination), DataEntryUtility.TryGetValueType(destination), destination == null ? null : destination.Value), ex);
            }
        }

        protected virtual Type GetInstantiationListType(DataEntry source, DataEntry destination)
        {
            var instType = this.GetRegisteredType(destination);
            if (instType == null)
            {
                var holderType = DataEntryUtility.GetHolderType(destination);
                if ((source != null) && (source.Value != null) && holderType.IsInstanceOfType(source.Value))
                {
                    var innerList = source.Value as IList;
                    // A read-only source list, such as a ReadOnlyCollection<T>, is not copied as
                    // its own type. The holder type is used instead, so the new list can be
                    // filled.
                    if ((innerList != null) && innerList.IsReadOnly)
                    {
                        instType = holderType;
                    }
                    else
                    {
                        instType = source.Value.GetType();
                    }
                }
                else
                {
                    instType = holderType;
                }
            }

            // An interface type cannot be instantiated. So IList<string>, whether registered or
            // taken as the holder type, becomes List<string> with the same element type.
            if (ReflectionUtility.IsSameIgnoreGenericParameter(typeof(IList<>), instType))
            {
                var elementType = ReflectionUtility.GetListElementType(instType);
                instType = typeof(List<>).MakeGenericType(elementType);
            }

            return instType;
        }

        protected virtual Type GetRegisteredType(DataEntry destination)
        {
            // A destination without a context yields null, so the caller falls back to type
            // inference. The exact PropertyPath is tried before the AbstractPropertyPath.
            var context = DataEntryUtility.TryGetContext(destination);
            Type regType = null;
            if (context != null)
            {
                regType = context.GetInstantiationType(destination.PropertyPath);
                if (regType == null) { regType = context.GetInstantiationType(destination.AbstractPropertyPath); }
            }

            return regType;
        }
    }
}
