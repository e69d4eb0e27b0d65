/*
 * Copies four kinds of controller parameter block (UDP/IP over PPP, general serial comms, printer
 * over serial and pager over serial) onto a SolroviaPort's protocol settings. The overload that
 * runs is chosen by the block's static type at compile time. Each overload marks the port as a
 * serial port, names its protocol and casts the port's existing PortProtocolSetting to the
 * matching protocol class. It then copies the priority and the block's fields, turning raw counts
 * into TimeSpan values and source enums into target enums through switches. The PPP overload fills
 * the asynchronous driver itself, while the other three hand the driver and the block to
 * setSerial; every overload changes the port in place and returns nothing.
 */
using System;
using Solrovia.ApplicationServer.SiteManagerCommon.Enums;
using Solrovia.ApplicationServer.SiteManagerCommon.AlveViks;
using Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.CommunicationProtocols;
using Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.ProtocolParameterBlocks;
using Solrovia.Emcs.Translation.Zendenex.Configuration;
using Solrovia.Emcs.Translation.Zendenex.Configuration.Interface;
using SourceModemStringType = Solrovia.Emcs.Translation.Zendenex.Configuration.ModemStringType;
using TargetModemStringType = Solrovia.ApplicationServer.SiteManagerCommon.Enums.ModemStringType;

