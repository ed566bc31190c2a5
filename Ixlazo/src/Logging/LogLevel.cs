/*
 * Lists logging levels; Off is zero and the values rise to Trace at six.
 */
namespace Ixlazo.Logging
{
    public enum LogLevel
    {
        Off,
        Fatal,
        Error,
        Warn,
        Info,
        Debug,
        Trace,
    }
}
