/*
 * Converts one port's site-manager communication protocol settings into a controller-side port
 * record. There is one private translate overload for each protocol kind: dial-up, EPCP over
 * serial, device loop, PCP over serial and Inovonics. The compiler picks the overload from the
 * static type of the protocol argument. Each overload rejects a null protocol, copies the priority
 * through unchanged, truncates TimeSpan values into the integer units its target fields use, and
 * maps site-manager enums onto controller enums. Each overload also writes a fixed size into the
 * shared blockSize field, so after a call that field holds the size for the last protocol
 * translated. The serial overloads pass their asynchronous driver to setSerial, while the dial-up
 * overload maps its own line settings.
 */
using System;
using Solrovia.ApplicationServer.AlveVik;
using Solrovia.ApplicationServer.SiteManagerCommon.AlveViks;
using Solrovia.Emcs.Translation.Zendenex.Configuration;
using Solrovia.Emcs.Translation.Zendenex.CommonUse;

namespace Solrovia.Emcs.Translation.Configuration.PelnoZo.Translation105X
{
    public sealed partial class PortParameterTranslator : IConfigurationTranslator<ObjectBase>
    {
        #region Methods (5)

        // Private Methods (5)

        private ControllerDialupProtocol translate(PortPriority priority, Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.CommunicationProtocols.RtuDialupProtocol protocol)
        {
            // Only the protocol object itself is checked here. A null ApplicationLevel, LinkLevel,
            // modem driver or nested setting object surfaces later as a NullReferenceException, by
            // which time blockSize has already been changed.
            if (protocol == null)
                throw new ArgumentNullException("protocol");
            ControllerDialupProtocol retValue = new ControllerDialupProtocol();
            // blockSize is the instance field that every overload in this file writes. The dial-up
            // record uses 57, the largest of the five sizes written here.
            blockSize = 57;
            retValue.Priority = priority;
            retValue.ContactTime = protocol.ApplicationLevel.RspTimeToPacket;
            retValue.EnableLeadedLine = protocol.ApplicationLevel.PollToMaintainIpConnection;
            // The cast truncates toward zero, so a 4.9 s retry interval becomes 4, and anything
            // under one second becomes 0.
            retValue.RetryTimer = (int)protocol.ApplicationLevel.Emcs.TimeBetweenRetries.TotalSeconds;
            // The division runs in double before the cast, giving whole tens of seconds: 25 s
            // gives 2.5, stored as 2, and 9 s gives 0.
            retValue.RetrySleepTimer = (int)(protocol.ApplicationLevel.Emcs.SleepTimeBetweenRetries.TotalSeconds / 10);
            // This is a constant. No source setting feeds the retry count.
            retValue.RetryCount = 3;
            retValue.PhoneNumber = protocol.LinkLevel.DialupParmSetting.DluPhoneNumber;
            retValue.MessageResponseTime = (int)protocol.LinkLevel.DialupParmSetting.MsgResponseTimeoutTime.TotalSeconds;
            retValue.MaximumNoResponses = protocol.LinkLevel.DialupParmSetting.MaxNumberOfNoResponsesBeforeOffline;
            retValue.MaximumInvalidResponses = protocol.LinkLevel.DialupParmSetting.MaxNumberOfInvalidPollsBeforeOffline;
            retValue.EnablePreDialDigit = protocol.LinkLevel.DialupParmSetting.EnablePreDialDigits;
            retValue.StrictContactIdHandshaking = protocol.LinkLevel.DialupParmSetting.StrictContactIdHandshaking;
            retValue.PreDialDigits = protocol.LinkLevel.DialupParmSetting.PreDialDigits;
            // Whole minutes, truncated by the cast: 150 s gives 2.5 minutes, stored as 2.
            retValue.MaximumRetries = (int)protocol.LinkLevel.DialupParmSetting.ListenInTime.TotalMinutes;
            // The cast binds before the division. The milliseconds are truncated to an int first
            // and then integer-divided by 100, giving tenths of a second: 2350 ms becomes 23, and
            // anything under 100 ms becomes 0.
            retValue.EchoTime = (int)protocol.LinkLevel.DialupParmSetting.WaitForDialToneTime.TotalMilliseconds / 100;
            // The three modem string kinds map to 0, 1 and 2. With no default branch, any other
            // value leaves ModemType as the new record initialized it.
            switch (protocol.LinkLevel.ModemDriver.ModemSetting.ModemStringToUse)
            {
                case Solrovia.ApplicationServer.SiteManagerCommon.Enums.ModemStringType.PagingModemString:
                    retValue.ModemType = 0;
                    break;
                case Solrovia.ApplicationServer.SiteManagerCommon.Enums.ModemStringType.ResponsePagingModemString:
                    retValue.ModemType = 1;
                    break;
                case Solrovia.ApplicationServer.SiteManagerCommon.Enums.ModemStringType.StandardModemString:
                    retValue.ModemType = 2;
                    break;
            }
            // Only TouchTone sets the dial tone flag; every other dial type clears it.
            if (protocol.LinkLevel.ModemDriver.DialType == Solrovia.ApplicationServer.SiteManagerCommon.Enums.DialTypeOption.TouchTone)
            {
                retValue.EnableDialTone = true;
            }
            else
            {
                retValue.EnableDialTone = false;
            }
            // Most modem driver timers below are truncated to whole seconds. The command response
            // time uses tenths of a second, and the phone test and SCC reset intervals use whole
            // minutes.
            retValue.CallEstablishDelay = (int)protocol.LinkLevel.ModemDriver.TimeToWaitForDcdAfterDialing.TotalSeconds;
            retValue.RingsToAnswer = protocol.LinkLevel.ModemDriver.NumberOfRingsUntilAswer;
            retValue.AnswerOnRedial = protocol.LinkLevel.ModemDriver.AnswerOnRedial;
            retValue.AnswerWithListenOnRedial = protocol.LinkLevel.ModemDriver.AnswerWithListenOnRedial;
            retValue.AnswerEstablishTime = (int)protocol.LinkLevel.ModemDriver.TimeToWaitForDcdAfterAnswering.TotalSeconds;
            retValue.EstablishInactivityTime = (int)protocol.LinkLevel.ModemDriver.TimeToWaitForFirstDataMsg.TotalSeconds;
            retValue.DataInactivityTime = (int)protocol.LinkLevel.ModemDriver.TimeAllowedBetweenDataMsg.TotalSeconds;
            retValue.CommandPollTime = (int)protocol.LinkLevel.ModemDriver.TimeBetweenPollsToModem.TotalSeconds;
            retValue.NumberOfNoResponses = protocol.LinkLevel.ModemDriver.NumberOfRespsBeforeMarkingModemFailed;
            // Same tenths-of-a-second conversion as EchoTime above: a 500 ms acknowledge time
            // gives 5, and 1250 ms gives 12.
            retValue.CommandResponseTime = (int)protocol.LinkLevel.ModemDriver.TimeForAckRespToTX.TotalMilliseconds / 100;
            retValue.PhoneTestTime = (int)protocol.LinkLevel.ModemDriver.TimeBetweenDialToneTests.TotalMinutes;
            retValue.SerialCommunicationControllerResetTime = (int)protocol.LinkLevel.ModemDriver.TimeBetweenSccResets.TotalMinutes;
            // Only the exact listed numbers map to a fixed BaudRate. Any other number, such as 0
            // or 110, falls through to the default and selects BAUD_RATE_AUTO_SETTING.
            switch (protocol.LinkLevel.DialupParmSetting.ConfigParameter.BaudRateSetting)
            {
                case 25:
                    retValue.BaudRate = BaudRate.BAUD_25;
                    break;
                case 300:
                    retValue.BaudRate = BaudRate.BAUD_300;
                    break;
                case 600:
                    retValue.BaudRate = BaudRate.BAUD_600;
                    break;
                case 1200:
                    retValue.BaudRate = BaudRate.BAUD_1200;
                    break;
                case 2400:
                    retValue.BaudRate = BaudRate.BAUD_2400;
                    break;
                case 4800:
                    retValue.BaudRate = BaudRate.BAUD_4800;
                    break;
                case 7200:
                    retValue.BaudRate = BaudRate.BAUD_7200;
                    break;
                case 9600:
                    retValue.BaudRate = BaudRate.BAUD_9600;
                    break;
                case 14400:
                    retValue.BaudRate = BaudRate.BAUD_14400;
                    break;
                case 19200:
                    retValue.BaudRate = BaudRate.BAUD_19200;
                    break;
                case 28800:
                    retValue.BaudRate = BaudRate.BAUD_28800;
                    break;
                case 38400:
                    retValue.BaudRate = BaudRate.BAUD_38400;
                    break;
                case 56000:
                    retValue.BaudRate = BaudRate.BAUD_56000;
                    break;
                case 57600:
                    retValue.BaudRate = BaudRate.BAUD_57600;
                    break;
                case 64000:
                    retValue.BaudRate = BaudRate.BAUD_64000;
                    break;
                case 115200:
                    retValue.BaudRate = BaudRate.BAUD_115200;
                    break;
                case 128000:
                    retValue.BaudRate = BaudRate.BAUD_128000;
                    break;
                case 256000:
                    retValue.BaudRate = BaudRate.BAUD_256000;
                    break;
                case 1024000:
                    retValue.BaudRate = BaudRate.BAUD_1024000;
                    break;
                case 2048000:
                    retValue.BaudRate = BaudRate.BAUD_2048000;
                    break;
                default:
                    retValue.BaudRate = BaudRate.BAUD_RATE_AUTO_SETTING;
                    break;
            }
            // Data bits and stop bits are copied as the numbers the source holds, with no range
            // check here.
            retValue.Bits = protocol.LinkLevel.DialupParmSetting.ConfigParameter.NumberOfDataBitSetting;
            retValue.Stops = protocol.LinkLevel.DialupParmSetting.ConfigParameter.NumberOfStopBitSetting;
            // This switch has no default branch, so a parity value outside the five listed leaves
            // Parity at the record's initial value.
            switch (protocol.LinkLevel.DialupParmSetting.ConfigParameter.ParitySetting)
            {
                case Solrovia.ApplicationServer.SiteManagerCommon.Enums.ParityOption.Even:
                    retValue.Parity = Parity.EVEN;
                    break;
                case Solrovia.ApplicationServer.SiteManagerCommon.Enums.ParityOption.Mark:
                    retValue.Parity = Parity.MARK;
                    break;
                case Solrovia.ApplicationServer.SiteManagerCommon.Enums.ParityOption.Odd:
                    retValue.Parity = Parity.ODD;
                    break;
                case Solrovia.ApplicationServer.SiteManagerCommon.Enums.ParityOption.Space:
                    retValue.Parity = Parity.SPACE;
                    break;
                case Solrovia.ApplicationServer.SiteManagerCommon.Enums.ParityOption.None:
                    retValue.Parity = Parity.NO_PARITY;
                    break;
            }
            // EncodingMode is read as a bit mask: 1 drives carrier detect, 2 clear-to-send and 4
            // request-to-send, and higher bits are ignored. For EncodingMode 5 (binary 101),
            // carrier detect and request-to-send are enabled and clear-to-send is not.
            if ((protocol.LinkLevel.DialupParmSetting.ConfigParameter.EncodingMode & 1) != 0)
            {
                retValue.EnableAutoDataCarrierDetect = true;
            }
            else
            {
                retValue.EnableAutoDataCarrierDetect = false;
            }
            if ((protocol.LinkLevel.DialupParmSetting.ConfigParameter.EncodingMode & 2) != 0)
            {
                retValue.EnableAutoClearToSend = true;
            }
            else
            {
                retValue.EnableAutoClearToSend = false;
            }
            if ((protocol.LinkLevel.DialupParmSetting.ConfigParameter.EncodingMode & 4) != 0)
            {
                retValue.EnableAutoRequestToSend = true;
            }
            else
            {
                retValue.EnableAutoRequestToSend = false;
            }
            retValue.TransmitBufferSize = protocol.LinkLevel.DialupParmSetting.ConfigParameter.ReceiveBufferSize;
            retValue.MaximumIdleTime = protocol.LinkLevel.DialupParmSetting.ConfigParameter.MaximumIdleTime;
            // Names match one-to-one in every case except RS485_DXD, which maps to
            // RS422_FULL_DUPLEX. With no default branch, an unlisted interface type leaves
            // PhysicalProtocol as the new record set it.
            switch (protocol.LinkLevel.DialupParmSetting.ConfigParameter.PhysicalLayerProtocol)
            {
                case Solrovia.ApplicationServer.SiteManagerCommon.Enums.PhysicalLayerInterfaceType.RS232SlowMode:
                    retValue.PhysicalProtocol = PhysicalProtocol1.RS_232_SLOW_MODE;
                    break;
                case Solrovia.ApplicationServer.SiteManagerCommon.Enums.PhysicalLayerInterfaceType.RS232:
                    retValue.PhysicalProtocol = PhysicalProtocol1.RS_232;
                    break;
                case Solrovia.ApplicationServer.SiteManagerCommon.Enums.PhysicalLayerInterfaceType.RS422_4W:
                    retValue.PhysicalProtocol = PhysicalProtocol1.RS422_4W;
                    break;
                case Solrovia.ApplicationServer.SiteManagerCommon.Enums.PhysicalLayerInterfaceType.RS485:
                    retValue.PhysicalProtocol = PhysicalProtocol1.RS_485;
                    break;
                case Solrovia.ApplicationServer.SiteManagerCommon.Enums.PhysicalLayerInterfaceType.RS485_DXD:
                    retValue.PhysicalProtocol = PhysicalProtocol1.RS422_FULL_DUPLEX;
                    break;
                case Solrovia.ApplicationServer.SiteManagerCommon.Enums.PhysicalLayerInterfaceType.TELCO1:
                    retValue.PhysicalProtocol = PhysicalProtocol1.TELCO1;
                    break;
                case Solrovia.ApplicationServer.SiteManagerCommon.Enums.PhysicalLayerInterfaceType.OPTO_M5:
                    retValue.PhysicalProtocol = PhysicalProtocol1.OPTO_M5;
                    break;
                case Solrovia.ApplicationServer.SiteManagerCommon.Enums.PhysicalLayerInterfaceType.EIA422:
                    retValue.PhysicalProtocol = PhysicalProtocol1.EIA422;
                    break;
                case Solrovia.ApplicationServer.SiteManagerCommon.Enums.PhysicalLayerInterfaceType.V24_LIMITED:
                    retValue.PhysicalProtocol = PhysicalProtocol1.V24_LIMITED;
                    break;
                case Solrovia.ApplicationServer.SiteManagerCommon.Enums.PhysicalLayerInterfaceType.RS485_HD:
                    retValue.PhysicalProtocol = PhysicalProtocol1.RS485_HD;
                    break;
            }
            // A new record is built on every call. Apart from blockSize, nothing is kept on the
            // instance.
            return retValue;
        }

