namespace Solrovia.Emcs.MessageBus
{
    /// <summary>
    /// What a subscriber reports after the bus handed it a message (ISubscriber.Update). The bus
    /// takes Delivered as handled; the names the subscribers use for a handled message share its
    /// value. The value crosses the WCF callback as an int, so both ends use these numbers.
    /// </summary>
    public enum UpdateResult
    {
        Delivered = 0,
        Success = Delivered,
        Succeeded = Delivered,
        Successful = Delivered,
        Ok = Delivered,
        Handled = Delivered,
        Processed = Delivered,

        ServiceUnavailable,
        ExceptionOccurred,
        XOFFPriorToSubscriber,
        DiscardRetries,
        Discard,
        MatchedDidNotExecute,
        NotfifyEventProcessEnded,
        Pending,
        More,
        NotProcessed,
        Blocked,
        Disabled,
        InUse,
        Abort,
        Fail,
        Failed,
        FailFast,
        FailedToSend,
        Error,
        OtherFailure,
        Permanent,
        UnSuccessfulPermanent,
        UnSuccessfulTryAgain
    }
}
