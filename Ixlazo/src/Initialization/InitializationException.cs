/*
 * An exception for initialization failures that carries the initializer's Type and an error name.
 * Both survive binary serialization through GetObjectData and the protected serialization
 * constructor. A null message is replaced differently depending on the constructor. The
 * message-only constructor uses a resource message. The (message, inner) constructor and every
 * Type-taking constructor, which chain through it, use DefaultMessage. The parameterless
 * constructor keeps the base default.
 */
using System;
using System.Runtime.Serialization;
using System.Security.Permissions;
using Ixlazo.Properties;

namespace Ixlazo.Initialization
{
    [Serializable]
    public class InitializationException : Exception
    {
        public Type InitializerType { get; private set; }

        public string ErrorName { get; private set; }

        private const string DefaultMessage = "初期化に失敗しました。";

        #region Constructors

        public InitializationException()
            : base()
        { }

        public InitializationException(string message)
            : base(message ?? MessageResources.ErrorInitializationFailed.GetMessage())
        { }

        public InitializationException(string message, Exception inner)
            : base(message ?? DefaultMessage, inner)
        { }

        protected InitializationException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            // The key names and types must match those written in GetObjectData, or
            // deserialization fails.
            this.InitializerType = info.GetValue("InitializerType", typeof(Type)) as Type;
            this.ErrorName = info.GetString("ErrorName");
        }

        public InitializationException(string message, Type initializerType)
            : this(message, initializerType, null, null)
        { }

        public InitializationException(string message, Type initializerType, string errorName)
            : this(message, initializerType, errorName, null)
        { }

        /// <summary>
        /// Chains through (message, inner), so a null message here becomes DefaultMessage, not the
        /// resource message.
        /// </summary>
        public InitializationException(string message, Type initializerType, string errorName, Exception inner)
            : this(message, inner)
        {
            this.InitializerType = initializerType;
            this.ErrorName = errorName;
        }

        #endregion

        [SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            if (info == null)
            {
                throw new ArgumentNullException("info");
            }

            base.GetObjectData(info, context);

            // Added after the base data under the keys that the serialization constructor reads
            // back.
            info.AddValue("InitializerType", this.InitializerType, typeof(Type));
            info.AddValue("ErrorName", this.ErrorName, typeof(string));
        }
    }
}
