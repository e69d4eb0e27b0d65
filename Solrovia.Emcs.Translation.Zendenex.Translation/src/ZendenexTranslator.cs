/*
 * Converts between raw Zendenex frames and the platform's Message objects, in both directions, for
 * one translator address. Inbound, ToMessage parses a frame and strips base-station padding. It
 * adds the controller offset to RTU numbers in the content, resolves a source address, and picks a
 * type-specific translator factory from the function code and payload. If that yields nothing, it
 * falls back to a factory chosen by message category. It then appends summary status messages,
 * offsets every result and passes each to the response matcher. Outbound, GetBytes records each
 * message with the same matcher, then either patches an OpenZendenex payload's port and RTU number
 * or picks a factory by object type to build the frame; the offset is subtracted on this side.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Reflection;
using System.Text;
using Solrovia.Diagnostics;
using Solrovia.Emcs.ConfigurationContracts;
using Solrovia.Emcs.ProtocolService.Contracts;
using Solrovia.Emcs.Translation.Zendenex.CommonUse;
using Solrovia.Emcs.Translation.Zendenex.Commands;
using Solrovia.Emcs.Translation.Zendenex.Commands.Output;
using Solrovia.Emcs.Translation.Zendenex.Events;
using Solrovia.Emcs.Translation.Zendenex.Responses;
using Solrovia.Messaging;
using Solrovia.Messaging.Enums;
using Solrovia.Messaging.Utility;

namespace Solrovia.Emcs.Translation.Zendenex.Translation
{
    /// <summary>
    /// One instance serves one permanent address. All of its settings are read-only after
    /// construction, so each call depends only on its argument and on the responseMatcher. That
    /// matcher is the one piece of state both directions touch: GetBytes passes outgoing messages
    /// to it, and ToMessage passes every message it produces to it.
    /// </summary>
    public class ZendenexTranslator : IPackedMessageTranslator<Message>
    {
        /// <summary>
        /// The logger is static and shared by every instance. Log lines made by offsetsString begin
        /// with buildPrefix, which names the permanent address, so output from several translators
        /// can be told apart.
        /// </summary>
        private static readonly SolroviaLogger log = SolroviaLogger.GetLogger(MethodBase.GetCurrentMethod().DeclaringType, null);
        /// <summary>
        /// Passed to every event translator built in this class. Command translators and the
        /// response translator get sourcePortMapping instead and never see the time zones.
        /// </summary>
        private readonly ISiteTimeZones timeZoneConfiguration;
        /// <summary>
        /// Set by the constructor from the permanent address; each instance keeps its own.
        /// </summary>
        private readonly int systemId;

        /// <summary>
        /// Read in only one place: it is handed to PassThroughEventTranslator when GetBytes handles
        /// a NoSpecificType pass-through event. The short constructor always sets it to 1.
        /// </summary>
        private readonly int protocolServiceId;
        /// <summary>
        /// PermanentAddress is the address of the translator in relation to the rest of the system (i.e. the SystemId attribute of the 
        /// address references the system it is located in).
        /// </summary>
        private readonly LogicalAddress permanentAddress;

        /// <summary>
        /// Mapping of communications ports to sources (RTU / Base Stations).
        /// </summary>
        private readonly SourcePortMap sourcePortMapping;

        /// <summary>
        /// Logical address of base station associated with this translator.
        /// If this is null, the translator is translating for multidrop RTUs without a base station.
        /// </summary>
        private readonly LogicalAddress baseStationAddress;

        /// <summary>
        /// Controller offset from zero point.
        /// </summary>
        private readonly int controllerOffset;

        /// <summary>
        /// Constructor for use with an on-board RTU protocol service (e.g. CandoorTL or PSVT3k).
        /// </summary>
        public ZendenexTranslator(LogicalAddress permanentAddress, ISiteTimeZones timeZoneConfiguration)
            : this(0, null, timeZoneConfiguration, permanentAddress, null, 1)
        {
        }

        /// <summary>
        /// Created once per instance at field initialisation. ToMessage and GetBytes both use it,
        /// so an instance keeps one matcher for all the traffic it handles in both directions.
        /// </summary>
        private readonly CommandResponseMatcher responseMatcher = new CommandResponseMatcher();

        /// <summary>
        /// A null sourcePortMapping is allowed: every place that looks up a port checks it for null
        /// first and otherwise leaves the port as parsed. permanentAddress must not be null,
        /// because its SystemId and Type are read here straight away. The short constructor routes
        /// through this one with offset 0, no port map, no base station and service id 1.
        /// </summary>
        public ZendenexTranslator(int controllerOffset, SourcePortMap sourcePortMapping, 
                                   ISiteTimeZones timeZoneConfiguration, LogicalAddress permanentAddress, LogicalAddress baseStationAddress, int protocolServiceId)
        {
            // An offset of zero turns off all RTU-number offsetting in both directions. Every
            // offset step in ToMessage and GetBytes is guarded by a check for controllerOffset !=
            // 0.
            this.controllerOffset = controllerOffset;
            // Passed unchanged to every command translator and to the response translator, and
            // read by GetBytes to choose the outgoing port for commands and responses.
            this.sourcePortMapping = sourcePortMapping;
            this.permanentAddress = permanentAddress;
            // Each instance uses the system id of its own permanent address.
            systemId = permanentAddress.SystemId;
            // Held only so it can be passed to the event translators built on each call; this
            // class never reads it itself.
            this.timeZoneConfiguration = timeZoneConfiguration;
            this.protocolServiceId = protocolServiceId;
            // Kept as given at first. The check below may replace a null with the translator's own
            // address.
            this.baseStationAddress = baseStationAddress;
            // Without an explicit base station, a translator whose own address is a base station
            // acts as its own, so padding and format checks have an address to compare against.
            if (baseStationAddress == null && permanentAddress.Type == NodeType.BaseStation)
                this.baseStationAddress = permanentAddress;
        }

        /// <summary>
        /// Returns the first translated message, or null when there is none; the rest are
        /// discarded.
        /// </summary>
        public Message ToSingleMessage(byte[] data)
        {
            // The full ToMessage pipeline runs here. Summary status, offsetting and response
            // matching therefore happen for every produced message, even though this method hands
            // back only one.
            ICollection<Message> messages = ToMessage(data);
            if (messages != null)
            {
                // The loop exits on the first element. Type-specific or fallback messages are
                // placed before the appended summary messages, so one of those is returned
                // whenever it exists.
                foreach (Message message in messages)
                {
                    return message;
                }
            }

            // Reached both when ToMessage returns null and when it returns an empty collection, so
            // a caller cannot tell those two cases apart.
            return null;
        }

        /// <summary>
        /// ToMessage returns null when a command frame comes from outside while this translator
        /// sits on a base-station device. It also returns null when no source address can be
        /// resolved, or when neither the translators nor the summary step produce anything.
        /// Otherwise it returns the combined list of translated and summary messages. Only null and
        /// short input throw on entry; a failing payload read or type-specific translation is
        /// logged and translation continues.
        /// </summary>
        [SuppressMessage("Microsoft.Performance", "CA1809:AvoidExcessiveLocals")]
        public ICollection<Message> ToMessage(byte[] data)
        {
            // A null array is rejected before anything is parsed.
            if (data == null) throw new ArgumentNullException("data");
            // Frames shorter than 5 bytes are rejected outright. A 4-byte array throws
            // ArgumentOutOfRangeException instead of returning null.
            if (data.Length < 5) throw new ArgumentOutOfRangeException("data");

            // Create a Zendenex message from the data.
            ZendenexMessage solroviaMessage = new ZendenexMessage(data, 0);
            // Logged with the "<-" prefix for inbound data. offsetsString returns an empty string
            // on any failure, so building this text cannot abort translation.
            log.Debug(() => offsetsString(solroviaMessage, "<-"));

            // Do not translate messages of type command originating from this system
            if(solroviaMessage.IsCommand && !solroviaMessage.IsInternalMessage && permanentAddress.IsBaseStationDevice) return null;

            // Padding has to be removed before the offset and payload parsing, because both work
            // on the trimmed bytes.
            if(solroviaMessage.IsBaseStationMessage)
                removeBaseStationMessagePadding(ref solroviaMessage);

            // The offset applied here is added; the same call in GetBytes subtracts it, so a round
            // trip gives back the original RTU number.
            if(controllerOffset != 0)
            {
                // If the message contains an RTU number, add the offset to it.
                if(solroviaMessage.DoesMessageContentsContainRtuNumber()) solroviaMessage = offsetMessageContainingRtuNumber(solroviaMessage, controllerOffset);
            }

            // Determine source address.
            LogicalAddress sourceAddress = determineSourceAddress(solroviaMessage);
            // An unresolved source means the frame cannot be addressed, so it is dropped entirely
            // and no summary status is produced either.
            if (sourceAddress == null) return null;

            // Stays null if reading the payload throws. The large switch below is then skipped,
            // and only the fallback and summary paths run.
            IZendenexPayload payload = null;
            // A payload that fails to parse is logged and left null. No type-specific translator
            // is then chosen, and the frame goes to the fallback by category and to summary
            // status.
            try
            {
                // The payload is read inside the try because getting the parsed payload can throw.
                // This is the only place in ToMessage where a parse failure is caught before
                // translation.
                payload = solroviaMessage.Payload;
            }
            catch (Exception e)
            {
                // Logged at Error level, and processing goes on with a null payload instead of
                // returning.
                log.Error("Translation payload error : ", e);
            }

            // One variable is reused for three roles in turn: the type-specific translator, then
            // the category fallback, then the summary status translator. Its value after the big
            // switch decides whether the first translation attempt runs.
            ITranslatorFactory cardAccessTranslator = null;
            // With no payload, no function-code case is looked at, even the ones that do not
            // inspect the payload, such as the input status codes.
            if(payload != null)
            {
                // Picks the translator from the function code, then from the payload's device,
                // alarm or status type. A case that leaves the translator null falls through to
                // the category fallback.
                switch(solroviaMessage.FunctionCode)
                {
                    // Both alarm codes need an ExternalAlarmEvent payload; any other payload type
                    // leaves the translator null. Third-party point-link alarms at either level go
                    // to the third-party device translator, and every other external alarm type
                    // goes to the input translator.
                    case ZendenexFunctionCode.InitiateAlarm:
                    case ZendenexFunctionCode.InitiateAlarmEx:
                        ExternalAlarmEvent alarm = payload as ExternalAlarmEvent;
                        if(alarm != null) {
                            switch(alarm.AlarmEventType) {
                                case ExternalAlarmType.ThirdPartyPointLinkL1:
                                case ExternalAlarmType.ThirdPartyPointLinkL2:
                                    cardAccessTranslator = new ThirdPartyDeviceEventTranslator(controllerOffset, systemId, timeZoneConfiguration);
                                    break;
                                default:
                                    cardAccessTranslator = new InputEventTranslator(controllerOffset, systemId, timeZoneConfiguration);
                                    break;
                            }
                        }
                        break;
                    // These four status codes always map to the input event translator, whatever
                    // the concrete payload type, as long as the payload parsed.
                    case ZendenexFunctionCode.InputAlarmStatus:
                    case ZendenexFunctionCode.InputMaskedStatus:
                    case ZendenexFunctionCode.InputOffNormalStatus:
                    case ZendenexFunctionCode.InputIsolatedStatus:
                        cardAccessTranslator = new InputEventTranslator(controllerOffset, systemId, timeZoneConfiguration);
                        break;
                    // Output reports need an OutputReportEvent payload. Trigger-alarm points go to
                    // the trigger translator and all other point types to the output translator.
                    case ZendenexFunctionCode.OutputReport:
                        OutputReportEvent outputReport = payload as OutputReportEvent;
                        if(outputReport != null) {
                            switch(outputReport.PointType) {
                                case OutputType.TriggerAlarm:
                                    cardAccessTranslator = new TriggerEventTranslator(controllerOffset, systemId, timeZoneConfiguration);
                                    break;
                                default:
                                    cardAccessTranslator = new OutputEventTranslator(controllerOffset, systemId, timeZoneConfiguration);
                                    break;
                            }
                        }
                        break;
                    // The four internal alarm codes are routed first by device type and then, for
                    // some device types, by alarm type. A device type with no case here leaves the
                    // translator null, so such frames reach the category fallback.
                    case ZendenexFunctionCode.InternalAlarmStatusRtu:
                    case ZendenexFunctionCode.InternalAlarmStatusNetwork:
                    case ZendenexFunctionCode.InternalMaskedAlarmStatusRtu:
                    case ZendenexFunctionCode.InternalMaskedAlarmStatusNetwork:
                        InternalAlarmEvent internalAlarm = payload as InternalAlarmEvent;
                        if(internalAlarm != null) {
                            switch(internalAlarm.DeviceType) {
                                // Controller, port and datalink devices share one table. For
                                // example, a Controller device with VaultDynamicOutput goes to the
                                // vault translator, and one with an unlisted alarm type goes to
                                // the controller translator.
                                case SolroviaDeviceType.Controller:
                                case SolroviaDeviceType.Port:
                                case SolroviaDeviceType.Datalink:
                                    switch(internalAlarm.AlarmType) {
                                        case InternalAlarmType.VaultAlarm:
                                        case InternalAlarmType.VaultDynamicOutput:
                                            cardAccessTranslator = new VaultEventTranslator(controllerOffset, systemId, timeZoneConfiguration);
                                            break;
                                        case InternalAlarmType.LineCardAddressChange:
                                            // Of the three device types in this group, only
                                            // Datalink sends a line-card address change to the
                                            // port translator. Controller and Port send it to the
                                            // controller translator.
                                            if(internalAlarm.DeviceType == SolroviaDeviceType.Datalink)
                                                cardAccessTranslator = new PortEventTranslator(controllerOffset, systemId, timeZoneConfiguration);
                                            else cardAccessTranslator = new ControllerEventTranslator(controllerOffset, systemId, timeZoneConfiguration);
                                            break;
                                        // All five area-related alarm types map to the area event
                                        // translator for these device types.
                                        case InternalAlarmType.AreaStateChange:
                                        case InternalAlarmType.AreaStateChangeWithoutStandingIn:
                                        case InternalAlarmType.SpecialStatus:
                                        case InternalAlarmType.AreaFlagChange:
                                        case InternalAlarmType.ExitIlpMode:
                                            cardAccessTranslator = new AreaEventTranslator(controllerOffset, systemId, timeZoneConfiguration);
                                            break;
                                        case InternalAlarmType.AlarmSet:
                                        case InternalAlarmType.NetworkIlpStatus:
                                            cardAccessTranslator = new DeviceEventTranslator(controllerOffset, systemId, timeZoneConfiguration);
                                            break;
                                        default:
                                            cardAccessTranslator = new ControllerEventTranslator(controllerOffset, systemId, timeZoneConfiguration);
                                            break;
                                    }
                                    break;
                                // For card readers, the six listed alarm types go to the reader
                                // translator, and every other alarm type goes to the door
                                // translator.
                                case SolroviaDeviceType.CardReader:
                                    switch(internalAlarm.AlarmType) {
                                        case InternalAlarmType.LineCardAddressChange:
                                        case InternalAlarmType.CardAlarm:
                                        case InternalAlarmType.ReaderTamper:
                                        case InternalAlarmType.ReaderFault:
                                        case InternalAlarmType.CardAccessDenied:
                                        case InternalAlarmType.CardAccessGranted:
                                            cardAccessTranslator = new ReaderEventTranslator(controllerOffset, systemId, timeZoneConfiguration);
                                            break;
                                        default:
                                            cardAccessTranslator = new DoorEventTranslator(controllerOffset, systemId, timeZoneConfiguration);
                                            break;
                                    }
                                    break;
                                // For doors and both line-card variants, only CardAlarm goes to
                                // the door controller translator; everything else goes to the door
                                // translator.
                                case SolroviaDeviceType.Door:
                                case SolroviaDeviceType.LineCard:
                                case SolroviaDeviceType.LineCard8:
                                    switch(internalAlarm.AlarmType) {
                                        case InternalAlarmType.CardAlarm:
                                            cardAccessTranslator = new DoorControllerEventTranslator(controllerOffset, systemId, timeZoneConfiguration);
                                            break;
                                        default:
                                            cardAccessTranslator = new DoorEventTranslator(controllerOffset, systemId, timeZoneConfiguration);
                                            break;
                                    }
                                    break;
                                // Turnstile alarms take the door translator whatever their alarm
                                // type.
                                case SolroviaDeviceType.Turnstile:
                                    cardAccessTranslator = new DoorEventTranslator(controllerOffset, systemId, timeZoneConfiguration);
                                    break;
                                case SolroviaDeviceType.DoorController:
                                    cardAccessTranslator = new DoorControllerEventTranslator(controllerOffset, systemId, timeZoneConfiguration);
                                    break;
                                // For IO devices, both IO expander status types go to the
                                // third-party device translator; any other alarm type goes to the
                                // IO device translator.
                                case SolroviaDeviceType.IODevice:
                                    // Special handling to map certain 5101 status to our ThirdParty events.
                                    switch(internalAlarm.AlarmType) {
                                        case InternalAlarmType.IoExpanderStatus:
                                        case InternalAlarmType.IoExpanderStatusAlert:
                                            cardAccessTranslator = new ThirdPartyDeviceEventTranslator(controllerOffset, systemId, timeZoneConfiguration);
                                            break;
                                        default:
                                            cardAccessTranslator = new IODeviceEventTranslator(controllerOffset, systemId, timeZoneConfiguration);
                                            break;
                                    }
                                    break;
                                // For power supplies, only IoExpanderStatus goes to the
                                // third-party device translator; IoExpanderStatusAlert falls to
                                // the default. AlarmSet goes to the device translator, and the
                                // rest to the IO device translator.
                                case SolroviaDeviceType.PowerSupply:
                                    switch(internalAlarm.AlarmType) {
                                        case InternalAlarmType.IoExpanderStatus:
                                            cardAccessTranslator = new ThirdPartyDeviceEventTranslator(controllerOffset, systemId, timeZoneConfiguration);
                                            break;
                                        case InternalAlarmType.AlarmSet:
                                            cardAccessTranslator = new DeviceEventTranslator(controllerOffset, systemId, timeZoneConfiguration);
                                            break;
                                        default:
                                            cardAccessTranslator = new IODeviceEventTranslator(controllerOffset, systemId, timeZoneConfiguration);
                                            break;
                                    }
                                    break;
                                // Keypad alarms go to the keypad translator except an extended
                                // information report, which goes to the general device translator.
                                case SolroviaDeviceType.Keypad:
                                    if(internalAlarm.AlarmType == InternalAlarmType.InitiateExtendedInformationReport) 
                                        cardAccessTranslator = new DeviceEventTranslator(controllerOffset, systemId, timeZoneConfiguration);
                                    else cardAccessTranslator = new KeypadEventTranslator(controllerOffset, systemId, timeZoneConfiguration);
                                    break;
                                case SolroviaDeviceType.CameraSwitcher:
                                    cardAccessTranslator = new ThirdPartyDeviceEventTranslator(controllerOffset, systemId, timeZoneConfiguration);
                                    break;
                                // Cameras and identity stations share the camera event translator.
                                case SolroviaDeviceType.Camera:
                                case SolroviaDeviceType.IdentityStation:
                                    cardAccessTranslator = new CameraEventTranslator(controllerOffset, systemId, timeZoneConfiguration);
                                    break;
                                // Embedded site controllers are routed to the general device
                                // translator.
                                case SolroviaDeviceType.EmbeddedSiteController:   // 0x1B - 27
                                    cardAccessTranslator = new DeviceEventTranslator(controllerOffset, systemId, timeZoneConfiguration);
                                    break;
                                case SolroviaDeviceType.Reminder: //TIMER - 24 0x18
                                case SolroviaDeviceType.IndoorPositioning: // ILP - 44 0x2C
                                    cardAccessTranslator = new ControllerEventTranslator(controllerOffset, systemId, timeZoneConfiguration);
                                    break;
                                case SolroviaDeviceType.Output: // OUT - 25 0x19
                                    cardAccessTranslator = new OutputEventTranslator(controllerOffset, systemId, timeZoneConfiguration);
                                    break;
                                // All four LPR device types are handled by the port event
                                // translator.
                                case SolroviaDeviceType.LprEvent:  // 35 0x23
                                case SolroviaDeviceType.LprSerial: // 51 0x33
                                case SolroviaDeviceType.LprCctvSerial: // 52 0x34
                                case SolroviaDeviceType.LprSerialAlarmMessageType: // 69 0x45
                                    cardAccessTranslator = new PortEventTranslator(controllerOffset, systemId, timeZoneConfiguration);
                                    break;
                                // For UPort devices, controller mode and preset diagnostic mode
                                // alarms go to the device translator; every other alarm goes to
                                // the port translator.
                                case SolroviaDeviceType.UPort: //20 0x14
                                    switch(internalAlarm.AlarmType) {
                                        case InternalAlarmType.ControllerMode:
                                        case InternalAlarmType.PresetDiagnosticMode: 
                                            cardAccessTranslator = new DeviceEventTranslator(controllerOffset, systemId, timeZoneConfiguration);
                                            break;
                                        default:
                                            cardAccessTranslator = new PortEventTranslator(controllerOffset, systemId, timeZoneConfiguration);
                                            break;
                                    }
                                    break;
                                // Internal alarms from EmbeddedCCU devices go to the power supply
                                // translator.
                                case SolroviaDeviceType.EmbeddedCCU: // 77
                                    cardAccessTranslator = new PowerSupplyEventTranslator(controllerOffset, systemId, timeZoneConfiguration);
                                    break;
                                // This long set of device types always maps to the third-party
                                // device translator, whatever the alarm type.
                                case SolroviaDeviceType.ThirdPartyDevice:
                                case SolroviaDeviceType.ThirdPartyDeviceBinaryMessage:
                                case SolroviaDeviceType.CameraSerialChannel:
                                case SolroviaDeviceType.ReservedForThirdPartyEvents:
                                case SolroviaDeviceType.ThirdPartyDeviceMessage:
                                case SolroviaDeviceType.Alarm:
                                case SolroviaDeviceType.Leakage:
                                case SolroviaDeviceType.AudioMonitoring:
                                case SolroviaDeviceType.DigitalAlarmTransmitter:
                                case SolroviaDeviceType.ElectronicLockSystem:
                                case SolroviaDeviceType.AvaloqueDoor:
                                case SolroviaDeviceType.AlarmNumber:
                                case SolroviaDeviceType.CctvControl:
                                case SolroviaDeviceType.LiftNumber:
                                case SolroviaDeviceType.MiscellaneousNumber:
                                case SolroviaDeviceType.CustomerEquipment:
                                case SolroviaDeviceType.Picture:
                                case SolroviaDeviceType.NonSpecificMessage:
                                case SolroviaDeviceType.CpuMessage:
                                case SolroviaDeviceType.WeatherSensor:
                                case SolroviaDeviceType.GuardTour:
                                case SolroviaDeviceType.XYZBurkertGlobal:
                                case SolroviaDeviceType.XYZPrepaidGas:
                                case SolroviaDeviceType.XYZPrepaidElectric:
                                case SolroviaDeviceType.XYZPrepaidWater:
                                case SolroviaDeviceType.GlassbreakSensor:
                                case SolroviaDeviceType.ScreenPlayGateStatus:
                                case SolroviaDeviceType.Weather:
                                case SolroviaDeviceType.WorkStation:
                                case SolroviaDeviceType.CcuDataUploadStatus:
                                case SolroviaDeviceType.XYZLandis:
                                case SolroviaDeviceType.OneWireAddress:
                                case SolroviaDeviceType.ScreenPlayPoll:
                                case SolroviaDeviceType.ScreenPlayNotification:
                                case SolroviaDeviceType.OptimalTaskStatus:
                                case SolroviaDeviceType.Prepayment:
                                    cardAccessTranslator = new ThirdPartyDeviceEventTranslator(controllerOffset, systemId, timeZoneConfiguration);
                                    break;
                                // For RTU devices, network maintenance mode and line voltage
                                // failure go to the controller translator; every other RTU alarm
                                // is treated as third-party.
                                case SolroviaDeviceType.RTU:
                                    switch(internalAlarm.AlarmType) {
                                        case InternalAlarmType.NetworkMaintenanceMode:
                                        case InternalAlarmType.RtuLineVoltageFail:
                                            cardAccessTranslator = new ControllerEventTranslator(controllerOffset, systemId, timeZoneConfiguration);
                                            break;
                                        default:
                                            cardAccessTranslator = new ThirdPartyDeviceEventTranslator(controllerOffset, systemId, timeZoneConfiguration);
                                            break;
                                    }
                                    break;
                                // Elevator and ElevatorController use almost the same table. The
                                // difference is that LineCardAddressChange goes to the elevator
                                // translator here but to the elevator controller translator in the
                                // next case.
                                case SolroviaDeviceType.Elevator:
                                    switch(internalAlarm.AlarmType) {
                                        case InternalAlarmType.LineCardAddressChange:
                                        case InternalAlarmType.OutputA:
                                        case InternalAlarmType.InitiateExtendedInformationReport:
                                        case InternalAlarmType.OutputB:
                                        case InternalAlarmType.QuietControlCaution:
                                        case InternalAlarmType.NightDriverStatus:
                                        case InternalAlarmType.TimerBroken:
                                            cardAccessTranslator = new ElevatorEventTranslator(controllerOffset, systemId, timeZoneConfiguration);
                                            break;
                                        case InternalAlarmType.FloorStatus:
                                        case InternalAlarmType.FloorEvent:
                                            cardAccessTranslator = new FloorEventTranslator(controllerOffset, systemId, timeZoneConfiguration);
                                            break;
                                        default:
                                            cardAccessTranslator = new ElevatorControllerEventTranslator(controllerOffset, systemId, timeZoneConfiguration);
                                            break;
                                    }
                                    break;
                                // For example, a FloorEvent alarm from an elevator controller goes
                                // to the floor translator, and a LineCardAddressChange from one
                                // falls to the elevator controller translator.
                                case SolroviaDeviceType.ElevatorController:
                                    switch(internalAlarm.AlarmType) {
                                        case InternalAlarmType.OutputA:
                                        case InternalAlarmType.InitiateExtendedInformationReport:
                                        case InternalAlarmType.OutputB:
                                        case InternalAlarmType.QuietControlCaution:
                                        case InternalAlarmType.NightDriverStatus:
                                        case InternalAlarmType.TimerBroken:
                                            cardAccessTranslator = new ElevatorEventTranslator(controllerOffset, systemId, timeZoneConfiguration);
                                            break;
                                        case InternalAlarmType.FloorStatus:
                                        case InternalAlarmType.FloorEvent:
                                            cardAccessTranslator = new FloorEventTranslator(controllerOffset, systemId, timeZoneConfiguration);
                                            break;
                                        default:
                                            cardAccessTranslator = new ElevatorControllerEventTranslator(controllerOffset, systemId, timeZoneConfiguration);
                                            break;
                                    }
                                    break;
                                // Vault devices always use the vault event translator, whatever
                                // the alarm type.
                                case SolroviaDeviceType.Vault:
                                    cardAccessTranslator = new VaultEventTranslator(controllerOffset, systemId, timeZoneConfiguration);
                                    break;
                                // For vault controllers, only a line-card address change goes to
                                // the vault controller translator; everything else goes to the
                                // vault event translator.
                                case SolroviaDeviceType.VaultController:
                                    switch(internalAlarm.AlarmType) {
                                        case InternalAlarmType.LineCardAddressChange:
                                            cardAccessTranslator = new VaultControllerEventTranslator(controllerOffset, systemId, timeZoneConfiguration);
                                            break;
                                        default:
                                            cardAccessTranslator = new VaultEventTranslator(controllerOffset, systemId, timeZoneConfiguration);
                                            break;
                                    }
                                    break;
                                // The GMS translator is built without the controller offset,
                                // unlike most translators in this switch.
                                case SolroviaDeviceType.GMS:
                                    cardAccessTranslator = new GmsEventTranslator(systemId, timeZoneConfiguration);
                                    break;
                                // Internal alarms from EmbeddedPortControllerCCU devices go to the
                                // elevator controller translator.
                                case SolroviaDeviceType.EmbeddedPortControllerCCU:
                                    cardAccessTranslator = new ElevatorControllerEventTranslator(controllerOffset, systemId, timeZoneConfiguration);
                                    break;
                                // Counter devices map directly to the counter translator.
                                case SolroviaDeviceType.CounterDevice: // 70 0x46
                                    cardAccessTranslator = new CounterEventTranslator(controllerOffset, systemId, timeZoneConfiguration);
                                    break;
                                // Trigger devices are handled by the output event translator, not
                                // a trigger-specific one.
                                case SolroviaDeviceType.Trigger: // 11 0x0B
                                    cardAccessTranslator = new OutputEventTranslator(controllerOffset, systemId, timeZoneConfiguration);
                                    break;
                                // Group devices are handled by the area event translator.
                                case SolroviaDeviceType.Group:
                                    cardAccessTranslator = new AreaEventTranslator(controllerOffset, systemId, timeZoneConfiguration);
                                    break;
                            }
                        }
                        break;
                    // Card access alarms need a CardAccessAlarmEvent payload. The status is
                    // checked first, and only statuses not named below fall through to routing by
                    // access point type.
                    case ZendenexFunctionCode.CardAccessAlarm:
                        CardAccessAlarmEvent cardAccess = payload as CardAccessAlarmEvent;
                        if(cardAccess != null) {
                            switch(cardAccess.Status) {
                                // Special cases for keypad events.
                                case CardAccessStatusType.InvalidFacilityCode:
                                    // An invalid facility code goes to the reader translator, not
                                    // to the door or elevator translators.
                                    cardAccessTranslator = new ReaderEventTranslator(controllerOffset, systemId, timeZoneConfiguration);
                                    break;
                                // Special cases for System Maintenance messages.
                                case CardAccessStatusType.BroadcastAccessStateResponse:
                                case CardAccessStatusType.SetSpecialDay:
                                case CardAccessStatusType.SetNoCodeWarning:
                                case CardAccessStatusType.SetNoResponseWarning:
                                case CardAccessStatusType.SetLandlinesFail:
                                    // The five system maintenance statuses go to the controller
                                    // translator whatever the access point type.
                                    cardAccessTranslator = new ControllerEventTranslator(controllerOffset, systemId, timeZoneConfiguration);
                                    break;
                                default:
                                    // For every other status, elevator access points use the
                                    // elevator translator and all other access point types use the
                                    // door translator.
                                    switch(cardAccess.AccessPointType) {
                                        case CardAccessPointType.Elevator:
                                            cardAccessTranslator = new ElevatorEventTranslator(controllerOffset, systemId, timeZoneConfiguration);
                                            break;
                                        default:
                                            cardAccessTranslator = new DoorEventTranslator(controllerOffset, systemId, timeZoneConfiguration);
                                            break;
                                    }
                                    break;
                            }
                        }
                        break;
                    // Both fallback status codes go to the controller translator without looking
                    // at the payload type.
                    case ZendenexFunctionCode.FallbackOnStatusRtu:
                    case ZendenexFunctionCode.FallbackOnStatusNetwork:
                        cardAccessTranslator = new ControllerEventTranslator(controllerOffset, systemId, timeZoneConfiguration);
                        break;
                    // Service status needs an IZendenexStatusReport payload. Unlike the internal
                    // alarm routing, this switch has a default branch, so every status report that
                    // parses gets a translator.
                    case ZendenexFunctionCode.ServiceStatusRtu:
                        IZendenexStatusReport statusPayload = payload as IZendenexStatusReport;
                        if(statusPayload != null) {
                            switch(statusPayload.DeviceType) {
                                // These device types always map to the third-party device
                                // translator for service status, whatever the status type.
                                case SolroviaDeviceType.ThirdPartyDeviceMessage:
                                case SolroviaDeviceType.CameraSwitcher:
                                case SolroviaDeviceType.Alarm:
                                case SolroviaDeviceType.Leakage:
                                case SolroviaDeviceType.AudioMonitoring:
                                case SolroviaDeviceType.DigitalAlarmTransmitter:
                                case SolroviaDeviceType.ServiceStatusMessage:
                                case SolroviaDeviceType.ElectronicLockSystem:
                                case SolroviaDeviceType.GuardTour:
                                case SolroviaDeviceType.StatusAndMessage:
                                case SolroviaDeviceType.Weather:
                                case SolroviaDeviceType.WorkStation:
                                case SolroviaDeviceType.XYZLandis:
                                case SolroviaDeviceType.GSMModem:
                                case SolroviaDeviceType.Prepayment:
                                    cardAccessTranslator = new ThirdPartyDeviceEventTranslator(controllerOffset, systemId, timeZoneConfiguration);
                                    break;
                                // For RTU status, only line voltage failure goes to the controller
                                // translator; every other status goes to the third-party
                                // translator.
                                case SolroviaDeviceType.RTU:
                                    switch(statusPayload.StatusType) {
                                        case RtuStatusType.RtuLineVoltageFail:
                                            cardAccessTranslator = new ControllerEventTranslator(controllerOffset, systemId, timeZoneConfiguration);
                                            break;
                                        default:
                                            cardAccessTranslator = new ThirdPartyDeviceEventTranslator(controllerOffset, systemId, timeZoneConfiguration);
                                            break;
                                    }
                                    break;
                                // Controller status is split by status type. Camera status goes to
                                // the camera translator, the third-party statuses to the
                                // third-party translator, and area and trigger statuses to the
                                // area translator. Two statuses go to the device translator, and
                                // the rest to the controller translator.
                                case SolroviaDeviceType.Controller:
                                    switch(statusPayload.StatusType) {
                                        case RtuStatusType.CameraStatus:
                                            cardAccessTranslator = new CameraEventTranslator(controllerOffset, systemId, timeZoneConfiguration);
                                            break;
                                        case RtuStatusType.ThirdPartyAlarm:
                                        case RtuStatusType.ThirdPartyRestore:
                                        case RtuStatusType.ThirdPartyFault:
                                        case RtuStatusType.ThirdPartyFaultRestore:
                                        case RtuStatusType.ThirdPartyTamper:
                                        case RtuStatusType.ThirdPartyTamperRestore:
                                        case RtuStatusType.ThirdPartyInput1:
                                        case RtuStatusType.ThirdPartyInput2:
                                        case RtuStatusType.ThirdPartyInput3:
                                        case RtuStatusType.ThirdPartyInput4:
                                        case RtuStatusType.ThirdPartyInput5:
                                        case RtuStatusType.ThirdPartyInput6:
                                        case RtuStatusType.ThirdPartyInput7:
                                        case RtuStatusType.ThirdPartyInput8:
                                        case RtuStatusType.ThirdPartyInput9:
                                        case RtuStatusType.ThirdPartyInput10:
                                        case RtuStatusType.ThirdPartyInput11:
                                        case RtuStatusType.ThirdPartyInput12:
                                        case RtuStatusType.ThirdPartyInput13:
                                        case RtuStatusType.ThirdPartyInput14:
                                        case RtuStatusType.ThirdPartyMessage:
                                        case RtuStatusType.ThirdPartyStatus:
                                        case RtuStatusType.ThirdPartyDataReport:
                                            cardAccessTranslator = new ThirdPartyDeviceEventTranslator(controllerOffset, systemId, timeZoneConfiguration);
                                            break;
                                        case RtuStatusType.AlarmSet:
                                        case RtuStatusType.MaintenancePanelOpen:
                                        case RtuStatusType.AreaStateChangeToTriggered:
                                        case RtuStatusType.TriggerFromTimer:
                                        case RtuStatusType.TriggerFromOutput:
                                            cardAccessTranslator = new AreaEventTranslator(controllerOffset, systemId, timeZoneConfiguration);
                                            break;
                                        // Area state reports also go to the area translator, the
                                        // same result as the group of statuses above.
                                        case RtuStatusType.AreaStateReport:
                                            cardAccessTranslator = new AreaEventTranslator(controllerOffset, systemId, timeZoneConfiguration);
                                            break;
                                        case RtuStatusType.TransientInputMask:
                                        case RtuStatusType.ScrdLoadChanged:
                                            cardAccessTranslator = new DeviceEventTranslator(controllerOffset, systemId, timeZoneConfiguration);
                                            break;
                                        default:
                                            cardAccessTranslator = new ControllerEventTranslator(controllerOffset, systemId, timeZoneConfiguration);
                                            break;
                                    }
                                    break;
                                // For keypads, the Keypad status goes to the controller
                                // translator, AlarmSet to the area translator, and all others to
                                // the keypad translator.
                                case SolroviaDeviceType.Keypad:
                                    switch(statusPayload.StatusType) {
                                        case RtuStatusType.Keypad:
                                            cardAccessTranslator = new ControllerEventTranslator(controllerOffset, systemId, timeZoneConfiguration);
                                            break;
                                        case RtuStatusType.AlarmSet:
                                            cardAccessTranslator = new AreaEventTranslator(controllerOffset, systemId, timeZoneConfiguration);
                                            break;
                                        default:
                                            cardAccessTranslator = new KeypadEventTranslator(controllerOffset, systemId, timeZoneConfiguration);
                                            break;
                                    }
                                    break;
                                // Camera serial channels, cameras and identity stations share the
                                // camera translator for status reports.
                                case SolroviaDeviceType.CameraSerialChannel:
                                case SolroviaDeviceType.Camera:
                                case SolroviaDeviceType.IdentityStation:
                                    cardAccessTranslator = new CameraEventTranslator(controllerOffset, systemId, timeZoneConfiguration);
                                    break;
                                // For UPort and the three LPR types, line-card add results,
                                // address failures and the modem ring-detect request go to the
                                // controller translator; other statuses go to the port translator.
                                case SolroviaDeviceType.UPort:
                                case SolroviaDeviceType.LprSerial:
                                case SolroviaDeviceType.LprCctvSerial:
                                case SolroviaDeviceType.LprSerialAlarmMessageType:
                                    switch(statusPayload.StatusType) {
                                        case RtuStatusType.LineCardAddResult:
                                        case RtuStatusType.LineCardAddressFail:
                                        case RtuStatusType.ModemRingDetectLatchSendDataRequest:
                                            cardAccessTranslator = new ControllerEventTranslator(controllerOffset, systemId, timeZoneConfiguration);
                                            break;
                                        default:
                                            cardAccessTranslator = new PortEventTranslator(controllerOffset, systemId, timeZoneConfiguration);
                                            break;
                                    }
                                    break;
                                // EmbeddedCCU status reports go to the power supply translator.
                                case SolroviaDeviceType.EmbeddedCCU:
                                    cardAccessTranslator = new PowerSupplyEventTranslator(controllerOffset, systemId, timeZoneConfiguration);
                                    break;
                                // Elevator status always goes to the elevator translator; the
                                // alarm-type split used for internal alarms does not apply here.
                                case SolroviaDeviceType.Elevator:
                                    cardAccessTranslator = new ElevatorEventTranslator(controllerOffset, systemId, timeZoneConfiguration);
                                    break;
                                case SolroviaDeviceType.ElevatorController:
                                    cardAccessTranslator = new ElevatorControllerEventTranslator(controllerOffset, systemId, timeZoneConfiguration);
                                    break;
                                // Trigger devices again go to the output event translator.
                                case SolroviaDeviceType.Trigger:
                                    cardAccessTranslator = new OutputEventTranslator(controllerOffset, systemId, timeZoneConfiguration);
                                    break;
                                // GMS status goes to the GMS translator, which is built without an
                                // offset, except the modem ring-detect request, which goes to the
                                // controller translator.
                                case SolroviaDeviceType.GMS:
                                    switch(statusPayload.StatusType) {
                                        case RtuStatusType.ModemRingDetectLatchSendDataRequest:
                                            cardAccessTranslator = new ControllerEventTranslator(controllerOffset, systemId, timeZoneConfiguration);
                                            break;
                                        default:
                                            cardAccessTranslator = new GmsEventTranslator(systemId, timeZoneConfiguration);
                                            break;
                                    }
                                    break;
                                // For card readers, only the access point status and card type
                                // restriction failure goes to the door translator; other statuses
                                // go to the reader translator.
                                case SolroviaDeviceType.CardReader:
                                    switch(statusPayload.StatusType) {
                                        case RtuStatusType.CardAccessPointStatusAndCardTypeRestrictionFail:
                                            cardAccessTranslator = new DoorEventTranslator(controllerOffset, systemId, timeZoneConfiguration);
                                            break;
                                        default:
                                            cardAccessTranslator = new ReaderEventTranslator(controllerOffset, systemId, timeZoneConfiguration);
                                            break;
                                    }
                                    break;
                                // Door controller status always uses the door controller
                                // translator.
                                case SolroviaDeviceType.DoorController:
                                    cardAccessTranslator = new DoorControllerEventTranslator(controllerOffset, systemId, timeZoneConfiguration);
                                    break;
                                // Doors and turnstiles share the door translator for status
                                // reports.
                                case SolroviaDeviceType.Door:
                                case SolroviaDeviceType.Turnstile:
                                    cardAccessTranslator = new DoorEventTranslator(controllerOffset, systemId, timeZoneConfiguration);
                                    break;
                                // Counter device status goes to the counter translator.
                                case SolroviaDeviceType.CounterDevice:
                                    cardAccessTranslator = new CounterEventTranslator(controllerOffset, systemId, timeZoneConfiguration);
                                    break;
                                // For IO devices, the IO expander type goes to the third-party
                                // translator and the grid address problem to the device
                                // translator; others go to the IO device translator.
                                case SolroviaDeviceType.IODevice:
                                    switch(statusPayload.StatusType) {
                                        case RtuStatusType.IoExpanderType:
                                            cardAccessTranslator = new ThirdPartyDeviceEventTranslator(controllerOffset, systemId, timeZoneConfiguration);
                                            break;
                                        case RtuStatusType.MechanicalGridsProblemWithGridAddress:
                                            cardAccessTranslator = new DeviceEventTranslator(controllerOffset, systemId, timeZoneConfiguration);
                                            break;
                                        default:
                                            cardAccessTranslator = new IODeviceEventTranslator(controllerOffset, systemId, timeZoneConfiguration);
                                            break;
                                    }
                                    break;
                                // Vault and vault controller share one table. The five listed
                                // statuses go to the vault controller translator, and all others
                                // to the vault event translator.
                                case SolroviaDeviceType.Vault:
                                case SolroviaDeviceType.VaultController:
                                    switch(statusPayload.StatusType) {
                                        case RtuStatusType.TlRestartedMaintenanceModeAlarmSet:
                                        case RtuStatusType.DataNoUpdateFromSm800:
                                        case RtuStatusType.DataNoUpdateFromUplink:
                                        case RtuStatusType.OutputReport:
                                        case RtuStatusType.MechanicalGridsProblemWithGridAddress:
                                            cardAccessTranslator = new VaultControllerEventTranslator(controllerOffset, systemId, timeZoneConfiguration);
                                            break;
                                        default:
                                            cardAccessTranslator = new VaultEventTranslator(controllerOffset, systemId, timeZoneConfiguration);
                                            break;
                                    }
                                    break;
                                // Power supply status always uses the IO device translator. The
                                // internal alarm routing above splits power supplies by alarm type
                                // instead.
                                case SolroviaDeviceType.PowerSupply:
                                    cardAccessTranslator = new IODeviceEventTranslator(controllerOffset, systemId, timeZoneConfiguration);
                                    break;
                                // Any device type not listed still gets the controller translator,
                                // so a parsed status report never lacks a translator.
                                default:
                                    cardAccessTranslator = new ControllerEventTranslator(controllerOffset, systemId, timeZoneConfiguration);
                                    break;
                            }
                        }
                        break;
                    // Fallback messages need a NetworkAlarmMessage payload. The route is then
                    // chosen from the element type in the frame header, not from the payload,
                    // except for network elements and ports.
                    case ZendenexFunctionCode.FallbackOnMessageRtu:
                    case ZendenexFunctionCode.FallbackOnMessageNetwork:
                        NetworkAlarmMessage networkAlarm = payload as NetworkAlarmMessage;
                        if(networkAlarm != null) {
                            switch(solroviaMessage.ElementType) {
                                case NetworkElementType.Driver: // Digital receiver.
                                    cardAccessTranslator = new DigitalReceiverEventTranslator(systemId, timeZoneConfiguration);
                                    break;
                                case NetworkElementType.ThirdPartyApplication:
                                    cardAccessTranslator = new ThirdPartyApplicationEventTranslator(controllerOffset, systemId, timeZoneConfiguration);
                                    break;
                                // Network elements and ports are routed by the alarm's device
                                // type. For example, a GMS device type goes to the GMS translator
                                // and an unlisted type to the base station translator.
                                case NetworkElementType.NetworkElement:
                                case NetworkElementType.NetworkPort:
                                    switch(networkAlarm.DeviceType) {
                                        case CpuCardPortDeviceType.GMS:
                                            cardAccessTranslator = new GmsEventTranslator(systemId, timeZoneConfiguration);
                                            break;
                                        case CpuCardPortDeviceType.Driver:
                                            cardAccessTranslator = new DigitalReceiverEventTranslator(systemId, timeZoneConfiguration);
                                            break;
                                        case CpuCardPortDeviceType.ThirdPartyApplication:
                                            cardAccessTranslator = new ThirdPartyApplicationEventTranslator(controllerOffset, systemId, timeZoneConfiguration);
                                            break;
                                        // CcuHl20Alarm is listed together with default, so it goes
                                        // to the base station translator like any unlisted device
                                        // type.
                                        case CpuCardPortDeviceType.CcuHl20Alarm:
                                        default:
                                            cardAccessTranslator = new BaseStationEventTranslator(systemId, timeZoneConfiguration);
                                            break;
                                    }
                                    break;
                                default:
                                    // Element types other than driver, third-party application,
                                    // network element or network port go to the base station
                                    // translator.
                                    cardAccessTranslator = new BaseStationEventTranslator(systemId, timeZoneConfiguration);
                                    break;
                            }
                        }
                        break;
                    // Computer status reports always go to the base station event translator,
                    // without checking the payload type.
                    case ZendenexFunctionCode.ComputerStatusReport:
                        cardAccessTranslator = new BaseStationEventTranslator(systemId, timeZoneConfiguration);
                        break;
                    // Man number reports need a ManNumberReportEvent payload. The third-party mode
                    // flag chooses between the third-party and area translators.
                    case ZendenexFunctionCode.ManNumberReport:
                        ManNumberReportEvent manNumberReport = payload as ManNumberReportEvent;
                        if(manNumberReport != null) {
                            if(manNumberReport.IsThirdPartyModeType) {
                                cardAccessTranslator = new ThirdPartyDeviceEventTranslator(controllerOffset, systemId, timeZoneConfiguration);
                            }
                            else cardAccessTranslator = new AreaEventTranslator(controllerOffset, systemId, timeZoneConfiguration);
                        }
                        break;
                    // Packet error reports from a remote computer go to the base station event
                    // translator.
                    case ZendenexFunctionCode.RemoteComputerStatusReportPacketError:
                        cardAccessTranslator = new BaseStationEventTranslator(systemId, timeZoneConfiguration);
                        break;
                    // Reminder reports need an RtuAlarmReminderReportEvent payload. Only a
                    // third-party device message type goes to the third-party translator; every
                    // other device type goes to the controller translator.
                    case ZendenexFunctionCode.RtuAlarmReminderReport:
                        RtuAlarmReminderReportEvent remindersReport = payload as RtuAlarmReminderReportEvent;
                        if(remindersReport != null) {
                            if(remindersReport.DeviceType == SolroviaDeviceType.ThirdPartyDeviceMessage)
                                cardAccessTranslator = new ThirdPartyDeviceEventTranslator(controllerOffset, systemId, timeZoneConfiguration);
                            else cardAccessTranslator = new ControllerEventTranslator(controllerOffset, systemId, timeZoneConfiguration);
                        }
                        break;
                    // System commands need a SystemCommand payload; any other payload leaves the
                    // translator null. From here on, translators are command translators, which
                    // take the port map instead of the time zones.
                    case ZendenexFunctionCode.SystemCommand:
                        SystemCommand command = payload as SystemCommand;
                        if(command == null) break;
                        switch(command.Command) {
                            // Commands that are not specific to an object type, but to the message type
                            case SystemCommandType.SetAreaState:
                            case SystemCommandType.AcceptAreaAlarm:
                            case SystemCommandType.AcceptAreaTamper:
                            case SystemCommandType.RestoreArea:
                            case SystemCommandType.AreaStateAndFlags:
                            case SystemCommandType.Diary:
                                cardAccessTranslator = new AreaCommandTranslator(controllerOffset, systemId, sourcePortMapping);
                                break;
                            // The three output mask commands go to the port command translator.
                            case SystemCommandType.SetDynamicOutputMask:
                            case SystemCommandType.MaskDynamicOutput:
                            case SystemCommandType.UnmaskOutput:
                                cardAccessTranslator = new PortCommandTranslator(controllerOffset, systemId, sourcePortMapping);
                                break;
                            case SystemCommandType.ReportInput:
                                cardAccessTranslator = new InputCommandTranslator(controllerOffset, systemId, sourcePortMapping);
                                break;
                            // A status request goes to the controller command translator.
                            case SystemCommandType.RequestStatus:
                                cardAccessTranslator = new ControllerCommandTranslator(controllerOffset, systemId, sourcePortMapping);
                                break;
                            case SystemCommandType.AccessControl:
                                // Access control commands are cast to AccessControlCommand to read
                                // their sub-type. Reader, area, elevator and controller sub-types
                                // are listed, and any other sub-type goes to the door command
                                // translator.
                                switch(((AccessControlCommand)command).AccessControlCommandType) {
                                    case AccessControlCommandType.OneTimeUnlock:
                                    case AccessControlCommandType.DoorLatched:
                                    case AccessControlCommandType.ExtendedLockStart:
                                    case AccessControlCommandType.ExtendedLockEnd:
                                    case AccessControlCommandType.CardAccessPointOut:
                                    case AccessControlCommandType.CardAccessPointMask:
                                    case AccessControlCommandType.CardAccessPointUnmask:
                                    case AccessControlCommandType.CardAccessPointUnlockDoor:
                                    case AccessControlCommandType.CardAccessPointUnlockDisarm:
                                    case AccessControlCommandType.CardAccessPointDisarm:
                                    case AccessControlCommandType.ReportAccessPointStatus:
                                    case AccessControlCommandType.RequestEligibilityStatus:
                                        cardAccessTranslator = new ReaderCommandTranslator(controllerOffset, systemId, sourcePortMapping);
                                        break;
                                    case AccessControlCommandType.ReportAreaState:
                                    case AccessControlCommandType.ReportAreaStateExtended:
                                    case AccessControlCommandType.CardAccessPointDisableArea:
                                        cardAccessTranslator = new AreaCommandTranslator(controllerOffset, systemId, sourcePortMapping);
                                        break;
                                    case AccessControlCommandType.ElevatorSecurity:
                                    case AccessControlCommandType.ElevatorAccessLevel:
                                    case AccessControlCommandType.CardAccessPointClassChange:
                                    case AccessControlCommandType.ReportElevatorState:
                                    case AccessControlCommandType.ElevatorSecurityExtended:
                                    case AccessControlCommandType.ReportElevatorStateExtended:
                                        cardAccessTranslator = new ElevatorCommandTranslator(controllerOffset, systemId, sourcePortMapping);
                                        break;
                                    case AccessControlCommandType.CardAccessPointRequestStatus:
                                    case AccessControlCommandType.Undefined:
                                        cardAccessTranslator = new ControllerCommandTranslator(controllerOffset, systemId, sourcePortMapping);
                                        break;
                                    default:
                                        cardAccessTranslator = new DoorCommandTranslator(controllerOffset, systemId, sourcePortMapping);
                                        break;
                                }
                                break;
                            // These controller-level commands, from protocol settings through time
                            // and reset, go to the controller command translator.
                            case SystemCommandType.ProtocolSettings:
                            case SystemCommandType.RelayOperatedOutput:
                            case SystemCommandType.AudioVisual:
                            case SystemCommandType.AlarmConfirmationStatus:
                            case SystemCommandType.PhoneLineStatus:
                            case SystemCommandType.IoExpanderLicenceStatus:
                            case SystemCommandType.ControllerUpgrade:
                            case SystemCommandType.IoExpanderDigitalStatus:
                            case SystemCommandType.IoExpanderAnalogueStatus:
                            case SystemCommandType.IoExpanderAnalogueThreshold:
                            case SystemCommandType.IoExpanderOutput:
                            case SystemCommandType.BarrierGateRemote:
                            case SystemCommandType.Time:
                            case SystemCommandType.Reset:
                                cardAccessTranslator = new ControllerCommandTranslator(controllerOffset, systemId, sourcePortMapping);
                                break;
                            // Barrier controller commands and the types in the empty case below
                            // get no translator here, so they are handled by the category
                            // fallback.
                            case SystemCommandType.BarrierController:
                                break;
                            // Vault timer commands go to the vault command translator.
                            case SystemCommandType.VaultTimer:
                                cardAccessTranslator = new VaultCommandTranslator(controllerOffset, systemId, sourcePortMapping);
                                break;
                            // Both keypad command types go to the keypad command translator.
                            case SystemCommandType.Keypad:
                            case SystemCommandType.ConfirmKeypadControl:
                                cardAccessTranslator = new KeypadCommandTranslator(controllerOffset, systemId, sourcePortMapping);
                                break;
                            // Power supply control goes to the power supply command translator.
                            case SystemCommandType.PowerSupplyControl:
                                cardAccessTranslator = new PowerSupplyCommandTranslator(controllerOffset, systemId, sourcePortMapping);
                                break;
                            // SDI IO expander control goes to the IO device command translator.
                            case SystemCommandType.SdiIoExpanderControl:
                                cardAccessTranslator = new IODeviceCommandTranslator(controllerOffset, systemId, sourcePortMapping);
                                break;
                            case SystemCommandType.SendDataCommand:
                            case SystemCommandType.ControlKeypadCaptionAndSegment:
                            case SystemCommandType.BeepKeypad:
                            case SystemCommandType.SwitchAudioChannel:
                            case SystemCommandType.SayMessage:
                            case SystemCommandType.RequestAlarmEvent:
                                break;
                        }
                        break;
                    // Both non-interrupt output isolate and normalise codes go to the input
                    // command translator.
                    case ZendenexFunctionCode.IsolateOutputNonInt:
                    case ZendenexFunctionCode.NormaliseOutputNonInt:
                        cardAccessTranslator = new InputCommandTranslator(controllerOffset, systemId, sourcePortMapping);
                        break;
                    case ZendenexFunctionCode.IsolateDevice:
                    case ZendenexFunctionCode.NormaliseDevice:
                        // If the payload is not an IsolateDeviceCommand, the device type defaults
                        // to Controller, so the controller command translator is used.
                        SolroviaDeviceType deviceType = SolroviaDeviceType.Controller;
                        // For example, an IsolateDeviceCommand for a vault controller reaches the
                        // vault controller command translator. The same function code with any
                        // other payload type reaches the controller command translator.
                        IsolateDeviceCommand outputCommand = payload as IsolateDeviceCommand;
                        if(outputCommand != null) {
                            deviceType = outputCommand.DeviceType;
                        }
                        switch(deviceType) {
                            case SolroviaDeviceType.Keypad:
                                cardAccessTranslator = new KeypadCommandTranslator(controllerOffset, systemId, sourcePortMapping);
                                break;
                            case SolroviaDeviceType.IODevice:
                            case SolroviaDeviceType.PowerSupply:
                                cardAccessTranslator = new IODeviceCommandTranslator(controllerOffset, systemId, sourcePortMapping);
                                break;
                            case SolroviaDeviceType.Door:
                            case SolroviaDeviceType.LineCard8:
                                cardAccessTranslator = new DoorCommandTranslator(controllerOffset, systemId, sourcePortMapping);
                                break;
                            case SolroviaDeviceType.DoorController:
                                cardAccessTranslator = new DoorControllerCommandTranslator(controllerOffset, systemId, sourcePortMapping);
                                break;
                            case SolroviaDeviceType.CardReader:
                                cardAccessTranslator = new ReaderCommandTranslator(controllerOffset, systemId, sourcePortMapping);
                                break;
                            case SolroviaDeviceType.EmbeddedCCU:
                                cardAccessTranslator = new PowerSupplyCommandTranslator(controllerOffset, systemId, sourcePortMapping);
                                break;
                            case SolroviaDeviceType.Vault:
                                cardAccessTranslator = new VaultCommandTranslator(controllerOffset, systemId, sourcePortMapping);
                                break;
                            case SolroviaDeviceType.VaultController:
                                cardAccessTranslator = new VaultControllerCommandTranslator(controllerOffset, systemId, sourcePortMapping);
                                break;
                            case SolroviaDeviceType.UPort:
                                cardAccessTranslator = new PortCommandTranslator(controllerOffset, systemId, sourcePortMapping);
                                break;
                            case SolroviaDeviceType.ElevatorController:
                                cardAccessTranslator = new ElevatorControllerCommandTranslator(controllerOffset, systemId, sourcePortMapping);
                                break;
                            default:
                                cardAccessTranslator = new ControllerCommandTranslator(controllerOffset, systemId, sourcePortMapping);
                                break;
                        }
                        break;
                    // These function codes always go to the controller command translator, without
                    // reading the payload.
                    case ZendenexFunctionCode.SwitchOutputOffDynamic:
                    case ZendenexFunctionCode.DisableFlowRtu:
                    case ZendenexFunctionCode.EnableFlowRtu:
                    case ZendenexFunctionCode.SelectAlarmDisplay:
                    case ZendenexFunctionCode.SetNumberOfLinesOnUserDisplay:
                    case ZendenexFunctionCode.SetTimeAndOrDate:
                    case ZendenexFunctionCode.InhibitTimeAndDateSystemMessagesFromCcu:
                    case ZendenexFunctionCode.EmergencyCommandsAction:
                    case ZendenexFunctionCode.AssembleCardholderAndOutputCapabilityLists:
                        cardAccessTranslator = new ControllerCommandTranslator(controllerOffset, systemId, sourcePortMapping);
                        break;
                    // Handled the same way as the group above, through its own case.
                    case ZendenexFunctionCode.InhibitScreenAndSoundLinesFromCcu:
                        cardAccessTranslator = new ControllerCommandTranslator(controllerOffset, systemId, sourcePortMapping);
                        break;
                    // Output unit switch codes need an OutputCommand payload. Trigger-alarm points
                    // go to the trigger command translator and all others to the output command
                    // translator.
                    case ZendenexFunctionCode.OutputUnitInputSwitch:
                    case ZendenexFunctionCode.OutputUnitOutputSwitch:
                        OutputCommand output = payload as OutputCommand;
                        if(output != null) {
                            switch(output.PointType) {
                                case OutputType.TriggerAlarm:
                                    cardAccessTranslator = new TriggerCommandTranslator(controllerOffset, systemId, sourcePortMapping);
                                    break;
                                default:
                                    cardAccessTranslator = new OutputCommandTranslator(controllerOffset, systemId, sourcePortMapping);
                                    break;
                            }
                        }
                        break;
                    // Database and comms-device transfer codes go to the base station command
                    // translator. This is the only command translator here that is also given the
                    // base station address.
                    case ZendenexFunctionCode.CpuDatabaseRequest:
                    case ZendenexFunctionCode.CpuDatabaseDownload:
                    case ZendenexFunctionCode.CpuDownloadDatabaseAck:
                    case ZendenexFunctionCode.NetworkAccessProcessFail:
                    case ZendenexFunctionCode.NextCommsDeviceUploadRequest:
                    case ZendenexFunctionCode.NextCommsDeviceUpload:
                    case ZendenexFunctionCode.NextCommsDeviceDownload:
                    case ZendenexFunctionCode.LineCardSoftwareUpdate:
                    case ZendenexFunctionCode.CpuDatabaseUploadRequest:
                        cardAccessTranslator = new BaseStationCommandTranslator(controllerOffset, systemId, sourcePortMapping, baseStationAddress);
                        break;
                    case ZendenexFunctionCode.DownloadCommunicationParameters:
                        // Only a DownloadCommunicationParametersCommand payload, or a subtype of
                        // it, gets a translator on this path.
                        DownloadCommunicationParametersCommand communicationParametersCommand = payload as DownloadCommunicationParametersCommand;
                        if(communicationParametersCommand == null) break;
                        // A reboot is checked before the block switch because it is a kind of
                        // download-parameters command. Blocks other than Port and RtcInterface get
                        // no translator.
                        if (communicationParametersCommand is RebootPortProtocolCommand)
                        {
                            cardAccessTranslator = new PortCommandTranslator(controllerOffset, systemId, sourcePortMapping);
                        }
                        else { 
                            switch (communicationParametersCommand.Block)
                            {
                                case CommunicationsParameterBlock.Port:
                                case CommunicationsParameterBlock.RtcInterface:
                                    cardAccessTranslator = new ControllerCommandTranslator(controllerOffset, systemId, sourcePortMapping);
                                    break;
                            }
                        }
                        break;
                    // Controller reboots go to the controller command translator without looking
                    // at the payload.
                    case ZendenexFunctionCode.RebootController:
                        cardAccessTranslator = new ControllerCommandTranslator(controllerOffset, systemId, sourcePortMapping);
                        break;
                    // GMS network resets use the GMS translator built with the offset and system
                    // id, unlike the other GMS routes, which pass no offset.
                    case ZendenexFunctionCode.GmsNetworkResetCommand:
                        cardAccessTranslator = new GmsEventTranslator(controllerOffset, systemId, timeZoneConfiguration);
                        break;
                    // Acknowledgements and controller responses all go to the response translator,
                    // which is also used by the category fallback.
                    case ZendenexFunctionCode.AccessGrantedMessageAck:
                    case ZendenexFunctionCode.AlarmAcknowledged:
                    case ZendenexFunctionCode.AlarmUnacknowledged:
                    case ZendenexFunctionCode.ResponseFromControllerToRemoteComputerOrNetwork:
                    case ZendenexFunctionCode.NetworkFirmWareUpgradeResponseDataAccepted:
                    case ZendenexFunctionCode.CpuUploadDatabase:
                        cardAccessTranslator = new ResponseTranslator(controllerOffset, systemId, sourcePortMapping);
                        break;
                    // Keypad function codes go to the keypad command translator.
                    case ZendenexFunctionCode.KeypadCommand:
                        cardAccessTranslator = new KeypadCommandTranslator(controllerOffset, systemId, sourcePortMapping);
                        break;
                    // Printer commands are handed to the pass-through command translator.
                    case ZendenexFunctionCode.CommandToPrinter:
                        cardAccessTranslator = new PassThroughCommandTranslator(controllerOffset, systemId, sourcePortMapping);
                        break;
                    // Information requests go to the controller command translator.
                    case ZendenexFunctionCode.GetInformation:
                        cardAccessTranslator = new ControllerCommandTranslator(controllerOffset, systemId, sourcePortMapping);
                        break;
                    // FMT events go to the site event translator.
                    case ZendenexFunctionCode.FmtEvent:
                        cardAccessTranslator = new SiteEventTranslator(controllerOffset, systemId, timeZoneConfiguration);
                        break;
                }
            }
            // Stays null unless the chosen translator returns a collection. A null here is what
            // triggers the category fallback below.
            ICollection<Message> messages = null;
            if (cardAccessTranslator != null)
            {
                // Translation failures are logged and leave messages null, so the frame still goes
                // through the category fallback rather than being lost.
                try
                {
                    // Every translator in this class, including the fallback and summary ones, is
                    // called with the same source address and the same two fixed arguments.
                    messages = cardAccessTranslator.ToOpenSolrovia(solroviaMessage, sourceAddress, 0, false);
                }
                catch (ArgumentException e)
                {
                    // Argument and null-reference failures are logged as warnings; index and all
                    // other failures are logged as errors. Every one of these leaves messages
                    // null.
                    log.Warn("Translation exception : " + e.Message, e);
                }
                catch (NullReferenceException e)
                {
                    log.Warn("Translation exception : " + e.Message, e);
                }
                catch (IndexOutOfRangeException e)  //Out of bounds exceptions
                {
                    log.Error("Translation exception : " + e.Message, e);
                }
                catch (Exception e)
                {
                    log.Error("Translation exception : " + e.Message, e);
                }
            }
            // Fallback: untranslated frames are wrapped by category as generic events, commands or
            // responses. Exceptions from this fallback translation are not caught here.
            if (messages == null)
            {
                // Logged at Info with the function code whenever the type-specific step gave
                // nothing, whether no translator was chosen or it failed.
                log.Info("Couldn't translate Zendenex message : " + solroviaMessage.FunctionCode);
                // The fallback is chosen from the frame category alone. When no translator was
                // chosen earlier and the category is not listed, the variable stays null and no
                // fallback translation runs.
                switch (solroviaMessage.Category)
                {
                    case ZendenexMessageCategory.InformationReport:
                    case ZendenexMessageCategory.Information:
                    case ZendenexMessageCategory.Network:
                        // Information, information report and network frames become generic events
                        // through the untranslated event translator.
                        cardAccessTranslator = new UntranslatedEventTranslator(controllerOffset, systemId, timeZoneConfiguration);
                        break;
                    case ZendenexMessageCategory.Configuration:
                    case ZendenexMessageCategory.Rtu:
                    case ZendenexMessageCategory.RtuResponse:
                        // Configuration, RTU and RTU-response frames become generic commands, with
                        // the base station address supplied as well.
                        cardAccessTranslator = new UntranslatedCommandTranslator(controllerOffset, systemId, sourcePortMapping, baseStationAddress);
                        break;
                    case ZendenexMessageCategory.Database:
                    case ZendenexMessageCategory.MACWriteAccessControl:
                        // Database and MAC write access control frames are treated as responses.
                        cardAccessTranslator = new ResponseTranslator(controllerOffset, systemId, sourcePortMapping);
                        break;
                }
                if (cardAccessTranslator != null)
                {
                    // This call may also return null. In that case only summary status messages,
                    // if any, are returned.
                    messages = cardAccessTranslator.ToOpenSolrovia(solroviaMessage, sourceAddress, 0, false);
                }
            }

            // Always translate status summary messages, they have their own translator.
            cardAccessTranslator = new SummaryStatusTranslator(controllerOffset, systemId, timeZoneConfiguration);
            // Generate entity status messages.
            ICollection<Message> summaryMessages = cardAccessTranslator.ToOpenSolrovia(solroviaMessage, sourceAddress, 0, false);
            // Summary messages are appended after the translated ones, so the type-specific
            // results keep the first positions in the list.
            if (summaryMessages != null)
            {
                // A frame that produced no translated messages can still return a new list holding
                // only summary messages.
                if (messages == null) messages = new List<Message>();
                foreach (Message message in summaryMessages)
                {
                    messages.Add(message);
                }
            }

            // Loop through all the messages generated and process responses, offset relevant messages and change source addresses.
            if (messages != null)
            {
                // The offset is added to every output message, including the summary ones.
                // Matching responses runs after the offset so it compares the final addresses.
                foreach (Message message in messages)
                {
                    // Each message gets the offset here in addition to the content-level offset
                    // applied to the frame earlier. For example, with offset 100 both steps run on
                    // every message in the list.
                    if (controllerOffset != 0) message.AddControllerOffset(controllerOffset);
                    // Every produced message is marked as allowing duplicates before it is
                    // returned.
                    message.DuplicatesAllowed = true; // DLMS-1510.
                    // Internal echoes are marked as reflections so the receiver can tell them
                    // apart from fresh traffic.
                    if (solroviaMessage.IsInternalEcho) message.IsReflection = true; // DLMS-1611.
                    // Each message is passed to the instance's matcher. That matcher also saw the
                    // outgoing commands in GetBytes.
                    responseMatcher.ProcessIncomingResponse(message);
                }
            }
            // A second pass logs each produced message with the "->" prefix once all changes to it
            // are done.
            if (messages != null)
            {
                foreach (Message outputMessage in messages)
                {
                    log.Debug(() => offsetsString(outputMessage, "->"));
                }
            }
            // Null when no translator produced anything and the summary translator returned null.
            // Otherwise the list holds the type-specific or fallback messages followed by the
            // summary ones.
            return messages;
        }

        /// <summary>
        /// Reads one length-prefixed frame: the first byte is the total length including itself.
        /// For example, 0x10 reads 15 more bytes. Zero or end of stream returns null. If the stream
        /// ends before the frame is complete, the tail is left zero-filled.
        /// </summary>
        public ICollection<Message> ToMessage(Stream data)
        {
            // ReadByte returns -1 at end of stream, which fails the check below just like a zero
            // length byte.
            int length = data.ReadByte();
            if (length > 0)
            {
                // The value is at most 255 after ReadByte, so narrowing to byte keeps it
                // unchanged. The first byte read is stored back as byte 0 of the frame.
                byte byLength = (byte)length;
                byte[] msg = new byte[byLength];
                msg[0] = byLength;
                int offset = 1;
                while (offset < byLength)
                {
                    // Read may return fewer bytes than asked for, so the loop keeps reading until
                    // the frame is full or the stream stops giving data.
                    int read = data.Read(msg, offset, byLength - offset);
                    if (read <= 0) break;
                    offset += read;
                }
                // The buffer goes through the byte-array overload. A length byte of 1 to 4
                // therefore throws ArgumentOutOfRangeException there, rather than returning null
                // here.
                return ToMessage(msg);
            }
            else return null;
        }

        /// <summary>
        /// GetBytes turns an outgoing Message into wire bytes. OpenZendenex messages already carry
        /// a Zendenex frame, so only the port and RTU number are patched. Any other format is
        /// rebuilt by a factory chosen from the message type and object type. The method returns
        /// null when no factory applies or the factory produces nothing.
        /// </summary>
        [SuppressMessage("Microsoft.Performance", "CA1800:DoNotCastUnnecessarily")]
        public byte[] GetBytes(Message message)
        {
            ZendenexMessage zendenexMessage;
            // A null message is rejected before logging and before the response matcher sees
            // anything.
            if (message == null) throw new ArgumentNullException("message");

            log.Debug(() => offsetsString(message, "<-"));

            // Every message is recorded with the matcher before the format check, including ones
            // for which this method later returns null.
            responseMatcher.ProcessOutgoingCommand(message);

            // This branch returns on every path, so OpenZendenex messages never reach the
            // factory-based code below.
            if (message.Format == MessageFormat.OpenZendenex)
            {
                switch (message.Type)
                {
                    case MessageType.Command:
                        // Decides whether the command was raised by this translator itself, by
                        // comparing its source with the permanent address using the == operator.
                        if (permanentAddress == message.LogicalSourceAddress)
                        {
                            byte[] payload;
                            // Commands from the translator itself are cut to at most 25 bytes,
                            // with the length byte rewritten to match. For example, a 30-byte
                            // payload is sent as its first 25 bytes with byte 0 set to 25.
                            if (message.Payload.Length > 25)
                            {
                                payload = new byte[25];
                                Buffer.BlockCopy(message.Payload, 0, payload, 0, 25);
                                payload[0] = 25;
                            }
                            else
                            {
                                payload = message.Payload;
                            }
                            // The frame is rebuilt from the possibly shortened payload. The length
                            // byte was set to 25 when truncating, so it matches the array.
                            zendenexMessage = new ZendenexMessage(payload, 0);
                            // Commands originating from the Translator, must be sent to the BaseStation.
                            // We can't rely on the source port map in this case.
                            zendenexMessage.Port = 1; // should be the base stations logical port which should always be 1
                        }
                        else
                        {
                            // Commands from any other source keep their payload at full length.
                            zendenexMessage = new ZendenexMessage(message.Payload, 0);
                            // Internal echoes keep their own port; other commands go to the port
                            // mapped for their source.
                            if (sourcePortMapping != null && !zendenexMessage.IsInternalEcho)
                            {
                                // The port comes from the port map, keyed by the command's logical
                                // source address.
                                zendenexMessage.Port = sourcePortMapping.GetPortNumber(message.LogicalSourceAddress);
                            }
                        }
                        // Configure messages not originating from the translator address (e.g. forwarded streaming messages).
                        CommandMessage cMessage = message as CommandMessage;
                        // Only CommandMessage instances can change the broadcast flag or set the
                        // RTU number from the target; other command types skip this step.
                        if (cMessage != null)
                        {
                            // The RTU number is only rewritten when the broadcast flag changes to
                            // non-broadcast and a target exists. The de-offset number of the
                            // target is used.
                            if (cMessage.Broadcast != zendenexMessage.IsBroadcast)
                            {
                                // The frame's broadcast flag is set to match the message whenever
                                // the two differ.
                                zendenexMessage.IsBroadcast = cMessage.Broadcast;
                                if (!cMessage.Broadcast && cMessage.LogicalTargetAddress != null)
                                    zendenexMessage.RtuNumber = getDeOffsetRtuNumber(cMessage.LogicalTargetAddress);
                            }
                        }
                        // The offset is negated here. With offset 100, a value of -100 is passed,
                        // undoing what ToMessage added.
                        if(controllerOffset != 0) {
                            // If the message contains an RTU number, subtract the offset from it.
                            if(zendenexMessage.DoesMessageContentsContainRtuNumber()) zendenexMessage = offsetMessageContainingRtuNumber(zendenexMessage, controllerOffset * -1);
                        }
                        // Non-broadcast frames carry the RTU number on the wire without the
                        // offset: taken from the source for RTU responses and from the target for
                        // configuration.
                        if (zendenexMessage.IsBroadcast == false)
                        {
                            // For example, with offset 100, an RTU response whose source address
                            // has RTU 105 goes out carrying the de-offset number from
                            // getDeOffsetRtuNumber.
                            if (zendenexMessage.Category == ZendenexMessageCategory.RtuResponse && message.LogicalSourceAddress != null)
                                zendenexMessage.RtuNumber = getDeOffsetRtuNumber(message.LogicalSourceAddress);
                            else if (zendenexMessage.Category == ZendenexMessageCategory.Configuration && message.LogicalTargetAddress != null)
                                zendenexMessage.RtuNumber = getDeOffsetRtuNumber(message.LogicalTargetAddress);
                        }
                        // Reached for every command, broadcast or not. Broadcast frames keep
                        // whatever RTU number the payload held after offsetting.
                        return zendenexMessage.GetBytes();
                    case MessageType.Response:
                        // Responses are rebuilt from their payload just like commands, but they
                        // are never truncated.
                        zendenexMessage = new ZendenexMessage(message.Payload, 0);
                        // Status messages from the RTU back to the AC are from the Translator, so the response needs to go to the
                        // base station.
                        if (message.LogicalTargetAddress == permanentAddress) {
                            // Responses addressed to the translator itself go to port 1, the same
                            // port used for commands the translator raises itself.
                            zendenexMessage.Port = 1;
                        }
                        else if (sourcePortMapping != null && !zendenexMessage.IsInternalEcho) {
                            // Here the port is looked up by the target address, whereas the
                            // command path looks it up by the source address.
                            zendenexMessage.Port = sourcePortMapping.GetPortNumber(message.LogicalTargetAddress);
                        }
                        // The content offset is removed from responses in the same way as from
                        // commands.
                        if(controllerOffset != 0) {
                            // If the message contains an RTU number, subtract the offset from it.
                            if(zendenexMessage.DoesMessageContentsContainRtuNumber()) zendenexMessage = offsetMessageContainingRtuNumber(zendenexMessage, controllerOffset * -1);
                        }
                        // Database responses always take their RTU number from the source address.
                        // A null source is not checked here.
                        if (zendenexMessage.Category == ZendenexMessageCategory.Database) zendenexMessage.RtuNumber = getDeOffsetRtuNumber(message.LogicalSourceAddress);
                        // Responses outside the Database category keep the RTU number left in the
                        // payload after offsetting.
                        return zendenexMessage.GetBytes();
                    default:
                        // Events and any other OpenZendenex message types are rebuilt from their
                        // payload. No port change and no content offsetting happen on this path.
                        zendenexMessage = new ZendenexMessage(message.Payload, 0);
                        // Only information-report frames carried by an EventMessage get their RTU
                        // number rewritten, from the event address. Other frames on this path go
                        // out as parsed.
                        if (zendenexMessage.Category == ZendenexMessageCategory.InformationReport)
                        {
                            EventMessage em = message as EventMessage;
                            if (em != null)
                            {
                                zendenexMessage.RtuNumber = getDeOffsetRtuNumber(em.EventAddress);
                            }
                        }
                        return zendenexMessage.GetBytes();
                }
            }
            // Stays null for message types other than Event, Command and Response, or for a
            // NoSpecificType event matching neither subtype below. Either case makes the method
            // return null.
            ITranslatorFactory tFactory = null;
            switch (message.Type)
            {
                case MessageType.Event:
                    EventMessage eMessage = message as EventMessage;
                    // An Event-typed message that is not an EventMessage returns null at once.
                    if (eMessage == null) return null;
                    // Events are routed by object type to the matching event translator. Any
                    // object type without a case returns null straight away instead of falling
                    // through.
                    switch (eMessage.ObjectType)
                    {
                        case OpenAlveVikType.Area:
                            tFactory = new AreaEventTranslator(controllerOffset, systemId, timeZoneConfiguration);
                            break;
                        case OpenAlveVikType.Input:
                            tFactory = new InputEventTranslator(controllerOffset, systemId, timeZoneConfiguration);
                            break;
                        case OpenAlveVikType.Output:
                            tFactory = new OutputEventTranslator(controllerOffset, systemId, timeZoneConfiguration);
                            break;
                        case OpenAlveVikType.Controller:
                            tFactory = new ControllerEventTranslator(controllerOffset, systemId, timeZoneConfiguration);
                            break;
                        case OpenAlveVikType.Device:
                            tFactory = new DeviceEventTranslator(controllerOffset, systemId, timeZoneConfiguration);
                            break;
                        case OpenAlveVikType.Door:
                            tFactory = new DoorEventTranslator(controllerOffset, systemId, timeZoneConfiguration);
                            break;
                        // Digital receiver, base station and GMS event translators are built
                        // without the controller offset, as on the inbound side.
                        case OpenAlveVikType.DigitalReceiver:
                            tFactory = new DigitalReceiverEventTranslator(systemId, timeZoneConfiguration);
                            break;
                        case OpenAlveVikType.Elevator:
                            tFactory = new ElevatorEventTranslator(controllerOffset, systemId, timeZoneConfiguration);
                            break;
                        case OpenAlveVikType.ElevatorController:
                            tFactory = new ElevatorControllerEventTranslator(controllerOffset, systemId, timeZoneConfiguration);
                            break;
                        case OpenAlveVikType.DoorController:
                            tFactory = new DoorControllerEventTranslator(controllerOffset, systemId, timeZoneConfiguration);
                            break;
                        case OpenAlveVikType.Reader:
                            tFactory = new ReaderEventTranslator(controllerOffset, systemId, timeZoneConfiguration);
                            break;
                        // Base station and gateway devices share the base station event
                        // translator.
                        case OpenAlveVikType.BaseStationDevice:
                        case OpenAlveVikType.GatewayDevice:
                            tFactory = new BaseStationEventTranslator(systemId, timeZoneConfiguration);
                            break;
                        case OpenAlveVikType.GMSDevice:
                            tFactory = new GmsEventTranslator(systemId, timeZoneConfiguration);
                            break;
                        case OpenAlveVikType.IoDevice:
                            tFactory = new IODeviceEventTranslator(controllerOffset, systemId, timeZoneConfiguration);
                            break;
                        case OpenAlveVikType.Keypad:
                            tFactory = new KeypadEventTranslator(controllerOffset, systemId, timeZoneConfiguration);
                            break;
                        case OpenAlveVikType.Camera:
                            tFactory = new CameraEventTranslator(controllerOffset, systemId, timeZoneConfiguration);
                            break;
                        case OpenAlveVikType.Port:
                            tFactory = new PortEventTranslator(controllerOffset, systemId, timeZoneConfiguration);
                            break;
                        case OpenAlveVikType.PowerSupply:
                            tFactory = new PowerSupplyEventTranslator(controllerOffset, systemId, timeZoneConfiguration);
                            break;
                        case OpenAlveVikType.ThirdPartyApplication:
                            tFactory = new ThirdPartyApplicationEventTranslator(controllerOffset, systemId, timeZoneConfiguration);
                            break;
                        case OpenAlveVikType.ThirdPartyDevice:
                            tFactory = new ThirdPartyDeviceEventTranslator(controllerOffset, systemId, timeZoneConfiguration);
                            break;
                        case OpenAlveVikType.Trigger:
                            tFactory = new TriggerEventTranslator(controllerOffset, systemId, timeZoneConfiguration);
                            break;
                        case OpenAlveVikType.Vault:
                            tFactory = new VaultEventTranslator(controllerOffset, systemId, timeZoneConfiguration);
                            break;
                        case OpenAlveVikType.VaultController:
                            tFactory = new VaultControllerEventTranslator(controllerOffset, systemId, timeZoneConfiguration);
                            break;
                        case OpenAlveVikType.Counter:
                            tFactory = new CounterEventTranslator(controllerOffset, systemId, timeZoneConfiguration);
                            break;
                        case OpenAlveVikType.Site:
                            tFactory = new SiteEventTranslator(controllerOffset, systemId, timeZoneConfiguration);
                            break;
                        case OpenAlveVikType.NoSpecificType:
                            // A NoSpecificType event that is neither pass-through nor server event
                            // leaves the factory null, and the method returns null.
                            if (eMessage is PassThroughEventMessage) tFactory = new PassThroughEventTranslator(controllerOffset, systemId, protocolServiceId, timeZoneConfiguration);
                            else if (eMessage is ServerEventMessage) tFactory = new ServerEventTranslator(controllerOffset, systemId, timeZoneConfiguration);
                            break;
                        default:
                            return null;
                    }
                    break;
                case MessageType.Command:
                    // A Command-typed message that is not a CommandMessage returns null.
                    CommandMessage commandMessage = message as CommandMessage;
                    if (commandMessage == null) return null;
                    // Commands are routed by object type to the matching command translator;
                    // object types with no case return null.
                    switch (commandMessage.ObjectType)
                    {
                        case OpenAlveVikType.Area:
                            tFactory = new AreaCommandTranslator(controllerOffset, systemId, sourcePortMapping);
                            break;
                        case OpenAlveVikType.Input:
                            tFactory = new InputCommandTranslator(controllerOffset, systemId, sourcePortMapping);
                            break;
                        case OpenAlveVikType.Output:
                            tFactory = new OutputCommandTranslator(controllerOffset, systemId, sourcePortMapping);
                            break;
                        case OpenAlveVikType.Controller:
                            // Both branches choose the same translator, so the request-status
                            // check has no effect on the result.
                            if (commandMessage is ControllerRequestStatusCommand)
                            {
                                tFactory = new ControllerCommandTranslator(controllerOffset, systemId, sourcePortMapping);
                            }
                            else tFactory = new ControllerCommandTranslator(controllerOffset, systemId, sourcePortMapping);
                            break;
                        case OpenAlveVikType.Door:
                        // Door and door switch commands share the door command translator.
                        case OpenAlveVikType.DoorSwitch:
                            tFactory = new DoorCommandTranslator(controllerOffset, systemId, sourcePortMapping);
                            break;
                        case OpenAlveVikType.Device:
                            tFactory = new DeviceCommandTranslator(controllerOffset, systemId, sourcePortMapping);
                            break;
                        case OpenAlveVikType.Keypad:
                            tFactory = new KeypadCommandTranslator(controllerOffset, systemId, sourcePortMapping);
                            break;
                        case OpenAlveVikType.Port:
                            tFactory = new PortCommandTranslator(controllerOffset, systemId, sourcePortMapping);
                            break;
                        case OpenAlveVikType.PowerSupply:
                            tFactory = new PowerSupplyCommandTranslator(controllerOffset, systemId, sourcePortMapping);
                            break;
                        case OpenAlveVikType.Reader:
                            tFactory = new ReaderCommandTranslator(controllerOffset, systemId, sourcePortMapping);
                            break;
                        case OpenAlveVikType.DoorController:
                            tFactory = new DoorControllerCommandTranslator(controllerOffset, systemId, sourcePortMapping);
                            break;
                        // Base station and gateway commands use the base station command
                        // translator, built here without the base station address that the inbound
                        // path supplies.
                        case OpenAlveVikType.BaseStationDevice:
                        case OpenAlveVikType.GatewayDevice:
                            tFactory = new BaseStationCommandTranslator(controllerOffset, systemId, sourcePortMapping);
                            break;
                        case OpenAlveVikType.Trigger:
                            tFactory = new TriggerCommandTranslator(controllerOffset, systemId, sourcePortMapping);
                            break;
                        case OpenAlveVikType.Vault:
                            tFactory = new VaultCommandTranslator(controllerOffset, systemId, sourcePortMapping);
                            break;
                        case OpenAlveVikType.VaultController:
                            tFactory = new VaultControllerCommandTranslator(controllerOffset, systemId, sourcePortMapping);
                            break;
                        case OpenAlveVikType.IoDevice:
                            tFactory = new IODeviceCommandTranslator(controllerOffset, systemId, sourcePortMapping);
                            break;
                        case OpenAlveVikType.ElevatorController:
                            tFactory = new ElevatorControllerCommandTranslator(controllerOffset, systemId, sourcePortMapping);
                            break;
                        case OpenAlveVikType.Elevator:
                            tFactory = new ElevatorCommandTranslator(controllerOffset, systemId, sourcePortMapping);
                            break;
                        default:
                            return null;
                    }
                    break;
                case MessageType.Response:
                    // Every response uses the response translator, whatever its object type.
                    tFactory = new ResponseTranslator(controllerOffset, systemId, sourcePortMapping);
                    break;
            }
            if (tFactory == null) return null;
            // The chosen factory builds the frame. A null result means it could not encode the
            // message, and null is returned to the caller.
            zendenexMessage = tFactory.ToZendenex(message);
            if (zendenexMessage == null) return null;
            // Translated responses to anything but the translator itself are sent on port 64.
            if (message.Type == MessageType.Response && message.LogicalTargetAddress != permanentAddress)
            {
                // Responses addressed to the translator itself keep whatever port the factory set.
                zendenexMessage.Port = 64;
            }
            // Logs the built frame with the "->" prefix, using the ZendenexMessage overload of
            // offsetsString.
            log.Debug(() => offsetsString(zendenexMessage, "->"));
            // The port changed just above is part of the frame these bytes are built from.
            return zendenexMessage.GetBytes();
        }

		public MessageFormat Encoding
		{
			// Always reports OpenZendenex, the same format that GetBytes handles as a pass-through
			// frame.
			get { return MessageFormat.OpenZendenex; }
		}

        /// <summary>
        /// Cuts a base-station reply down to the length its content declares, dropping trailing
        /// padding. Only CpuDatabaseRequest and CpuUploadDatabase are resized; every other function
        /// code leaves the message untouched. The new length is taken from a count byte at a fixed
        /// position in the raw bytes, times a per-record size, plus a header size.
        /// </summary>
        private void removeBaseStationMessagePadding(ref ZendenexMessage message)
        {
            // Stays null when the function code or block is not handled. The method then returns
            // without changing the message.
            byte[] newBytes = null;
			// Holds the length of the whole frame as GetBytes returns it, not just the payload.
			// Every computed length is checked against it before copying.
			int payloadLength = message.GetBytes().Length;

            switch(message.FunctionCode)
            {
                // Database requests are trimmed to a fixed length, chosen by whether the RTU uses
                // the new format for this base station.
                case ZendenexFunctionCode.CpuDatabaseRequest:
                    // The new RTU format for this reply is one byte shorter, 21 bytes against 22.
                    if(MessageOffsetter.IsNewRtuFormat(baseStationAddress, message))
                        newBytes = new byte[21];
                    else newBytes = new byte[22];
                    break;
                // Upload replies are trimmed according to the element type in the header and the
                // database block they carry.
                case ZendenexFunctionCode.CpuUploadDatabase:
					int count;
					
					// Controller replies need a CpuUploadDatabaseResponseBase payload. Any other
					// payload type, or a block not listed below, leaves the message untrimmed.
					if(message.ElementType == NetworkElementType.Controller)
					{
					    CpuUploadDatabaseResponseBase cpuUploadDatabaseResponse = message.Payload as CpuUploadDatabaseResponseBase;
					    if(cpuUploadDatabaseResponse != null)
					    {
					        switch (cpuUploadDatabaseResponse.Block)
					        {
					            case CpuDatabaseBlock.RosterXmit2:
					                {
					                    // Roster block: the record count sits at byte 8 and each
					                    // record is 5 bytes after a 9-byte header. For example,
					                    // count 3 gives 9 + 15 = 24 bytes.
					                    count = message.GetBytes()[8];
					                    // Together with the existing example, count 0 gives just
					                    // the 9-byte header, and count 10 gives 59 bytes.
					                    newBytes = new byte[9 + (count*5)];
					                    break;
					                }
					            case CpuDatabaseBlock.AreaXmit0:
					                {
					                    // Area block: there is no count byte, so the count comes
					                    // from the received length. Two trailing bytes and a
					                    // 5-byte header are removed and the rest is split into
					                    // 2-byte records. For example, 37 bytes gives (37 - 7) / 2
					                    // = 15 records, which keeps 7 + 30 = 37 bytes. The count
					                    // is capped at 50 records.
					                    count = (payloadLength - 2 - 5) / 2;
					                    // The count is capped before sizing. For example, 120
					                    // received bytes give (120 - 7) / 2 = 56 records, which is
					                    // capped to 50, so 7 + 100 = 107 bytes are kept.
					                    if(count > 50)
					                        count = 50;                                        
					                    newBytes = new byte[7 + (count*2)];
					                    break;
					                }
					            case CpuDatabaseBlock.OutputXmit1:
					                {
					                    // Output block: the count sits at byte 23 and each record
					                    // is 4 bytes after a 24-byte header.
					                    count = message.GetBytes()[23];
					                    // For example, a count of 2 keeps 24 + 8 = 32 bytes; the
					                    // copy then happens only if at least that many bytes
					                    // arrived.
					                    newBytes = new byte[24 + (count*4)];
					                    break;
					                }
					            case CpuDatabaseBlock.PanelXmit0:
					                {
					                    // Panel block: the count sits at byte 8 and each record is
					                    // 4 bytes after a 9-byte header.
					                    count = message.GetBytes()[8];
					                    // For example, a count of 3 keeps 9 + 12 = 21 bytes.
					                    newBytes = new byte[9 + (count*4)];
					                    break;
					                }
					        }                            
					    }
					}
					else if(message.ElementType == NetworkElementType.CCU)
					{
					    // CCU replies are laid out differently depending on whether the RTU uses
					    // the new format. Each branch parses the block with its own response type.
					    if(MessageOffsetter.IsNewRtuFormat(baseStationAddress, message))
					    {
					        // In the new format, the block is read by parsing the payload bytes
					        // again as a CcuUploadDatabaseResponseBase, not by casting the parsed
					        // payload.
					        CcuUploadDatabaseResponseBase ccuUploadDatabaseResponse =
					            new CcuUploadDatabaseResponseBase(message.Payload.GetBytes());
					        switch (ccuUploadDatabaseResponse.Block)
					        {
					            case LineCardDatabaseBlock.IpDevice:
					                {
					                    // The count sits at byte 7 and each record is 17 bytes
					                    // after an 8-byte header.
					                    count = message.GetBytes()[7];
					                    // For example, a count of 2 keeps 8 + 34 = 42 bytes.
					                    newBytes = new byte[8 + (count*17)];
					                    break;
					                }
					            // The LCSN reference table uses the same layout as IP devices: a
					            // count at byte 7 and 17-byte records after an 8-byte header.
					            case LineCardDatabaseBlock.LcsnReferenceTable:
					                {
					                    count = message.GetBytes()[7];
					                    newBytes = new byte[8 + (count*17)];
					                    break;
					                }
					            // The LCSN 255 definition block has a fixed trimmed length of 22
					            // bytes in the new format.
					            case LineCardDatabaseBlock.Lcsn255Def:
					                {
					                    newBytes = new byte[22];
					                    break;
					                }
					            case LineCardDatabaseBlock.OutputDefinitions:
					                {
					                    // The count sits at byte 6 and each record is 4 bytes
					                    // after a 7-byte header.
					                    count = message.GetBytes()[6];
					                    // For example, a count of 5 keeps 7 + 20 = 27 bytes.
					                    newBytes = new byte[7 + (count*4)];
					                    break;
					                }
					            // Panel loads in the new format: a count at byte 7 and 4-byte
					            // records after an 8-byte header. For example, a count of 2 keeps
					            // 16 bytes.
					            case LineCardDatabaseBlock.PanelLoads:
					                {
					                    count = message.GetBytes()[7];
					                    newBytes = new byte[8 + (count*4)];
					                    break;
					                }
					        }
					    }
					    else
					    {
					        // In the older format, the same block names are read through
					        // NipUploadDatabaseResponseBase, and the counts move to byte 8 for the
					        // first two blocks.
					        NipUploadDatabaseResponseBase nipUploadDatabaseResponse =
					            new NipUploadDatabaseResponseBase(message.Payload.GetBytes());
					        switch (nipUploadDatabaseResponse.Block)
					        {
					            case LineCardDatabaseBlock.IpDevice:
					                {                                    
					                    count = message.GetBytes()[8];
					                    // Two record sizes are possible here, 16 and 7 bytes. When
					                    // the received bytes are too short for the longer layout,
					                    // the shorter one is used. For example, count 2 gives 41
					                    // bytes, or 23 if fewer than 41 bytes arrived.
					                    int fullLength = 9 + (count*16);
					                    // If even the short length exceeds the received bytes, the
					                    // final length check leaves the message untouched.
					                    int shortLength = 9 + (count *7);
					                    if (payloadLength < fullLength)
					                        newBytes = new byte[shortLength];
					                    else
					                        newBytes = new byte[fullLength];                                        
					                    break;
					                }
					            case LineCardDatabaseBlock.LcsnReferenceTable:
					                {
					                    count = message.GetBytes()[8];

					                    // The same rule applies with 13-byte or 4-byte records
					                    // after a 9-byte header.
					                    int fullLength = 9 + (count*13);
					                    // For example, a count of 3 gives a full length of 48 and
					                    // a short length of 21. A 30-byte reply is trimmed to 21.
					                    int shortLength = 9 + (count *4);
					                    if (payloadLength < fullLength)
					                        newBytes = new byte[shortLength];
					                    else
					                        newBytes = new byte[fullLength];                                        
					                   
					                    break;
					                }
					            case LineCardDatabaseBlock.Lcsn255Def:
					                {
					                    // Replies shorter than 18 bytes are trimmed to 14 bytes;
					                    // otherwise they are trimmed to 23.
					                    if (payloadLength < 18)
					                        newBytes = new byte[14];
					                    else
					                        newBytes = new byte[23];
					                    break;
					                }
					            case LineCardDatabaseBlock.OutputDefinitions:
					                {
					                    // Output definitions in the older format are always
					                    // trimmed to 9 bytes.
					                    newBytes = new byte[9];
					                    break;
					                }
					            case LineCardDatabaseBlock.PanelLoads:
					                {
					                    // The count sits at byte 7 and each record is 4 bytes
					                    // after an 8-byte header.
					                    count = message.GetBytes()[7];
					                    // For example, a count of 3 keeps 8 + 12 = 20 bytes.
					                    newBytes = new byte[8 + (count*4)];
					                    break;
					                }
					        }
					    }
					}
                    break;
            }
            // If no block matched, or the computed length is longer than the bytes received, the
            // message is kept as it is. Copying would otherwise run past the end of the source.
            if (newBytes == null) return;
            else
            if (newBytes.Length > payloadLength) return;
            // Only the first newBytes.Length bytes are copied, so anything past the computed
            // length is dropped.
            Buffer.BlockCopy(message.GetBytes(), 0, newBytes, 0, newBytes.Length);
            // The first byte carries the total length, so it is rewritten to the trimmed size
            // before the message is rebuilt from the bytes.
            newBytes[0] = (byte)newBytes.Length;
            // Because the parameter is passed by ref, the caller's variable now points at the
            // trimmed message, and all later parsing in ToMessage uses it.
            message = new ZendenexMessage(newBytes, 0);
        }

        /// <summary>
        /// Offset an RTU number contained within an message content string (i.e. elevator keypad level number/output display text) from a message.
        /// </summary>
        private ZendenexMessage offsetMessageContainingRtuNumber(ZendenexMessage message, int offset)
        {
            // A failure to offset is logged and the message is passed on unchanged, without the
            // offset.
            try
            {
                // The sign of the offset sets the direction: ToMessage passes the positive offset
                // and GetBytes passes it negated. The base station address is passed so the
                // offsetter can judge the RTU format.
                return MessageOffsetter.OffsetMessageContainingRtuNumber(message, offset, baseStationAddress);
            }
            catch (Exception e)
            {
                log.Error("Offsetting exception : ", e);
            }
            // Reached only after a failure. The message returned is the same one that came in.
            return message;
        }

        /// <summary>
        /// Determines the source address (the address the sender pseudo-NodeType will have in OPC) from the message and port.
        /// </summary> 
        private LogicalAddress determineSourceAddress(ZendenexMessage message)
        {
            // Information reports resolve to a per-RTU controller address only when this
            // translator is a Computer node. Database and RTU responses always do. Every other
            // category uses the translator's own address.
            if (message == null || permanentAddress == null) return null;
            // For example, a Computer translator receiving an information report for RTU 12 yields
            // an Rtu address for RTU 12 with object type Controller and instance 1, in the
            // translator's own system.
            switch (message.Category)
            {
                case ZendenexMessageCategory.InformationReport:
                    // Non-Computer translators attribute every information report to themselves,
                    // whatever RTU number the frame carries.
                    if (permanentAddress.Type != NodeType.Computer)
                        return permanentAddress;
                    // The frame's RTU number is cast to uint to build the RTU address.
                    return new LogicalAddress(permanentAddress.SystemId, NodeType.Rtu, (uint)message.RtuNumber,
                                              OpenAlveVikType.Controller, 1);
                case ZendenexMessageCategory.Database:
                case ZendenexMessageCategory.RtuResponse:
                    return new LogicalAddress(permanentAddress.SystemId, NodeType.Rtu, (uint)message.RtuNumber,
                                              OpenAlveVikType.Controller, 1);
                case ZendenexMessageCategory.Information:
                case ZendenexMessageCategory.Rtu:
                case ZendenexMessageCategory.MACWriteAccessControl:
                case ZendenexMessageCategory.Network:
                default:
                    // Categories without their own case, including any new ones, fall back to the
                    // permanent address.
                    return permanentAddress;
            }
        }

        /// <summary>
        /// Converts an address back to the wire RTU number with the controller offset removed.
        /// </summary>
        private int getDeOffsetRtuNumber(LogicalAddress address)
        {
            // The offsetter works out the RTU number from the address and the offset, and the
            // result is narrowed to int for the frame's RtuNumber.
            return (int)MessageOffsetter.DetermineRtuNumber(address, controllerOffset);
        }

        /// <summary>
        /// Builds debug log text. Any failure returns an empty string so that logging never breaks
        /// translation.
        /// </summary>
        private string offsetsString(ZendenexMessage message, string prefix)
        {
            try
            {
                // Reading the payload can throw for a bad frame, which is why this sits inside the
                // try. A null payload logs only the prefix.
                if(message.Payload != null) return buildPrefix(prefix) + String.Format("Zendenex Offset={0}, Payload={1} RtuNumber={2}", controllerOffset, message.Payload.GetType().Name, message.RtuNumber);
                else return buildPrefix(prefix);
            }
            catch(Exception)
            {
                // Any failure, including one from reading the payload, yields an empty string, so
                // a debug log call cannot throw from here.
                return String.Empty;
            }
        }

        /// <summary>
        /// The Message overload builds a line naming the message kind, its type name, its source
        /// and target, and an RTU number or object id when one applies.
        /// </summary>
        private string offsetsString(Message message, string prefix)
        {
            try
            {
                StringBuilder sb = new StringBuilder();
                sb.Append(buildPrefix(prefix));
                sb.AppendFormat("OpenSolrovia Offset={0}", controllerOffset);
                // The kind label is chosen by runtime type. A message that is none of the three
                // kinds gets no label, only its type name.
                if (message is CommandMessage)
                    sb.Append(" Command=");
                else if (message is ResponseMessage)
                    sb.Append(" Response=");
                else if (message is EventMessage)
                    sb.Append(" Event=");
                sb.AppendFormat(message.GetType().Name);
                sb.Append(" Source=");
                sb.Append(message.LogicalSourceAddress);
                sb.Append(" Target=");
                sb.Append(message.LogicalTargetAddress);
                // BaseStationRtuCommand is tested before the general CommandMessage case, so for
                // those messages the RTU number is logged instead of the object id.
                if (message is BaseStationRtuCommand)
                    sb.AppendFormat(" RtuNumber={0}", (message as BaseStationRtuCommand).RtuNumber);
                else if (message is CommandMessage)
                    sb.AppendFormat(" ObjectId={0}", (message as CommandMessage).ObjectId);
                return sb.ToString();
            }
            catch (Exception)
            {
                // Any failure while building the text returns an empty string instead of throwing.
                return String.Empty;
            }
        }

        private string buildPrefix(string prefix)
        {
            // Every debug line starts with the permanent address and then the direction prefix,
            // "<-" for input or "->" for output.
            return "permAddress=" + permanentAddress + " " + prefix;
        }
    }
}
