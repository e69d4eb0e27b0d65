namespace BRARINIA.ZENRELIA.G3.Messages.V3_5
{
    /// <summary>Ids of the messages that version 3.5 of the panel software added.</summary>
    public static class Message_V3_5
    {
        public enum eMessageId : ushort
        {
            EventLogActivate = MessageIdDefs.EventLogActivateEvent,
            EventLogDeactivate = MessageIdDefs.EventLogDeActivateEvent
        }
    }
}
