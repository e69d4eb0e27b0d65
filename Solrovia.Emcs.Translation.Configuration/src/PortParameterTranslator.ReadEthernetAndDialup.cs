/*
 * Copies a decoded port configuration block into a SolroviaPort, with one private static translate
 * overload for a UDP/TCP-over-Ethernet block and one for a controller dial-up block. Each overload
 * first sets the port's type, protocol name and priority. It then casts the port's existing
 * PortProtocolSetting to the matching protocol class and writes the block's fields into that
 * object's application, session and link levels. Raw timer counts become TimeSpan values with a
 * fixed unit per field: seconds, tens of seconds, hundreds of milliseconds or minutes. The dial-up
 * overload also maps block enums onto setting enums, packs three flags into bits of EncodingMode,
 * and picks the modem type from the modem string it chose earlier, so its steps must run in the
 * written order.
 */
using Solrovia.ApplicationServer.AlveVik;
using Solrovia.ApplicationServer.SiteManagerCommon.Enums;
using Solrovia.ApplicationServer.SiteManagerCommon.AlveViks;
using Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.CommunicationProtocols;
using Solrovia.Emcs.Translation.Zendenex.Configuration;
using Solrovia.ResourceManagement;
using ModemStringType = Solrovia.ApplicationServer.SiteManagerCommon.Enums.ModemStringType;
using System;

