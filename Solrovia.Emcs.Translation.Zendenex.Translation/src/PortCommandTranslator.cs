/*
 * Translates port-control commands between Zendenex messages and OpenSolrovia command messages, in
 * both directions. ToOpenSolrovia first branches on the Zendenex function code, and for system
 * commands on a second selector. It builds at most one port command from the payload and hands it,
 * with the broadcast flag, to BuildCommandList. ToZendenex branches on the runtime type of the
 * OpenSolrovia message. It takes the RTU number from the message and the port number from its
 * logical source address. The two directions mirror each other: the boolean flags, the block/id
 * pair and the protocol-type switches set on the way in decide which branch is taken on the way
 * out. The class keeps no state of its own beyond what the constructor passes to the base class.
 */
using System;
using System.Collections.Generic;

using Solrovia.Messaging;
using Solrovia.Messaging.DataTypes;
using Solrovia.Messaging.Enums;

using Solrovia.Emcs.Translation.Encoding;
using Solrovia.Emcs.Translation.Zendenex.CommonUse;
using Solrovia.Emcs.Translation.Zendenex.Commands;
using Solrovia.Emcs.Translation.Zendenex.Configuration;

namespace Solrovia.Emcs.Translation.Zendenex.Translation
{
    /// <summary>
    /// Handles translation from Zendenex message to OpenSolrovia message and vice versa. This class supports handling the following Zendenex functions:
    /// GoOnlineCommand, GoOfflineCommand, IsolateDeviceCommand, DeisolateDeviceCommand, RebootPortProtocolCommand, RebootPortDiagnosticCommand, ResetPortCommand.
    /// </summary>
    internal class PortCommandTranslator : CommandTranslatorBase
    {
        /// <summary>
        /// Initializes a new instance of a PortCommandTranslator.
        /// </summary>
        /// <param name="controllerOffset">The offset of function codes based on controller type.</param>
        /// <param name="systemId">The site system id. For OpenSolrovia the system id originating from a IP command should be used.</param>
        /// <param name="portLookup">The source port map to use for translations.</param>
        public PortCommandTranslator(Int32 controllerOffset, Int32 systemId, SourcePortMap portLookup)
            : base(controllerOffset, systemId, portLookup, null)
        {
        }

