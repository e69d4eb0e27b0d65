/*
 * Exception type for resource management failures; it adds no state, so each constructor only
 * forwards its arguments to Exception.
 */
using System;

namespace Solrovia.ResourceManagement
{
    [Serializable()]
    public class ResourceManagementException : Exception
    {
        public ResourceManagementException() : base() { }
        public ResourceManagementException(String message) : base(message) { }
        public ResourceManagementException(String message, Exception innerException) :
            base(message, innerException) { }
        /// <summary>
        /// Serialization rebuilds the exception through this constructor; it is protected so that
        /// derived types can chain to it.
        /// </summary>
        protected ResourceManagementException(
        System.Runtime.Serialization.SerializationInfo info,
        System.Runtime.Serialization.StreamingContext context) :
            base(info, context) { }
    }
}
