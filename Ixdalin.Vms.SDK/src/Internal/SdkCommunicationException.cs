/*
 * An SdkException for a failed service call that also records whether the channel factory was
 * faulted, as set by ServiceProxyBase after a call times out.
 */
using System;
using System.Runtime.Serialization;

namespace Ixdalin.Vms.SDK.Internal
{
    internal class SdkCommunicationException : SdkException
    {
        public bool IsSdkServiceFaulted { get; }

        protected SdkCommunicationException(SerializationInfo information, StreamingContext context) : base(information, context)
        {
        }

        internal SdkCommunicationException(Exception exception, bool isSdkServiceFaulted) : base(exception)
        {
            IsSdkServiceFaulted = isSdkServiceFaulted;
        }
    }
}
