using BRARINIA.ZENRELIA.UnicodeCharacterTable;

namespace BRARINIA.ZENRELIA.IMsgDev
{
    /// <summary>
    /// Turns the messages of one protocol version into deviations and builds the messages that
    /// acknowledge them.
    /// </summary>
    public interface IMsgDevBridge
    {
        /// <summary>Decodes the texts the control unit sends.</summary>
        StringConverter EBLStringConverter { get; set; }

        IMessageFactory MessageFactory { get; set; }

        /// <summary>The deviation a message reports, or null when it reports none.</summary>
        IDeviation CreateDeviation(IMessage M);

        IMessage CreateAcknowledgeMessage(IDeviation theDeviation);
    }
}
