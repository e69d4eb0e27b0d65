/*
 * Converts a port's communication protocol settings into target port parameter objects, with one
 * private translate overload per protocol kind: UDP/TCP over PPP, plus five serial kinds. The
 * overload is picked by the static type of the protocol argument. Each overload rejects a null
 * protocol, creates a new target object, overwrites the class's shared blockSize field with a
 * fixed number for that kind, and sets the given priority. It then copies and converts settings
 * from the protocol's nested levels. TimeSpan values become integers in seconds, minutes or 100 ms
 * steps by truncating, and source enums are mapped to target enums member by member. The five
 * serial overloads finish by passing the AsynchronousDriver block to setSerial, while the PPP
 * overload maps its driver fields itself.
 */
using System;
using Solrovia.ApplicationServer.AlveVik;
using Solrovia.Emcs.Translation.Encoding;
using Solrovia.Emcs.Translation.Zendenex.Configuration;
using Solrovia.Emcs.Translation.Zendenex.Configuration.CustomEncoder;
using Solrovia.ResourceManagement;
using Solrovia.ApplicationServer.SiteManagerCommon.AlveViks;
using Solrovia.Emcs.Configuration.Interfaces;
using Solrovia.Emcs.Translation.Zendenex.CommonUse;

namespace Solrovia.Emcs.Translation.Configuration.PelnoZo.Translation105X
{
    public sealed partial class PortParameterTranslator : IConfigurationTranslator<ObjectBase>
    {
        /// <summary>
        /// Reads three nested blocks: ApplicationLevel for contact and retry timing, SessionLevel
        /// for the UDP/IP and TCP settings, and LinkLevel for the PPP options and the asynchronous
        /// serial driver. Only protocol itself is null-checked, so a null nested block throws a
        /// NullReferenceException partway through, after blockSize has already been changed.
        /// </summary>
        private UdpIPProtocolOnPpp translate(PortPriority priority, Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.CommunicationProtocols.UdpTcpOverPppProtocol protocol)
        {
            // This check runs before blockSize is touched, so a null argument leaves the shared
            // field as it was.
            if (protocol == null) throw new ArgumentNullException("protocol");

            UdpIPProtocolOnPpp isp = new UdpIPProtocolOnPpp();
            // blockSize is written before any source field is read and is overwritten by every
            // overload in this file. A value read afterwards belongs to whichever translate
            // overload ran last, even if that call later threw.
            this.blockSize = 121;
            isp.Priority = priority;
            isp.ContactTime = protocol.ApplicationLevel.RspTimeToPacket;
            isp.EnableLeadedLine = protocol.ApplicationLevel.PollToMaintainIpConnection;
            // The (int) cast truncates toward zero, so a retry interval of 2.9 s is written as 2.
            isp.RetryTimer = (int)protocol.ApplicationLevel.Emcs.TimeBetweenRetries.TotalSeconds;
            // The division happens on the double before the cast, so the result is whole tens of
            // seconds, rounded down. For example, 45 s gives 4.5, which is stored as 4, and any
            // sleep time under 10 s gives 0.
            isp.RetrySleepTimer = (int)(protocol.ApplicationLevel.Emcs.SleepTimeBetweenRetries.TotalSeconds / 10);
            // Fixed at three, whatever the source settings say.
            isp.RetryCount = 3;
            isp.TcpUdpPort = protocol.SessionLevel.UdpIPSetting.UdpPortToSendDataTo;
            isp.TimeToLive = protocol.SessionLevel.UdpIPSetting.IPTimeToLiveCountInNumberOfHops;
            isp.ControllerIPAddress = protocol.SessionLevel.UdpIPSetting.IPAddressOfLocalNode;
            isp.ControllerIPMask = protocol.SessionLevel.UdpIPSetting.SubnetMaskOfLocalNode;
            isp.RouterIPAddress1 = protocol.SessionLevel.UdpIPSetting.IPAddressOfRouter;
            isp.RouterIPAddress2 = protocol.SessionLevel.UdpIPSetting.IPAddressOfAnotherRouter;
            // Every TimeSpan-to-seconds line in this block truncates the same way; a 1.5 s
            // response time is written as 1.
            isp.MessageResponseTime = (int)protocol.SessionLevel.UdpIPSetting.ResponseTimeToMsg.TotalSeconds;
            isp.MessageRetry = protocol.SessionLevel.UdpIPSetting.MaxRetransAttemptForMsg;
            isp.PingTime = (int)protocol.SessionLevel.UdpIPSetting.TimeForPinging.TotalSeconds;
            isp.PingResponseTime = (int)protocol.SessionLevel.UdpIPSetting.TimeForPingingResponse.TotalSeconds;
            isp.PingRetry = protocol.SessionLevel.UdpIPSetting.RetryCountForPinging;
            isp.RouterPingTime = (int)protocol.SessionLevel.UdpIPSetting.TimeForRouterPing.TotalSeconds;
            isp.RouterPingResponseTime = (int)protocol.SessionLevel.UdpIPSetting.TimeForRouterResponse.TotalSeconds;
            isp.RouterPingRetry = protocol.SessionLevel.UdpIPSetting.RetryCountForRouterPing;
            isp.DisableSnmp = protocol.SessionLevel.UdpIPSetting.DisableSnmpManagement;
            isp.EnableDhcp = protocol.SessionLevel.UdpIPSetting.EnableDhcp;
            isp.EnableWebServer = protocol.SessionLevel.UdpIPSetting.EnableWebServer;

            // The TCP values come from a separate TcpSetting object under SessionLevel, and the
            // durations are truncated to whole seconds as above.
            isp.TcpRetries = protocol.SessionLevel.TcpSetting.NumberOfTcpRetrans;
            isp.TcpConnectionAttempts = protocol.SessionLevel.TcpSetting.NumberOfConnectionEstablishmentAttemps;
            isp.TcpKeepAlive = (int)protocol.SessionLevel.TcpSetting.EmptyAckPacketSentTime.TotalSeconds;
            isp.TcpRetryTimeout = (int)protocol.SessionLevel.TcpSetting.DefaultDataRetransPeriod.TotalSeconds;
            isp.TcpInitialRetryTimeout = (int)protocol.SessionLevel.TcpSetting.InitialRetransPeriod.TotalSeconds;
            isp.TcpSynchronizedRetryTimeout = protocol.SessionLevel.TcpSetting.RetransPeriodForSynPacket;
            // Subtracting one depends on the numeric values of the ServiceType enum, so
            // renumbering or reordering that enum changes what is written; an underlying value of
            // 0 would give -1.
            isp.TcpTypeOfService = (int)protocol.SessionLevel.TcpSetting.ServiceType - 1; // In case of MANUAL, RELIABILITY, and STANDARD setting, the displayed value should be 0, 1, 2            
            isp.TcpTimeout = protocol.SessionLevel.TcpSetting.DefaultIdleTimeout;
            isp.EnableLinkControlProtocolEchoCommands = protocol.LinkLevel.PppGeneralParameter.EnableLcpEcho;
            isp.EnablePasswordAuthenticationProtocol = protocol.LinkLevel.PppGeneralParameter.EnablePapAuthentication;
            isp.EnableChallengeHandshake = protocol.LinkLevel.PppGeneralParameter.EnableChapAuthentication;
            isp.EnableAtPolling = protocol.LinkLevel.PppGeneralParameter.EnableAtPolling;
            isp.IPAddressNegotiation = protocol.LinkLevel.PppGeneralParameter.IPAddressNegotiation;
            // There is no default branch, so a ModemStringToUse value other than the four listed
            // leaves isp.ModemStringToUse at the value the new object starts with.
            switch (protocol.LinkLevel.PppGeneralParameter.ModemSetting.ModemStringToUse)
            {
                case Solrovia.ApplicationServer.SiteManagerCommon.Enums.ModemStringType.Type_1:
                    isp.ModemStringToUse = Solrovia.Emcs.Translation.Zendenex.Configuration.ModemStringType.Type_1;
                    break;
                case Solrovia.ApplicationServer.SiteManagerCommon.Enums.ModemStringType.Type_2:
                    isp.ModemStringToUse = Solrovia.Emcs.Translation.Zendenex.Configuration.ModemStringType.Type_2;
                    break;
                case Solrovia.ApplicationServer.SiteManagerCommon.Enums.ModemStringType.Type_3:
                    isp.ModemStringToUse = Solrovia.Emcs.Translation.Zendenex.Configuration.ModemStringType.Type_3;
                    break;
                case Solrovia.ApplicationServer.SiteManagerCommon.Enums.ModemStringType.Type_4:
                    isp.ModemStringToUse = Solrovia.Emcs.Translation.Zendenex.Configuration.ModemStringType.Type_4;
                    break;
            }
            // The LCP ping response timer is truncated to whole seconds and stored as Pings.
            isp.Pings = (int)protocol.LinkLevel.PppGeneralParameter.LcpPingRspTimer.TotalSeconds;
            isp.Retry = protocol.LinkLevel.PppGeneralParameter.LcpPingRetry;
            // Here the cast is applied before the division, so integer division drops the
            // remainder: both 250 ms and 299 ms give 2, and anything under 100 ms gives 0.
            isp.TransmitMessageTime = (int)protocol.LinkLevel.PppGeneralParameter.TimeForRXChar.TotalMilliseconds / 100; // In case of 0.5 secs, the displayed vaule should be 5
            // TotalMinutes is truncated, so a reset time of 90 s becomes 1 and anything under a
            // minute becomes 0; every overload in this file converts this reset time the same way.
            isp.SerialCommunicationControllerResetTime = (int)protocol.LinkLevel.PppGeneralParameter.SccResetTimeWhenOffline.TotalMinutes;
            // Matches the numeric rate exactly; 25 selects the _25IrDA member. Unlike the other
            // switches in this file, this one has a default, so an unlisted rate such as 3600
            // becomes NOT_USED rather than keeping the object's initial value.
            switch (protocol.LinkLevel.AsynchronousDriver.BaudRateSetting)
            {
                case 256000:
                    isp.BaudRate = Solrovia.Emcs.Translation.Zendenex.Configuration.BaudRate._256000;
                    break;
                case 115200:
                    isp.BaudRate = Solrovia.Emcs.Translation.Zendenex.Configuration.BaudRate._115200;
                    break;
                case 57600:
                    isp.BaudRate = Solrovia.Emcs.Translation.Zendenex.Configuration.BaudRate._57600;
                    break;
                case 38400:
                    isp.BaudRate = Solrovia.Emcs.Translation.Zendenex.Configuration.BaudRate._38400;
                    break;
                case 28800:
                    isp.BaudRate = Solrovia.Emcs.Translation.Zendenex.Configuration.BaudRate._28800;
                    break;
                case 19200:
                    isp.BaudRate = Solrovia.Emcs.Translation.Zendenex.Configuration.BaudRate._19200;
                    break;
                case 14400:
                    isp.BaudRate = Solrovia.Emcs.Translation.Zendenex.Configuration.BaudRate._14400;
                    break;
                case 9600:
                    isp.BaudRate = Solrovia.Emcs.Translation.Zendenex.Configuration.BaudRate._9600;
                    break;
                case 7200:
                    isp.BaudRate = Solrovia.Emcs.Translation.Zendenex.Configuration.BaudRate._7200;
                    break;
                case 4800:
                    isp.BaudRate = Solrovia.Emcs.Translation.Zendenex.Configuration.BaudRate._4800;
                    break;
                case 2400:
                    isp.BaudRate = Solrovia.Emcs.Translation.Zendenex.Configuration.BaudRate._2400;
                    break;
                case 1200:
                    isp.BaudRate = Solrovia.Emcs.Translation.Zendenex.Configuration.BaudRate._1200;
                    break;
                case 600:
                    isp.BaudRate = Solrovia.Emcs.Translation.Zendenex.Configuration.BaudRate._600;
                    break;
                case 300:
                    isp.BaudRate = Solrovia.Emcs.Translation.Zendenex.Configuration.BaudRate._300;
                    break;
                case 25:
                    isp.BaudRate = Solrovia.Emcs.Translation.Zendenex.Configuration.BaudRate._25IrDA;
                    break;
                case 128000:
                    isp.BaudRate = Solrovia.Emcs.Translation.Zendenex.Configuration.BaudRate._128000;
                    break;
                case 64000:
                    isp.BaudRate = Solrovia.Emcs.Translation.Zendenex.Configuration.BaudRate._64000;
                    break;
                case 56000:
                    isp.BaudRate = Solrovia.Emcs.Translation.Zendenex.Configuration.BaudRate._56000;
                    break;
                case 2048000:
                    isp.BaudRate = Solrovia.Emcs.Translation.Zendenex.Configuration.BaudRate._2048000;
                    break;
                case 1024000:
                    isp.BaudRate = Solrovia.Emcs.Translation.Zendenex.Configuration.BaudRate._1024000;
                    break;
                default:
                    isp.BaudRate = Solrovia.Emcs.Translation.Zendenex.Configuration.BaudRate.NOT_USED;
                    break;
            }
         
            // Data and stop bit counts are copied as given, without range checks.
            isp.Bits = protocol.LinkLevel.AsynchronousDriver.NumberOfDataBitSetting;
            isp.Stops = protocol.LinkLevel.AsynchronousDriver.NumberOfStopBitSetting;
            // The five parity options map one to one; any other ParitySetting leaves Parity at the
            // new object's initial value.
            switch (protocol.LinkLevel.AsynchronousDriver.ParitySetting)
            {
                case Solrovia.ApplicationServer.SiteManagerCommon.Enums.ParityOption.None:
                    isp.Parity = Solrovia.Emcs.Translation.Zendenex.Configuration.Parity.NONE;
                    break;
                case Solrovia.ApplicationServer.SiteManagerCommon.Enums.ParityOption.Odd:
                    isp.Parity = Solrovia.Emcs.Translation.Zendenex.Configuration.Parity.ODD;
                    break;
                case Solrovia.ApplicationServer.SiteManagerCommon.Enums.ParityOption.Even:
                    isp.Parity = Solrovia.Emcs.Translation.Zendenex.Configuration.Parity.EVEN;
                    break;
                case Solrovia.ApplicationServer.SiteManagerCommon.Enums.ParityOption.Mark:
                    isp.Parity = Solrovia.Emcs.Translation.Zendenex.Configuration.Parity.MARK;
                    break;
                case Solrovia.ApplicationServer.SiteManagerCommon.Enums.ParityOption.Space:
                    isp.Parity = Solrovia.Emcs.Translation.Zendenex.Configuration.Parity.SPACE;
                    break;
            }
            // Each of the three low bits of EncodingMode drives one flag independently, and higher
            // bits are ignored. For example, EncodingMode 5 (binary 101) turns on auto DCD and
            // auto RTS but not auto CTS, and 0 turns all three off.
            if ((protocol.LinkLevel.AsynchronousDriver.EncodingMode & 0x1) != 0) //This brings the user as Auto mode for if, any one bit is set
                isp.EnableAutoDataCarrierDetect = true;
            else
                isp.EnableAutoDataCarrierDetect = false;
            if ((protocol.LinkLevel.AsynchronousDriver.EncodingMode & 0x2) != 0)
                isp.EnableAutoClearToSend = true;
            else
                isp.EnableAutoClearToSend = false;
            if ((protocol.LinkLevel.AsynchronousDriver.EncodingMode & 0x4) != 0)
                isp.EnableAutoRequestToSend = true;
            else
                isp.EnableAutoRequestToSend = false;

            isp.TransmitBufferSize = protocol.LinkLevel.AsynchronousDriver.ReceiveBufferSize;
            isp.MaximumIdleTime = protocol.LinkLevel.AsynchronousDriver.MaximumIdleTime;
            // The ten listed interface types map one to one; there is no default, so any other
            // PhysicalLayerProtocol leaves PhysicalProtocol at its initial value.
            switch (protocol.LinkLevel.AsynchronousDriver.PhysicalLayerProtocol)
            {
                case Solrovia.ApplicationServer.SiteManagerCommon.Enums.PhysicalLayerInterfaceType.RS_232C:
                    isp.PhysicalProtocol = Solrovia.Emcs.Translation.Zendenex.Configuration.PhysicalProtocol2.RS232;
                    break;
                case Solrovia.ApplicationServer.SiteManagerCommon.Enums.PhysicalLayerInterfaceType.V_21:
                    isp.PhysicalProtocol = Solrovia.Emcs.Translation.Zendenex.Configuration.PhysicalProtocol2.ASYNC_V21;
                    break;
                case Solrovia.ApplicationServer.SiteManagerCommon.Enums.PhysicalLayerInterfaceType.V_22:
                    isp.PhysicalProtocol = Solrovia.Emcs.Translation.Zendenex.Configuration.PhysicalProtocol2.ASYNC_V22;
                    break;
                case Solrovia.ApplicationServer.SiteManagerCommon.Enums.PhysicalLayerInterfaceType.V_22bis:
                    isp.PhysicalProtocol = Solrovia.Emcs.Translation.Zendenex.Configuration.PhysicalProtocol2.ASYNC_V22_BIS;
                    break;
                case Solrovia.ApplicationServer.SiteManagerCommon.Enums.PhysicalLayerInterfaceType.V_23:
                    isp.PhysicalProtocol = Solrovia.Emcs.Translation.Zendenex.Configuration.PhysicalProtocol2.ASYNC_V23;
                    break;
                case Solrovia.ApplicationServer.SiteManagerCommon.Enums.PhysicalLayerInterfaceType.V_32:
                    isp.PhysicalProtocol = Solrovia.Emcs.Translation.Zendenex.Configuration.PhysicalProtocol2.ASYNC_V32;
                    break;
                case Solrovia.ApplicationServer.SiteManagerCommon.Enums.PhysicalLayerInterfaceType.IrDA:
                    isp.PhysicalProtocol = Solrovia.Emcs.Translation.Zendenex.Configuration.PhysicalProtocol2.IrDA;
                    break;
                case Solrovia.ApplicationServer.SiteManagerCommon.Enums.PhysicalLayerInterfaceType.X_28:
                    isp.PhysicalProtocol = Solrovia.Emcs.Translation.Zendenex.Configuration.PhysicalProtocol2.X28;
                    break;
                case Solrovia.ApplicationServer.SiteManagerCommon.Enums.PhysicalLayerInterfaceType.Ethernet:
                    isp.PhysicalProtocol = Solrovia.Emcs.Translation.Zendenex.Configuration.PhysicalProtocol2.ETHERNET;
                    break;                
                case Solrovia.ApplicationServer.SiteManagerCommon.Enums.PhysicalLayerInterfaceType.Async_V34:
                    isp.PhysicalProtocol = Solrovia.Emcs.Translation.Zendenex.Configuration.PhysicalProtocol2.ASYNC_V34;
                    break;
            }            
            // The PAP user name and password are copied unchanged from the PPP general parameters.
            isp.UserName = protocol.LinkLevel.PppGeneralParameter.PapUserName;
            isp.Password = protocol.LinkLevel.PppGeneralParameter.PapPassword;

            return isp;
        }

