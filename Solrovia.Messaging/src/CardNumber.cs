/*
 * Abstract serializable base whose constructors and GetObjectData read and write nothing, so no
 * data is serialized unless a subclass overrides GetObjectData.
 */
using System;
using System.Runtime.Serialization;
using System.Security.Permissions;

namespace Solrovia.Messaging
{
    [Serializable]
    public abstract class CardNumber : ISerializable
    {
        protected CardNumber() { }

        protected CardNumber(SerializationInfo info, StreamingContext context) { }

        /// <summary>
        /// Callers must hold the serialization formatter permission before this method runs.
        /// </summary>
        [SecurityPermission(SecurityAction.Demand, SerializationFormatter = true)]
        public virtual void GetObjectData(SerializationInfo info, StreamingContext context) { }
    }
}
