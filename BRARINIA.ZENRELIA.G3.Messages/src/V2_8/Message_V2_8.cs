namespace BRARINIA.ZENRELIA.G3.Messages.V2_8
{
    /// <summary>Ids of the messages that version 2.8 of the panel software added or renamed.</summary>
    public static class Message_V2_8
    {
        public enum eMessageId : ushort
        {
            AlarmPointWithTextFireMessage = Messages.AlarmPointWithTextFireMessage.MessageId,
            LoopUnitFaultMessage = MessageIdDefs.LoopUnitFaultEvent,
            /// <summary>The second of the three ids of a loop unit fault (fault serviced).</summary>
            LoopUnitFaultMessageAC2 = MessageIdDefs.LoopUnitFaultEvent + 1,
            ExpansionBoardInputFaultMessage = MessageIdDefs.ExpansionBoardInputFault,
            ExternalFaultWithTextMessage = Messages.ExternalFaultWithTextMessage.MessageId,
            ActivateInterlockingInput = MessageIdDefs.InterlockingInputActivateMessage,
            ActivateInterlockingOutput = MessageIdDefs.InterlockingOutputActivateMessage,
            TechnicalWarningActivateEvent = MessageIdDefs.TechnicalWarningActivateEvent,
            TechnicalWarningDeActivateEvent = MessageIdDefs.TechnicalWarningDeActivateEvent,
            TechnicalWarningActivateWithTextEvent = Messages.TechnicalWarningWithTextActivateMessage.MessageId
        }
    }
}
