/*
 * Lists event process names, resolves a process by name, and creates EventProcessContext instances
 * to pass to a process.
 */
using System.Collections.Generic;

namespace Ixlazo.Windows.Forms.Events
{
    public interface IEventProcessInfoManager
    {
        IEnumerable<string> EventProcessNames { get; }
        IEventProcess GetEventProcess(string processName);
        EventProcessContext CreateEventProcessContext();
    }
}
