/*
 * Declares one copy run between a source and a destination data context, exposing its strategy, a
 * list of mappings and a list of copied mappings, with Register methods for each list and for
 * errors.
 */
namespace Ixlazo.DataCopy
{
    public interface IDataCopyContext
    {
        IDataCopyStrategy CopyStrategy { get; }
        IDataContext Source { get; }
        IDataContext Destination { get; }

        void Copy();

        System.Collections.Generic.IList<DataCopyMappingInfo> Mappings { get; }
        System.Collections.Generic.IList<SimpleDataCopyMappingInfo> CopiedMappings { get; }

        void RegisterMapping(string sourcePropertyPath, string destinationPropertyPath);
        void RegisterCopiedMapping(string sourcePropertyPath, string destinationPropertyPath);
        void RegisterError(DataCopyErrorInfo errorInfo);
    }
}
