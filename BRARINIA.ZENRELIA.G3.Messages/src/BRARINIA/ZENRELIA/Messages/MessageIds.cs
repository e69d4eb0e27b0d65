using BRARINIA.ZENRELIA.Types;
using MessageIdDefs = BRARINIA.ZENRELIA.G3.Messages.MessageIdDefs;

namespace BRARINIA.ZENRELIA.Messages
{
    /// <summary>
    /// The message ids under the names the panel's display software gives them.
    /// </summary>
    public enum eMessageIds : ushort
    {
        LCD_MSG_EBLG3_ACTIVATE_LED_TEST = MessageIdDefs.ActivateLEDTestRequest,
        LCD_MSG_EBLG3_DEACTIVATE_LED_TEST = MessageIdDefs.DeActivateLEDTestRequest,
        LCD_MSG_EBLG3_DOORSTATE_OPEN = MessageIdDefs.MainDoorOpen,
        LCD_MSG_EBLG3_DOORSTATE_CLOSED = MessageIdDefs.MainDoorClose,
        LCD_MSG_EBLG3_MESSAGE_EXT_FAULT = MessageIdDefs.ExternalFaultMessage,
        LCD_MSG_EBLG3_MON_INPUT_EXPBOARD_FAULT = MessageIdDefs.ExpansionBoardInputFault,
        LCD_MSG_EBLG3_MON_OUTPUT_EXPBOARD_FAULT = MessageIdDefs.ExpansionBoardOutputFault,
        LCD_MSG_EBLG3_MON_INPUT_FAULT = MessageIdDefs.MonitoredInputFault,
        LCD_MSG_EBLG3_MON_OUTPUT_FAULT = MessageIdDefs.MonitoredOutputFaultEvent,
        LCD_MSG_EBLG3_MON_LU_INPUT_FAULT = MessageIdDefs.MonitoredInputLoopUnitFaultEvent,
        LCD_MSG_EBLG3_MON_LU_OUTPUT_FAULT = MessageIdDefs.MonitoredOutputLoopUnitFaultEvent,
        LCD_MSG_EXT_KEYCABINET = MessageIdDefs.KeyCabinetFaultEvent,
        LCD_MSG_FAN_CONTROL_FAULT = MessageIdDefs.FanControlFaultMessage
    }

    /// <summary>
    /// MessageIdDefs under the names the messages of versions 2.8 to 3.0 use.
    /// </summary>
    public class MessageType : MessageIdDefs
    {
        public const ushort NetworkCommunicationFault = NetworkCommunicationFaultMessage;
        public const ushort GetNetworkRIngStatusRequest = GetNetworkRingStatusRequest;
        public const ushort GetNetowrkRingStatusReply = GetNetworkRingStatusReply;
        public const ushort LargeSSDDataMessage = LargeSSDData;
        public const ushort RS485UnitPackedSSDData = DUSSDPackedDataMessage;
        public const ushort EndRS485SSDDataRequest = EndDUSSDDataMessage;
        public const ushort EndRS485SSDDataReply = EndDUSSDDataReplyMessage;
        public const ushort PrepareRS485SSDUploadRequest = PrepareDUSSDUploadRequest;
        public const ushort PutDuInAddressSettingModeCommand = PutDUInAddressSettingModeCommandEvent;
        public const ushort DUAddressSettingReply = DUAddressSettingReplyEvent;
    }

    /// <summary>
    /// The state byte of a fault message sent to a control unit.
    /// </summary>
    public static class ControlMessageType
    {
        /// <summary>The operator acknowledges the fault.</summary>
        public const byte OperatorAck = G3.Messages.FaultMessage.Acknowledged;
    }

    /// <summary>
    /// The output (device) types that can be disabled and re-enabled as a whole.
    /// </summary>
    public static class DeviceTypes
    {
        public const eOutputType CONTROL = eOutputType.Control;
        public const eOutputType FIRE_VENTILATION = eOutputType.Ventilation;
        public const eOutputType EXTINGUISHER = eOutputType.Extinguisher;
        public const eOutputType ALARM_DEVICES = eOutputType.AlarmDevices;
        public const eOutputType FIRE_ALARM_TRANSMITTER = eOutputType.ATR;
        public const eOutputType FAULT_ALARM_TRANSMITTER = eOutputType.FTR;
        public const eOutputType INTERLOCKING = eOutputType.Interlocking;
    }
}
