/*
 * Translates input-point events between the Zendenex panel protocol and Solrovia messages in both
 * directions. Inbound, ToOpenSolrovia picks the function code first, then the cause table or alarm
 * subtype, and builds one InputEventMessage with the event time converted to UTC. Outbound,
 * ToZendenex works the other way: it handles isolate and soak events first, then maps the event
 * type to an alarm subtype and optional point class, and chooses a report, set, reset or pending
 * frame. Many subtypes map to each other one to one, so a maintainer changing one table should
 * check the matching case in the other direction.
 */
using System.Collections.Generic;
using Solrovia.Emcs.Translation.Zendenex.Commands;
using Solrovia.Emcs.Translation.Zendenex.Events;
using Solrovia.Emcs.Translation.Zendenex.Responses;
using Solrovia.Messaging;
using Solrovia.Messaging.Enums;
using Solrovia.Emcs.ConfigurationContracts;
using Solrovia.Core.Contracts;
using Solrovia.Emcs.Translation.Zendenex.CommonUse;
using System;

namespace Solrovia.Emcs.Translation.Zendenex.Translation
{
    /// <summary>
    /// Stateless translator for input-point events; everything it needs comes from the base class
    /// settings supplied at construction and from the message being translated.
    /// </summary>
    internal class InputEventTranslator : EventTranslatorBase
    {
        /// <summary>
        /// Passes the controller offset, system id and site time zones straight to the base class,
        /// whose helpers handle address and time conversion for both directions.
        /// </summary>
        public InputEventTranslator(int controllerOffset, int systemId, ISiteTimeZones timeZoneData)
            : base(controllerOffset, systemId, timeZoneData)
        {
        }