        /// <summary>
        /// Builds the EPCP-over-serial record from the general serial settings and writes 24 to
        /// blockSize. It matches the PCP overload field for field, except that here the receive
        /// character timeout is stored as MessageTimeout rather than ReceiveTimeout.
        /// </summary>
        private EnhancedSolroviaCommunicationProtocolSerial translate(PortPriority priority, CommunicationProtocols.EpcpOverSerialProtocol protocol)
        {
            if (protocol == null)
                throw new ArgumentNullException("protocol");
            EnhancedSolroviaCommunicationProtocolSerial retValue = new EnhancedSolroviaCommunicationProtocolSerial();
            blockSize = 24;
            retValue.Priority = priority;
            // The poll delays and timeouts below are stored in tenths of a second. The
            // milliseconds are truncated to an int and then integer-divided by 100, so a 1.25 s
            // online poll delay is 1250 ms, stored as 12.
            retValue.OfflinePollTime = (int)protocol.LinkLevel.SerialCommunicationGeneralParameterSetting.PollDelayWhenOffline.TotalMilliseconds / 100;
            retValue.TransitionPollTime = (int)protocol.LinkLevel.SerialCommunicationGeneralParameterSetting.PollDelayDuringTransitions.TotalMilliseconds / 100;
            retValue.OnlinePollTime = (int)protocol.LinkLevel.SerialCommunicationGeneralParameterSetting.PollDelayWhenOnline.TotalMilliseconds / 100;
            retValue.MessageResponseTime = (int)protocol.LinkLevel.SerialCommunicationGeneralParameterSetting.MsgResponseTimeoutTime.TotalMilliseconds / 100;
            retValue.MessageTimeout = (int)protocol.LinkLevel.SerialCommunicationGeneralParameterSetting.ReceiveCharTimeoutTime.TotalMilliseconds / 100;
            // The offline thresholds and NAK and retransmission limits are counts, copied
            // unchanged.
            retValue.MaximumNoResponses = protocol.LinkLevel.SerialCommunicationGeneralParameterSetting.NumberOfNoRespTillOffline;
            retValue.MaximumInvalidResponses = protocol.LinkLevel.SerialCommunicationGeneralParameterSetting.NumberOfInvalidRespTillOffline;
            retValue.MaximumNak = protocol.LinkLevel.SerialCommunicationGeneralParameterSetting.MaxNaksBeforeDeleteMsg;
            retValue.MaximumRetransmissions = protocol.LinkLevel.SerialCommunicationGeneralParameterSetting.MaxRetransmitsBeforeDeleteMsg;
            retValue.EchoTime = (int)protocol.LinkLevel.SerialCommunicationGeneralParameterSetting.WaitForDialToneTime.TotalMilliseconds / 100;
            retValue.OfflinePolls = protocol.LinkLevel.SerialCommunicationGeneralParameterSetting.NumberOfOfflinePollsToUse;
            // Whole minutes, truncated: an SCC reset time of 90 s gives 1, and anything under a
            // minute gives 0.
            retValue.SerialCommunicationControllerResetTime = (int)protocol.LinkLevel.SerialCommunicationGeneralParameterSetting.SccResetTimeWhenOffline.TotalMinutes;
            // The line settings for this record come from the protocol's AsynchronousDriver
            // through setSerial. This is called after the protocol-specific fields are set and
            // before the record is returned.
            setSerial(retValue, protocol.LinkLevel.AsynchronousDriver);
            return retValue;
        }

