/*
 * Exposes the names of progress sets and looks one up by name, returning its
 * EventProcProgressInfo.
 */
using System.Collections.Generic;

namespace Ixlazo.Windows.Forms.Events
{
    public interface IEventProcProgressInfoManager
    {
        IEnumerable<string> ProgressSetNames { get; }
        EventProcProgressInfo GetProgressSet(string progressSetName);
    }
}
