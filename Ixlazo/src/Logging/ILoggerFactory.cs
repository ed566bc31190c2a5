/*
 * Declares lookup of loggers by name or by type, each taking extra arguments.
 */
using System;
namespace Ixlazo.Logging
{
    public interface ILoggerFactory
    {
        ILogger GetLogger(string name, params object[] args);
        ILogger GetLogger(Type type, params object[] args);
    }
}