namespace Solrovia.Emcs.Translation.Configuration.PelnoZo.Translation105X
{
    public sealed partial class PortParameterTranslator : IConfigurationTranslator<ObjectBase>
    {
        /// <summary>
        /// Fills a port for UDP/IP over PPP in five groups: application level, UDP/IP session, TCP
        /// session, PPP link parameters and asynchronous driver, ending with the PAP credentials
        /// and modem index. The port's PortProtocolSetting must already hold a
        /// UdpTcpOverPppProtocol with its nested level objects present, since they are written
        /// through rather than created here.
        /// </summary>
        private static void translate(SolroviaPort port, UdpIPProtocolOnPpp binaryBlock)
        {
            // PortType and PortProtocolName are set before the protocol cast, so they are already
            // overwritten if the cast throws.
            port.PortType = SolroviaPortType.SerialPort;
            port.PortProtocolName = PortProtocol.UdpOverPPP;
            // If PortProtocolSetting holds any other type, the cast throws InvalidCastException
            // and nothing below runs.
            UdpTcpOverPppProtocol protocol = (UdpTcpOverPppProtocol)port.PortProtocolSetting;

            port.PortPriority = binaryBlock.Priority;
            protocol.ApplicationLevel.RspTimeToPacket = binaryBlock.ContactTime;
            protocol.ApplicationLevel.PollToMaintainIpConnection = binaryBlock.EnableLeadedLine;
            // The retry timer is taken as whole seconds: 5 gives 00:00:05.
            protocol.ApplicationLevel.Emcs.TimeBetweenRetries = new TimeSpan(0, 0, binaryBlock.RetryTimer);
            // The sleep timer is stored in steps of ten seconds, so 3 becomes 30 seconds. A result
            // above Int32.MaxValue seconds overflows the int product before TimeSpan sees it.
            protocol.ApplicationLevel.Emcs.SleepTimeBetweenRetries = new TimeSpan(0, 0, binaryBlock.RetrySleepTimer * 10);

            protocol.SessionLevel.UdpIPSetting.UdpPortToSendDataTo = binaryBlock.TcpUdpPort;
            protocol.SessionLevel.UdpIPSetting.IPTimeToLiveCountInNumberOfHops = binaryBlock.TimeToLive;
            protocol.SessionLevel.UdpIPSetting.IPAddressOfLocalNode = binaryBlock.ControllerIPAddress;
            protocol.SessionLevel.UdpIPSetting.SubnetMaskOfLocalNode = binaryBlock.ControllerIPMask;
            protocol.SessionLevel.UdpIPSetting.IPAddressOfRouter = binaryBlock.RouterIPAddress1;
            protocol.SessionLevel.UdpIPSetting.IPAddressOfAnotherRouter = binaryBlock.RouterIPAddress2;
            // This and the other session-level intervals below are whole seconds built with
            // TimeSpan(hours, minutes, seconds).
            protocol.SessionLevel.UdpIPSetting.ResponseTimeToMsg = new TimeSpan(0, 0, binaryBlock.MessageResponseTime);
            protocol.SessionLevel.UdpIPSetting.MaxRetransAttemptForMsg = binaryBlock.MessageRetry;
            protocol.SessionLevel.UdpIPSetting.TimeForPinging = new TimeSpan(0, 0, binaryBlock.PingTime);
            protocol.SessionLevel.UdpIPSetting.TimeForPingingResponse = new TimeSpan(0, 0, binaryBlock.PingResponseTime);
            protocol.SessionLevel.UdpIPSetting.RetryCountForPinging = binaryBlock.PingRetry;
            protocol.SessionLevel.UdpIPSetting.TimeForRouterPing = new TimeSpan(0, 0, binaryBlock.RouterPingTime);
            protocol.SessionLevel.UdpIPSetting.TimeForRouterResponse = new TimeSpan(0, 0, binaryBlock.RouterPingResponseTime);
            protocol.SessionLevel.UdpIPSetting.RetryCountForRouterPing = binaryBlock.RouterPingRetry;
            protocol.SessionLevel.UdpIPSetting.DisableSnmpManagement = binaryBlock.DisableSnmp;
            protocol.SessionLevel.UdpIPSetting.EnableDhcp = binaryBlock.EnableDhcp;
            protocol.SessionLevel.UdpIPSetting.EnableWebServer = binaryBlock.EnableWebServer;

            protocol.SessionLevel.TcpSetting.NumberOfTcpRetrans = binaryBlock.TcpRetries;
            protocol.SessionLevel.TcpSetting.NumberOfConnectionEstablishmentAttemps = binaryBlock.TcpConnectionAttempts;
            // Keep-alive and the two retransmit timeouts are seconds, while the SYN retry timeout
            // and idle timeout below are copied as raw numbers with no TimeSpan conversion.
            protocol.SessionLevel.TcpSetting.EmptyAckPacketSentTime = new TimeSpan(0, 0, binaryBlock.TcpKeepAlive);
            protocol.SessionLevel.TcpSetting.DefaultDataRetransPeriod = new TimeSpan(0, 0, binaryBlock.TcpRetryTimeout);
            protocol.SessionLevel.TcpSetting.InitialRetransPeriod = new TimeSpan(0, 0, binaryBlock.TcpInitialRetryTimeout);
            protocol.SessionLevel.TcpSetting.RetransPeriodForSynPacket = binaryBlock.TcpSynchronizedRetryTimeout;
            // The block's type of service counts from zero and ServiceTypeOption from one, so 0
            // becomes (ServiceTypeOption)1 and 2 becomes (ServiceTypeOption)3. A value with no
            // named member still casts without error.
            protocol.SessionLevel.TcpSetting.ServiceType = (ServiceTypeOption)(binaryBlock.TcpTypeOfService + 1);
            protocol.SessionLevel.TcpSetting.DefaultIdleTimeout = binaryBlock.TcpTimeout;

            protocol.LinkLevel.PppGeneralParameter.EnableLcpEcho = binaryBlock.EnableLinkControlProtocolEchoCommands;
            protocol.LinkLevel.PppGeneralParameter.EnablePapAuthentication = binaryBlock.EnablePasswordAuthenticationProtocol;
            protocol.LinkLevel.PppGeneralParameter.EnableChapAuthentication = binaryBlock.EnableChallengeHandshake;
            protocol.LinkLevel.PppGeneralParameter.EnableAtPolling = binaryBlock.EnableAtPolling;

            protocol.LinkLevel.PppGeneralParameter.IPAddressNegotiation = binaryBlock.IPAddressNegotiation;
            // Only the four listed modem string kinds are mapped. Any other value leaves
            // ModemStringToUse as it was.
            switch (binaryBlock.ModemStringToUse)
            {
                case SourceModemStringType.Custom1:
                    protocol.LinkLevel.PppGeneralParameter.ModemSetting.ModemStringToUse = TargetModemStringType.Custom1;
                    break;
                case SourceModemStringType.Modem1:
                    protocol.LinkLevel.PppGeneralParameter.ModemSetting.ModemStringToUse = TargetModemStringType.Modem1;
                    break;
                case SourceModemStringType.Modem2:
                    protocol.LinkLevel.PppGeneralParameter.ModemSetting.ModemStringToUse = TargetModemStringType.Modem2;
                    break;
                case SourceModemStringType.Custom2:
                    protocol.LinkLevel.PppGeneralParameter.ModemSetting.ModemStringToUse = TargetModemStringType.Custom2;
                    break;
            }

            // Pings is read as seconds for the LCP echo response timer, so 4 gives four seconds.
            protocol.LinkLevel.PppGeneralParameter.LcpPingRspTimer = new TimeSpan(0, 0, binaryBlock.Pings);
            protocol.LinkLevel.PppGeneralParameter.LcpPingRetry = binaryBlock.Retry;
            // The receive-character time is kept in 100 ms units: 5 becomes 500 ms.
            protocol.LinkLevel.PppGeneralParameter.TimeForRXChar = new TimeSpan(0, 0, 0, 0, binaryBlock.TransmitMessageTime * 100);
            // The reset time is read as minutes because TimeSpan(0, m, 0) fills the minutes slot:
            // 15 gives 00:15:00.
            protocol.LinkLevel.PppGeneralParameter.SccResetTimeWhenOffline = new TimeSpan(0, binaryBlock.SerialCommunicationControllerResetTime, 0);

            // Turns the BaudRate enum into the numeric setting the driver stores.
            switch (binaryBlock.BaudRate)
            {
                case BaudRate.Bps_150:
                    protocol.LinkLevel.AsynchronousDriver.BaudRateSetting = 25;
                    break;
                case BaudRate.Bps_300:
                    protocol.LinkLevel.AsynchronousDriver.BaudRateSetting = 300;
                    break;
                case BaudRate.Bps_600:
                    protocol.LinkLevel.AsynchronousDriver.BaudRateSetting = 600;
                    break;
                case BaudRate.Bps_1200:
                    protocol.LinkLevel.AsynchronousDriver.BaudRateSetting = 1200;
                    break;
                case BaudRate.Bps_2400:
                    protocol.LinkLevel.AsynchronousDriver.BaudRateSetting = 2400;
                    break;
                case BaudRate.Bps_4800:
                    protocol.LinkLevel.AsynchronousDriver.BaudRateSetting = 4800;
                    break;
                case BaudRate.Bps_7200:
                    protocol.LinkLevel.AsynchronousDriver.BaudRateSetting = 7200;
                    break;
                case BaudRate.Bps_9600:
                    protocol.LinkLevel.AsynchronousDriver.BaudRateSetting = 9600;
                    break;
                case BaudRate.Bps_14400:
                    protocol.LinkLevel.AsynchronousDriver.BaudRateSetting = 14400;
                    break;
                case BaudRate.Bps_19200:
                    protocol.LinkLevel.AsynchronousDriver.BaudRateSetting = 19200;
                    break;
                case BaudRate.Bps_28800:
                    protocol.LinkLevel.AsynchronousDriver.BaudRateSetting = 28800;
                    break;
                case BaudRate.Bps_38400:
                    protocol.LinkLevel.AsynchronousDriver.BaudRateSetting = 38400;
                    break;
                case BaudRate.Bps_56000:
                    protocol.LinkLevel.AsynchronousDriver.BaudRateSetting = 56000;
                    break;
                case BaudRate.Bps_57600:
                    protocol.LinkLevel.AsynchronousDriver.BaudRateSetting = 57600;
                    break;
                case BaudRate.Bps_64000:
                    protocol.LinkLevel.AsynchronousDriver.BaudRateSetting = 64000;
                    break;
                case BaudRate.Bps_115200:
                    protocol.LinkLevel.AsynchronousDriver.BaudRateSetting = 115200;
                    break;
                case BaudRate.Bps_128000:
                    protocol.LinkLevel.AsynchronousDriver.BaudRateSetting = 128000;
                    break;
                case BaudRate.Bps_256000:
                    protocol.LinkLevel.AsynchronousDriver.BaudRateSetting = 256000;
                    break;
                case BaudRate.Bps_1024000:
                    protocol.LinkLevel.AsynchronousDriver.BaudRateSetting = 1024000;
                    break;
                case BaudRate.Bps_2048000:
                    protocol.LinkLevel.AsynchronousDriver.BaudRateSetting = 2048000;
                    break;
                // Any BaudRate not listed above stores 0, not the earlier setting.
                default:
                    protocol.LinkLevel.AsynchronousDriver.BaudRateSetting = 0;
                    break;
            }

            protocol.LinkLevel.AsynchronousDriver.NumberOfDataBitSetting = binaryBlock.Bits;
            protocol.LinkLevel.AsynchronousDriver.NumberOfStopBitSetting = binaryBlock.Stops;
            // Unlike the baud rate switch, this one has no default, so an unlisted parity leaves
            // ParitySetting unchanged.
            switch (binaryBlock.Parity)
            {
                case Parity.None:
                    protocol.LinkLevel.AsynchronousDriver.ParitySetting = ParityOption.None;
                    break;
                case Parity.Mark:
                    protocol.LinkLevel.AsynchronousDriver.ParitySetting = ParityOption.Mark;
                    break;
                case Parity.Odd:
                    protocol.LinkLevel.AsynchronousDriver.ParitySetting = ParityOption.Odd;
                    break;
                case Parity.Space:
                    protocol.LinkLevel.AsynchronousDriver.ParitySetting = ParityOption.Space;
                    break;
                case Parity.Even:
                    protocol.LinkLevel.AsynchronousDriver.ParitySetting = ParityOption.Even;
                    break;
            }

            // EncodingMode carries three independent flags: 0x0001 for automatic DCD, 0x0002 for
            // automatic CTS and 0x0004 for automatic RTS. Each one is set or cleared without
            // touching the others, so starting from 0x0000 with DCD and RTS on gives 0x0005, and
            // bits above 0x0004 are kept.
            if (binaryBlock.EnableAutoDataCarrierDetect)
                protocol.LinkLevel.AsynchronousDriver.EncodingMode |= 0x0001;
            else
                protocol.LinkLevel.AsynchronousDriver.EncodingMode &= ~0x0001;

            // Same set-or-clear pattern for the clear-to-send bit.
            if (binaryBlock.EnableAutoClearToSend)
                protocol.LinkLevel.AsynchronousDriver.EncodingMode |= 0x0002;
            else
                protocol.LinkLevel.AsynchronousDriver.EncodingMode &= ~0x0002;

            // Same set-or-clear pattern for the request-to-send bit.
            if (binaryBlock.EnableAutoRequestToSend)
                protocol.LinkLevel.AsynchronousDriver.EncodingMode |= 0x0004;
            else
                protocol.LinkLevel.AsynchronousDriver.EncodingMode &= ~0x0004;

            protocol.LinkLevel.AsynchronousDriver.ReceiveBufferSize = binaryBlock.TransmitBufferSize;
            protocol.LinkLevel.AsynchronousDriver.MaximumIdleTime = binaryBlock.MaximumIdleTime;

            // Maps each physical layer kind one to one. There is no default, so an unlisted value
            // keeps the previous PhysicalLayerProtocol.
            switch (binaryBlock.PhysicalProtocol)
            {
                case PhysicalProtocol2.PhysicalProtocol_RS232:
                    protocol.LinkLevel.AsynchronousDriver.PhysicalLayerProtocol = PhysicalLayerInterfaceType.Rs232;
                    break;
                case PhysicalProtocol2.PhysicalProtocol_RS422:
                    protocol.LinkLevel.AsynchronousDriver.PhysicalLayerProtocol = PhysicalLayerInterfaceType.Rs422;
                    break;
                case PhysicalProtocol2.PhysicalProtocol_RS485:
                    protocol.LinkLevel.AsynchronousDriver.PhysicalLayerProtocol = PhysicalLayerInterfaceType.Rs485;
                    break;
                case PhysicalProtocol2.PhysicalProtocol_RS485_K8050:
                    protocol.LinkLevel.AsynchronousDriver.PhysicalLayerProtocol = PhysicalLayerInterfaceType.LedgightRs485;
                    break;
                case PhysicalProtocol2.PhysicalProtocol_RS485DIR:
                    protocol.LinkLevel.AsynchronousDriver.PhysicalLayerProtocol = PhysicalLayerInterfaceType.Rs485Dir;
                    break;
                case PhysicalProtocol2.PhysicalProtocol_RS485DIRMOD:
                    protocol.LinkLevel.AsynchronousDriver.PhysicalLayerProtocol = PhysicalLayerInterfaceType.Rs485DirMod;
                    break;
                case PhysicalProtocol2.PhysicalProtocol_RS485_RECLAIM:
                    protocol.LinkLevel.AsynchronousDriver.PhysicalLayerProtocol = PhysicalLayerInterfaceType.Rs485Redundant;
                    break;
                case PhysicalProtocol2.PhysicalProtocol_RS485_MULTIDROP:
                    protocol.LinkLevel.AsynchronousDriver.PhysicalLayerProtocol = PhysicalLayerInterfaceType.Rs485Multidrop;
                    break;
                case PhysicalProtocol2.PhysicalProtocol_RS422_PC_BIN:
                    protocol.LinkLevel.AsynchronousDriver.PhysicalLayerProtocol = PhysicalLayerInterfaceType.Rs422Computer;
                    break;
                case PhysicalProtocol2.PhysicalProtocol_RS485_PC_BIN:
                    protocol.LinkLevel.AsynchronousDriver.PhysicalLayerProtocol = PhysicalLayerInterfaceType.Rs485Computer;
                    break;
            }

            // The user name and password are copied as given, with no check or change.
            protocol.LinkLevel.PppGeneralParameter.PapUserName = binaryBlock.UserName;
            protocol.LinkLevel.PppGeneralParameter.PapPassword = binaryBlock.Password;

            // Only Modem1 and Modem2 carry a modem index, each from its own field. Custom1,
            // Custom2 and other values leave ModemType as it was.
            switch (binaryBlock.ModemStringToUse)
            {
                case SourceModemStringType.Modem1:
                    protocol.LinkLevel.PppGeneralParameter.ModemSetting.ModemType = binaryBlock.ModemString1Index;

                    break;
                case SourceModemStringType.Modem2:
                    protocol.LinkLevel.PppGeneralParameter.ModemSetting.ModemType = binaryBlock.ModemString2Index;

                    break;
            }
        }