        /// <summary>
        /// The serial overloads share one shape: null check, new target, fixed blockSize, priority,
        /// protocol-specific fields from LinkLevel, then setSerial. This one reads
        /// GeneralCommsOverSerialGeneralParameterSetting, whereas the other serial kinds read
        /// GeneralParameterSetting.
        /// </summary>
        private GeneralCommunicationsSerial translate(PortPriority priority, Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.CommunicationProtocols.GeneralCommsOverSerialProtocol protocol)
        {
            if (protocol == null) throw new ArgumentNullException("protocol");

            GeneralCommunicationsSerial isp = new GeneralCommunicationsSerial();
            // The Gent overload uses the same value, 16, so blockSize alone does not distinguish
            // these two kinds.
            this.blockSize = 16;

            isp.Priority = priority;
            // CallbackTime becomes whole minutes by truncation, so 150 s is written as PollTime 2.
            isp.PollTime = (int)protocol.LinkLevel.GeneralCommsOverSerialGeneralParameterSetting.CallbackTime.TotalMinutes;
            // Maps eleven driver options, several to target members with different names; for
            // example, IPC_AD22_AD22N_UNADDRESSED becomes AD22N. There is no default, so any other
            // option leaves DriverType at its initial value.
            switch (protocol.LinkLevel.GeneralCommsOverSerialGeneralParameterSetting.GeneralPurposeDriverType)
            {
                case Solrovia.ApplicationServer.SiteManagerCommon.Enums.GeneralPurposeDriverTypeOption.AD22_Addressed:
                    isp.DriverType = Solrovia.Emcs.Translation.Zendenex.Configuration.GeneralPurposeDriverType.AD22_Addressed;
                    break;
                case Solrovia.ApplicationServer.SiteManagerCommon.Enums.GeneralPurposeDriverTypeOption.ExelAlarmReceiver:
                    isp.DriverType = Solrovia.Emcs.Translation.Zendenex.Configuration.GeneralPurposeDriverType.IPC_EaStAcs_ALARM_RECEIVER;
                    break;
                case Solrovia.ApplicationServer.SiteManagerCommon.Enums.GeneralPurposeDriverTypeOption.IDAL:
                    isp.DriverType = Solrovia.Emcs.Translation.Zendenex.Configuration.GeneralPurposeDriverType.IPC_IDAL;
                    break;
                case Solrovia.ApplicationServer.SiteManagerCommon.Enums.GeneralPurposeDriverTypeOption.StraightForwardTransparent:
                    isp.DriverType = Solrovia.Emcs.Translation.Zendenex.Configuration.GeneralPurposeDriverType.StraightForwardTransparent;
                    break;
                case Solrovia.ApplicationServer.SiteManagerCommon.Enums.GeneralPurposeDriverTypeOption.WestroniceWestar:
                    isp.DriverType = Solrovia.Emcs.Translation.Zendenex.Configuration.GeneralPurposeDriverType.WestroniceWestar;
                    break;
                case Solrovia.ApplicationServer.SiteManagerCommon.Enums.GeneralPurposeDriverTypeOption.Solution5:
                    isp.DriverType = Solrovia.Emcs.Translation.Zendenex.Configuration.GeneralPurposeDriverType.Solution5;
                    break;
                case Solrovia.ApplicationServer.SiteManagerCommon.Enums.GeneralPurposeDriverTypeOption.SyscorBioTransparent:
                    isp.DriverType = Solrovia.Emcs.Translation.Zendenex.Configuration.GeneralPurposeDriverType.SyscorBio;
                    break;
                case Solrovia.ApplicationServer.SiteManagerCommon.Enums.GeneralPurposeDriverTypeOption.GE4880XM_IDS:
                    isp.DriverType = Solrovia.Emcs.Translation.Zendenex.Configuration.GeneralPurposeDriverType.GE4880XM_IDS;
                    break;
                case Solrovia.ApplicationServer.SiteManagerCommon.Enums.GeneralPurposeDriverTypeOption.GDP_Rinker:
                    isp.DriverType = Solrovia.Emcs.Translation.Zendenex.Configuration.GeneralPurposeDriverType.GDP_Rinker;
                    break;
                case Solrovia.ApplicationServer.SiteManagerCommon.Enums.GeneralPurposeDriverTypeOption.IPC_AD22_AD22N_UNADDRESSED:
                    isp.DriverType = Solrovia.Emcs.Translation.Zendenex.Configuration.GeneralPurposeDriverType.AD22N;
                    break;
                case Solrovia.ApplicationServer.SiteManagerCommon.Enums.GeneralPurposeDriverTypeOption.KoniagAD22N:
                    isp.DriverType = Solrovia.Emcs.Translation.Zendenex.Configuration.GeneralPurposeDriverType.KoniagAD22N;
                    break;
            }
            isp.SerialCommunicationControllerResetTime = (int)protocol.LinkLevel.GeneralCommsOverSerialGeneralParameterSetting.SccResetTimeWhenOffline.TotalMinutes;
            // Called last, after the protocol-specific fields are set; the PPP overload copies its
            // AsynchronousDriver settings line by line instead.
            setSerial(isp, protocol.LinkLevel.AsynchronousDriver);
            return isp;
        }

