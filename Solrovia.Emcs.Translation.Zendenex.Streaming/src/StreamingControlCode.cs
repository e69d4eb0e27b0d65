using System.Diagnostics.CodeAnalysis;

namespace Solrovia.Emcs.Translation.Zendenex.Streaming
{
    /// <summary>
    /// Contains a list of valid streaming control codes.
    /// </summary>
    public enum StreamingControlCode
    {
        /// <summary>
        /// Confirms the receipt of a stream transfer request.
        /// </summary>
        RequestAcknowledge = 0,

        /// <summary>
        /// Transmitter indicates it is returning a negative acknowledgement in response to any of
        /// the following invalid operations:
        /// <list type="bullet">
        /// <item>HOP = 0,1,2,6,8,11,13 (control messages)</item>
        /// <item>HOP = 3 (data message)</item>
        /// <item>HOP = 4 (forced data message)</item>
        /// </list>
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1702:CompoundWordsShouldBeCasedCorrectly", Justification = "'RequestOr' doesn't refer to a 'requestor' in this case, it is intended as separate words.\r\n                Is 'requestor' even a word? What has the english language come to?")]
        RequestOrControlMessageNotAcknowledge = 1,

        /// <summary>
        /// Confirms the receipt of the current block of data. After processing the acknowledged
        /// message, the receiver sends back the next group of data information, or "no transfer
        /// required" control message.
        /// </summary>
        DataMessageAcknowledge = 2,

        /// <summary>
        /// Indicates that a data message is not being accepted. If in a transfer, the transmitter
        /// sends a "Retransmit Information" control message. If the problem is onerous, after three
        /// "Data Not Acknowledge" control messages the linkbuilder terminates the transfer with an
        /// "Abort Transfer" control message and sends the diagnostic for the receipt of the
        /// "Request Or Control Message Not Acknowledge" control message back to the host.
        /// </summary>
        DataMessageNotAcknowledge = 3,
        
        /// <summary>
        /// Confirms the receipt of the forced data message.
        /// </summary>
        ForceDataMessageAcknowledge = 4,
        
        /// <summary>
        /// Indicates the initiator is now ready for transferring the data specified in the request.
        /// </summary>
        CommenceTransfer = 5,
        
        /// <summary>
        /// Indicates the host has nothing more to transfer and that this is the last data message.
        /// </summary>
        TerminateTransferNormally = 6,
        
        /// <summary>
        /// Confirms the receipt of the terminate transfer normally control message.
        /// </summary>
        TerminateTransferAcknowledge = 7,
        
        /// <summary>
        /// Indicates the host wishes to prematurely terminate the transfer, either normally or
        /// because of an error.
        /// </summary>
        AbortTransfer = 8,
        
        /// <summary>
        /// Confirms the receipt of the abort transfer control message.
        /// </summary>
        AbortAcknowledge = 9,
        
        /// <summary>
        /// Tells the host that the data packet just received, or the "no transfer required" control
        /// message, was incorrect.
        /// </summary>
        RetransmitInformationRequest = 10,
        
        /// <summary>
        /// Sent back by the host with the appropriate information if requested.
        /// </summary>
        RetransmitInformationResponse = 11,
        
        /// <summary>
        /// Confirms the receipt of the retransmit information.
        /// </summary>
        RetransmitAcknowledge = 12,
        
        /// <summary>
        /// Sent after a "Transmitter Busy" control message has been received from the other end,
        /// and the "Maximum Busy Time" period has elapsed.
        /// </summary>
        TransmitterBusy = 13
    }
}
