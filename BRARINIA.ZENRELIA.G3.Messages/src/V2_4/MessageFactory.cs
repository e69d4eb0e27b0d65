/*
 * Extends the V2_3 factory with V2_4 message types. CreateMessageNoCheck reads the message number
 * from bytes 1 and 2 and builds the matching V2_4 class for the numbers it knows. It passes every
 * other number to the base and returns null if decoding throws. The Is...Message checks classify
 * decoded messages by type, and for blocked and unblocked alarm points also by the smoke-only
 * flag. The Create... methods build outgoing block, unblock, loop-unit and auto-address requests.
 */
using BRARINIA.ZENRELIA.Common.Tools;
using BRARINIA.ZENRELIA.IMsgDev;
using BRARINIA.ZENRELIA.Types;
using System;

namespace BRARINIA.ZENRELIA.G3.Messages.V2_4
{
    /// <summary>
    /// Message Factory for the telegram.
    /// </summary>
    public class MessageFactory : V2_3.MessageFactory
    {
        #region Constructors

        public MessageFactory() : base() { }

        #endregion Constructors

        #region Serviceklappe open/close

        /// <summary>
        /// Service signal events are recognised purely by type: DirtySensorActivateMessage for
        /// activation and the deactivate class for deactivation.
        /// </summary>
        public override bool IsServiceSignalActivatedMessage(IMessage M)
        {
            return M is DirtySensorActivateMessage;
        }

        public override bool IsServiceSignalDeactivatedMessage(IMessage M)
        {
            return M is DirtySensorDeActivateMessage;
        }

        /// <summary>
        /// These overrides make the inherited decoding path yield the V2_4 dirty-sensor classes.
        /// </summary>
        protected override IMessage CreateDirtySensorDeActivateMessage(ByteArrayReader B)
        {
            return new DirtySensorDeActivateMessage(B);
        }

        protected override IMessage CreateDirtySensorActivateMessage(ByteArrayReader B)
        {
            return new DirtySensorActivateMessage(B);
        }

        #endregion Serviceklappe open/close

        #region Alarmpoint Blocked

        /// <summary>
        /// Plain block: no timed re-enable, time 0:00 and the smoke-only flag false.
        /// </summary>
        public override IMessage CreateDisableAlarmPointRequest(ushort Zone, byte Address)
        {
            return new BlockAlarmPointRequest(Zone, Address, false, 0, 0, false);
        }

        public override IMessage CreateDisableAlarmPointRequest(ushort Zone, byte Address, bool UseTimedReenable, byte Hour, byte Minute)
        {
            return new BlockAlarmPointRequest(Zone, Address, UseTimedReenable, Hour, Minute, false);
        }

        /// <summary>
        /// Same as the block requests above, but with the smoke-only flag true.
        /// </summary>
        public override IMessage CreateDisableAlarmPointRequestSmokeOnly(ushort Zone, byte Address)
        {
            return new BlockAlarmPointRequest(Zone, Address, false, 0, 0, true);
        }

        public override IMessage CreateDisableAlarmPointRequestSmokeOnly(ushort Zone, byte Address, bool UseTimedReenable, byte Hour, byte Minute)
        {
            return new BlockAlarmPointRequest(Zone, Address, UseTimedReenable, Hour, Minute, true);
        }

        public override IMessage CreateEnableAlarmPointRequestSmokeOnly(ushort Zone, byte Address)
        {
            return new UnBlockAlarmPointRequest(Zone, Address, true);
        }

        /// <summary>
        /// UseTimedReenable, Hour and Minute are not passed on, so this overload builds the same
        /// request as the two-argument one.
        /// </summary>
        public override IMessage CreateEnableAlarmPointRequestSmokeOnly(ushort Zone, byte Address, bool UseTimedReenable, byte Hour, byte Minute)
        {
            return new UnBlockAlarmPointRequest(Zone, Address, true);
        }

        /// <summary>
        /// Blocked messages are split by the smoke-only flag. This check takes those with the flag
        /// clear and IsAlarmPointDisabledSmokeOnlyMessage those with it set, so each
        /// AlarmPointBlockedMessage matches exactly one of the two. Null or another type matches
        /// neither.
        /// </summary>
        public override bool IsAlarmPointBlockedMessage(IMessage M)
        {
            var m = M as AlarmPointBlockedMessage;

            return m != null && !m.GetSmokeOnlyFlag();
        }

        /// <summary>
        /// Same split for unblocked messages, paired with IsAlarmPointReEnabledSmokeOnlyMessage.
        /// </summary>
        public override bool IsAlarmPointUnBlockedMessage(IMessage M)
        {
            var m = M as AlarmPointUnBlockedMessage;

            return m != null && !m.GetSmokeOnlyFlag();
        }

        public override bool IsAlarmPointDisabledSmokeOnlyMessage(IMessage M)
        {
            var m = M as AlarmPointBlockedMessage;

            return m != null && m.GetSmokeOnlyFlag();
        }

        public override bool IsAlarmPointReEnabledSmokeOnlyMessage(IMessage M)
        {
            var m = M as AlarmPointUnBlockedMessage;

            return m != null && m.GetSmokeOnlyFlag();
        }

        public override bool IsAlarmPointDisabledByTCSmokeOnlyMessage(IMessage M)
        {
            var m = M as AlarmPointBlockedByTCMessage;

            return m != null && m.GetSmokeOnlyFlag();
        }

        public override bool IsAlarmPointReEnabledByTCSmokeOnlyMessage(IMessage M)
        {
            var m = M as AlarmPointUnBlockedByTCMessage;

            return m != null && m.GetSmokeOnlyFlag();
        }

