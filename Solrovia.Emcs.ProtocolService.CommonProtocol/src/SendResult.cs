/*
 * Send outcomes are numbered 0 to 4: Failed, Success, Pending, UnableToProcess and
 * PendingWithFlush. Failed is 0, so a default SendResult reads as a failure.
 */
namespace Solrovia.Emcs.ProtocolService.CommonProtocol
{
    public enum SendResult
    {
        Failed,
        Success,
        Pending,
        UnableToProcess,
        PendingWithFlush,

        // Names the layers use (056-063): each shares the value of the result it stands for.
        OK = Success,
        SendOk = Success,
        SendSuccessful = Success,
        MessageSent = Success,
        DelayedSend = Pending,
        More = Pending,
        NotOnline = UnableToProcess,
        UnableToSend = UnableToProcess,
        /// <summary>
        /// Throttling, collisions and flow-control stops all read as UnableToProcess, not Failed,
        /// so callers cannot tell them apart by value.
        /// </summary>
        Throttled = UnableToProcess,
        Collision = UnableToProcess,
        ErrorFlowControl = UnableToProcess,
        ErrorNotConnected = UnableToProcess,
        FailedOther = Failed,
        FailedInternal = Failed,
        InternalError = Failed,
        SendError = Failed,
        SendFailure = Failed,
        ErrorOccured = Failed,
        PermanentError = Failed,
        DataError = Failed,
        InvalidData = Failed,
        InvalidInput = Failed,
        ProtocolMessageError = Failed,
        TooMuchData = Failed,
        ConnectionError = Failed,
        NoStatus = Failed
    }
}