        /// <summary>
        /// Builds the device loop record from the device loop general settings and writes 20 to
        /// blockSize, the same size the Inovonics overload uses.
        /// </summary>
        private DeviceLoopSerial translate(PortPriority priority, Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.CommunicationProtocols.DeviceLoopProtocol protocol)
        {
            if (protocol == null)
                throw new ArgumentNullException("protocol");
            DeviceLoopSerial ret = new DeviceLoopSerial();
            blockSize = 20;
            ret.Priority = priority;
            // Each of the eight address ranges maps to the controller range of the same name. An
            // unlisted value leaves DeviceRange at the record's initial value, because there is no
            // default branch.
            switch (protocol.LinkLevel.DeviceLoopGeneralParameterSetting.StartDeviceAddressRange)
            {
                case Solrovia.ApplicationServer.SiteManagerCommon.Enums.DeviceAddressRange.Device_1_To_5:
                    ret.DeviceRange = DeviceAddressRange.DEVICE_1_TO_5;
                    break;
                case Solrovia.ApplicationServer.SiteManagerCommon.Enums.DeviceAddressRange.Device_1_To_6:
                    ret.DeviceRange = DeviceAddressRange.DEVICE_1_TO_6;
                    break;
                case Solrovia.ApplicationServer.SiteManagerCommon.Enums.DeviceAddressRange.Device_1_To_7:
                    ret.DeviceRange = DeviceAddressRange.DEVICE_1_TO_7;
                    break;
                case Solrovia.ApplicationServer.SiteManagerCommon.Enums.DeviceAddressRange.Device_1_To_8:
                    ret.DeviceRange = DeviceAddressRange.DEVICE_1_TO_8;
                    break;
                case Solrovia.ApplicationServer.SiteManagerCommon.Enums.DeviceAddressRange.Device_6_To_8:
                    ret.DeviceRange = DeviceAddressRange.DEVICE_6_TO_8;
                    break;
                case Solrovia.ApplicationServer.SiteManagerCommon.Enums.DeviceAddressRange.Device_11_To_16:
                    ret.DeviceRange = DeviceAddressRange.DEVICE_11_TO_16;
                    break;
                case Solrovia.ApplicationServer.SiteManagerCommon.Enums.DeviceAddressRange.Device_31_To_47:
                    ret.DeviceRange = DeviceAddressRange.DEVICE_31_TO_47;
                    break;
                case Solrovia.ApplicationServer.SiteManagerCommon.Enums.DeviceAddressRange.Device_41_To_59:
                    ret.DeviceRange = DeviceAddressRange.DEVICE_41_TO_59;
                    break;
            }
            // The three loop modes map by name. Any other mode leaves LoopOperation as the new
            // record set it.
            switch (protocol.LinkLevel.DeviceLoopGeneralParameterSetting.LoopOperation)
            {
                case Solrovia.ApplicationServer.SiteManagerCommon.Enums.LoopOperationMode.Circuit_1:
                    ret.LoopOperation = LoopOperationType.CIRCUIT_1;
                    break;
                case Solrovia.ApplicationServer.SiteManagerCommon.Enums.LoopOperationMode.CircuitAData_CircuitBAlarms:
                    ret.LoopOperation = LoopOperationType.DATA_CIRCUIT_A__ALARM_CIRCUIT_B;
                    break;
                case Solrovia.ApplicationServer.SiteManagerCommon.Enums.LoopOperationMode.Data:
                    ret.LoopOperation = LoopOperationType.DATA;
                    break;
            }
            // The time units are mixed in this block. PollTime and PollWait are whole seconds,
            // ResponseTime and the two transmit delays are whole milliseconds, and the SCC reset
            // time is whole minutes. All are truncated by the int cast, so a 1.5 s wait for a
            // response gives 1500, while a 1.5 s poll delay gives 1.
            ret.PollTime = (int)protocol.LinkLevel.DeviceLoopGeneralParameterSetting.PollAllDevicesDelay.TotalSeconds;
            ret.PollWait = (int)protocol.LinkLevel.DeviceLoopGeneralParameterSetting.PollCyclesBeforeOffline.TotalSeconds;
            ret.ResponseTime = (int)protocol.LinkLevel.DeviceLoopGeneralParameterSetting.WaitTimeForResp.TotalMilliseconds;
            ret.RetriesBeforeOffline = protocol.LinkLevel.DeviceLoopGeneralParameterSetting.NumberOfNoRespsTillOffline;
            // The character-count delays are copied as is. They sit alongside the millisecond time
            // delays, one pair for transmitting outside contention and one pair for transmitting
            // in contention.
            ret.CharactersDelay = protocol.LinkLevel.DeviceLoopGeneralParameterSetting.TXDelayWhenNotInContentionChar;
            ret.TimeDelay = (int)protocol.LinkLevel.DeviceLoopGeneralParameterSetting.TXDelayTimeWhenNotInContention.TotalMilliseconds;
            ret.CharactersDelayContention = protocol.LinkLevel.DeviceLoopGeneralParameterSetting.TXDelayWhenInContentionChar;
            ret.TimeDelayContention = (int)protocol.LinkLevel.DeviceLoopGeneralParameterSetting.TXDelayTimeWhenInContention.TotalMilliseconds;
            // Whole minutes, truncated: a 59 s SCC reset time gives 0.
            ret.SerialCommunicationControllerResetTime = (int)protocol.LinkLevel.DeviceLoopGeneralParameterSetting.SccResetTimeWhenOffline.TotalMinutes;
            // setSerial fills the line settings from AsynchronousDriver, as in the two
            // protocol-over-serial overloads.
            setSerial(ret, protocol.LinkLevel.AsynchronousDriver);
            return ret;
        }

