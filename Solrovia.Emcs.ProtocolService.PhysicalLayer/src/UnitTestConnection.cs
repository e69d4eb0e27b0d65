/*
 * A test connection that raises MessageAvailable with a message's bytes instead of transmitting
 * it, and reports the address it was created with.
 */
namespace Solrovia.Emcs.ProtocolService.PhysicalLayer
{
    using System;
    using Solrovia.Emcs.ProtocolService.CommonProtocol;

    public class UnitTestConnection : ProtocolConnection
    {
        #region Private Variables

        private readonly string physicalAddress;

        #endregion Private Variables

        #region Public Events

        /// <summary>
        /// Raised synchronously from Send on the caller's thread, carrying the bytes from
        /// GetByteData.
        /// </summary>
        public event EventHandler<MessageAvailableEventArgs> MessageAvailable;

        #endregion Public Events

        #region Constructors

        public override string PhysicalAddress
        { 
            get { return physicalAddress; }
        }

        public UnitTestConnection(IPortPerformanceCounters counters, string physicalAddress)
            :
            base(null, counters)
        {
            this.physicalAddress = physicalAddress;
            // Set at construction, so a new connection is clear to send without any handshake.
            IsClearToSend = true;
        }

        #endregion Constructors

        #region Protocol Connection Methods

        /// <summary>
        /// Returns Success in every case, even when there is no subscriber, in which case the
        /// message is simply dropped.
        /// </summary>
        public override SendResult Send(IProtocolMessage message, bool moreDataPending)
        {
            if (MessageAvailable != null)
                MessageAvailable(this, new MessageAvailableEventArgs(message.GetByteData()));

            return SendResult.Success;
        }

        public override bool ReceiveData(IProtocolMessage message, bool morePending)
        {
            return base.ReceiveData(message, morePending);
        }
        
        #endregion
    }
}
