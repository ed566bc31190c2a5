/*
 * Declares mapping items, target and ignore property path lists for both source and destination,
 * and an emptiness flag.
 */
using System.Collections.Generic;
namespace Ixlazo.DataCopy
{
    public interface IMappingInfo
    {
        IList<MappingItem> Mappings { get; }

        IList<string> SourceTargetPropertyPaths { get; }
        IList<string> SourceIgnorePropertyPaths { get; }

        IList<string> DestinationTargetPropertyPaths { get; }
        IList<string> DestinationIgnorePropertyPaths { get; }

        bool IsEmpty { get; }
    }
}
