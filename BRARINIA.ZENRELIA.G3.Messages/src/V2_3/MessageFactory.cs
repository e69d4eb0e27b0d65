/*
 * Adds expansion board input fault and local distributed pool messages to the V2_1 factory by
 * overriding its creation hooks and its type test.
 */
using BRARINIA.ZENRELIA.Common.Tools;
using BRARINIA.ZENRELIA.IMsgDev;
using BRARINIA.ZENRELIA.G3.Types;
using BRARINIA.ZENRELIA.Types;

namespace BRARINIA.ZENRELIA.G3.Messages.V2_3
{
  public class MessageFactory : V2_1.MessageFactory
  {
    /// <summary>
    /// Narrows each int to its field width (a byte, or a ushort for the zone) and sets the
    /// Acknowledged state. In an unchecked context, too-large values keep only their low bits; for
    /// example, board 257 becomes 1.
    /// </summary>
    public override IMessage CreateAcknowledgeExpansionBoardInputFaultMessage(int controlunit, int board, int input, int zone, int address, BRARINIA.ZENRELIA.Types.eExpansionBoardInputFaultType faulttype)
    {
      return new ExpansionBoardInputFaultMessage((byte)controlunit, (byte)board, (byte)input, (ushort)zone, (byte)address, faulttype, (byte)FaultState.Acknowledged);
    }

    /// <summary>
    /// The fault state comes from the caller, not from the data.
    /// </summary>
    override protected IMessage CreateExpansionBoardInputFaultMessage(ByteArrayReader theByteArrayReader, FaultState state)
    {
      return new ExpansionBoardInputFaultMessage(theByteArrayReader, state);
    }

    override public bool IsExpansionBoardInputFaultMessage(IMessage M)
    {
      return (M is ExpansionBoardInputFaultMessage);
    }

    override protected IMessage CreateLocalDistributedPoolChangedEvent(ByteArrayReader b)
    {
      return new LocalDistributedPoolChangedMessage(b);
    }
  }
}