        /// <summary>
        /// Translates Zendenex message to an OpenSolrovia message.
        /// </summary>
        /// <param name="message"> Zendenex message to translate.</param>
        /// <param name="sourceAddress">The logical source address.</param>
        /// <param name="sequenceId">The sequence id this sequence belongs to. If 0 the message will not belong to a sequence.</param>
        /// <param name="sequenceIdReset">If true, the translation manager will reset the sequence state for the specified sequence id.</param>
        /// <returns>A collection of Messages translated from the source message.</returns>
        public override ICollection<Message> ToOpenSolrovia(ZendenexMessage message, LogicalAddress sourceAddress, Int32 sequenceId, Boolean sequenceIdReset)
        {
            // The target address is worked out from the Zendenex message before the function code
            // is checked, so it is shared by every branch.
            LogicalAddress targetAddress = this.DetermineLogicalAddress(message);

            // Stays null when the function code is not one of the five handled here, when a system
            // sub-command is not handled, or when a payload cast to its expected subtype yields
            // null. That null is passed unchanged to BuildCommandList at the end.
            CommandMessage command = null;

            // The function code decides which payload type is expected. Each branch reads the
            // payload with `as`, so a payload of another type gives null at the cast rather than
            // an exception there.
            switch (message.FunctionCode)
            {
                case ZendenexFunctionCode.SystemCommand:
                    SystemCommand scCommand = message.Payload as SystemCommand;
                    // System commands carry a second selector, Command, which chooses between
                    // going online, going offline and resetting port errors. Any other sub-command
                    // falls to default and leaves command null.
                    switch (scCommand.Command)
                    {
                        case SystemCommandType.GoOnline:
                            GoOnlineCommand goOnline = scCommand as GoOnlineCommand;

                            // GoOnline passes true where GoOffline passes false, and ToZendenex
                            // reads Restore to choose between the two payloads. An absent port
                            // gives 0 from GetValueOrDefault plus a true flag: port 3 gives 3 and
                            // false, no port gives 0 and true. That matches ToZendenex, where
                            // PrimaryPort selects the payload constructor without a port.
                            if (goOnline != null)
                                command = new PortOfflineCommand(sourceAddress, targetAddress, CommandTranslatorBase.DetermineCommandTimeToLive(message.FunctionCode), (Int32)goOnline.PortNumber.GetValueOrDefault(), true, goOnline.PortNumber.HasValue == false, null, CauseType.User, MessageFormat.SolroviaBinary, message.GetBytes());
                            break;

                        case SystemCommandType.GoOffline:
                            GoOfflineCommand goOffline = scCommand as GoOfflineCommand;

                            if (goOffline != null)
                            {
                                // TimeInMinutes becomes the minutes part of a TimeSpan, so 15
                                // gives 00:15:00. ToZendenex reads it back through TotalMinutes,
                                // so 15 returns as 15.
                                TimeSpan offlineTime = new TimeSpan(0, (Int32)goOffline.TimeInMinutes, 0);
                                command = new PortOfflineCommand(sourceAddress, targetAddress, CommandTranslatorBase.DetermineCommandTimeToLive(message.FunctionCode), (Int32)goOffline.PortNumber.GetValueOrDefault(), false, goOffline.PortNumber.HasValue == false, offlineTime, CauseType.User, MessageFormat.SolroviaBinary, message.GetBytes());
                            }
                            break;

                        case SystemCommandType.VeResetAccessPort:
                            // The payload is cast directly rather than through scCommand; both
                            // refer to the same payload object.
                            ResetPortCommand resetPort = message.Payload as ResetPortCommand;
                            // The slot before the port number is filled with 0, and the port
                            // number is narrowed to UInt16. On the way back ToZendenex narrows
                            // PortNumber further, to a byte.
                            command = new PortResetErrorsCommand(sourceAddress, targetAddress, CommandTranslatorBase.DetermineCommandTimeToLive(message.FunctionCode), 0, (UInt16)resetPort.PortNumber, MessageFormat.SolroviaBinary, message.GetBytes());
                            break;

                        default:
                            break;
                    }
                    break;

                case ZendenexFunctionCode.IsolateDevice:
                    IsolateDeviceCommand isolateDevice = message.Payload as IsolateDeviceCommand;
                    // Isolate and deisolate share PortIsolateCommand and differ only in this flag:
                    // false here, true for deisolate. ToZendenex reads that flag back as Restore.
                    // DeviceNumber passes through UInt16 before widening, so the resulting Int32
                    // lies in 0 to 65535.
                    command = new PortIsolateCommand(sourceAddress, targetAddress, CommandTranslatorBase.DetermineCommandTimeToLive(message.FunctionCode), (Int32)(UInt16)isolateDevice.DeviceNumber, false, CauseType.User, MessageFormat.SolroviaBinary, message.GetBytes());
                    break;

                case ZendenexFunctionCode.DeisolateDevice:
                    DeisolateDeviceCommand deisolateDevice = message.Payload as DeisolateDeviceCommand;
                    command = new PortIsolateCommand(sourceAddress, targetAddress, CommandTranslatorBase.DetermineCommandTimeToLive(message.FunctionCode), (Int32)(UInt16)deisolateDevice.DeviceNumber, true, CauseType.User, MessageFormat.SolroviaBinary, message.GetBytes());
                    break;

                case ZendenexFunctionCode.RebootPort:
                    // Only the diagnostic reboot payload is translated under this code; any other
                    // payload leaves command null.
                    Emcs.Translation.Zendenex.Commands.Rtu.RebootPortDiagnosticCommand rebootPortDiag = message.Payload as Emcs.Translation.Zendenex.Commands.Rtu.RebootPortDiagnosticCommand;

                    if (rebootPortDiag != null)
                    {
                        // The diagnostic reboot carries the port number as id and block 0, which
                        // is what routes it back to a diagnostic reboot when translated to
                        // Zendenex.
                        command = new PortRebootCommand(sourceAddress, targetAddress, CommandTranslatorBase.DetermineCommandTimeToLive(message.FunctionCode), rebootPortDiag.PortNumber, 0, PriorityType.A, PortProtocolType.Undefined, MessageFormat.SolroviaBinary, message.GetBytes());
                    }
                    break;

                case ZendenexFunctionCode.DownloadCommunicationParameters:
                    Zendenex.Commands.DownloadCommunicationParametersCommand downloadCommParams = message.Payload as DownloadCommunicationParametersCommand;

                    // This function code can carry other payloads as well. Only
                    // RebootPortProtocolCommand is translated here, and any other payload leaves
                    // command null.
                    if (downloadCommParams is RebootPortProtocolCommand)
                    {
                        RebootPortProtocolCommand reboot = message.Payload as RebootPortProtocolCommand;
                        // Stays Undefined unless the link protocol and both the application and
                        // session values match one of the combinations below. For example, link
                        // EthernetUDP with application and session both SolroviaForUDPInPPP gives
                        // UdpIpOnEthernet. The same link with session Undefined stays Undefined,
                        // and so does a link value not listed.
                        PortProtocolType portProtocolType = PortProtocolType.Undefined;
                        // The raw parameter values are cast to the enums without range checks. A
                        // value that matches no named link protocol falls to the default case and
                        // leaves the type Undefined.
                        ApplicationProtocol applicationProtocolParameter = (ApplicationProtocol)reboot.ApplicationProtocolParameters;
                        SessionProtocol sessionProtocolParameter = (SessionProtocol)reboot.SessionProtocolParameters;
                        LinkProtocol linkProtocolParameter = (LinkProtocol)reboot.LinkProtocolParameters;

                        switch (linkProtocolParameter)
                        {
                            // UDPInPPP maps to UdpIpOnPpp and EthernetUDP maps to UdpIpOnEthernet;
                            // the reverse direction below builds the object from the port type, so
                            // a change here must be matched there to round-trip.
                            case LinkProtocol.UDPInPPP:
                                // UDPInPPP and EthernetUDP are the two links that need the UDP
                                // application and session values. Dialup needs the Ethernet
                                // application value with no session, and every other link needs
                                // both values Undefined.
                                if (applicationProtocolParameter == ApplicationProtocol.SolroviaForUDPInPPP && sessionProtocolParameter == SessionProtocol.SolroviaForUDPInPPP)
                                    portProtocolType = PortProtocolType.UdpIpOnPpp;

                                break;

                            case LinkProtocol.Dialup:
                                if (applicationProtocolParameter == ApplicationProtocol.SolroviaForEthernet && sessionProtocolParameter == SessionProtocol.Undefined)
                                    portProtocolType = PortProtocolType.ControllerDialup;

                                break;

                            case LinkProtocol.EnhancedSolroviaCommunicationProtocol:
                                if (applicationProtocolParameter == ApplicationProtocol.Undefined && sessionProtocolParameter == SessionProtocol.Undefined)
                                    portProtocolType = PortProtocolType.EnhancedSolrovia;

                                break;

                            case LinkProtocol.DeviceLoop:
                                if (applicationProtocolParameter == ApplicationProtocol.Undefined && sessionProtocolParameter == SessionProtocol.Undefined)
                                    portProtocolType = PortProtocolType.DeviceLoopBus;

                                break;

                            case LinkProtocol.SolroviaCommunicationProtocol:
                                if (applicationProtocolParameter == ApplicationProtocol.Undefined && sessionProtocolParameter == SessionProtocol.Undefined)
                                    portProtocolType = PortProtocolType.Solrovia;

                                break;

                            case LinkProtocol.InovonicsBridge:
                                if (applicationProtocolParameter == ApplicationProtocol.Undefined && sessionProtocolParameter == SessionProtocol.Undefined)
                                    portProtocolType = PortProtocolType.Inovonics;

                                break;

                            case LinkProtocol.EthernetUDP:
                                if (applicationProtocolParameter == ApplicationProtocol.SolroviaForUDPInPPP && sessionProtocolParameter == SessionProtocol.SolroviaForUDPInPPP)
                                    portProtocolType = PortProtocolType.UdpIpOnEthernet;

                                break;

                            case LinkProtocol.RS232Raw:
                                if (applicationProtocolParameter == ApplicationProtocol.Undefined && sessionProtocolParameter == SessionProtocol.Undefined)
                                    portProtocolType = PortProtocolType.GeneralCommunications;

                                break;

                            case LinkProtocol.Printer:
                                if (applicationProtocolParameter == ApplicationProtocol.Undefined && sessionProtocolParameter == SessionProtocol.Undefined)
                                    portProtocolType = PortProtocolType.Printer;

                                break;

                            case LinkProtocol.DTMFStandard:
                                if (applicationProtocolParameter == ApplicationProtocol.Undefined && sessionProtocolParameter == SessionProtocol.Undefined)
                                    portProtocolType = PortProtocolType.Pager;

                                break;

                            case LinkProtocol.GentechSystems:
                                if (applicationProtocolParameter == ApplicationProtocol.Undefined && sessionProtocolParameter == SessionProtocol.Undefined)
                                    portProtocolType = PortProtocolType.Gent;

                                break;

                            case LinkProtocol.IntercomIntegra:
                                if (applicationProtocolParameter == ApplicationProtocol.Undefined && sessionProtocolParameter == SessionProtocol.Undefined)
                                    portProtocolType = PortProtocolType.GeneralCarrier;

                                break;

                            case LinkProtocol.ElevatorHighLevelInterface:
                                if (applicationProtocolParameter == ApplicationProtocol.Undefined && sessionProtocolParameter == SessionProtocol.Undefined)
                                    portProtocolType = PortProtocolType.ElevatorHighLevelInterface;

                                break;

                            case LinkProtocol.VelveroRDA:
                                if (applicationProtocolParameter == ApplicationProtocol.Undefined && sessionProtocolParameter == SessionProtocol.Undefined)
                                    portProtocolType = PortProtocolType.Velvero;

                                break;

                            case LinkProtocol.VicosDVR:
                                if (applicationProtocolParameter == ApplicationProtocol.Undefined && sessionProtocolParameter == SessionProtocol.Undefined)
                                    portProtocolType = PortProtocolType.Dvr;

                                break;

                            case LinkProtocol.ModBUSRTU:
                                if (applicationProtocolParameter == ApplicationProtocol.Undefined && sessionProtocolParameter == SessionProtocol.Undefined)
                                    portProtocolType = PortProtocolType.Modbus;

                                break;

                            case LinkProtocol.WyrelessAccess:
                                if (applicationProtocolParameter == ApplicationProtocol.Undefined && sessionProtocolParameter == SessionProtocol.Undefined)
                                    portProtocolType = PortProtocolType.WyrelessAccess;

                                break;

                            case LinkProtocol.TimeconAccess:
                                if (applicationProtocolParameter == ApplicationProtocol.Undefined && sessionProtocolParameter == SessionProtocol.Undefined)
                                    portProtocolType = PortProtocolType.TimeconAccess;

                                break;

                            // Assigns the value the variable already holds, so this case has the
                            // same result as falling through.
                            case LinkProtocol.Undefined:
                                if (applicationProtocolParameter == ApplicationProtocol.Undefined && sessionProtocolParameter == SessionProtocol.Undefined)
                                    portProtocolType = PortProtocolType.Undefined;

                                break;

                            default:
                                break;
                        }

                        // Id is 0 and PortBlock becomes the block. ToZendenex treats block 0 with
                        // a positive Id as a diagnostic reboot, so id 0 keeps this command on the
                        // protocol path even when PortBlock is 0. PortPriorityParameters is cast
                        // straight to PriorityType.
                        command = new PortRebootCommand(sourceAddress, targetAddress, CommandTranslatorBase.DetermineCommandTimeToLive(message.FunctionCode), 0, (UInt16)reboot.PortBlock, (PriorityType)reboot.PortPriorityParameters, portProtocolType, MessageFormat.SolroviaBinary, message.GetBytes());
                    }
                    break;
            }

            // construct message
            return CommandTranslatorBase.BuildCommandList(command, message.IsBroadcast);
        }
        /// <summary>
        /// Translates an OpenSolrovia message to a Zendenex message. 
        /// </summary>
        /// <param name="message">The source message to translate.</param>
        /// <returns>The Zendenex message translated from the source OpenSolrovia message.</returns>
        public override ZendenexMessage ToZendenex(Solrovia.Messaging.Message message)
        {
            // Used only for the per-branch casts; each branch first checks the message type with
            // `is`.
            Messaging.CommandMessage commandMessage = message as Messaging.CommandMessage;
            ZendenexMessage zendenexMessage = null;

            // The port number for the Zendenex message comes from the source address, not from the
            // command's own port fields.
            Int32 portNumber = this.DeterminePortNumber(message.LogicalSourceAddress);

            // Dispatch is by runtime type. A message that is none of the four command types leaves
            // zendenexMessage null.
            if (message is PortOfflineCommand)
            {
                PortOfflineCommand offlineCommmand = commandMessage as PortOfflineCommand;
                IZendenexPayload portPayload;

                // Restore chooses between online and offline. PrimaryPort chooses the payload form
                // with no port; otherwise ObjectId is passed as the port, which mirrors the
                // absent-port flag set in ToOpenSolrovia.
                if (offlineCommmand.Restore)
                {
                    if (offlineCommmand.PrimaryPort)
                        portPayload = new GoOnlineCommand(); // go online
                    else
                        portPayload = new GoOnlineCommand(offlineCommmand.ObjectId); // go online specified port
                }
                else
                {
                    // A null OfflineTime sends 0 minutes. TotalMinutes is a Double and the Byte
                    // cast drops the fraction, so 90 seconds gives 1.5 and is sent as 1. Only
                    // whole minutes from 0 to 255 are carried unchanged.
                    Double offlineTime = 0.0;

                    if (offlineCommmand.OfflineTime.HasValue)
                        offlineTime = offlineCommmand.OfflineTime.Value.TotalMinutes;

                    if (offlineCommmand.PrimaryPort)
                        portPayload = new GoOfflineCommand((Byte)offlineTime); // go offline
                    else
                        portPayload = new GoOfflineCommand((Byte)offlineTime, offlineCommmand.ObjectId); // go offline specified port
                }

                // The RTU number comes from the whole message and the port number from the source
                // address computed above. Every branch feeds the same two lookups into the
                // ZendenexMessage.
                zendenexMessage = new ZendenexMessage(DetermineRtuNumber(message), portNumber, false, false, portPayload);
            }
            else if (message is Messaging.PortIsolateCommand)
            {
                Messaging.PortIsolateCommand isolateCommmand = commandMessage as Messaging.PortIsolateCommand;

                // Restore false gives an isolate and true gives a deisolate. Both use device type
                // Port and alarm type IoProgram, with ObjectId as the device number.
                if (!isolateCommmand.Restore)
                {
                    zendenexMessage = new ZendenexMessage(DetermineRtuNumber(message), portNumber, false, false, new IsolateDeviceCommand(SolroviaDeviceType.Port, InternalAlarmType.IoProgram, isolateCommmand.ObjectId));
                }
                else
                {
                    zendenexMessage = new ZendenexMessage(DetermineRtuNumber(message), portNumber, false, false, new DeisolateDeviceCommand(SolroviaDeviceType.Port, InternalAlarmType.IoProgram, isolateCommmand.ObjectId));
                }
            }
            else if (message is PortRebootCommand)
            {
                PortRebootCommand rebootCommand = commandMessage as PortRebootCommand;

                if (rebootCommand == null)
                    return null;

                // Block 0 with a positive Id is taken as a diagnostic reboot, which carries
                // ObjectId. A diagnostic reboot translated in from port 4 arrives as id 4, block 0
                // and comes back here. One from port 0 arrives as id 0 and takes the protocol path
                // instead.
                if (rebootCommand.Block == 0 && rebootCommand.Id > 0)
                {
                    zendenexMessage = new ZendenexMessage(DetermineRtuNumber(message), portNumber, false, false, new Zendenex.Commands.Rtu.RebootPortDiagnosticCommand(rebootCommand.ObjectId));
                }
                else
                {
                    // Maps each port protocol type to a protocol object whose binary form supplies
                    // the three protocol parameter bytes. This mirrors the link-protocol switch in
                    // ToOpenSolrovia, so a type added or changed in one switch needs its match in
                    // the other to round-trip.
                    ObjectBase portProtocolObject = null;
                    switch (rebootCommand.PortProtocolType)
                    {
                        // Inbound, this type comes only from link EthernetUDP with the UDP
                        // application and session values. For a round trip, this object's binary
                        // data needs to carry those values.
                        case PortProtocolType.UdpIpOnEthernet:
                            portProtocolObject = new UdpIPProtocolOnEthernet();
                            break;

                        case PortProtocolType.ControllerDialup:
                            portProtocolObject = new ControllerDialupProtocol();
                            break;

                        case PortProtocolType.EnhancedSolrovia:
                            portProtocolObject = new EnhancedSolroviaCommunicationProtocolSerial();
                            break;

                        case PortProtocolType.DeviceLoopBus:
                            portProtocolObject = new DeviceLoopSerial();
                            break;

                        case PortProtocolType.Solrovia:
                            portProtocolObject = new SolroviaCommunicationProtocolSerial();
                            break;
                        case PortProtocolType.Inovonics:
                            portProtocolObject = new InovonicsSerial();
                            break;
                        case PortProtocolType.UdpIpOnPpp:
                            portProtocolObject = new UdpIPProtocolOnPpp();
                            break;
                        case PortProtocolType.GeneralCommunications:
                            portProtocolObject = new GeneralCommunicationsSerial();
                            break;
                        case PortProtocolType.Printer:
                            portProtocolObject = new PrinterSerial();
                            break;
                        case PortProtocolType.Pager:
                            portProtocolObject = new PagerSerial();
                            break;
                        case PortProtocolType.Gent:
                            portProtocolObject = new GentSerial();
                            break;
                        case PortProtocolType.GeneralCarrier:
                            portProtocolObject = new GeneralCarrierSerial();
                            break;
                        case PortProtocolType.ElevatorHighLevelInterface:
                            portProtocolObject = new ElevatorHighLevelInterfaceSerial();
                            break;
                        case PortProtocolType.Velvero:
                            portProtocolObject = new VelveroSerial();
                            break;
                        case PortProtocolType.Dvr:
                            portProtocolObject = new DvrSerial();
                            break;
                        case PortProtocolType.Modbus:
                            portProtocolObject = new ModbusSerial();
                            break;
                        case PortProtocolType.WyrelessAccess:
                            portProtocolObject = new WyrelessAccessSerial();
                            break;
                        case PortProtocolType.TimeconAccess:
                            portProtocolObject = new TimeconAccessSerial();
                            break;
                        // Undefined produces UnusedPort, the counterpart of the inbound case where
                        // an Undefined link with Undefined application and session gives
                        // Undefined.
                        case PortProtocolType.Undefined:
                            portProtocolObject = new UnusedPort();
                            break;
                    }

                    // Bytes at indexes 1 to 3 are passed as the three protocol parameters, and
                    // index 0 is skipped. Block and PriorityType are each narrowed to a byte, so
                    // only values 0 to 255 pass unchanged.
                    Byte[] protocolByteArray = portProtocolObject.GetBinaryData();
                    zendenexMessage = new ZendenexMessage(DetermineRtuNumber(message), portNumber, false, false, new RebootPortProtocolCommand((Byte)rebootCommand.Block, (Byte)rebootCommand.PriorityType, protocolByteArray[1], protocolByteArray[2], protocolByteArray[3]));
                }
            }
            else if (message is PortResetErrorsCommand)
            {
                PortResetErrorsCommand resetPortCommand = commandMessage as PortResetErrorsCommand;

                if (resetPortCommand != null)
                {
                    // The port number is narrowed to a byte, so only ports 0 to 255 are carried
                    // unchanged. This is the counterpart of the UInt16 port set when translating a
                    // reset in.
                    zendenexMessage = new ZendenexMessage(DetermineRtuNumber(message), portNumber, false, false, new ResetPortCommand((Byte)resetPortCommand.PortNumber));
                }
            }

            // Null when the message type matched no branch, or when a reset command's cast gave
            // null.
            return zendenexMessage;
        }
    }
}
