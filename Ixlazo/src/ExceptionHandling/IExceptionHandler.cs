/*
 * Declares handling of an exception under a name, returning a boolean result.
 */
using System;
namespace Ixlazo.ExceptionHandling
{
    public interface IExceptionHandler
    {
        bool HandleException(Exception exceptionToHandle, string name);
    }
}
