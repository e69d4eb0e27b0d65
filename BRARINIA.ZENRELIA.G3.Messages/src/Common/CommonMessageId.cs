using MessageIdDefs = BRARINIA.ZENRELIA.G3.Messages.MessageIdDefs;

namespace BRARINIA.ZENRELIA.Common.Messages
{
    public enum CommonMessageId : ushort
    {
        MessageIdControlUnitInputPointActivated = MessageIdDefs.ControlUnitInputPointActivatedMessage,
        MessageIdControlUnitInputPointDeActivated = MessageIdDefs.ControlUnitInputPointDeActivatedMessage
    }
}