namespace Solrovia.Emcs.Translation.Configuration.PelnoZo.Translation105X
{
    public sealed partial class PortParameterTranslator : IConfigurationTranslator<ObjectBase>
    {
        /// <summary>
        /// Fills every Ethernet-related setting group in one pass: the application level, the
        /// UDP/IP and TCP session settings, then the LAN MAC and Ethernet driver link settings.
        /// Nothing is returned; the result is the mutated port and the protocol object it already
        /// holds. A null port or block throws NullReferenceException on first use.
        /// </summary>
        private static void translate(SolroviaPort port, UdpIPProtocolOnEthernet binaryBlock)
        {
            port.PortType = SolroviaPortType.TcpUdpIpEthernetPort;
            port.PortProtocolName = PortProtocol.UdpIpOverEthernetProtocol;
            // The explicit cast does not create a new settings object; it requires
            // PortProtocolSetting to already be a UdpTcpOverIPProtocol and throws
            // InvalidCastException for any other class. A null setting passes the cast and then
            // fails on the first member access below.
            var portProtocol = (UdpTcpOverIPProtocol)port.PortProtocolSetting;
            port.PortPriority = binaryBlock.Priority;
            portProtocol.ApplicationLevel.RspTimeToPacket = binaryBlock.ContactTime;
            portProtocol.ApplicationLevel.PollToMaintainIpConnection = binaryBlock.EnableLeadedLine;
            // The three-argument TimeSpan constructor takes hours, minutes and seconds, so
            // RetryTimer is read as whole seconds; a value of 30 gives 30 seconds.
            portProtocol.ApplicationLevel.Emcs.TimeBetweenRetries = new TimeSpan(0, 0, binaryBlock.RetryTimer);
            // RetrySleepTimer is stored in units of ten seconds, so it is multiplied by 10 before
            // becoming seconds; a raw 6 becomes 60 seconds.
            portProtocol.ApplicationLevel.Emcs.SleepTimeBetweenRetries = new TimeSpan(0, 0, binaryBlock.RetrySleepTimer * 10);
            portProtocol.SessionLevel.UdpIPSetting.UdpPortToSendDataTo = binaryBlock.TcpUdpPort;
            portProtocol.SessionLevel.UdpIPSetting.IPTimeToLiveCountInNumberOfHops = binaryBlock.TimeToLive;
            portProtocol.SessionLevel.UdpIPSetting.IPAddressOfLocalNode = binaryBlock.ControllerIPAddress;
            portProtocol.SessionLevel.UdpIPSetting.SubnetMaskOfLocalNode = binaryBlock.ControllerIPMask;
            portProtocol.SessionLevel.UdpIPSetting.IPAddressOfRouter = binaryBlock.RouterIPAddress1;
            portProtocol.SessionLevel.UdpIPSetting.IPAddressOfAnotherRouter = binaryBlock.RouterIPAddress2;
            // Every TimeSpan here built from (0, 0, x) treats the block value as seconds, so a
            // MessageResponseTime of 5 gives a 5-second response window.
            portProtocol.SessionLevel.UdpIPSetting.ResponseTimeToMsg = new TimeSpan(0, 0, binaryBlock.MessageResponseTime);
            portProtocol.SessionLevel.UdpIPSetting.MaxRetransAttemptForMsg = binaryBlock.MessageRetry;
            portProtocol.SessionLevel.UdpIPSetting.TimeForPinging = new TimeSpan(0, 0, binaryBlock.PingTime);
            portProtocol.SessionLevel.UdpIPSetting.TimeForPingingResponse = new TimeSpan(0, 0, binaryBlock.PingResponseTime);
            portProtocol.SessionLevel.UdpIPSetting.RetryCountForPinging = binaryBlock.PingRetry;
            portProtocol.SessionLevel.UdpIPSetting.TimeForRouterPing = new TimeSpan(0, 0, binaryBlock.RouterPingTime);
            portProtocol.SessionLevel.UdpIPSetting.TimeForRouterResponse = new TimeSpan(0, 0, binaryBlock.RouterPingResponseTime);
            portProtocol.SessionLevel.UdpIPSetting.RetryCountForRouterPing = binaryBlock.RouterPingRetry;
            portProtocol.SessionLevel.UdpIPSetting.DisableSnmpManagement = binaryBlock.DisableSnmp;
            portProtocol.SessionLevel.UdpIPSetting.EnableDhcp = binaryBlock.EnableDhcp;
            portProtocol.SessionLevel.UdpIPSetting.EnableWebServer = binaryBlock.EnableWebServer;
            portProtocol.SessionLevel.TcpSetting.NumberOfTcpRetrans = binaryBlock.TcpRetries;
            portProtocol.SessionLevel.TcpSetting.NumberOfConnectionEstablishmentAttemps = binaryBlock.TcpConnectionAttempts;
            portProtocol.SessionLevel.TcpSetting.EmptyAckPacketSentTime = new TimeSpan(0, 0, binaryBlock.TcpKeepAlive);
            portProtocol.SessionLevel.TcpSetting.DefaultDataRetransPeriod = new TimeSpan(0, 0, binaryBlock.TcpRetryTimeout);
            portProtocol.SessionLevel.TcpSetting.InitialRetransPeriod = new TimeSpan(0, 0, binaryBlock.TcpInitialRetryTimeout);
            // Unlike the neighbouring TCP timers, this one is copied as a raw value with no
            // TimeSpan conversion, so whatever unit the block uses is kept unchanged.
            portProtocol.SessionLevel.TcpSetting.RetransPeriodForSynPacket = binaryBlock.TcpSynchronizedRetryTimeout;
            // The block's type-of-service number is one lower than the enum value it maps to, so 1
            // is added before the cast; a raw 0 becomes the member with value 1 and a raw 2
            // becomes value 3. The enum cast does not check the range, so an unknown raw value
            // yields an undefined enum value instead of throwing.
            portProtocol.SessionLevel.TcpSetting.ServiceType = (ServiceTypeOption)(binaryBlock.TcpTypeOfService + 1);
            portProtocol.SessionLevel.TcpSetting.DefaultIdleTimeout = binaryBlock.TcpTimeout;
            portProtocol.LinkLevel.LanMacLevel.SapToUseForLlcData = binaryBlock.SapUsedForLlcTransmissions;
            portProtocol.LinkLevel.LanMacLevel.WindowSize = binaryBlock.WindowSizeForLlcMessages;
            // The five-argument constructor is days, hours, minutes, seconds and milliseconds, and
            // T1AckTimeLimit counts hundreds of milliseconds; a raw 15 becomes 1500 ms, or 1.5
            // seconds.
            portProtocol.LinkLevel.LanMacLevel.T1MsgAckTimeLimit = new TimeSpan(0, 0, 0, 0, binaryBlock.T1AckTimeLimit * 100);
            portProtocol.LinkLevel.LanMacLevel.N2MsgRetryCount = binaryBlock.N2MessageRetry;
            portProtocol.LinkLevel.LanMacLevel.SabmePollingFreq = new TimeSpan(0, 0, binaryBlock.SetAsyncBalancedModeExtendedPollingFrequency);
            portProtocol.LinkLevel.LanMacLevel.RRPollingFreq = new TimeSpan(0, 0, binaryBlock.RRPollingFrequency);
            portProtocol.LinkLevel.LanMacLevel.SabmeSendingEnabled = binaryBlock.EnableSetAsyncBalancedModeExtendedPolling;
            portProtocol.LinkLevel.LanMacLevel.FlagSetting.MacAddressParameterEnabled = binaryBlock.EnableLocalMacAddress;
            portProtocol.LinkLevel.LanMacLevel.FlagSetting.TokenRingSpeedIs16Mbit = binaryBlock.TokenRingSpeed16Mhz;
            portProtocol.LinkLevel.LanMacLevel.FlagSetting.IeeeFramingEnabled = binaryBlock.Enable8023Framing;
            portProtocol.LinkLevel.LanMacLevel.FlagSetting.TokenRingSourceRoutingEnabled = binaryBlock.EnableTokenRingSourceRouting;
            // The block stores this flag as "enabled" while the setting stores "inhibited", so it
            // is negated: EnableLlcTestFrames true gives LlcTestFrameSendingInhibited false.
            portProtocol.LinkLevel.LanMacLevel.FlagSetting.LlcTestFrameSendingInhibited = !binaryBlock.EnableLlcTestFrames;
            portProtocol.LinkLevel.LanMacLevel.FlagSetting.SendingOfIPFiltersTo105XAdaptorDisabled = binaryBlock.DisableDownloadOfFiltersTo1053;
            portProtocol.LinkLevel.LanMacLevel.FlagSetting.SendingOfRarpMsgsEnabled = binaryBlock.AllowReverseAddressResolutionProtocol;
            portProtocol.LinkLevel.LanMacLevel.LlcTestMsgTimer = new TimeSpan(0, 0, binaryBlock.TestFrameTimer);
            portProtocol.LinkLevel.LanMacLevel.LocalMacAddress = binaryBlock.MacAddress;
            portProtocol.LinkLevel.EthernetDriver.EnableSqe = binaryBlock.EnableSignalQualityError;
            portProtocol.LinkLevel.EthernetDriver.EnableFullDuplexOperation = binaryBlock.EnableFullDuplex;
            portProtocol.LinkLevel.EthernetDriver.EnableLinkHeartbeatPulses = binaryBlock.EnableHeartbeat;
            portProtocol.LinkLevel.EthernetDriver.OperateInPromiscuousMode = binaryBlock.EnablePromiscuousMode;
            portProtocol.LinkLevel.EthernetDriver.Persistence = binaryBlock.Persistence;
            portProtocol.LinkLevel.EthernetDriver.ReceiverBufferSize = binaryBlock.BufferSize;
            // The (0, x, 0) constructor puts the value in the minutes slot, so
            // SerialCommunicationControllerResetTime is read as minutes; a raw 5 gives 5 minutes.
            portProtocol.LinkLevel.EthernetDriver.TimeToResetScc = new TimeSpan(0, binaryBlock.SerialCommunicationControllerResetTime, 0);
        }

