/*
 * Extends the V3_6 factory so loop unit fault ids, the plain and with-text technical warning ids
 * and the exit light test id decode into the V3_7 types. This switch runs before V3_6's, so it
 * replaces V3_6 mappings for the same ids. Unmatched ids go to V3_6; exceptions are reported
 * through DebugException and null is returned.
 */
using BRARINIA.ZENRELIA.Common.Tools;
using BRARINIA.ZENRELIA.IMsgDev;
using BRARINIA.ZENRELIA.G3.Messages.V2_8;

namespace BRARINIA.ZENRELIA.G3.Messages.V3_7
{
  public class MessageFactory : BRARINIA.ZENRELIA.G3.Messages.V3_6.MessageFactory
  {
    public MessageFactory()
      : base()
    {
    }

    /// <summary>
    /// Accepts the V3_7 loop unit fault type as well as anything the base check accepts.
    /// </summary>
    public override bool IsLoopUnitFaultMessage(IMessage M)
    {
      return M is Messages.V3_7.LoopUnitFaultMessage ||
             base.IsLoopUnitFaultMessage(M)
             ;
    }

    public override IMessage CreateMessageNoCheck(byte[] MessageData)
    {
      try
      {
        ByteArrayReader B = CreateByteArrayReaderFromMessageData(MessageData);

        switch (System.BitConverter.ToUInt16(MessageData, 1))
        {
          // These three ids decode into the same class and differ only in the fault state passed
          // in: activate, unstable, and deactivate for id 1712.
          case (ushort)Messages.V2_8.Message_V2_8.eMessageId.LoopUnitFaultMessage: return new Messages.V3_7.LoopUnitFaultMessage(B, IMsgDev.FaultState.FAULT_ACTIVATE);
          case (ushort)Messages.V2_8.Message_V2_8.eMessageId.LoopUnitFaultMessageAC2: return new Messages.V3_7.LoopUnitFaultMessage(B, IMsgDev.FaultState.FAULT_UNSTABLE);
          case 1712: return new Messages.V3_7.LoopUnitFaultMessage(B, IMsgDev.FaultState.FAULT_DEACTIVATE);

          case (ushort)Message_V2_8.eMessageId.TechnicalWarningActivateEvent: return new Messages.V3_7.TechnicalWarningActivateEvent(B);
          case (ushort)Message_V2_8.eMessageId.TechnicalWarningDeActivateEvent: return new Messages.V3_7.TechnicalWarningDeActivateEvent(B);
          case (ushort)Message_V2_8.eMessageId.TechnicalWarningActivateWithTextEvent: return new Messages.V3_7.TechnicalWarningWithTextActivateMessage(B);
          case (ushort)Message_V2_9.eMessageId.ExitLightTestMessage: return new Messages.V3_7.ExitLightTestMessage(B);
          default: return base.CreateMessageNoCheck(MessageData);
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