        /// <summary>
        /// Builds the PCP-over-serial record. It uses the same blockSize of 24 and the same field
        /// conversions as the EPCP overload above.
        /// </summary>
        private SolroviaCommunicationProtocolSerial translate(PortPriority priority, Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.CommunicationProtocols.PcpOverSerialProtocol protocol)
        {
            if (protocol == null)
                throw new ArgumentNullException("protocol");
            SolroviaCommunicationProtocolSerial retValue = new SolroviaCommunicationProtocolSerial();
            blockSize = 24;
            retValue.Priority = priority;
            // The poll delays and timeouts here use tenths of a second: each value is truncated to
            // whole milliseconds and integer-divided by 100, so 999 ms gives 9.
            retValue.OfflinePollTime = (int)protocol.LinkLevel.SerialCommunicationGeneralParameterSetting.PollDelayWhenOffline.TotalMilliseconds / 100;
            retValue.TransitionPollTime = (int)protocol.LinkLevel.SerialCommunicationGeneralParameterSetting.PollDelayDuringTransitions.TotalMilliseconds / 100;
            retValue.OnlinePollTime = (int)protocol.LinkLevel.SerialCommunicationGeneralParameterSetting.PollDelayWhenOnline.TotalMilliseconds / 100;
            retValue.MessageResponseTime = (int)protocol.LinkLevel.SerialCommunicationGeneralParameterSetting.MsgResponseTimeoutTime.TotalMilliseconds / 100;
            // In this record the receive character timeout is stored as ReceiveTimeout, in tenths
            // of a second like the fields around it.
            retValue.ReceiveTimeout = (int)protocol.LinkLevel.SerialCommunicationGeneralParameterSetting.ReceiveCharTimeoutTime.TotalMilliseconds / 100;
            retValue.MaximumNoResponses = protocol.LinkLevel.SerialCommunicationGeneralParameterSetting.NumberOfNoRespTillOffline;
            retValue.MaximumInvalidResponses = protocol.LinkLevel.SerialCommunicationGeneralParameterSetting.NumberOfInvalidRespTillOffline;
            retValue.MaximumNak = protocol.LinkLevel.SerialCommunicationGeneralParameterSetting.MaxNaksBeforeDeleteMsg;
            retValue.MaximumRetransmissions = protocol.LinkLevel.SerialCommunicationGeneralParameterSetting.MaxRetransmitsBeforeDeleteMsg;
            retValue.EchoTime = (int)protocol.LinkLevel.SerialCommunicationGeneralParameterSetting.WaitForDialToneTime.TotalMilliseconds / 100;
            retValue.OfflinePolls = protocol.LinkLevel.SerialCommunicationGeneralParameterSetting.NumberOfOfflinePollsToUse;
            // Whole minutes, truncated, as in the other serial overloads.
            retValue.SerialCommunicationControllerResetTime = (int)protocol.LinkLevel.SerialCommunicationGeneralParameterSetting.SccResetTimeWhenOffline.TotalMinutes;
            setSerial(retValue, protocol.LinkLevel.AsynchronousDriver);
            return retValue;
        }