        /// <summary>
        /// Fills a port for general communications over serial: priority, callback time, driver
        /// type and reset time, then the serial line through setSerial. PortProtocolSetting must
        /// already be a GeneralCommsOverSerialProtocol or the cast throws InvalidCastException.
        /// </summary>
        private static void translate(SolroviaPort port, GeneralCommunicationsSerial binaryBlock)
        {
            port.PortType = SolroviaPortType.SerialPort;
            port.PortProtocolName = PortProtocol.GeneralCommsOverSerial;
            GeneralCommsOverSerialProtocol protocol = (GeneralCommsOverSerialProtocol)port.PortProtocolSetting;
            port.PortPriority = binaryBlock.Priority;

            // PollTime is read as minutes: 2 gives a callback time of 00:02:00.
            protocol.LinkLevel.GeneralCommsOverSerialGeneralParameterSetting.CallbackTime = new TimeSpan(0, binaryBlock.PollTime, 0);
            // The driver type is mapped member by member with no default, so an unlisted value
            // leaves the previous driver type in place.
            switch (binaryBlock.DriverType)
            {
                case GeneralPurposeDriverType.FilterDeltaDsm7812Interogate:
                    protocol.LinkLevel.GeneralCommsOverSerialGeneralParameterSetting.GeneralPurposeDriverType = GeneralPurposeDriverTypeOption.FilterDeltaDsm7812Interogate;
                    break;
                case GeneralPurposeDriverType.Imageware:
                    protocol.LinkLevel.GeneralCommsOverSerialGeneralParameterSetting.GeneralPurposeDriverType = GeneralPurposeDriverTypeOption.Imageware;
                    break;
                case GeneralPurposeDriverType.FilterTinelDLD103:
                    protocol.LinkLevel.GeneralCommsOverSerialGeneralParameterSetting.GeneralPurposeDriverType = GeneralPurposeDriverTypeOption.FilterTinelDLD103;
                    break;
                case GeneralPurposeDriverType.ExpressIdPim:
                    protocol.LinkLevel.GeneralCommsOverSerialGeneralParameterSetting.GeneralPurposeDriverType = GeneralPurposeDriverTypeOption.ExpressIdPim;
                    break;
                case GeneralPurposeDriverType.FilterInterlockProKey:
                    protocol.LinkLevel.GeneralCommsOverSerialGeneralParameterSetting.GeneralPurposeDriverType = GeneralPurposeDriverTypeOption.FilterInterlockProKey;
                    break;
                case GeneralPurposeDriverType.FilterInterlockSelectorKey:
                    protocol.LinkLevel.GeneralCommsOverSerialGeneralParameterSetting.GeneralPurposeDriverType = GeneralPurposeDriverTypeOption.FilterInterlockSelectorKey;
                    break;
                case GeneralPurposeDriverType.FilterInterlockTumbler:
                    protocol.LinkLevel.GeneralCommsOverSerialGeneralParameterSetting.GeneralPurposeDriverType = GeneralPurposeDriverTypeOption.FilterInterlockTumbler;
                    break;
                case GeneralPurposeDriverType.FrequentTx:
                    protocol.LinkLevel.GeneralCommsOverSerialGeneralParameterSetting.GeneralPurposeDriverType = GeneralPurposeDriverTypeOption.FrequentTx;
                    break;
                case GeneralPurposeDriverType.Rdm:
                    protocol.LinkLevel.GeneralCommsOverSerialGeneralParameterSetting.GeneralPurposeDriverType = GeneralPurposeDriverTypeOption.Rdm;
                    break;
                case GeneralPurposeDriverType.Temperature:
                    protocol.LinkLevel.GeneralCommsOverSerialGeneralParameterSetting.GeneralPurposeDriverType = GeneralPurposeDriverTypeOption.Temperature;
                    break;
                case GeneralPurposeDriverType.VoiceAnnunciator:
                    protocol.LinkLevel.GeneralCommsOverSerialGeneralParameterSetting.GeneralPurposeDriverType = GeneralPurposeDriverTypeOption.VoiceAnnunciator;
                    break;
            }

            // The reset time is read in minutes, the same as in the other serial overloads.
            protocol.LinkLevel.GeneralCommsOverSerialGeneralParameterSetting.SccResetTimeWhenOffline = new TimeSpan(0, binaryBlock.SerialCommunicationControllerResetTime, 0);

            // The whole block goes to setSerial together with the driver, so the baud rate, parity
            // and similar line settings come from there rather than from this method.
            setSerial(protocol.LinkLevel.AsynchronousDriver, binaryBlock);
        }

