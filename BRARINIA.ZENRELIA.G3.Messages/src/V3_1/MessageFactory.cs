/*
 * Turns a raw message buffer into a typed message for the four control-group ids, which are chosen
 * by the 16-bit id at byte offset 1. Every other id is passed down to the V3_0 factory. Any
 * exception during decoding goes to DebugException with the buffer, and the caller gets null.
 */
using BRARINIA.ZENRELIA.Common.Tools;
using BRARINIA.ZENRELIA.IMsgDev;
using System;

namespace BRARINIA.ZENRELIA.G3.Messages.V3_1
{
  public class MessageFactory : BRARINIA.ZENRELIA.G3.Messages.V3_0.MessageFactory
  {
    public MessageFactory()
    {
    }

    public override IMessage CreateMessageNoCheck(byte[] MessageData)
    {
      try
      {
        ByteArrayReader B = CreateByteArrayReaderFromMessageData(MessageData);

        // Derived factories run their own switch first and fall back here, so an id listed here
        // wins over the same id in V3_0.
        switch (System.BitConverter.ToUInt16(MessageData, 1))
        {
          case (ushort)Message_V2_9.eMessageId.ActivateControlGroup: return new BRARINIA.ZENRELIA.Messages.V3_1.ControlGroupActivateMessage(B);
          case (ushort)Message_V2_9.eMessageId.DeActivateControlGroup: return new BRARINIA.ZENRELIA.Messages.V3_1.ControlGroupDeactivateMessage(B);
          case (ushort)Message_V2_9.eMessageId.AcknowledgeControlGroupDelayCommand: return new BRARINIA.ZENRELIA.Messages.V3_1.AcknowledgeControlGroupDelayMessage(B);
          case (ushort)Message_V2_9.eMessageId.SetControlGroupOperationMode: return new BRARINIA.ZENRELIA.Messages.V3_1.SetControlGroupOperationModeMessage(B);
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