        /// <summary>
        /// Copies line-ending, acknowledgment, format and command-level options plus six alarm
        /// filters from the printer general parameters, then calls setSerial.
        /// </summary>
        private PrinterSerial translate(PortPriority priority, Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.CommunicationProtocols.PrinterOverSerialProtocol protocol)
        {
            if (protocol == null) throw new ArgumentNullException("protocol");

            PrinterSerial isp = new PrinterSerial();
            this.blockSize = 15;

            isp.Priority = priority;
            // A local alias for the general parameter block; every later assignment except the
            // setSerial call reads from it.
            Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.ProtocolParameterBlocks.PrinterOverSerialGeneralParameter protocolParameter = protocol.LinkLevel.GeneralParameterSetting;

            isp.AddCarriageReturn = protocolParameter.AppendCarriageReturn;
            isp.AddLinefeed = protocolParameter.AppendLinefeed;
            isp.EnablePrinterAcknowledgment = protocolParameter.EnablePolling;
            isp.EnableReportingOffline = protocolParameter.EnablePrinterNetworkFail;
            isp.CompressedAscii = protocolParameter.UseCondensedFormat;
            // The four command levels map in order to security levels 1 through 4; an unlisted
            // level leaves SecurityLevel at its initial value.
            switch (protocolParameter.CommandSupported)
            {
                case Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.PrinterCommandLevel.PLAIN_TEXT:
                    isp.SecurityLevel = Solrovia.Emcs.Translation.Zendenex.Configuration.PrinterSecurityLevel.LEVEL_1_eSOLROVIA_MODE;
                    break;
                case Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.PrinterCommandLevel.ESC_PL_PP:
                    isp.SecurityLevel = Solrovia.Emcs.Translation.Zendenex.Configuration.PrinterSecurityLevel.LEVEL_2_eSOLROVIA_MODE;
                    break;
                case Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.PrinterCommandLevel.ESC_PL_PP_with_Completion_test:
                    isp.SecurityLevel = Solrovia.Emcs.Translation.Zendenex.Configuration.PrinterSecurityLevel.LEVEL_3_eSOLROVIA_MODE;
                    break;
                case Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.PrinterCommandLevel.ESC_BCC_ETX:
                    isp.SecurityLevel = Solrovia.Emcs.Translation.Zendenex.Configuration.PrinterSecurityLevel.LEVEL_4_eSOLROVIA_MODE;
                    break;
            }
            isp.FilterExternalAlarms = protocolParameter.FilterExternalAlarms;
            isp.FilterInternalAlarms = protocolParameter.FilterInternalAlarms;
            // Status filtering comes from FilterControllerStatus and mode-change filtering from
            // FilterManNumber; the pager overload repeats the same six filter assignments.
            isp.FilterStatusAlarms = protocolParameter.FilterControllerStatus;
            isp.FilterModeChangeAlarms = protocolParameter.FilterManNumber;
            isp.FilterCardAccess = protocolParameter.FilterAccessControl;
            isp.FilterOutputAlarms = protocolParameter.FilterOutputMessages;
            isp.SerialCommunicationControllerResetTime = (int)protocolParameter.SccResetTimeWhenOffline.TotalMinutes;
            setSerial(isp, protocol.LinkLevel.AsynchronousDriver);
            return isp;
        }