        /// <summary>
        /// Fills a port for a printer over serial: output formatting flags, command level, alarm
        /// filters and reset time, then the serial line through setSerial. PortProtocolSetting must
        /// already be a PrinterOverSerialProtocol.
        /// </summary>
        private static void translate(SolroviaPort port, PrinterSerial binaryBlock)
        {
            port.PortType = SolroviaPortType.SerialPort;
            port.PortProtocolName = PortProtocol.PrinterOverSerial;

            var protocol = (PrinterOverSerialProtocol)port.PortProtocolSetting;

            port.PortPriority = binaryBlock.Priority;

            PrinterOverSerialGeneralParameter generalParameter = protocol.LinkLevel.GeneralParameterSetting;

            // Each flag is copied as a plain boolean, paired by position even where the source and
            // target names differ.
            generalParameter.AppendCarriageReturn = binaryBlock.AddCarriageReturn;
            generalParameter.AppendLinefeed = binaryBlock.AddLinefeed;
            generalParameter.EnablePolling = binaryBlock.EnablePrinterAcknowledgment;
            generalParameter.EnablePrinterNetworkFail = binaryBlock.EnableReportingOffline;
            generalParameter.UseCondensedFormat = binaryBlock.CompressedAscii;

            // Only the four listed security levels set CommandSupported. Any other value keeps the
            // previous command level.
            switch (binaryBlock.SecurityLevel)
            {
                case PrinterSecurityLevel.Level1Encoded:
                    generalParameter.CommandSupported = PrinterCommandLevel.Level1Encoded;
                    break;
                case PrinterSecurityLevel.Level2Protect:
                    generalParameter.CommandSupported = PrinterCommandLevel.Level2Protect;
                    break;
                case PrinterSecurityLevel.Level1PlusCardNo:
                    generalParameter.CommandSupported = PrinterCommandLevel.Level1PlusCardNo;
                    break;
                case PrinterSecurityLevel.Level3Full:
                    generalParameter.CommandSupported = PrinterCommandLevel.Level3Full;
                    break;
            }

            // The six filter flags are copied one to one in the same order the pager overload
            // uses.
            generalParameter.FilterExternalAlarms = binaryBlock.FilterExternalAlarms;
            generalParameter.FilterInternalAlarms = binaryBlock.FilterInternalAlarms;
            generalParameter.FilterControllerStatus = binaryBlock.FilterStatusAlarms;
            generalParameter.FilterManNumber = binaryBlock.FilterModeChangeAlarms;
            generalParameter.FilterAccessControl = binaryBlock.FilterCardAccess;
            generalParameter.FilterOutputMessages = binaryBlock.FilterOutputAlarms;
            // The reset time is read as minutes: 10 gives 00:10:00.
            generalParameter.SccResetTimeWhenOffline = new TimeSpan(0, binaryBlock.SerialCommunicationControllerResetTime, 0);

            // The serial line settings come from setSerial, which receives the driver and the
            // whole printer block.
            setSerial(protocol.LinkLevel.AsynchronousDriver, binaryBlock);
        }