        /// <summary>
        /// Returns null when the payload is not a ZendenexEvent or the function code is not an
        /// isolate, deisolate, alarm or pending-alarm code; otherwise it returns a list holding
        /// exactly one InputEventMessage. The locals below are defaults, and each branch overwrites
        /// only the flags it knows about, so any value a branch leaves untouched reaches the output
        /// unchanged.
        /// </summary>
        public override ICollection<Message> ToOpenSolrovia(ZendenexMessage message, LogicalAddress sourceAddress, int sequenceId, bool sequenceIdReset)
        {
            // Pending, soak and restore start false and are set only by the function code or
            // subtype handling below.
            bool isPending = false;
            bool isSoak = false;
            bool isRestore = false;
            // PowerUp is the fallback cause, so alarm events, which never set a cause, always
            // report PowerUp.
            CauseType cause = CauseType.PowerUp;
            // Stays Unknown when the payload cast fails or a subtype has no mapping, for example
            // LineTest, which only sets the soak flag.
            InputEventType eventType = InputEventType.Unknown;
            // Point index defaults to 0, which is what is sent when the payload does not match the
            // expected event class.
            ushort inputIndex = 0;
            // Area stays null unless the event carries extra parameters, so the receiver can tell
            // an absent area from area 0.
            int? area = null;

            // The as-cast yields null for any payload that is not a Zendenex event, and the method
            // then returns null rather than throwing.
            ZendenexEvent genericEvent = message.Payload as ZendenexEvent;
            if (genericEvent == null) { return null; }

            //Zendenex point events need device's local time converting to UTC to be universal
            DateTime deviceEventTimeUtc = GetDeviceEventTimeUtc(sourceAddress, genericEvent.Time, genericEvent.Date);
            // The forwarding address is worked out before the function code is checked, so it is
            // computed even when the method later returns null.
            LogicalAddress messageForwardingAddress = DetermineEventAddress(message);

            List<Message> messages = new List<Message>();


            // An isolate starts as type Isolate and becomes Soak if the soak flag is set; restore
            // stays false.
            if (message.FunctionCode == ZendenexFunctionCode.ExternalPointIsolate)
            {
                eventType = InputEventType.Isolate;
                // If the payload is not an isolate event, the message is still emitted with type
                // Isolate, index 0, cause PowerUp and no area.
                ExternalPointIsolateEvent isolateEvent = genericEvent as ExternalPointIsolateEvent;
                if (isolateEvent != null)
                {
                    // The isolate cause table must stay the exact inverse of the one in ToZendenex,
                    // or a round trip changes the cause.
                    switch (isolateEvent.Cause)
                    {
                        case IsolateCauseType.EnteringCancelAuthorised: cause = CauseType.Logoff; break;
                        case IsolateCauseType.EnteringFieldEngineer:    cause = CauseType.UserOrInstaller; break;
                        case IsolateCauseType.EnteringManager:          cause = CauseType.ReportedByUser; break;
                        case IsolateCauseType.EnteringOperator:         cause = CauseType.Supervisor; break;
                        case IsolateCauseType.EnteringResident:         cause = CauseType.Keyholder; break;
                        case IsolateCauseType.EnteringSecurityOfficer:  cause = CauseType.NetworkOperator; break;
                        case IsolateCauseType.UserActivated:            cause = CauseType.SystemReset; break;
                        case IsolateCauseType.EnteringWorkman:          cause = CauseType.AutomaticActivation; break;
                        case IsolateCauseType.Unknown:
                        default:                                        cause = CauseType.PowerUp; break;
                    }
                    // The point number is narrowed to ushort, so the input index keeps only its
                    // low 16 bits.
                    inputIndex = (ushort)isolateEvent.PointNumber;
                    // Soak overrides the event type as well as setting the flag, so ToZendenex
                    // sees type Soak and builds a soak isolate frame again.
                    if (isolateEvent.Soak)
                    {
                        isSoak = true;
                        eventType = InputEventType.Soak;
                    }

                    // Area is read only when the frame carried the extra parameter block;
                    // otherwise the property is not used.
                    if (isolateEvent.HasExtraParameters)
                    {
                        area = isolateEvent.Area;
                    }
                }
            }
            else if (message.FunctionCode == ZendenexFunctionCode.ExternalPointDeisolate)
            {
                isRestore = true;
                eventType = InputEventType.Isolate;
                ExternalPointDeisolateEvent deisolateEvent = genericEvent as ExternalPointDeisolateEvent;
                if (deisolateEvent != null)
                {
                    // Only two deisolate causes have a mapping, and they match the only two causes
                    // ToZendenex turns back into a deisolate cause. For example, AutomaticReset
                    // becomes AutomaticActivation and goes back to AutomaticReset.
                    switch (deisolateEvent.Cause)
                    {
                        case DeisolateCauseType.AutomaticReset: cause = CauseType.AutomaticActivation; break;
                        case DeisolateCauseType.UserActivated:  cause = CauseType.SystemReset; break;
                        case DeisolateCauseType.Unknown:
                        default:                                cause = CauseType.PowerUp; break;
                    }

                    // Same handling as the isolate branch: the index is narrowed to ushort, and
                    // soak replaces the type with Soak.
                    inputIndex = (ushort)deisolateEvent.PointNumber;
                    if (deisolateEvent.Soak)
                    {
                        isSoak = true;
                        eventType = InputEventType.Soak;
                    }

                    if (deisolateEvent.HasExtraParameters)
                    {
                        area = deisolateEvent.Area;
                    }
                }
            }
            else if(message.FunctionCode == ZendenexFunctionCode.ExternalAlarm || message.FunctionCode == ZendenexFunctionCode.ExternalAlarmReset || message.FunctionCode == ZendenexFunctionCode.PendingAlarm || message.FunctionCode == ZendenexFunctionCode.PendingAlarmReset)
            {
                // The two flags are independent, so the codes map as follows: ExternalAlarm is
                // set, ExternalAlarmReset is restore, PendingAlarm is pending, and
                // PendingAlarmReset is both.
                if (message.FunctionCode == ZendenexFunctionCode.ExternalAlarmReset || message.FunctionCode == ZendenexFunctionCode.PendingAlarmReset)
                {
                    isRestore = true;
                }

                if (message.FunctionCode == ZendenexFunctionCode.PendingAlarm || message.FunctionCode == ZendenexFunctionCode.PendingAlarmReset)
                {
                    isPending = true;
                }
            
                // If the cast fails, type Unknown, index 0 and cause PowerUp are still sent with
                // the flags already set from the function code.
                ExternalAlarmEvent alarmEvent = genericEvent as ExternalAlarmEvent;

                if (alarmEvent != null)
                {

                    inputIndex = (ushort)alarmEvent.PointNumber;
                    if (alarmEvent.HasExtraParameters)
                    {
                        area = alarmEvent.Area;
                    }
                    // The alarm subtype decides the event type. Several subtypes also look at the
                    // point class, which is only valid when extra parameters are present, so each
                    // such test checks HasExtraParameters first.
                    switch (alarmEvent.AlarmEventType)
                    {
                        // A plain external alarm takes its meaning from the point class.
                        // ToZendenex reverses this by sending ExternalAlarm with that class; for
                        // example, AuxTamper goes out as ExternalAlarm with class AuxTamperInput
                        // and comes back as AuxTamper.
                        case ExternalAlarmType.ExternalAlarm:
                            if (alarmEvent.HasExtraParameters)
                            {
                                switch (alarmEvent.PointClass)
                                {
                                    case PointClassType.AuxTamperInput:
                                        eventType = InputEventType.AuxTamper;
                                        break;
                                    case PointClassType.DiagnosticInput:
                                        eventType = InputEventType.DeviceTrouble;
                                        break;
                                    case PointClassType.LaTamperInput:
                                        eventType = InputEventType.LaTamper;
                                        break;
                                    case PointClassType.IntrusionInput:
                                        eventType = InputEventType.Intrusion;
                                        break;
                                    case PointClassType.FaultInput:
                                        eventType = InputEventType.SystemFault;
                                        break;
                                    default:
                                        eventType = InputEventType.Unknown;
                                        break;
                                }
                            }
                            else
                                eventType = InputEventType.Unknown;
                            break;
                        case ExternalAlarmType.ExternalAlarm2:
                            eventType = InputEventType.Abnormal;
                            break;
                        // Line soak sets both the type and the soak flag; ToZendenex turns any
                        // event with the soak flag into a LineSoak frame.
                        case ExternalAlarmType.LineSoak:
                            eventType = InputEventType.LineSoak;
                            isSoak = true;
                            break;
                        // Both end-of-line results map to a soaking AutoIsolate, so pass and fail
                        // cannot be told apart once translated.
                        case ExternalAlarmType.EolPass:
                        case ExternalAlarmType.EolFail:
                            eventType = InputEventType.AutoIsolate;
                            isSoak = true;
                            break;
                        // Only the soak flag is set here; the type stays at its Unknown default.
                        case ExternalAlarmType.LineTest:
                            isSoak = true;
                            break;
                        case ExternalAlarmType.GeneralAlarm:
                            eventType = InputEventType.Alarm;
                            break;
                        case ExternalAlarmType.GeneralAcknowledge:
                            eventType = InputEventType.AlarmAcknowledge;
                            break;
                        // A system fault on a diagnostic point becomes Trouble. ToZendenex maps
                        // Trouble back to SystemFault with the diagnostic class, so that pair
                        // survives a round trip.
                        case ExternalAlarmType.SystemFault:
                            if (alarmEvent.HasExtraParameters && alarmEvent.PointClass == PointClassType.DiagnosticInput)
                                eventType = InputEventType.Trouble;
                            else
                                eventType = InputEventType.SystemFault;
                            break;
                        // Same diagnostic-class split as SystemFault, giving PeripheralTrouble or
                        // PeripheralFault.
                        case ExternalAlarmType.ControllerFault:
                            if (alarmEvent.HasExtraParameters && alarmEvent.PointClass == PointClassType.DiagnosticInput)
                                eventType = InputEventType.PeripheralTrouble;
                            else
                                eventType = InputEventType.PeripheralFault;
                            break;
                        case ExternalAlarmType.PointBlocked:
                            eventType = InputEventType.AccessDenied;
                            break;
                        case ExternalAlarmType.PointNotAssigned:
                            eventType = InputEventType.AccessNotAllowed;
                            break;
                        case ExternalAlarmType.ShortCircuit:
                            eventType = InputEventType.ShortCircuit;
                            break;
                        case ExternalAlarmType.OpenCircuit:
                            // OpenCircuit and Reserved1 both become Missing, and ToZendenex always
                            // sends Missing as OpenCircuit.
                            eventType = InputEventType.Missing;
                            break;
                        case ExternalAlarmType.InputSea:
                            eventType = InputEventType.Tamper;
                            break;
                        case ExternalAlarmType.UnknownInfoInput:
                            eventType = InputEventType.Unknown;
                            break;
                        case ExternalAlarmType.UnknownDiagnosticInput:
                            if (alarmEvent.HasExtraParameters && alarmEvent.PointClass == PointClassType.DiagnosticInput)
                                eventType = InputEventType.DeviceTrouble;
                            else
                                eventType = InputEventType.Unknown;
                            break;
                        case ExternalAlarmType.UnknownReservedInput:
                            eventType = InputEventType.Unknown;
                            break;
                        // The unknown-installer subtype maps to Outage, and ToZendenex sends
                        // Outage back as UnknownInstallerInput.
                        case ExternalAlarmType.UnknownInstallerInput:
                            eventType = InputEventType.Outage;
                            break;
                        case ExternalAlarmType.ExternalRestore:
                            eventType = InputEventType.Restore;
                            break;
                        case ExternalAlarmType.RemoteAlarm:
                            eventType = InputEventType.Alarm;
                            break;
                        // ToZendenex sends every EolCheck type as BypassTest, but on the way in
                        // BypassTest always becomes EolCheckStart.
                        case ExternalAlarmType.BypassTest:
                            eventType = InputEventType.EolCheckStart;
                            break;
                        case ExternalAlarmType.AutoIsolateEntry:
                            eventType = InputEventType.AutoIsolateEntry;
                            break;
                        // Seven subtypes collapse into AutoIsolate. Outbound, AutoIsolate is
                        // always sent as AutoIsolateRemoteId, so the original subtype is not kept.
                        case ExternalAlarmType.AutoIsolateRemoteId:
                        case ExternalAlarmType.Reserved3:
                        case ExternalAlarmType.Reserved4:
                        case ExternalAlarmType.Reserved5:
                        case ExternalAlarmType.Reserved6:
                        case ExternalAlarmType.Reserved7:
                        case ExternalAlarmType.Reserved8:
                            eventType = InputEventType.AutoIsolate;
                            break;
                        case ExternalAlarmType.AutoIsolateOpFe:
                            eventType = InputEventType.AutoIsolateOperatorFieldEng;
                            break;
                        case ExternalAlarmType.AutoIsolateOpenExit:
                            eventType = InputEventType.AutoIsolateOpenExit;
                            break;
                        case ExternalAlarmType.AutoIsolateForcedOpen:
                            eventType = InputEventType.AutoIsolateForcedOpen;
                            break;
                        case ExternalAlarmType.AutoIsolateOpenEntry:
                            // Diagnostic-class points report DeviceTrouble for this subtype and
                            // for the others using the same test, such as AutoIsolateInvalid and
                            // TempChange.
                            if (alarmEvent.HasExtraParameters && alarmEvent.PointClass == PointClassType.DiagnosticInput)
                                eventType = InputEventType.DeviceTrouble;
                            else
                                eventType = InputEventType.AutoIsolateOpenEntry;
                            break;
                        case ExternalAlarmType.AutoIsolateInvalid:
                            if (alarmEvent.HasExtraParameters && alarmEvent.PointClass == PointClassType.DiagnosticInput)
                                eventType = InputEventType.DeviceTrouble;
                            else
                                eventType = InputEventType.AutoIsolateInvalidCard;
                            break;
                        case ExternalAlarmType.Invalid:
                            eventType = InputEventType.Invalid;
                            break;
                        case ExternalAlarmType.AlarmPswdRequest:
                            eventType = InputEventType.AlarmPasswordRequest;
                            break;
                        case ExternalAlarmType.AlarmPswdInvalid:
                            eventType = InputEventType.AlarmInvalidPassword;
                            break;
                        case ExternalAlarmType.AlarmPswdTimeout:
                            eventType = InputEventType.AlarmPasswordTimeout;
                            break;
                        case ExternalAlarmType.Reserved1:
                            eventType = InputEventType.Missing;
                            break;
                        // Reserved2 carries request-to-exit, and ToZendenex uses Reserved2 when
                        // sending RequestToExit.
                        case ExternalAlarmType.Reserved2:
                            eventType = InputEventType.RequestToExit;
                            break;
                        case ExternalAlarmType.TempChange:
                            if (alarmEvent.HasExtraParameters && alarmEvent.PointClass == PointClassType.DiagnosticInput)
                                eventType = InputEventType.DeviceTrouble;
                            else
                                eventType = InputEventType.Unknown;
                            break;
                        // A correct TA code becomes Attention, and Attention goes back out as
                        // AlarmTaCodeOk.
                        case ExternalAlarmType.AlarmTaCodeOk:
                            eventType = InputEventType.Attention;
                            break;
                        case ExternalAlarmType.AlarmTaCodeInvalid:
                            eventType = InputEventType.AlarmInvalidTaCode;
                            break;
                        case ExternalAlarmType.AlarmTaCodeTimeOut:
                            eventType = InputEventType.AlarmTaCodeTimeOut;
                            break;
                        // BreakInAlarm becomes Intrusion, and outbound Intrusion is sent as
                        // BreakInAlarm.
                        case ExternalAlarmType.BreakInAlarm:
                            eventType = InputEventType.Intrusion;
                            break;
                        default:
                            eventType = InputEventType.Unknown;
                            break;

                    }
                }
            }
            else
            {
                // Function codes outside the isolate, deisolate and alarm families produce no
                // message.
                return null;
            }
            
            // The original frame bytes go along with the translated fields so the raw Zendenex
            // data is not lost. Cause, flags and area are whatever the branch above left in the
            // locals.
            messages.Add(new InputEventMessage(messageForwardingAddress, sourceAddress, deviceEventTimeUtc, inputIndex, null, null, cause, null,
            eventType, isRestore, isPending, isSoak, area, MessageFormat.Json, message.GetBytes()));
            return messages;
        }

