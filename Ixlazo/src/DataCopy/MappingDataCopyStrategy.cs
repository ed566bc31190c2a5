/*
 * Adds explicit property-path mappings from the copy context on top of the simple copy. After the
 * base copy, each mapping is applied in list order. Each mapping's paths arrive split at list
 * elements of undefined index. The first segment is resolved on both sides, then for each later
 * segment the destination list is built, element pairs are formed, and the walk recurses, yielding
 * one source/destination pair per leaf. Null intermediate destination values are instantiated
 * during the walk. A null source value ends the walk, and null is copied instead. An unknown
 * property step or a wrong data type on a mapped path throws InvalidOperationException.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Ixlazo.Properties;
using Ixlazo.Reflection;

namespace Ixlazo.DataCopy
{
    public class MappingDataCopyStrategy : SimpleDataCopyStrategy
    {
        /// <summary>
        /// Returned when no mappings exist, so the mapping loop runs zero times instead of handling
        /// null.
        /// </summary>
        private static readonly IList<DataCopyMappingInfo> EmptyMapping =
            new List<DataCopyMappingInfo>().AsReadOnly();

        public override void Copy(DataEntry source, DataEntry destination)
        {
            // Mappings run after the base copy, so a mapping that targets a property the base copy
            // also wrote is applied last.
            base.Copy(source, destination);

            this.CopyByMappings(source, destination);
        }

        protected virtual void CopyByMappings(DataEntry source, DataEntry destination)
        {
            // Null is never returned here: a missing context, copy context or mapping list each
            // give the empty list.
            var mappings = GetAllMappings(source);
            foreach (var mapping in mappings)
            {
                this.CopyByMapping(source, destination, mapping);
            }
        }

        protected virtual IList<DataCopyMappingInfo> GetAllMappings(DataEntry source)
        {
            var context = DataEntryUtility.TryGetContext(source);
            if ((context == null) ||
                (context.CopyContext == null) ||
                (context.CopyContext.Mappings == null))
            {
                return EmptyMapping;
            }
            return context.CopyContext.Mappings;
        }

        protected virtual void CopyByMapping(DataEntry source, DataEntry destination, DataCopyMappingInfo mapping)
        {
            // Source and destination segments are consumed in lockstep. Segment 0 of each is
            // resolved together, and each recursion drops the first segment of both lists.
            var sourceSplitPropertyPaths = mapping.SourcePropertyPath.SplitByUndefinedListElementPropertyPaths;
            var destinationSplitPropertyPaths = mapping.DestinationPropertyPath.SplitByUndefinedListElementPropertyPaths;
            var entrySets = this.GetEntrySetsBySplitPropertyPaths(
                new DataEntrySet(source, destination), sourceSplitPropertyPaths, destinationSplitPropertyPaths);
            foreach (var targetEntrySet in entrySets)
            {
                // A path through a null source value has no source entry: null is copied instead.
                if (targetEntrySet.Source == null)
                {
                    // The destination may be null when its own path could not be resolved, so
                    // IsCopyableDestination decides whether null is written.
                    if (this.IsCopyableDestination(targetEntrySet.Destination)) { this.CopyNullValue(null, targetEntrySet.Destination); }
                    continue;
                }
                this.InternalCopy(targetEntrySet.Source, targetEntrySet.Destination);
            }
        }

        protected virtual IEnumerable<DataEntrySet> GetEntrySetsBySplitPropertyPaths(
            DataEntrySet entrySet, IList<string> sourceSplitPropertyPaths, IList<string> destinationSplitPropertyPaths)
        {
            var split = this.GetEntrySetBySplitPropertyPath(
                entrySet, sourceSplitPropertyPaths[0], destinationSplitPropertyPaths[0]);
            // Two cases yield the pair as it is. On the last segment it is a leaf to copy. When
            // the source resolved to null, the caller copies null and the remaining segments are
            // skipped.
            if (sourceSplitPropertyPaths.Count == 1 || split.Source == null)
            {
                yield return split;
                yield break;
            }

            var childSplitProps = new List<string>(sourceSplitPropertyPaths);
            childSplitProps.RemoveAt(0);
            var grandChildSplitProps = new List<string>(destinationSplitPropertyPaths);
            grandChildSplitProps.RemoveAt(0);

            // A false result, as when the source list value is null, yields no element pairs for
            // this branch.
            var isCreated = this.TryBuildListEntrySet(split);
            if (!isCreated) { yield break; }

            var source = split.Source;
            var destination = split.Destination;
            foreach (var childEntrySet in this.GetListElementEntrySets(source, destination))
            {
                // Recursion depth equals the number of split points. For example, a path split
                // into three segments recurses twice and yields one pair per innermost element.
                var targetSplits = this.GetEntrySetsBySplitPropertyPaths(
                    childEntrySet, childSplitProps, grandChildSplitProps);
                foreach (var targetSplit in targetSplits)
                {
                    yield return targetSplit;
                }
            }
        }

        protected virtual DataEntrySet GetEntrySetBySplitPropertyPath(
            DataEntrySet entrySet, string sourcePropertyPath, string destinationPropertyPath)
        {
            // A null set passes through as null instead of throwing.
            if (entrySet == null) { return null; }

            var source = this.GetChildDataEntryByPropertyPath(entrySet.Source, sourcePropertyPath);
            DataEntry destination = null;
            // Destination objects are created only when a source value exists. Otherwise existing
            // entries are just looked up, so nothing is instantiated merely to hold a null.
            if (source != null)
            {
                destination = this.GetOrBuildChildDataEntryByPropertyPath(entrySet.Destination, destinationPropertyPath);
            }
            else
            {
                destination = this.GetChildDataEntryByPropertyPath(entrySet.Destination, destinationPropertyPath);
            }

            return new DataEntrySet(source, destination);
        }

        protected virtual DataEntry GetChildDataEntryByPropertyPath(DataEntry entry, string propertyPath)
        {
            // An empty path addresses the entry itself.
            if (string.Equals(propertyPath, String.Empty)) { return entry; }

            var parentEntry = entry;
            var childEntry = entry;
            foreach (var step in PropertyPathUtility.GetPropertyPathSteps(propertyPath))
            {
                // A null value partway along the path returns null and is not an error. A step
                // that does not exist under a non-null value throws below.
                if (parentEntry.Value == null) { return null; }
                parentEntry = this.GetChildDataEntryByPropertyName(parentEntry, step);
                // childEntry still holds the last resolved entry, so the message describes the
                // parent that lacks the step.
                if (parentEntry == null) { throw new InvalidOperationException(MessageResources.ErrorDataCopyMappedPropertyNotFound.GetMessage(step, DataEntryUtility.TryGetContextType(childEntry), DataEntryUtility.TryGetPropertyPath(childEntry), DataEntryUtility.TryGetDataType(childEntry), DataEntryUtility.TryGetHolderType(childEntry), DataEntryUtility.TryGetValueType(childEntry), childEntry == null ? null : childEntry.Value)); }
                childEntry = parentEntry;
            }
            return parentEntry;
        }

        protected virtual DataEntry GetChildDataEntryByPropertyName(DataEntry parentEntry, string propertyName)
        {
            DataEntry childEntry = null;
            // The key is checked first, so an unknown name gives null, which the caller turns into
            // the mapped-property-not-found error.
            if (DataEntryUtility.ContainsKey(parentEntry, GetEntryKey(propertyName)))
            {
                childEntry = parentEntry.GetChildEntry(GetEntryKey(propertyName));
            }

            return childEntry;
        }

        /// <summary>
        /// A list element step such as "[2]" addresses the entry by its int index, the key that list
        /// accessors take; any other step is a property name.
        /// </summary>
        private static object GetEntryKey(string propertyName)
        {
            return PropertyPathUtility.IsListElementPropertyName(propertyName)
                ? (object)PropertyPathUtility.GetListElementIndex(propertyName)
                : propertyName;
        }

        protected virtual DataEntry GetOrBuildChildDataEntryByPropertyPath(DataEntry entry, string propertyPath)
        {
            if (string.Equals(propertyPath, String.Empty)) { return entry; }

            var parentEntry = entry;
            var childEntry = entry;
            foreach (var step in PropertyPathUtility.GetPropertyPathSteps(propertyPath))
            {
                // A null parent is filled with a new instance before its child is taken. For
                // example, for "Address.City" with Address null, an Address is created, then the
                // City entry is read from it.
                this.TryBuildDestinationValueForMapping(parentEntry);

                // Unlike the source side, no ContainsKey check is made. Whatever GetChildEntry
                // returns is used, and only a null result throws.
                parentEntry = this.GetOrBuildChildDataEntryByPropertyName(parentEntry, step);
                if (parentEntry == null) { throw new InvalidOperationException(MessageResources.ErrorDataCopyMappedPropertyNotFound.GetMessage(step, DataEntryUtility.TryGetContextType(childEntry), DataEntryUtility.TryGetPropertyPath(childEntry), DataEntryUtility.TryGetDataType(childEntry), DataEntryUtility.TryGetHolderType(childEntry), DataEntryUtility.TryGetValueType(childEntry), childEntry == null ? null : childEntry.Value)); }
                childEntry = parentEntry;
            }
            return parentEntry;
        }

        protected virtual void TryBuildDestinationValueForMapping(DataEntry destination)
        {
            // An existing value is kept, so the walk never replaces objects already present on the
            // destination.
            if (destination.Value != null) { return; }

            var destinationType = DataEntryUtility.GetDataType(destination);
            switch (destinationType)
            {
                // A null intermediate must be Complex or Ambiguous. Collection and simple types on
                // the path throw in the default branch.
                case DataAccessDataType.Ambiguous:
                case DataAccessDataType.Complex:
                    this.TryBuildDestinationComplexValueForMapping(destination);
                    break;
                default:
                    throw new InvalidOperationException(MessageResources.ErrorDataCopyInvalidDataTypeOnMappedPropertyPath.GetMessage(DataEntryUtility.TryGetContextType(destination), DataEntryUtility.TryGetPropertyPath(destination), DataEntryUtility.TryGetDataType(destination), DataEntryUtility.TryGetHolderType(destination), DataEntryUtility.TryGetValueType(destination), destination == null ? null : destination.Value));
            }
        }

        protected virtual void TryBuildDestinationComplexValueForMapping(DataEntry destination)
        {
            // A non-writable destination is left null. The null source makes instantiation use the
            // registered type or the holder type.
            if (DataEntryUtility.CanWrite(destination))
            {
                destination.Value = this.InstantiationStrategy.CreateDestinationComplexValue(null, destination);
            }
        }

        protected virtual DataEntry GetOrBuildChildDataEntryByPropertyName(DataEntry parentEntry, string propertyName)
        {
            var childEntry = parentEntry.GetChildEntry(GetEntryKey(propertyName));

            return childEntry;
        }

        protected virtual bool TryBuildListEntrySet(DataEntrySet entrySet)
        {
            var source = entrySet.Source;
            var destination = entrySet.Destination;
            // Both the source and the destination must be Collection or Ambiguous to be expanded
            // into element pairs. Any other pairing throws.
            var sourceType = DataEntryUtility.GetDataType(source);
            switch (sourceType)
            {
                case DataAccessDataType.Ambiguous:
                case DataAccessDataType.Collection:
                    var destinationType = DataEntryUtility.GetDataType(destination);
                    switch (destinationType)
                    {
                        case DataAccessDataType.Ambiguous:
                        case DataAccessDataType.Collection:
                            var created = this.TryBuildDestinationListValueHavingUndefinedIndexedElement(
                                source, destination);

                            var keyType = DataEntryUtility.GetKeyType(destination);
                            // Collections keyed by PrimaryKeyValues are rejected on a mapped path.
                            // This check runs after the list build above.
                            if (keyType == DataAccessKeyType.PrimaryKeyValues)
                            {
                                throw new InvalidOperationException(
                                    MessageResources.ErrorDataCopyInvalidMappedCollectionType.GetMessage(
                                        DataEntryUtility.TryGetContextType(destination),
                                        DataEntryUtility.TryGetPropertyPath(destination),
                                        DataEntryUtility.TryGetDataType(destination),
                                        DataEntryUtility.TryGetHolderType(destination),
                                        DataEntryUtility.TryGetValueType(destination),
                                        destination == null ? null : destination.Value));
                            }
                            return created;
                        default:
                            throw new InvalidOperationException(MessageResources.ErrorDataCopyInvalidDataTypeOnMappedPropertyPath.GetMessage(DataEntryUtility.TryGetContextType(destination), DataEntryUtility.TryGetPropertyPath(destination), DataEntryUtility.TryGetDataType(destination), DataEntryUtility.TryGetHolderType(destination), DataEntryUtility.TryGetValueType(destination), destination == null ? null : destination.Value));
                    }
                // Every inner branch returns or throws, which C# requires before the next case
                // label.
                default:
                    throw new InvalidOperationException(MessageResources.ErrorDataCopyInvalidDataTypeOnMappedPropertyPath.GetMessage(DataEntryUtility.TryGetContextType(source), DataEntryUtility.TryGetPropertyPath(source), DataEntryUtility.TryGetDataType(source), DataEntryUtility.TryGetHolderType(source), DataEntryUtility.TryGetValueType(source), source == null ? null : source.Value));
            }
        }

        protected virtual bool TryBuildDestinationListValueHavingUndefinedIndexedElement(
            DataEntry source, DataEntry destination)
        {
            // A null source list copies null to the destination and returns false, so no elements
            // are paired. A null source entry does not take this branch.
            if ((source != null) && source.Value == null)
            {
                CopyNullValue(source, destination);
                return false;
            }

            // Existing destination items are removed before the list is rebuilt from the source. A
            // successful build is then passed to RegisterCopiedMapping.
            this.TryRemoveDestinationListItems(source, destination);

            var created = this.TryBuildDestinationListValue(source, destination);

            if (created) { RegisterCopiedMapping(source, destination); }

            return created;
        }
    }
}