        /// <summary>
        /// Fills a dial-up port from the controller block: shared application-level timers, dial-up
        /// parameters, modem driver settings, then serial line settings. Enum switches here have no
        /// default branch, so an unlisted value leaves the target property with whatever it held
        /// before the call. The same cast rule applies: PortProtocolSetting must already be an
        /// RtuDialupProtocol or an InvalidCastException is thrown.
        /// </summary>
        private static void translate(SolroviaPort port, ControllerDialupProtocol binaryBlock)
        {
            port.PortType = SolroviaPortType.IcomPort;
            port.PortProtocolName = PortProtocol.RtuDialupProtocol;
            var portProtocol = (RtuDialupProtocol)port.PortProtocolSetting;
            port.PortPriority = binaryBlock.Priority;
            portProtocol.ApplicationLevel.RspTimeToPacket = binaryBlock.ContactTime;
            portProtocol.ApplicationLevel.PollToMaintainIpConnection = binaryBlock.EnableLeadedLine;
            portProtocol.ApplicationLevel.Emcs.TimeBetweenRetries = new TimeSpan(0, 0, binaryBlock.RetryTimer);
            // As in the Ethernet overload, the sleep timer is in tens of seconds; a raw 3 becomes
            // 30 seconds.
            portProtocol.ApplicationLevel.Emcs.SleepTimeBetweenRetries = new TimeSpan(0, 0, binaryBlock.RetrySleepTimer * 10);
            portProtocol.LinkLevel.DialupParmSetting.DluPhoneNumber = binaryBlock.PhoneNumber;
            portProtocol.LinkLevel.DialupParmSetting.MsgResponseTimeoutTime = new TimeSpan(0, 0, binaryBlock.MessageResponseTime);
            portProtocol.LinkLevel.DialupParmSetting.MaxNumberOfNoResponsesBeforeOffline = binaryBlock.MaximumNoResponses;
            portProtocol.LinkLevel.DialupParmSetting.MaxNumberOfInvalidPollsBeforeOffline = binaryBlock.MaximumInvalidResponses;
            portProtocol.LinkLevel.DialupParmSetting.EnablePreDialDigits = binaryBlock.EnablePreDialDigit;
            portProtocol.LinkLevel.DialupParmSetting.StrictContactIdHandshaking = binaryBlock.StrictContactIdHandshaking;
            portProtocol.LinkLevel.DialupParmSetting.PreDialDigits = binaryBlock.PreDialDigits;
            // MaximumRetries is placed in the minutes slot of the TimeSpan, so a raw 3 gives a
            // listen-in time of 3 minutes.
            portProtocol.LinkLevel.DialupParmSetting.ListenInTime = new TimeSpan(0, binaryBlock.MaximumRetries, 0);
            // EchoTime counts hundreds of milliseconds; a raw 20 becomes 2000 ms, or 2 seconds, of
            // waiting for dial tone.
            portProtocol.LinkLevel.DialupParmSetting.WaitForDialToneTime = new TimeSpan(0, 0, 0, 0, binaryBlock.EchoTime * 100);
            // Only raw modem types 0, 1 and 2 are mapped, to modem strings 1, 2 and 3. Any other
            // value leaves ModemStringToUse unchanged, and that leftover value is what the final
            // switch of this method later reads.
            switch (binaryBlock.ModemType)
            {
                case 0:
                    portProtocol.LinkLevel.ModemDriver.ModemSetting.ModemStringToUse = ModemStringType.ModemString1;
                    break;
                case 1:
                    portProtocol.LinkLevel.ModemDriver.ModemSetting.ModemStringToUse = ModemStringType.ModemString2;
                    break;
                case 2:
                    portProtocol.LinkLevel.ModemDriver.ModemSetting.ModemStringToUse = ModemStringType.ModemString3;
                    break;
            }
            // A single flag picks between the two dial types: true gives TonePulse and false gives
            // PulsePulse.
            portProtocol.LinkLevel.ModemDriver.DialType = binaryBlock.EnableDialTone ? DialTypeOption.TonePulse : DialTypeOption.PulsePulse;
            portProtocol.LinkLevel.ModemDriver.TimeToWaitForDcdAfterDialing = new TimeSpan(0, 0, binaryBlock.CallEstablishDelay);
            portProtocol.LinkLevel.ModemDriver.NumberOfRingsUntilAswer = binaryBlock.RingsToAnswer;
            portProtocol.LinkLevel.ModemDriver.AnswerOnRedial = binaryBlock.AnswerOnRedial;
            portProtocol.LinkLevel.ModemDriver.AnswerWithListenOnRedial = binaryBlock.AnswerWithListenOnRedial;
            portProtocol.LinkLevel.ModemDriver.TimeToWaitForDcdAfterAnswering = new TimeSpan(0, 0, binaryBlock.AnswerEstablishTime);
            portProtocol.LinkLevel.ModemDriver.TimeToWaitForFirstDataMsg = new TimeSpan(0, 0, binaryBlock.EstablishInactivityTime);
            portProtocol.LinkLevel.ModemDriver.TimeAllowedBetweenDataMsg = new TimeSpan(0, 0, binaryBlock.DataInactivityTime);
            portProtocol.LinkLevel.ModemDriver.TimeBetweenPollsToModem = new TimeSpan(0, 0, binaryBlock.CommandPollTime);
            // Copied as a plain count of missed responses before the modem is marked failed; no
            // unit conversion applies.
            portProtocol.LinkLevel.ModemDriver.NumberOfRespsBeforeMarkingModemFailed = binaryBlock.NumberOfNoResponses;
            // CommandResponseTime also counts hundreds of milliseconds; a raw 4 gives 400 ms.
            portProtocol.LinkLevel.ModemDriver.TimeForAckRespToTX = new TimeSpan(0, 0, 0, 0, binaryBlock.CommandResponseTime * 100);
            // PhoneTestTime and the SCC reset time on the next line are both put in the minutes
            // slot; a raw 10 gives 10 minutes between dial tone tests.
            portProtocol.LinkLevel.ModemDriver.TimeBetweenDialToneTests = new TimeSpan(0, binaryBlock.PhoneTestTime, 0);
            portProtocol.LinkLevel.ModemDriver.TimeBetweenSccResets = new TimeSpan(0, binaryBlock.SerialCommunicationControllerResetTime, 0);

            // Converts the baud rate enum into the numeric rate that the setting stores, one case
            // per listed rate; for example BaudRate.Baud9600 stores 9600.
            switch (binaryBlock.BaudRate)
            {
                case BaudRate.Baud25:
                    portProtocol.LinkLevel.DialupParmSetting.ConfigParameter.BaudRateSetting = 25;
                    break;
                case BaudRate.Baud300:
                    portProtocol.LinkLevel.DialupParmSetting.ConfigParameter.BaudRateSetting = 300;
                    break;
                case BaudRate.Baud600:
                    portProtocol.LinkLevel.DialupParmSetting.ConfigParameter.BaudRateSetting = 600;
                    break;
                case BaudRate.Baud1200:
                    portProtocol.LinkLevel.DialupParmSetting.ConfigParameter.BaudRateSetting = 1200;
                    break;
                case BaudRate.Baud2400:
                    portProtocol.LinkLevel.DialupParmSetting.ConfigParameter.BaudRateSetting = 2400;
                    break;
                case BaudRate.Baud4800:
                    portProtocol.LinkLevel.DialupParmSetting.ConfigParameter.BaudRateSetting = 4800;
                    break;
                case BaudRate.Baud7200:
                    portProtocol.LinkLevel.DialupParmSetting.ConfigParameter.BaudRateSetting = 7200;
                    break;
                case BaudRate.Baud9600:
                    portProtocol.LinkLevel.DialupParmSetting.ConfigParameter.BaudRateSetting = 9600;
                    break;
                case BaudRate.Baud14400:
                    portProtocol.LinkLevel.DialupParmSetting.ConfigParameter.BaudRateSetting = 14400;
                    break;
                case BaudRate.Baud19200:
                    portProtocol.LinkLevel.DialupParmSetting.ConfigParameter.BaudRateSetting = 19200;
                    break;
                case BaudRate.Baud28800:
                    portProtocol.LinkLevel.DialupParmSetting.ConfigParameter.BaudRateSetting = 28800;
                    break;
                case BaudRate.Baud38400:
                    portProtocol.LinkLevel.DialupParmSetting.ConfigParameter.BaudRateSetting = 38400;
                    break;
                case BaudRate.Baud56000:
                    portProtocol.LinkLevel.DialupParmSetting.ConfigParameter.BaudRateSetting = 56000;
                    break;
                case BaudRate.Baud57600:
                    portProtocol.LinkLevel.DialupParmSetting.ConfigParameter.BaudRateSetting = 57600;
                    break;
                case BaudRate.Baud64000:
                    portProtocol.LinkLevel.DialupParmSetting.ConfigParameter.BaudRateSetting = 64000;
                    break;
                case BaudRate.Baud115200:
                    portProtocol.LinkLevel.DialupParmSetting.ConfigParameter.BaudRateSetting = 115200;
                    break;
                case BaudRate.Baud128000:
                    portProtocol.LinkLevel.DialupParmSetting.ConfigParameter.BaudRateSetting = 128000;
                    break;
                case BaudRate.Baud256000:
                    portProtocol.LinkLevel.DialupParmSetting.ConfigParameter.BaudRateSetting = 256000;
                    break;
                case BaudRate.Baud1024000:
                    portProtocol.LinkLevel.DialupParmSetting.ConfigParameter.BaudRateSetting = 1024000;
                    break;
                case BaudRate.Baud2048000:
                    portProtocol.LinkLevel.DialupParmSetting.ConfigParameter.BaudRateSetting = 2048000;
                    break;
                // Any enum value not listed above, including values the enum does not define,
                // stores 0 rather than throwing.
                default:
                    portProtocol.LinkLevel.DialupParmSetting.ConfigParameter.BaudRateSetting = 0;
                    break;
            }
            // Data bits and stop bits are copied as raw counts without validation.
            portProtocol.LinkLevel.DialupParmSetting.ConfigParameter.NumberOfDataBitSetting = binaryBlock.Bits;
            portProtocol.LinkLevel.DialupParmSetting.ConfigParameter.NumberOfStopBitSetting = binaryBlock.Stops;

            // Maps each block parity value to the matching ParityOption. With no default branch,
            // an unlisted value leaves ParitySetting as it was before the call.
            switch (binaryBlock.Parity)
            {
                case Parity.None:
                    portProtocol.LinkLevel.DialupParmSetting.ConfigParameter.ParitySetting = ParityOption.NoneParity;
                    break;
                case Parity.Even:
                    portProtocol.LinkLevel.DialupParmSetting.ConfigParameter.ParitySetting = ParityOption.EvenParity;
                    break;
                case Parity.Odd:
                    portProtocol.LinkLevel.DialupParmSetting.ConfigParameter.ParitySetting = ParityOption.OddParity;
                    break;
                case Parity.Mark:
                    portProtocol.LinkLevel.DialupParmSetting.ConfigParameter.ParitySetting = ParityOption.MarkParity;
                    break;
                case Parity.Space:
                    portProtocol.LinkLevel.DialupParmSetting.ConfigParameter.ParitySetting = ParityOption.SpaceParity;
                    break;
            }

            // EncodingMode holds three independent flags in its low bits: bit 0 for auto data
            // carrier detect, bit 1 for auto clear to send and bit 2 for auto request to send.
            // Each flag either sets its bit with OR or clears it with AND, and all other bits are
            // kept. In two's complement, -2 is ~1, so the AND below clears only bit 0; a mode of 7
            // with this flag off becomes 6.
            if (binaryBlock.EnableAutoDataCarrierDetect)
            {
                portProtocol.LinkLevel.DialupParmSetting.ConfigParameter.EncodingMode |= 1;
            }
            else
            {
                portProtocol.LinkLevel.DialupParmSetting.ConfigParameter.EncodingMode &= -2;
            }
            // Bit 1 is handled the same way; -3 is ~2. Starting from 0 with data carrier detect
            // and clear to send both enabled, the mode becomes 1 and then 3.
            if (binaryBlock.EnableAutoClearToSend)
            {
                portProtocol.LinkLevel.DialupParmSetting.ConfigParameter.EncodingMode |= 2;
            }
            else
            {
                portProtocol.LinkLevel.DialupParmSetting.ConfigParameter.EncodingMode &= -3;
            }
            // Bit 2 uses -5, which is ~4. With all three flags enabled, any starting mode ends
            // with bits 0 to 2 set, so a mode of 0 becomes 7.
            if (binaryBlock.EnableAutoRequestToSend)
            {
                portProtocol.LinkLevel.DialupParmSetting.ConfigParameter.EncodingMode |= 4;
            }
            else
            {
                portProtocol.LinkLevel.DialupParmSetting.ConfigParameter.EncodingMode &= -5;
            }
            portProtocol.LinkLevel.DialupParmSetting.ConfigParameter.ReceiveBufferSize = binaryBlock.TransmitBufferSize;
            // MaximumIdleTime is copied without conversion, so it keeps the block's unit.
            portProtocol.LinkLevel.DialupParmSetting.ConfigParameter.MaximumIdleTime = binaryBlock.MaximumIdleTime;

            // Maps the block's physical protocol to the interface type, including the modem
            // variants. With no default branch, an unlisted value leaves PhysicalLayerProtocol
            // unchanged.
            switch (binaryBlock.PhysicalProtocol)
            {
                case PhysicalProtocol1.Unused:
                    portProtocol.LinkLevel.DialupParmSetting.ConfigParameter.PhysicalLayerProtocol = PhysicalLayerInterfaceType.None;
                    break;
                case PhysicalProtocol1.Rs232:
                    portProtocol.LinkLevel.DialupParmSetting.ConfigParameter.PhysicalLayerProtocol = PhysicalLayerInterfaceType.Rs232;
                    break;
                case PhysicalProtocol1.Rs485FourWire:
                    portProtocol.LinkLevel.DialupParmSetting.ConfigParameter.PhysicalLayerProtocol = PhysicalLayerInterfaceType.Rs485FourWire;
                    break;
                case PhysicalProtocol1.Rs485TwoWire:
                    portProtocol.LinkLevel.DialupParmSetting.ConfigParameter.PhysicalLayerProtocol = PhysicalLayerInterfaceType.Rs485TwoWire;
                    break;
                case PhysicalProtocol1.Rs485FourWirePc500:
                    portProtocol.LinkLevel.DialupParmSetting.ConfigParameter.PhysicalLayerProtocol = PhysicalLayerInterfaceType.Rs485FourWirePc5001;
                    break;
                case PhysicalProtocol1.Rs485TwoWirePc500:
                    portProtocol.LinkLevel.DialupParmSetting.ConfigParameter.PhysicalLayerProtocol = PhysicalLayerInterfaceType.Rs485TwoWirePc5001;
                    break;
                case PhysicalProtocol1.ModemUse:
                    portProtocol.LinkLevel.DialupParmSetting.ConfigParameter.PhysicalLayerProtocol = PhysicalLayerInterfaceType.Modem;
                    break;
                case PhysicalProtocol1.ModemUseGenie:
                    portProtocol.LinkLevel.DialupParmSetting.ConfigParameter.PhysicalLayerProtocol = PhysicalLayerInterfaceType.ModemGenie;
                    break;
                case PhysicalProtocol1.ModemUseCelsius:
                    portProtocol.LinkLevel.DialupParmSetting.ConfigParameter.PhysicalLayerProtocol = PhysicalLayerInterfaceType.ModemCelsius;
                    break;
                case PhysicalProtocol1.ModemUseGeminiPlus:
                    portProtocol.LinkLevel.DialupParmSetting.ConfigParameter.PhysicalLayerProtocol = PhysicalLayerInterfaceType.ModemGeminiPlus;
                    break;
            }

            // Reads the modem string chosen by the ModemType switch earlier, so this step must
            // stay after it. ModemString1 takes ModemString1Index and ModemString2 takes
            // ModemString2Index. ModemString3, or a value left over from before the call, leaves
            // ModemType unchanged. For example, a raw ModemType of 1 selects ModemString2, and
            // ModemType then becomes ModemString2Index.
            switch (portProtocol.LinkLevel.ModemDriver.ModemSetting.ModemStringToUse)
            {
                case ModemStringType.ModemString1:
                    portProtocol.LinkLevel.ModemDriver.ModemSetting.ModemType = binaryBlock.ModemString1Index;
                    break;
                case ModemStringType.ModemString2:
                    portProtocol.LinkLevel.ModemDriver.ModemSetting.ModemType = binaryBlock.ModemString2Index;
                    break;
            }
        }
    }
}