        /// <summary>
        /// Returns null for anything that is not an InputEventMessage and for event types the main
        /// switch does not list. Otherwise it returns one frame addressed to the RTU chosen by
        /// DetermineRtuNumber. Isolate and soak events take an early exit; all other types go
        /// through the alarm-subtype switch, the soak override and the engineers, pending or
        /// set/reset choice, in that order.
        /// </summary>
        public override ZendenexMessage ToZendenex(Message message)
        {
            InputEventMessage inputEvent = message as InputEventMessage;
            if (inputEvent == null) { return null; }

            DateTime dateTimeUtc;

            // Only controller-addressed events are shifted into the device's local time; events
            // for any other node type use the message's UTC timestamp as it stands.
            if (inputEvent.EventAddress.Type == NodeType.Controller)
            {
                //Device events sent from HC need to use local time for that device, in case they are HC simulations.
                dateTimeUtc = GetDeviceLocalTime(inputEvent.EventAddress, message.UtcTimestamp);
            }
            else
            {
                dateTimeUtc = message.UtcTimestamp;
            }

            // The object id is used as both the point number and the vocabulary number in every
            // frame built below.
            int inputNumber = (int)inputEvent.ObjectId;
            int pointNumber = inputNumber;
            // Area defaults to 1 when the message carries none. A supplied area is cast to byte,
            // so only its low 8 bits are kept; for example, 300 becomes 44.
            int area = 1;
            bool engineers = false;
            // Set is the inverse of restore and is used only by the engineer report frame.
            bool set = !inputEvent.Restore;

            // UsePointMap marks "no explicit class". While it stays, the short set/reset
            // constructors are used; any other class selects the extended form that carries the
            // point class.
            PointClassType pointClass = PointClassType.UsePointMap;

            if (inputEvent.Area.HasValue)
                area = (byte)inputEvent.Area.Value;
            // Isolate and Soak types never reach the alarm switch below; they return here as
            // isolate or deisolate frames.
            if (inputEvent.EventType == InputEventType.Isolate || inputEvent.EventType == InputEventType.Soak)
            {
                bool soak;
                // Either the Soak type or the soak flag is enough to set the frame's soak bit,
                // matching how ToOpenSolrovia sets both for soaking isolates.
                if (inputEvent.EventType == InputEventType.Soak || inputEvent.Soak)
                    soak = true;
                else soak = false;

                if (inputEvent.Restore)
                {
                    // Causes other than SystemReset and AutomaticActivation leave Unknown, which
                    // ToOpenSolrovia reads back as PowerUp.
                    DeisolateCauseType deisolateType = DeisolateCauseType.Unknown;
                    switch (inputEvent.Cause)
                    {
                        case CauseType.SystemReset: deisolateType = DeisolateCauseType.UserActivated; break;
                        case CauseType.AutomaticActivation: deisolateType = DeisolateCauseType.AutomaticReset; break;

                    }
                    return new ZendenexMessage(DetermineRtuNumber(inputEvent), 0, false, false, new ExternalPointDeisolateEvent(deisolateType, soak, inputNumber, pointNumber, (byte)area, VocabularyList.GreatBritain, 0, dateTimeUtc));
                }
                else
                {
                    // This is the reverse of the isolate cause table in ToOpenSolrovia; unlisted
                    // causes, PowerUp included, are sent as Unknown, which comes back as PowerUp.
                    IsolateCauseType isolateType = IsolateCauseType.Unknown;
                    switch (inputEvent.Cause)
                    {
                        case CauseType.SystemReset: isolateType = IsolateCauseType.UserActivated; break;
                        case CauseType.AutomaticActivation: isolateType = IsolateCauseType.EnteringWorkman; break;
                        case CauseType.Logoff: isolateType = IsolateCauseType.EnteringCancelAuthorised; break;
                        case CauseType.ReportedByUser: isolateType = IsolateCauseType.EnteringManager; break;
                        case CauseType.NetworkOperator: isolateType = IsolateCauseType.EnteringSecurityOfficer; break;
                        case CauseType.Keyholder: isolateType = IsolateCauseType.EnteringResident; break;
                        case CauseType.Supervisor: isolateType = IsolateCauseType.EnteringOperator; break;
                        case CauseType.UserOrInstaller: isolateType = IsolateCauseType.EnteringFieldEngineer; break;
                    }

                    return new ZendenexMessage(DetermineRtuNumber(inputEvent), 0, false, false, new ExternalPointIsolateEvent(isolateType, soak, inputNumber, pointNumber, (byte)area, VocabularyList.GreatBritain, 0, dateTimeUtc));
                }
            }



            // Every listed case assigns alarmType, and the default returns, so the value is always
            // set before it is used below.
            ExternalAlarmType alarmType;

            switch (inputEvent.EventType)
            {
                // Unknown and Alert both become a plain ExternalAlarm with no class, which
                // ToOpenSolrovia reads as Unknown because no point class is sent.
                case InputEventType.Unknown:
                case InputEventType.Alert: alarmType = ExternalAlarmType.ExternalAlarm; break;
                case InputEventType.Restore: alarmType = ExternalAlarmType.ExternalRestore; break;
                case InputEventType.Abnormal: alarmType = ExternalAlarmType.ExternalAlarm2; break;
                case InputEventType.Alarm: alarmType = ExternalAlarmType.GeneralAlarm; break;
                case InputEventType.AlarmAcknowledge: alarmType = ExternalAlarmType.GeneralAcknowledge; break;
                // Trouble takes its subtype from the input category and always carries the
                // diagnostic class. For example, Fire gives SystemFault; Security gives
                // GeneralAlarm; an unlisted category gives ExternalAlarm, which is replaced by
                // SystemFault.
                case InputEventType.Trouble:
                    alarmType = convertAlarmType(inputEvent.InputType);
                    if (alarmType == ExternalAlarmType.ExternalAlarm)
                        alarmType = ExternalAlarmType.SystemFault;
                    pointClass = PointClassType.DiagnosticInput;
                    break;
                case InputEventType.SystemFault: alarmType = ExternalAlarmType.SystemFault; break;
                case InputEventType.Intrusion: alarmType = ExternalAlarmType.BreakInAlarm; break;
                // The tamper and device-trouble types send a plain ExternalAlarm and put their
                // meaning in the point class, which is what the inbound ExternalAlarm case
                // decodes.
                case InputEventType.AuxTamper: alarmType = ExternalAlarmType.ExternalAlarm; pointClass = PointClassType.AuxTamperInput; break;
                case InputEventType.LaTamper: alarmType = ExternalAlarmType.ExternalAlarm; pointClass = PointClassType.LaTamperInput; break;
                case InputEventType.DeviceTrouble: alarmType = ExternalAlarmType.ExternalAlarm; pointClass = PointClassType.DiagnosticInput; break;
                case InputEventType.PeripheralFault: alarmType = ExternalAlarmType.ControllerFault; break;
                case InputEventType.AccessDenied: alarmType = ExternalAlarmType.PointBlocked; break;
                case InputEventType.AccessNotAllowed: alarmType = ExternalAlarmType.PointNotAssigned; break;
                case InputEventType.ShortCircuit: alarmType = ExternalAlarmType.ShortCircuit; break;
                case InputEventType.Missing: alarmType = ExternalAlarmType.OpenCircuit; break;
                case InputEventType.Tamper: alarmType = ExternalAlarmType.InputSea; break;
                case InputEventType.LineSoak: alarmType = ExternalAlarmType.LineSoak; break;
                case InputEventType.Outage: alarmType = ExternalAlarmType.UnknownInstallerInput; break;
                case InputEventType.AutoIsolateEntry: alarmType = ExternalAlarmType.AutoIsolateEntry; break;
                // Both names go out as AutoIsolateRemoteId, one of the subtypes the inbound side
                // reads as AutoIsolate.
                case InputEventType.AutoIsolateRemoteId:
                case InputEventType.AutoIsolate: alarmType = ExternalAlarmType.AutoIsolateRemoteId; break;
                case InputEventType.AutoIsolateOperatorFieldEng: alarmType = ExternalAlarmType.AutoIsolateOpFe; break;
                case InputEventType.AutoIsolateOpenExit: alarmType = ExternalAlarmType.AutoIsolateOpenExit; break;
                case InputEventType.AutoIsolateForcedOpen: alarmType = ExternalAlarmType.AutoIsolateForcedOpen; break;
                case InputEventType.AutoIsolateOpenEntry: alarmType = ExternalAlarmType.AutoIsolateOpenEntry; break;
                case InputEventType.AutoIsolateInvalidCard: alarmType = ExternalAlarmType.AutoIsolateInvalid; break;
                case InputEventType.Invalid: alarmType = ExternalAlarmType.Invalid; break;
                case InputEventType.AlarmPasswordRequest: alarmType = ExternalAlarmType.AlarmPswdRequest; break;
                case InputEventType.AlarmInvalidPassword: alarmType = ExternalAlarmType.AlarmPswdInvalid; break;
                case InputEventType.AlarmPasswordTimeout: alarmType = ExternalAlarmType.AlarmPswdTimeout; break;
                case InputEventType.RequestToExit: alarmType = ExternalAlarmType.Reserved2; break;
                case InputEventType.AlarmInvalidTaCode: alarmType = ExternalAlarmType.AlarmTaCodeInvalid; break;
                case InputEventType.AlarmTaCodeTimeOut: alarmType = ExternalAlarmType.AlarmTaCodeTimeOut; break;
                case InputEventType.Attention: alarmType = ExternalAlarmType.AlarmTaCodeOk; break;
                // Combined starts from the category-based subtype and then refines it. Forced and
                // PhysicalIntrusion are sent as an engineer report instead, while the two tamper
                // categories become ExternalAlarm with a tamper class. For example, LaTamper is
                // sent as ExternalAlarm with class LaTamperInput.
                case InputEventType.Combined:
                    alarmType = convertAlarmType(inputEvent.InputType);
                    switch (inputEvent.InputType)
                    {
                        case InputCategory.Forced:
                        case InputCategory.PhysicalIntrusion:
                            engineers = true;
                            break;
                        case InputCategory.LaTamper:
                            pointClass = PointClassType.LaTamperInput;
                            alarmType = ExternalAlarmType.ExternalAlarm;
                            break;
                        case InputCategory.TamperBellOrAuxTamper:
                            pointClass = PointClassType.AuxTamperInput;
                            alarmType = ExternalAlarmType.ExternalAlarm;
                            break;
                    }
                    break;

                case InputEventType.EolCheckStart:
                case InputEventType.EolCheckStop:
                case InputEventType.EolCheckAlarm:
                case InputEventType.EolCheckFail:
                case InputEventType.EolCheckTrouble:
                // All six end-of-line check types share the BypassTest subtype.
                case InputEventType.EolCheckPass: alarmType = ExternalAlarmType.BypassTest; break;
            default:
                    // Any event type without a case produces no frame, and the caller receives
                    // null.
                    return null;
            }


            //Check line soak before dispatching event
            if (inputEvent.Soak)
            {
                alarmType = ExternalAlarmType.LineSoak;
            }

            // The engineer path ignores alarmType and pointClass. It reports the log-on mode
            // chosen from the category, along with set, the pending flag and the area.
            if (engineers)
            {
                LogOnModeType mode = LogOnModeType.WorkmanAccess;
                int number = 254;
                // PhysicalIntrusion gives AttendedAccess and Forced gives FieldEngineer; these are
                // the only categories that set the engineers flag.
                switch (inputEvent.InputType)
                {
                    case InputCategory.PhysicalIntrusion:
                        mode = LogOnModeType.AttendedAccess; break;
                    case InputCategory.Forced:
                        mode = LogOnModeType.FieldEngineer; break;
                }

                return new ZendenexMessage(DetermineRtuNumber(inputEvent), 0, false, false,
                                new ManNumberReportEvent(set, false, false, inputEvent.Pending, false, mode, number, area, 0, 0x00, dateTimeUtc));
            }
            else if (!inputEvent.Pending)
            {
                if (inputEvent.Restore)
                {
                    if (pointClass == PointClassType.UsePointMap)
                    {
                        return new ZendenexMessage(DetermineRtuNumber(inputEvent), 0, false, false, new ExternalAlarmResetEvent(alarmEventType: alarmType,
                            pointNumber: inputNumber, vocabularyNumber: pointNumber, area: (byte)area, vocabularyList: VocabularyList.GreatBritain, controllerNumber: 0,
                            time: dateTimeUtc));
                    }
                    else
                    {
                        // The extended form also sends normal monitoring conditions and the
                        // explicit point class, so the receiver can decode class-based subtypes
                        // such as AuxTamper or Trouble.
                        return new ZendenexMessage(DetermineRtuNumber(inputEvent), 0, false, false, new ExternalAlarmResetEvent(alarmEventType: alarmType,
                            pointNumber: inputNumber, vocabularyNumber: pointNumber, area: (byte)area, vocabularyList: VocabularyList.GreatBritain, controllerNumber: 0,
                             SystemStates.NormalMonitoringConditions, pointClass, 0, dateTimeUtc, true));
                    }
                }
                else
                {
                    if (pointClass == PointClassType.UsePointMap)
                    {
                        return new ZendenexMessage(DetermineRtuNumber(inputEvent), 0, false, false, new ExternalAlarmSetEvent(alarmEventType: alarmType,
                            pointNumber: inputNumber, vocabularyNumber: pointNumber, area: (byte)area, vocabularyList: VocabularyList.GreatBritain, controllerNumber: 0,
                            time: dateTimeUtc));
                    }
                    else
                    {
                        return new ZendenexMessage(DetermineRtuNumber(inputEvent), 0, false, false, new ExternalAlarmSetEvent(alarmEventType: alarmType,
                            pointNumber: inputNumber, vocabularyNumber: pointNumber, area: (byte)area, vocabularyList: VocabularyList.GreatBritain, controllerNumber: 0,
                            SystemStates.NormalMonitoringConditions, pointClass, 0, dateTimeUtc, true));
                    }
                }
            }
            else
            {
                // Pending frames have no constructor here that takes a point class, so a class
                // chosen above does not reach them; only the subtype, point, area and time are
                // sent.
                if (inputEvent.Restore)
                {
                    return new ZendenexMessage(DetermineRtuNumber(inputEvent), 0, false, false, new PendingAlarmResetEvent(alarmEventType: alarmType,
                        pointNumber: inputNumber, vocabularyNumber: pointNumber, area: (byte)area, vocabularyList: VocabularyList.GreatBritain, controllerNumber: 0,
                        time: dateTimeUtc));

                }
                else
                {
                    return new ZendenexMessage(DetermineRtuNumber(inputEvent), 0, false, false, new PendingAlarmSetEvent(alarmEventType: alarmType, pointNumber: inputNumber,
                        vocabularyNumber: pointNumber, area: (byte)area, vocabularyList: VocabularyList.GreatBritain, controllerNumber: 0, time: dateTimeUtc));
                }
            }

        }

