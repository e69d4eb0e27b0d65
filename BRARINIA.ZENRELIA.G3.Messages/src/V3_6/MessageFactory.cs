/*
 * Extends the V3_5 factory so that several fault, fire, technical warning, interlocking and
 * free-text ids decode into their with-text message types. The fault types are built in the
 * FAULT_ACTIVATE state. The id is read from byte offset 1. Unmatched ids fall through to V3_5, and
 * any exception is reported with DebugException before null is returned.
 */
using BRARINIA.ZENRELIA.Common.Tools;
using BRARINIA.ZENRELIA.IMsgDev;
using BRARINIA.ZENRELIA.G3.Messages.V2_8;

namespace BRARINIA.ZENRELIA.G3.Messages.V3_6
{
  public class MessageFactory : BRARINIA.ZENRELIA.G3.Messages.V3_5.MessageFactory
  {
    public MessageFactory()
      : base()
    {
    }

    /// <summary>
    /// Matches only the with-text expansion board type, which is what the
    /// ExpansionBoardInputFaultMessage id decodes to below.
    /// </summary>
    public override bool IsExpansionBoardInputWithTextFaultMessage(IMessage M)
    {
      return M is Messages.ExpansionBoardInputWithTextFaultMessage;
    }

    public override IMessage CreateMessageNoCheck(byte[] MessageData)
    {
      try
      {
        ByteArrayReader B = CreateByteArrayReaderFromMessageData(MessageData);

        switch (System.BitConverter.ToUInt16(MessageData, 1))
        {
          case (ushort)Message_V2_10.eMessageId.LoopUnitWithTextFaultMessage: return new Messages.LoopUnitWithTextFaultMessage(B, IMsgDev.FaultState.FAULT_ACTIVATE);
          case (ushort)Message_V2_10.eMessageId.TwoAlarmPointsLoopUnitWithTextFaultMessage: return new Messages.TwoAlarmPointsLoopUnitWithTextFaultMessage(B, IMsgDev.FaultState.FAULT_ACTIVATE);

          case (ushort)Messages.V2_8.Message_V2_8.eMessageId.ExpansionBoardInputFaultMessage: return new Messages.ExpansionBoardInputWithTextFaultMessage(B, IMsgDev.FaultState.FAULT_ACTIVATE);

          case (ushort)Messages.V2_8.Message_V2_8.eMessageId.AlarmPointWithTextFireMessage:
            return new Messages.AlarmPointWithTextFireMessage(B);

          // The V3_7 factory maps this id to its own type before its switch falls back here.
          case (ushort)Message_V2_8.eMessageId.TechnicalWarningActivateWithTextEvent:
            return new Messages.TechnicalWarningWithTextActivateMessage(B);

          case (ushort)Message_V2_8.eMessageId.ActivateInterlockingInput: return new Messages.InterlockingInputWithTextActivatedMessage(B);
          case (ushort)Message_V2_8.eMessageId.ActivateInterlockingOutput: return new Messages.InterlockingOutputWithTextActivatedMessage(B);

          case (ushort)Message_V2_9.eMessageId.ActivateExtendedFreetextMessage: return new Messages.ExtendedFreeTextMessage(B);

          case (ushort)Message_V2_8.eMessageId.ExternalFaultWithTextMessage: return new Messages.ExternalFaultWithTextMessage(B, IMsgDev.FaultState.FAULT_ACTIVATE);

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
