/*
 * Checks ExceptionManager.HandleException, which runs the IExceptionHandler registered under a
 * policy name. A registered ReplaceExceptionHandler makes it throw a new exception with the
 * configured type and message. A name with no handler makes it rethrow the same exception object
 * with its stack trace kept. Dispose exits the framework so the handler registered here does not
 * stay in the bootstrap container.
 */
using System;
using System.Runtime.CompilerServices;
using Ixlazo.ExceptionHandling;
using Ixlazo.Unity;
using Microsoft.Practices.Unity;
using Xunit;

namespace Ixlazo.Tests.Core
{
    /// <summary>
    /// ExceptionManager runs the handler registered by name in the bootstrap container.
    /// </summary>
    public class ExceptionTests : IDisposable
    {
        public void Dispose()
        {
            IxlazoFramework.Exit();
        }

        [Fact]
        public void NamedHandlerReplacesTheException()
        {
            UnityManager.GetBootstrapContainer().RegisterInstance<IExceptionHandler>("Core.Replace",
                new ReplaceExceptionHandler { ExceptionType = typeof(ApplicationException), Message = "replaced" });

            var ex = Assert.Throws<ApplicationException>(
                () => ExceptionManager.HandleException(new Exception("original"), "Core.Replace"));
            Assert.Equal("replaced", ex.Message);
        }

        [Fact]
        public void UnregisteredNameRethrowsWithTheOriginalStack()
        {
            // The exception is really thrown and caught first so that it carries a stack trace
            // that the rethrow must keep.
            Exception original = null;
            try
            {
                ThrowFromHere();
            }
            catch (InvalidOperationException ex)
            {
                original = ex;
            }

            var rethrown = Assert.Throws<InvalidOperationException>(
                () => ExceptionManager.HandleException(original, "Core.NotRegistered"));
            Assert.Same(original, rethrown);
            // Rethrowing with "throw ex" would reset StackTrace to the rethrow point and lose the
            // ThrowFromHere frame; this assertion catches that.
            Assert.Contains("ThrowFromHere", rethrown.StackTrace);
        }

        /// <summary>
        /// NoInlining keeps ThrowFromHere as its own stack frame, so its name is sure to appear in
        /// the trace.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void ThrowFromHere()
        {
            throw new InvalidOperationException("thrown here");
        }
    }
}