        /// <summary>
        /// Unlike the checks without TC, these ignore the smoke-only flag, so a smoke-only TC
        /// message matches both this check and IsAlarmPointDisabledByTCSmokeOnlyMessage.
        /// </summary>
        public override bool IsAlarmPointBlockedByTCMessage(IMessage M)
        {
            return M is AlarmPointBlockedByTCMessage;
        }

        public override bool IsAlarmPointUnBlockedByTCMessage(IMessage M)
        {
            return M is AlarmPointUnBlockedByTCMessage;
        }

        #endregion Alarmpoint Blocked

        #region LoopUnit

        /// <summary>
        /// Non-virtual helpers called by CreateMessageNoCheck, so a derived factory cannot override
        /// them.
        /// </summary>
        protected IMessage CreateLoopUnitInformationMessage(ByteArrayReader theByteArrayReader)
        {
            return new LoopUnitInformationMessage(theByteArrayReader);
        }

        protected IMessage CreateAutoAddressLoopRequestMessage(ByteArrayReader theByteArrayReader)
        {
            return new AutoAddressLoopRequest(theByteArrayReader);
        }
        /// <summary>
        /// Builds an outgoing request, whereas the protected overload decodes one from bytes.
        /// </summary>
        public override IMessage CreateAutoAddressLoopRequestMessage(byte cu, byte loop, eAutoAddressState mode)
        {
            return new AutoAddressLoopRequest(cu, loop, mode);
        }

        public override bool IsMonitoredOutputLoopUnitFaultMessage(IMessage M)
        {
            return M is OutputLoopUnitFaultMessage;
        }

        protected override IMessage CreateMonitoredOutputLoopUnitFaultMessage(ByteArrayReader theByteArrayReader, FaultState state)
        {
            return new OutputLoopUnitFaultMessage(theByteArrayReader, state);
        }

        public override IMessage CreateAcknowledgeLoopUnitOutputFaultMessage(TechnicalNumber techno, int output, eOutputType outputtype, eLoopUnitOutputFaultType fault)
        {
            // Output and output type are cast to byte, so only values 0 to 255 survive intact; the
            // state is always FaultAcknowledged.
            return new OutputLoopUnitFaultMessage(techno, (byte)output, (byte)outputtype, fault, (byte)FaultState.FaultAcknowledged);
        }

        public override IMessage CreateActivateLoopUnitLEDRequest(TechnicalNumber techno, bool active)
        {
            return new ActivateLoopUnitLEDRequest(techno, active);
        }

        public override bool IsLoopUnitLEDFeedbackMessage(IMessage msg)
        {
            return msg is LoopUnitLEDFeedbackMessage;
        }

        #endregion LoopUnit

        #region CreateMessageNoCheck

        /// <summary>
        /// Decodes without any CRC or length check; BitConverter reads bytes 1 and 2 in machine
        /// byte order as the number. A buffer of fewer than 3 bytes, or any exception a message
        /// constructor throws, goes to DebugException and ends in null instead of propagating.
        /// </summary>
        public override IMessage CreateMessageNoCheck(byte[] MessageData)
        {
            try
            {
                ByteArrayReader theByteArrayReader = CreateByteArrayReaderFromMessageData(MessageData);
                switch (System.BitConverter.ToUInt16(MessageData, 1)) //GetParameterId
                {
                    #region LoopUnit
                    case (ushort)ParameterIDs.SetLoopUnitLED: //"3400": // 0x0d 0x48 0x04 0x85 0x09
                        return new ActivateLoopUnitLEDRequest(theByteArrayReader);
                    case (ushort)ParameterIDs.LoopUnitLEDFeedback://"3401": //0x0d 0x49 0x04 0x85 0x2D
                        return new LoopUnitLEDFeedbackMessage(theByteArrayReader);
                    #endregion LoopUnit
                    case (ushort)ParameterIDs.LoopUnitInformation:// "7210":
                        return CreateLoopUnitInformationMessage(theByteArrayReader);
                    case (ushort)ParameterIDs.AutoAddressLoopRequest://"1850":
                        return CreateAutoAddressLoopRequestMessage(theByteArrayReader);
                    case (ushort)ParameterIDs.ServiceDoorClosed://"10921":
                        return new ServiceDoorClosedMessage(theByteArrayReader);
                    case (ushort)ParameterIDs.ServiceDoorOpen://"10920":
                        return new ServiceDoorOpenMessage(theByteArrayReader);
                    case (ushort)ParameterIDs.BlockAlarmPointReply://"1010":
                        return new AlarmPointBlockedMessage(theByteArrayReader);
                    case (ushort)ParameterIDs.AlarmPointBlockedByTC://"1013":
                        return new AlarmPointBlockedByTCMessage(theByteArrayReader);
                    case (ushort)ParameterIDs.AlarmPointUnBlockedByTC://"1014":
                        return new AlarmPointUnBlockedByTCMessage(theByteArrayReader);
                    case (ushort)ParameterIDs.UnBlockAlarmPointReply://"1012":
                        return new AlarmPointUnBlockedMessage(theByteArrayReader);
                    case (ushort)ParameterIDs.GetEBLWinDataReply://"1923":
                        return new GetEBLWinDataReply(theByteArrayReader);
                    // Any number not listed here is handed to the V2_3 factory, so adding a case
                    // here takes that number away from the base's decoding.
                    default:
                        return base.CreateMessageNoCheck(MessageData);
                }
            }
            catch (Exception theException)
            {
                // Logs the raw bytes with the exception; control then falls through to the final
                // return null.
                DebugException(MessageData, theException);
            }
            return null;
        }

        #endregion CreateMessageNoCheck
    }
}
