/*
 * Extends the V3_1 factory with decoding for the two event-log ids, and with two request builders.
 * The reset-all-warnings request reuses the V2_8 message type, and the serial number request
 * targets one control unit. Ids not handled here fall through to V3_1, and decoding failures go to
 * DebugException and return null.
 */
using BRARINIA.ZENRELIA.Common.Tools;
using BRARINIA.ZENRELIA.IMsgDev;

namespace BRARINIA.ZENRELIA.G3.Messages.V3_5
{
  public class MessageFactory : BRARINIA.ZENRELIA.G3.Messages.V3_1.MessageFactory
  {
    public MessageFactory()
    {
    }

    public override IMessage CreateResetAllServiceTechnicalWarningsRequest()
    {
      return new Messages.V2_8.ResetTechnicalWarningsRequest();
    }

    public override IMessage CreateSerialNumberRequest(byte controlunit)
    {
      return new GetSerialNumberRequest(controlunit);
    }

    public override IMessage CreateMessageNoCheck(byte[] MessageData)
    {
      try
      {
        ByteArrayReader B = CreateByteArrayReaderFromMessageData(MessageData);

        switch (System.BitConverter.ToUInt16(MessageData, 1))
        {
          case (ushort)Message_V3_5.eMessageId.EventLogActivate: return new BRARINIA.ZENRELIA.Messages.V3_5.EventLogActivateMessage(B);
          case (ushort)Message_V3_5.eMessageId.EventLogDeactivate: return new BRARINIA.ZENRELIA.Messages.V3_5.EventLogDeactivateMessage(B);

          default:
            return base.CreateMessageNoCheck(MessageData);
        }
      }
      catch (System.Exception e)
      {
        DebugException(MessageData, e);
      }
      return null;
    }
  }
}