        /// <summary>
        /// Copies the pager number, buzzer type, message spacing, line endings and six alarm
        /// filters from the pager general parameters, then calls setSerial.
        /// </summary>
        private PagerSerial translate(PortPriority priority, Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.CommunicationProtocols.PagerOverSerialProtocol protocol)
        {
            if (protocol == null) throw new ArgumentNullException("protocol");

            PagerSerial isp = new PagerSerial();
            this.blockSize = 24;

            isp.Priority = priority;
            Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.ProtocolParameterBlocks.PagerOverSerialGeneralParameter protocolParameter = protocol.LinkLevel.GeneralParameterSetting;

            isp.PagerNumber = protocolParameter.PagerNumber;
            isp.Buzzer = protocolParameter.BuzzerType;
            // The time between messages is truncated to whole seconds, so 2.5 s becomes 2.
            isp.AlarmTimer = (int)protocolParameter.TimeBetweenSendingMessages.TotalSeconds;
            isp.AddCarriageReturn = protocolParameter.AppendCarriageReturn;
            isp.AddLinefeed = protocolParameter.AppendLinefeed;
            isp.FilterExternalAlarms = protocolParameter.FilterExternalAlarms;
            isp.FilterInternalAlarms = protocolParameter.FilterInternalAlarms;
            isp.FilterStatusAlarms = protocolParameter.FilterControllerStatus;
            isp.FilterModeChangeAlarms = protocolParameter.FilterManNumber;
            isp.FilterCardAccess = protocolParameter.FilterAccessControl;
            isp.FilterOutputAlarms = protocolParameter.FilterOutputMessages;
            isp.SerialCommunicationControllerResetTime = (int)protocolParameter.SccResetTimeWhenOffline.TotalMinutes;
            setSerial(isp, protocol.LinkLevel.AsynchronousDriver);
            return isp;
        }

