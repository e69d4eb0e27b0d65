using BRARINIA.ZENRELIA.Common.Tools;
using BRARINIA.ZENRELIA.IMsgDev;

namespace BRARINIA.ZENRELIA.G3.Messages.V3_6
{
  /// <summary>
  /// Factory for level 3.6; handles text-bearing message variants and defers the rest to level 3.5.
  /// </summary>
  public class MessageFactory : BRARINIA.ZENRELIA.G3.Messages.V3_5.MessageFactory
  {
    public MessageFactory()
      : base()
    {
    }

    public override bool IsExpansionBoardInputWithTextFaultMessage(IMessage M)
    {
      return M is Messages.V3_6.ExpansionBoardInputWithTextFaultMessage;
    }

    /// <summary>
    /// Ids handled here take priority over older levels; a newer level's factory overrides some of
    /// them again.
    /// </summary>
    public override IMessage CreateMessageNoCheck(byte[] MessageData)
    {
      try
      {
        ByteArrayReader B = CreateByteArrayReaderFromMessageData(MessageData);

        switch (System.BitConverter.ToUInt16(MessageData, 1))
        {
          case (ushort)Message_V2_10.eMessageId.LoopUnitWithTextFaultMessage: return new Messages.V3_6.LoopUnitWithTextFaultMessage(B, IMsgDev.FaultState.FAULT_ACTIVATE);
          case (ushort)Message_V2_10.eMessageId.TwoAlarmPointsLoopUnitWithTextFaultMessage: return new Messages.V3_6.TwoAlarmPointsLoopUnitWithTextFaultMessage(B, IMsgDev.FaultState.FAULT_ACTIVATE);

          // The plain expansion board input fault id is decoded as the with-text variant at this
          // level.
          case (ushort)Messages.V2_8.Message_V2_8.eMessageId.ExpansionBoardInputFaultMessage: return new Messages.V3_6.ExpansionBoardInputWithTextFaultMessage(B, IMsgDev.FaultState.FAULT_ACTIVATE);

          case (ushort)Messages.V2_8.Message_V2_8.eMessageId.AlarmPointWithTextFireMessage:
            return new Messages.V3_6.AlarmPointWithTextFireMessage(B);

          case (ushort)Message_V2_8.eMessageId.TechnicalWarningActivateWithTextEvent:
            return new Messages.V3_6.TechnicalWarningWithTextActivateMessage(B);

          case (ushort)Message_V2_8.eMessageId.ActivateInterlockingInput: return new Messages.V3_6.InterlockingInputWithTextActivatedMessage(B);
          case (ushort)Message_V2_8.eMessageId.ActivateInterlockingOutput: return new Messages.V3_6.InterlockingOutputWithTextActivatedMessage(B);

          case (ushort)Message_V2_9.eMessageId.ActivateExtendedFreetextMessage: return new Messages.V3_6.ExtendedFreeTextMessage(B);

          case (ushort)Message_V2_8.eMessageId.ExternalFaultWithTextMessage: return new Messages.V3_6.ExternalFaultWithTextMessage(B, IMsgDev.FaultState.FAULT_ACTIVATE);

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