        /// <summary>
        /// Fills a port for a pager over serial: pager number, buzzer, message spacing, line
        /// endings, alarm filters and reset time, then the serial line through setSerial.
        /// PortProtocolSetting must already be a PagerOverSerialProtocol.
        /// </summary>
        private static void translate(SolroviaPort port, PagerSerial binaryBlock)
        {
            port.PortType = SolroviaPortType.SerialPort;
            port.PortProtocolName = PortProtocol.PagerOverSerial;

            var protocol = (PagerOverSerialProtocol)port.PortProtocolSetting;

            port.PortPriority = binaryBlock.Priority;

            PagerOverSerialGeneralParameter generalParameter = protocol.LinkLevel.GeneralParameterSetting;

            generalParameter.PagerNumber = binaryBlock.PagerNumber;
            generalParameter.BuzzerType = binaryBlock.Buzzer;
            // AlarmTimer is read as seconds between messages: 30 gives 00:00:30.
            generalParameter.TimeBetweenSendingMessages = new TimeSpan(0, 0, binaryBlock.AlarmTimer);
            generalParameter.AppendCarriageReturn = binaryBlock.AddCarriageReturn;
            generalParameter.AppendLinefeed = binaryBlock.AddLinefeed;

            // These filter flags match the printer overload field for field, so a change to one
            // mapping likely belongs in both.
            generalParameter.FilterExternalAlarms = binaryBlock.FilterExternalAlarms;
            generalParameter.FilterInternalAlarms = binaryBlock.FilterInternalAlarms;
            generalParameter.FilterControllerStatus = binaryBlock.FilterStatusAlarms;
            generalParameter.FilterManNumber = binaryBlock.FilterModeChangeAlarms;
            generalParameter.FilterAccessControl = binaryBlock.FilterCardAccess;
            generalParameter.FilterOutputMessages = binaryBlock.FilterOutputAlarms;
            // The reset time is read as minutes through the TimeSpan minutes slot.
            generalParameter.SccResetTimeWhenOffline = new TimeSpan(0, binaryBlock.SerialCommunicationControllerResetTime, 0);

            // The driver and the pager block go to setSerial, as in the printer and general
            // overloads, so all three share one path for the line settings.
            setSerial(protocol.LinkLevel.AsynchronousDriver, binaryBlock);
        }
    }
}