        /// <summary>
        /// Builds the Inovonics record from the Inovonics general settings and writes 20 to
        /// blockSize.
        /// </summary>
        private InovonicsSerial translate(PortPriority priority, Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.CommunicationProtocols.InovonicsProtocol protocol)
        {
            if (protocol == null)
                throw new ArgumentNullException("protocol");
            InovonicsSerial retValue = new InovonicsSerial();
            blockSize = 20;
            retValue.Priority = priority;
            // The supervision window and the receiver poll time are truncated to whole seconds: a
            // 90.5 s window gives 90.
            retValue.SuperviseTime = (int)protocol.LinkLevel.InovonicsGeneralParameterSetting.SupervisionWindow.TotalSeconds;
            retValue.PollTime = (int)protocol.LinkLevel.InovonicsGeneralParameterSetting.ReceiverPollTime.TotalSeconds;
            // The logical device number and the application id are copied unchanged. Only the SCC
            // reset time is converted, to whole minutes.
            retValue.LogicalNumber = protocol.LinkLevel.InovonicsGeneralParameterSetting.LogicalDeviceNumber;
            retValue.SerialCommunicationControllerResetTime = (int)protocol.LinkLevel.InovonicsGeneralParameterSetting.SccResetTime.TotalMinutes;
            retValue.ApplicationId = protocol.LinkLevel.InovonicsGeneralParameterSetting.ApplicationId;
            // As in the other serial overloads, setSerial supplies the line settings from the
            // asynchronous driver before the record is returned.
            setSerial(retValue, protocol.LinkLevel.AsynchronousDriver);
            return retValue;
        }

        #endregion Methods
    }
}
