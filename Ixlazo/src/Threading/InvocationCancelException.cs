/*
 * A serializable exception type with no state of its own; each constructor passes its arguments
 * straight to the base Exception.
 */
using System;
using System.Runtime.Serialization;

namespace Ixlazo.Threading
{
    /// <summary>
    /// タイムアウトの発生による中断を表す例外
    /// </summary>
    [Serializable]
#pragma warning disable 1591
    public class InvocationCancelException : Exception
    {
        #region Constructors

        public InvocationCancelException() : base() { }

        public InvocationCancelException(String message) : base(message) { }

        /// <summary>
        /// The inner exception is kept as InnerException, so the underlying cause stays available.
        /// </summary>
        public InvocationCancelException(String message, Exception inner) : base(message, inner) { }

        /// <summary>
        /// Exception implements ISerializable, so deserialization calls this constructor to rebuild
        /// the object.
        /// </summary>
        protected InvocationCancelException(SerializationInfo info, StreamingContext context) : base(info, context) { }

        #endregion
    }
#pragma warning restore 1591
}