        /// <summary>
        /// Copies only the offline wait, the point and panel counts and the reset time before
        /// calling setSerial.
        /// </summary>
        private GentSerial translate(PortPriority priority, Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.CommunicationProtocols.GentOverSerialProtocol protocol)
        {
            if (protocol == null) throw new ArgumentNullException("protocol");

            GentSerial isp = new GentSerial();
            this.blockSize = 16;

            isp.Priority = priority;
            Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.ProtocolParameterBlocks.GentOverSerialGeneralParameter protocolParameter = protocol.LinkLevel.GeneralParameterSetting;

            // The wait is truncated to whole minutes, so 59 s becomes 0.
            isp.OfflineTime = (int)protocolParameter.WaitingTimeBeforeOffline.TotalMinutes;
            isp.GentPoints = protocolParameter.NumberOfPoints;
            isp.GentPanels = protocolParameter.NumberOfPanels;
            isp.SerialCommunicationControllerResetTime = (int)protocolParameter.SccResetTimeWhenOffline.TotalMinutes;
            setSerial(isp, protocol.LinkLevel.AsynchronousDriver);
            return isp;
        }

        /// <summary>
        /// Converts polling and response delays into 100 ms steps, copies the offline and
        /// retransmission limits, then calls setSerial.
        /// </summary>
        private GeneralCarrierSerial translate(PortPriority priority, Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.CommunicationProtocols.GeneralCarrierOverSerialProtocol protocol)
        {
            if (protocol == null) throw new ArgumentNullException("protocol");

            GeneralCarrierSerial isp = new GeneralCarrierSerial();
            this.blockSize = 24;
            
            isp.Priority = priority;
            Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.ProtocolParameterBlocks.GeneralCarrierOverSerialGeneralParameter protocolParameter = protocol.LinkLevel.GeneralParameterSetting;

            // The cast truncates fractional milliseconds, and integer division then drops the
            // remainder. For example, 1.25 s is 1250 ms, stored as 12, and any delay under 100 ms
            // becomes 0.
            isp.OfflinePollTime = (int)protocolParameter.OfflinePollDelay.TotalMilliseconds/ 100; // 1 = 100 ms
            isp.TransitionPollTime = (int)protocolParameter.TransitionPollDelay.TotalMilliseconds / 100; // 1 = 100 ms
            isp.OnlinePollTime = (int)protocolParameter.OnlinePollDelay.TotalMilliseconds / 100; // 1 = 100 ms
            isp.MessageResponseTime = (int)protocolParameter.ResponseTimeout.TotalMilliseconds / 100; // 1 = 100 ms
            // Unlike the neighbouring delays, DelimitTime is written in whole seconds, not 100 ms
            // steps, so 1.5 s gives 1.
            isp.MessageTimeout = (int)protocolParameter.DelimitTime.TotalSeconds;
            isp.MaximumNoResponses = protocolParameter.NoResponsesTillOffline;
            isp.MaximumInvalidResponses = protocolParameter.InvalidResponsesTillOffline;
            isp.MaximumNak = protocolParameter.MaxNegativeAcknowledgments;
            isp.MaximumRetransmissions = protocolParameter.MaxRetransmissions;
            // DialToneTime is converted to 100 ms steps and stored as EchoTime, so 800 ms gives 8.
            isp.EchoTime = (int)protocolParameter.DialToneTime.TotalMilliseconds/100; // 1 = 100 ms
            isp.OfflinePolls = protocolParameter.OfflinePolls;
            isp.SerialCommunicationControllerResetTime = (int)protocolParameter.SccResetTimeWhenOffline.TotalMinutes;
            setSerial(isp, protocol.LinkLevel.AsynchronousDriver);
            return isp;
        }
    }
}
