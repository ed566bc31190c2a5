using System;
using System.Runtime.Serialization;

namespace Ixlazo.Windows.Forms.Events
{
    /// <summary>
    /// An exception that cancel the core event process.
    /// </summary>
    [Serializable]
    public class EventProcCancelException : Exception
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public EventProcCancelException()
            : base()
        {
        }

        /// <summary>
        ///  Constructor.
        /// </summary>
        /// <param name="message">Message.</param>
        public EventProcCancelException(string message)
            : base(message)
        {
        }

        /// <summary>
        ///  Constructor.
        /// </summary>
        /// <param name="message">Message.</param>
        /// <param name="inner">The cause.</param>
        public EventProcCancelException(string message, Exception inner)
            : base(message, inner)
        {
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="info">Serialization information.</param>
        /// <param name="context">Streaming context for the serialization.</param>
        protected EventProcCancelException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