        /// <summary>
        /// Maps an input category to the base alarm subtype used by the Trouble and Combined cases.
        /// Unlisted categories return ExternalAlarm, which the Trouble case checks for and
        /// replaces.
        /// </summary>
        private static ExternalAlarmType convertAlarmType(Solrovia.Core.Contracts.InputCategory category)
        {
            ExternalAlarmType alarmtype;
            switch (category)
            {
                case InputCategory.Security:
                    alarmtype = ExternalAlarmType.GeneralAlarm; break;
                // Fire, Burgler and Forced share SystemFault; for Forced, the Combined case then
                // sends an engineer report instead.
                case InputCategory.Fire:
                case InputCategory.Burgler:
                case InputCategory.Forced:
                    alarmtype = ExternalAlarmType.SystemFault; break;
                case InputCategory.PanicEmergency:
                    alarmtype = ExternalAlarmType.BreakInAlarm; break;
                case InputCategory.ExitDoor:
                    alarmtype = ExternalAlarmType.AutoIsolateForcedOpen; break;
                case InputCategory.TemperatureMonitoring:
                    alarmtype = ExternalAlarmType.AutoIsolateEntry; break;
                // ExternalAlarm here means "no specific subtype for this category"; callers can
                // override it or keep it.
                default:
                    alarmtype = ExternalAlarmType.ExternalAlarm; break;
            }
            return alarmtype;
        }
    }
}
