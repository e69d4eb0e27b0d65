namespace Solrovia.Messaging.Enums
{
    /// <summary>
    /// Reader pin override values.
    /// </summary>
    public enum ReaderPinOverrideType : int
    {
        /// <summary>
        /// The values are explicit, so their order can change without altering what is sent.
        /// </summary>
        DisabledAndNotInUse = 0,
        CardOperationOnly = 1, // The pad is used for the operation of the reader.
        CardBeforePin = 2, // The pad can override and allow card to be presented first.
        CardAfterPin = 3, // The reader can override and allow card to be presented after pin.
        PinOnlyAllowed = 4, // The pad is allowed to make the reader allow pin without card.

        // Names the Zendenex translators (077) use.
        AlwaysAlarm = 5,
        AlwaysBlock = 6,
        AlwaysGrant = 7,
        CancelPinOperation = 8,
        NormalOperation = 9,
    }
}
