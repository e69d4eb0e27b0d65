/*
 * Turns protocol messages from the control-unit link into typed client events. Incoming and
 * outgoing messages from _Protocol must pass a real-message filter, then go to HandleMessage with
 * a flag that marks their direction. The disablement and fault dispatchers sort a message by
 * asking the protocol's message factory an ordered chain of yes/no questions, and hand it to at
 * most one raiser. Each raiser unpacks the message's parameters into the arguments of a private
 * delegate and calls it only when handlers are attached. Public events wrap those delegates with
 * explicit add/remove accessors, and protocol exceptions are logged and reported as internal-error
 * or start-result notifications.
 */
using System;
using Convert = System.Convert;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;
using BRARINIA.ZENRELIA.UnicodeCharacterTable;
using BRARINIA.ZENRELIA.IMsgDev;
using BRARINIA.ZENRELIA.Messages;
using ISSDWriter = BRARINIA.ZENRELIA.ISSDWriter;
using BRARINIA.ZENRELIA.Tasks;
using BRARINIA.ZENRELIA.Compiling;
using BRARINIA.ZENRELIA.Deviation;
using BRARINIA.ZENRELIA.IO;

using BRARINIA.ZENRELIA.Types;
using Debug = BRARINIA.ZENRELIA.Debug;
using BRARINIA.ZENRELIA.SSDWriter;
using Protocol = BRARINIA.ZENRELIA.MonitoringSystem.Protocol;
using Resources = BRARINIA.ZENRELIA.Resources;
using BRARINIA.ZENRELIA.Protocol;
using BRARINIA.ZENRELIA.Common;
using Tools = BRARINIA.ZENRELIA.Common.Tools.Tools;
using Constants = BRARINIA.ZENRELIA.Constants;
using BRARINIA.ZENRELIA.ControlUnitTexts;
using BRARINIA.ZENRELIA.Data.Units;
namespace BRARINIA.ZENRELIA.IO.EBLClient
{
    public partial class EBLClient : IEBLClient, INotifyPropertyChanged
    {
        /// <summary>
        /// Sends a block or unblock message to one raiser by testing the factory's predicates in
        /// order. The first predicate that matches wins, so a new test placed earlier in the chain
        /// can take messages from a later branch. A message that matches none of them is dropped
        /// without any event.
        /// </summary>
        private void FireOnDisablement ( IMessage theMessage )
        {
            // The factory is read from _Protocol on every call, so the tests follow whichever
            // protocol is attached at that moment. The caller must make sure _Protocol is set,
            // because this method makes no null check.
            IMessageFactory _Msg = _Protocol.MessageFactory;
            if ( _Msg.IsInterlockingOutputBlockedMessage ( theMessage ) )
            {
                FireOnInterlockingOutputDisabled ( theMessage );
            }
            else if ( _Msg.IsInterlockingOutputUnBlockedMessage ( theMessage ) )
            {
                FireOnInterlockingOutputReEnabled ( theMessage );
            }
            else if ( _Msg.IsDeviceTypeDisabledMessage ( theMessage ) )
            {
                FireOnOutputTypeDisabled ( theMessage );
            }
            else if ( _Msg.IsDeviceTypeReenabledMessage ( theMessage ) )
            {
                FireOnOutputTypeEnabled ( theMessage );
            }
            else if ( _Msg.IsDisableDeviceTypeRequest ( theMessage ) )
            {
                // Disable-type requests raise an event only when _Version is v1_6 or v2_0. Under
                // any other version the request still matches here and raises nothing. Because the
                // else-if chain stops at this match, the request is not tried against the later
                // global-type tests either.
                if ( _Version == eVersion.v1_6 || _Version == eVersion.v2_0 )
                {
                    FireOnGlobalOutputTypeDisabled ( theMessage );
                }
            }
            else if ( _Msg.IsReenableDeviceTypeRequest ( theMessage ) )
            {
                // Follows the same version rule as the disable request above: re-enable requests
                // are silent unless _Version is v1_6 or v2_0.
                if ( _Version == eVersion.v1_6 || _Version == eVersion.v2_0 )
                {
                    FireOnGlobalOutputTypeEnabled ( theMessage );
                }
            }
            else if ( _Msg.IsGlobalDeviceTypeDisabledMessage ( theMessage ) )
            {
                // The V2 global events come from separate disabled and enabled status messages
                // rather than from requests, and they are raised whatever _Version holds.
                FireOnGlobalOutputTypeDisabledV2 ( theMessage );
            }
            else if ( _Msg.IsGlobalDeviceTypeEnabledMessage ( theMessage ) )
            {
                FireOnGlobalOutputTypeEnabledV2 ( theMessage );
            }
            else if ( _Msg.IsAlarmPointBlockedMessage ( theMessage ) )
            {
                // The plain blocked message and the TC-blocked message further down both raise the
                // same disabled event, so a handler cannot tell them apart from the event alone.
                FireOnAlarmPointDisabled ( theMessage );
            }
            else if ( _Msg.IsAlarmPointUnBlockedMessage ( theMessage ) )
            {
                FireOnAlarmPointEnabled ( theMessage );
            }
            else if ( _Msg.IsAlarmZoneBlockedMessage ( theMessage ) )
            {
                FireOnAlarmZoneDisabled ( theMessage );
            }
            else if ( _Msg.IsAlarmZoneUnBlockedMessage ( theMessage ) )
            {
                FireOnAlarmZoneEnabled ( theMessage );
            }
            else if ( _Msg.IsAlarmPointBlockedByTCMessage ( theMessage ) )
            {
                // This TC variant is reached only when the plain alarm-point blocked test above
                // returned false for the message.
                FireOnAlarmPointDisabled ( theMessage );
            }
            else if ( _Msg.IsAlarmPointUnBlockedByTCMessage ( theMessage ) )
            {
                FireOnAlarmPointEnabled ( theMessage );
            }
            else if ( _Msg.IsLoopBlockedMessage ( theMessage ) )
            {
                // Loop blocked and unblocked messages are reported as loop disconnected and
                // reconnected events.
                FireOnLoopDisconnected ( theMessage );
            }
            else if ( _Msg.IsLoopUnBlockedMessage ( theMessage ) )
            {
                FireOnLoopReconnected ( theMessage );
            }
            else if ( _Msg.IsOutputDisabledMessage ( theMessage ) )
            {
                // The output card parameter picks the target. Any value below 4, negative ones
                // included, means a loop unit. A value of 4 means the control unit, where address
                // 0 selects a relay output and address 1 a voltage output. Values 5 and 6 both go
                // to the expansion-board event. For example, card 4, address 1, output 3 raises
                // the voltage-output event for output 3. Card 7 or higher, or card 4 with address
                // 2, raises nothing.
                if ( theMessage.GetOutputCardParameter ( ) < 4 )
                {
                    // The card value itself is passed on here, so handlers can tell which of the
                    // cards below 4 the output belongs to.
                    FireOnLoopUnitOutputDisabled ( theMessage.TimeStamp, theMessage.IsSynchronised, theMessage.GetControlUnitParameter ( ), theMessage.GetOutputCardParameter ( ), theMessage.GetAddressParameter ( ), theMessage.GetOutputParameter ( ) );
                }
                else if ( theMessage.GetOutputCardParameter ( ) == 4 )
                {
                    if ( theMessage.GetAddressParameter ( ) == 0 )
                    {
                        // With card 4 the address parameter acts as a selector rather than a unit
                        // address, so it is not passed to the handler.
                        FireOnControlUnitRelayOutputDisabled ( theMessage.TimeStamp, theMessage.IsSynchronised, theMessage.GetControlUnitParameter ( ), theMessage.GetOutputParameter ( ) );
                    }
                    else if ( theMessage.GetAddressParameter ( ) == 1 )
                    {
                        FireOnControlUnitVoltageOutputDisabled ( theMessage.TimeStamp, theMessage.IsSynchronised, theMessage.GetControlUnitParameter ( ), theMessage.GetOutputParameter ( ) );
                    }
                }
                else if ( theMessage.GetOutputCardParameter ( ) == 5 )
                {
                    // Cards 5 and 6 raise the same event, and the card number is not passed, so
                    // handlers receive only the control unit, the address and the output.
                    FireOnExpansionBoardOutputDisabled ( theMessage.TimeStamp, theMessage.IsSynchronised, theMessage.GetControlUnitParameter ( ), theMessage.GetAddressParameter ( ), theMessage.GetOutputParameter ( ) );
                }
                else if ( theMessage.GetOutputCardParameter ( ) == 6 )
                {
                    FireOnExpansionBoardOutputDisabled ( theMessage.TimeStamp, theMessage.IsSynchronised, theMessage.GetControlUnitParameter ( ), theMessage.GetAddressParameter ( ), theMessage.GetOutputParameter ( ) );
                }
            }
            else if ( _Msg.IsOutputReenabledMessage ( theMessage ) )
            {
                // Decodes card and address the same way as the disabled branch above. The enabled
                // raisers, however, take no IsSynchronised argument, so these events carry only
                // the timestamp and location.
                if ( theMessage.GetOutputCardParameter ( ) < 4 )
                {
                    FireOnLoopUnitOutputEnabled ( theMessage.TimeStamp, theMessage.GetControlUnitParameter ( ), theMessage.GetOutputCardParameter ( ), theMessage.GetAddressParameter ( ), theMessage.GetOutputParameter ( ) );
                }
                else if ( theMessage.GetOutputCardParameter ( ) == 4 )
                {
                    if ( theMessage.GetAddressParameter ( ) == 0 )
                    {
                        FireOnControlUnitRelayOutputEnabled ( theMessage.TimeStamp, theMessage.GetControlUnitParameter ( ), theMessage.GetOutputParameter ( ) );
                    }
                    else if ( theMessage.GetAddressParameter ( ) == 1 )
                    {
                        FireOnControlUnitVoltageOutputEnabled ( theMessage.TimeStamp, theMessage.GetControlUnitParameter ( ), theMessage.GetOutputParameter ( ) );
                    }
                }
                else if ( theMessage.GetOutputCardParameter ( ) == 5 )
                {
                    FireOnExpansionBoardOutputEnabled ( theMessage.TimeStamp, theMessage.GetControlUnitParameter ( ), theMessage.GetAddressParameter ( ), theMessage.GetOutputParameter ( ) );
                }
                else if ( theMessage.GetOutputCardParameter ( ) == 6 )
                {
                    FireOnExpansionBoardOutputEnabled ( theMessage.TimeStamp, theMessage.GetControlUnitParameter ( ), theMessage.GetAddressParameter ( ), theMessage.GetOutputParameter ( ) );
                }
            }
        }

        /// <summary>
        /// Sorts a fault message through an ordered chain of factory predicates and forwards it to
        /// the raiser that matches. A fault that matches no predicate raises nothing. Each raiser
        /// passes M.State on unchanged, so handlers see whatever state the message carries.
        /// </summary>
        private void FireOnFault ( IFaultMessage msg )
        {
            IMessageFactory _Msg = _Protocol.MessageFactory;
            // The order of tests decides where a message goes if more than one predicate could
            // accept it. Keep the order when you add new fault kinds.
            if ( _Msg.IsControlUnitFaultMessage ( msg ) )
            {
                FireOnControlUnitFault ( msg );

            }
            else if ( _Msg.IsLoopUnitFaultMessage ( msg ) )
            {
                FireOnLoopUnitFault ( msg );

            }
            else if ( _Msg.IsNMASTLoopFaultMessage ( msg ) )
            {
                FireOnNMASTLoopFault ( msg );

            }
            else if ( _Msg.IsNMASTExpansionBoardFaultMessage ( msg ) )
            {
                FireOnExpansionBoardFault ( msg );

            }
            else if ( _Msg.IsDUFaultMessage ( msg ) )
            {
                FireOnDisplayUnitFault ( msg );

            }
            else if ( _Msg.IsRestartFaultMessage ( msg ) )
            {
                FireOnRestartFault ( msg );

            }
            else if ( _Msg.IsControlUnitExternalPWSFaultMessage ( msg ) )
            {
                FireOnControlUnitExternalPWSFault ( msg );
            }
            else if ( _Msg.IsSystemCommunicationFaultMessage ( msg ) )
            {
                FireOnSystemCommunicationFault ( msg );

            }
            else if ( _Msg.IsInterlockingCombinationFaultMessage ( msg ) )
            {
                FireOnInterlockingCombinationFault ( msg );

            }
            else if ( _Msg.IsIOMatrixBoardFaultMessage ( msg ) )
            {
                FireOnIOMatrixBoardFault ( msg );

            }
            else if ( _Msg.IsFanControlFaultMessage ( msg ) )
            {
                FireOnFanControlFault ( msg );

            }
            else if ( _Msg.IsMonitoredInputFaultMessage ( msg ) )
            {
                FireOnMonitoredInputFault ( msg );

            }
            else if ( _Msg.IsMonitoredOutputFaultMessage ( msg ) )
            {
                FireOnMonitoredOutputFault ( msg );

            }
            else if ( _Msg.IsMonitoredOutputLoopUnitFaultMessage ( msg ) )
            {
                FireOnMonitoredOutputLoopUnitFault ( msg );

            }
            else if ( _Msg.IsMonitoredInputLoopUnitFaultMessage ( msg ) )
            {
                FireOnMonitoredInputLoopUnitFault ( msg );

            }
            else if ( _Msg.IsKeyCabinetFaultMessage ( msg ) )
            {
                FireOnKeyCabinetFault ( msg );

            }
            else if ( _Msg.IsExternalFaultMessage ( msg ) )
            {
                // Plain external faults go to the EBL512 external event, while the Unicode variant
                // tested last goes to a separate event. Both raisers read the same control unit
                // and external fault number parameters.
                FireOnEBL512ExternalFault ( msg );

            }
            else if ( _Msg.IsExpansionBoardInputFaultMessage ( msg ) )
            {
                FireOnExpansionBoardInputFault ( msg );

            }
            else if ( _Msg.IsExpansionBoardOutputFaultMessage ( msg ) )
            {
                FireOnExpansionBoardOutputFault ( msg );

            }
            else if ( _Msg.IsExternalUnicodeFaultMessage ( msg ) )
            {
                FireOnExternalUnicodeFault ( msg );
            }
        }

        /// <summary>
        /// The handler is called only when one is attached. All parameters are read from the
        /// message at the moment of the call.
        /// </summary>
        private void FireOnEBL512ExternalFault ( IFaultMessage M )
        {
            if ( _OnEBL512ExternalFault != null )
            {
                _OnEBL512ExternalFault ( M.TimeStamp, M.IsSynchronised, M.State, M.GetControlUnitParameter ( ), M.GetExternalFaultNumberParameter ( ) );
            }
        }

        private void FireOnExternalUnicodeFault ( IFaultMessage M )
        {
            if ( _OnExternalFault != null )
            {
                _OnExternalFault ( M.TimeStamp, M.IsSynchronised, M.State, M.GetControlUnitParameter ( ), M.GetExternalFaultNumberParameter ( ) );
            }
        }

        private void FireOnExpansionBoardOutputFault ( IFaultMessage M )
        {
            if ( _OnExpansionBoardOutputFault != null )
            {
                // The device type flags parameter is passed through as read, with no decoding
                // here.
                _OnExpansionBoardOutputFault ( M.TimeStamp, M.IsSynchronised, M.State, M.GetControlUnitParameter ( ), M.GetExpansionBoardParameter ( ), M.GetOutputParameter ( ), M.GetDeviceTypeFlagsParameter ( ) );
            }
        }
        private void FireOnExpansionBoardInputFault ( IFaultMessage M )
        {
            if ( _OnExpansionBoardInputFault != null )
            {
                // Expansion-board input faults pass zone and address along with board and input,
                // plus the fault-type parameter: nine arguments in all.
                _OnExpansionBoardInputFault ( M.TimeStamp, M.IsSynchronised, M.State, M.GetControlUnitParameter ( ), M.GetExpansionBoardParameter ( ), M.GetInputParameter ( ), M.GetZoneParameter ( ), M.GetAddressParameter ( ), M.GetExpansionBoardInputFaultTypeParameter ( ) );
            }
        }
        private void FireOnKeyCabinetFault ( IFaultMessage M )
        {
            if ( _OnKeyCabinetFault != null )
            {
                _OnKeyCabinetFault ( M.TimeStamp, M.IsSynchronised, M.State, M.GetControlUnitParameter ( ), M.GetKeyCabinetParameter ( ) );
            }
        }

        private void FireOnMonitoredInputLoopUnitFault ( IFaultMessage M )
        {
            if ( _OnLoopUnitInputFault != null )
            {
                // Loop-unit input faults name the unit by its technical number rather than by
                // control unit.
                _OnLoopUnitInputFault ( M.TimeStamp, M.IsSynchronised, M.State, M.GetTechnicalNumberParameter ( ), M.GetInputParameter ( ) );
            }
        }

        /// <summary>
        /// Routes loop-unit output faults to the older event, the V2 event or both, depending on
        /// the fault type; the existing comment below gives the split.
        /// </summary>
        private void FireOnMonitoredOutputLoopUnitFault ( IFaultMessage M )
        {
            if ( _OnLoopUnitOutputFault != null || _OnLoopUnitOutputFaultV2 != null )
            {
                // The older event only receives common faults; the V2 event receives every fault
                // type with the type passed along. Each event is raised only when it has handlers.
                if ( M.GetLoopUnitOutputFaultTypeParameter ( ) == eLoopUnitOutputFaultType.Common )
                {
                    _OnLoopUnitOutputFault?.Invoke ( M.TimeStamp, M.IsSynchronised, M.State, M.GetTechnicalNumberParameter ( ), M.GetOutputParameter ( ), M.GetDeviceTypeParameter ( ) );
                    _OnLoopUnitOutputFaultV2?.Invoke ( M.TimeStamp, M.IsSynchronised, M.State, M.GetTechnicalNumberParameter ( ), M.GetOutputParameter ( ), M.GetDeviceTypeParameter ( ), M.GetLoopUnitOutputFaultTypeParameter ( ) );
                }
                else
                {
                    _OnLoopUnitOutputFaultV2?.Invoke ( M.TimeStamp, M.IsSynchronised, M.State, M.GetTechnicalNumberParameter ( ), M.GetOutputParameter ( ), M.GetDeviceTypeParameter ( ), M.GetLoopUnitOutputFaultTypeParameter ( ) );
                }
            }
        }

        private void FireOnMonitoredOutputFault ( IFaultMessage M )
        {
            if ( _OnControlUnitOutputFault != null )
            {
                // Control-unit output faults name the control unit, output and device type, unlike
                // the loop-unit form, which uses a technical number.
                _OnControlUnitOutputFault ( M.TimeStamp, M.IsSynchronised, M.State, M.GetControlUnitParameter ( ), M.GetOutputParameter ( ), M.GetDeviceTypeParameter ( ) );
            }
        }

        private void FireOnMonitoredInputFault ( IFaultMessage M )
        {
            if ( _OnControlUnitInputFault != null )
            {
                _OnControlUnitInputFault ( M.TimeStamp, M.IsSynchronised, M.State, M.GetControlUnitParameter ( ), M.GetInputParameter ( ) );
            }
        }

        private void FireOnFanControlFault ( IFaultMessage M )
        {
            if ( _OnFanControlFault != null )
            {
                // Fan-control faults also name their source by technical number together with the
                // fan-control parameter.
                _OnFanControlFault ( M.TimeStamp, M.IsSynchronised, M.State, M.GetTechnicalNumberParameter ( ), M.GetFanControlParameter ( ) );
            }
        }

        private void FireOnIOMatrixBoardFault ( IFaultMessage M )
        {
            if ( _OnIOMatrixBoardFault != null )
            {
                // IO matrix board faults give control unit, loop and expansion board together, and
                // handlers receive the fault-type parameter as read.
                _OnIOMatrixBoardFault ( M.TimeStamp, M.IsSynchronised, M.State, M.GetControlUnitParameter ( ), M.GetLoopParameter ( ), M.GetExpansionBoardParameter ( ), M.GetIOMatrixBoardFaultTypeParameter ( ) );
            }
        }

        /// <summary>
        /// Takes a bare control unit number rather than a message, so whatever calls it supplies
        /// the number directly.
        /// </summary>
        private void FireOnIncompatibleControlUnit ( int controlunit )
        {
            if ( _OnIncompatibleControlUnit != null )
            {
                _OnIncompatibleControlUnit ( controlunit );
            }
        }

        private void FireOnInterlockingCombinationFault ( IFaultMessage M )
        {
            if ( _OnInterlockingFault != null )
            {
                // The active parameter becomes a bool: any value above zero gives true, and zero
                // or a negative value gives false.
                _OnInterlockingFault ( M.TimeStamp, M.IsSynchronised, M.State, M.GetAreaParameter ( ), M.GetPointParameter ( ), ( M.GetInterlockingInputIsActiveParemeter ( ) > 0 ) );
            }
        }

        private void FireOnSystemCommunicationFault ( IFaultMessage M )
        {
            if ( _OnSystemCommunicationFault != null )
            {
                // Reports the local control unit, the remote control unit and the channel, so
                // handlers can tell which link between units is affected.
                _OnSystemCommunicationFault ( M.TimeStamp, M.IsSynchronised, M.State, M.GetControlUnitParameter ( ), M.GetRemoteControlUnitParameter ( ), M.GetChannelParameter ( ) );
            }
        }

        private void FireOnControlUnitExternalPWSFault ( IFaultMessage M )
        {
            // Uses a null-conditional call, which has the same effect as the explicit null checks
            // in the other raisers.
            _OnControlUnitExternalPWSFault?.Invoke ( M.TimeStamp, M.IsSynchronised, M.State, M.GetControlUnitParameter ( ), M.GetPWSOutParameter ( ) );
        }

        /// <summary>
        /// Acts only when _Protocol and MessageFactory exist and the factory accepts the message as
        /// real. Only then is _LastEventTimeStamp updated, so filtered messages never move it. The
        /// timestamp is stored before HandleMessage runs, so code reached from HandleMessage
        /// already sees the new value.
        /// </summary>
        private void _Protocol_OnIncomingMessage ( IMessage theMessage )
        {
            if ( _Protocol != null && MessageFactory != null && MessageFactory.IsRealMessage ( theMessage ) )
            {
                _LastEventTimeStamp = theMessage.TimeStamp;

                HandleMessage ( theMessage, true );
            }
        }

        /// <summary>
        /// Applies the same filter as incoming messages but leaves _LastEventTimeStamp untouched,
        /// and passes false so HandleMessage can tell the direction.
        /// </summary>
        private void _Protocol_OnOutgoingMessage ( IMessage theMessage )
        {
            if ( _Protocol != null && MessageFactory != null && MessageFactory.IsRealMessage ( theMessage ) )
            {
                HandleMessage ( theMessage, false );
            }
        }

        /// <summary>
        /// Logs the exception under the "EBLnet" source name first, then reports it to subscribers
        /// as an internal error.
        /// </summary>
        private void _Protocol_OnException ( Exception X )
        {
            Tools.LogExceptionIfSourceExist ( "EBLnet", X );

            FireOnInternalError ( X );
        }

        /// <summary>
        /// Start-up exceptions are reported through the client-started event with
        /// eStartResult.Exception rather than as an internal error, so startup subscribers learn of
        /// the failure along with the exception object.
        /// </summary>
        private void _Protocol_OnStartException ( Exception X )
        {
            Tools.LogExceptionIfSourceExist ( "EBLnet", X );
            FireOnClientStarted ( eStartResult.Exception, X );
        }

        /// <summary>
        /// Protected, so derived classes can report start results too. The result and the exception
        /// are passed on unchanged.
        /// </summary>
        protected void FireOnClientStarted ( eStartResult result, Exception X )
        {
            if ( _OnClientStarted != null )
            {
                _OnClientStarted ( result, X );
            }
        }


        /// <summary>
        /// Each event below keeps its handlers in a private delegate, and the public accessors only
        /// combine or remove handlers. Handlers therefore run in the order they subscribed, and
        /// removing a handler that was never added leaves the list unchanged.
        /// </summary>
        private event Sync _OnSyncStarted;
        public event Sync OnSyncStarted
        {
            add
            {
                _OnSyncStarted += value;
            }
            remove
            {
                _OnSyncStarted -= value;
            }
        }
        /// <summary>
        /// Sync notifications carry only the timestamp and control unit, with no IsSynchronised
        /// flag.
        /// </summary>
        private void FireOnSyncStarted ( IMessage M )
        {
            if ( _OnSyncStarted != null )
            {
                _OnSyncStarted ( M.TimeStamp, M.GetControlUnitParameter ( ) );
            }
        }

        private event Sync _OnSyncFinished;
        public event Sync OnSyncFinished
        {
            add
            {
                _OnSyncFinished += value;
            }
            remove
            {
                _OnSyncFinished -= value;
            }
        }
        /// <summary>
        /// Carries the same two arguments as the sync-started raiser, read from the finishing
        /// message.
        /// </summary>
        private void FireOnSyncFinished ( IMessage M )
        {
            if ( _OnSyncFinished != null )
            {
                _OnSyncFinished ( M.TimeStamp, M.GetControlUnitParameter ( ) );
            }
        }

        private event RS232FaultStatus _OnRS232FaultStatus;
        public event RS232FaultStatus OnRS232FaultStatus
        {
            add
            {
                _OnRS232FaultStatus += value;
            }
            remove
            {
                _OnRS232FaultStatus -= value;
            }
        }
        private void FireOnRS232FaultStatus ( IMessage M )
        {
            if ( _OnRS232FaultStatus != null )
            {
                // The status parameter becomes a bool: above zero means a fault is reported, and
                // zero or less means none.
                _OnRS232FaultStatus ( M.TimeStamp, M.GetRS232FaultStatusParameter ( ) > 0 );
            }
        }

        private event InterlockingStatus _OnInterlockingInputActivated;
        public event InterlockingStatus OnInterlockingInputActivated
        {
            add
            {
                _OnInterlockingInputActivated += value;
            }
            remove
            {
                _OnInterlockingInputActivated -= value;
            }
        }
        private void FireOnInterlockingInputActivated ( IMessage M )
        {
            if ( _OnInterlockingInputActivated != null )
            {
                // The buzzer flag is true only when its parameter equals exactly 1, so 2 gives
                // false. Input and output count as active when their parameters are above zero.
                // Each activation time takes the message timestamp's date, adds the hour and
                // minute parameters and sets seconds to zero; when inactive it is midnight of that
                // day. For example, input active with hour 14 and minute 5 gives 14:05:00 on the
                // message's day. The DateTime constructor throws ArgumentOutOfRangeException if
                // the hour is outside 0 to 23 or the minute outside 0 to 59, and the result's Kind
                // is Unspecified.
                _OnInterlockingInputActivated ( M.TimeStamp, M.IsSynchronised, M.GetAreaParameter ( ), M.GetPointParameter ( ), M.GetInterlockingAffectBuzzerParameter ( ) == 1, M.GetInterlockingInputIsActiveParemeter ( ) > 0, M.GetInterlockingInputIsActiveParemeter ( ) > 0 ? new DateTime ( M.TimeStamp.Year, M.TimeStamp.Month, M.TimeStamp.Day, M.GetInterlockingInputActivatedHourParemeter ( ), M.GetInterlockingInputActivatedMinuteParemeter ( ), 0 ) : new DateTime ( M.TimeStamp.Year, M.TimeStamp.Month, M.TimeStamp.Day, 0, 0, 0 ), M.GetInterlockingOutputIsActiveParemeter ( ) > 0, M.GetInterlockingOutputIsActiveParemeter ( ) > 0 ? new DateTime ( M.TimeStamp.Year, M.TimeStamp.Month, M.TimeStamp.Day, M.GetInterlockingOutputActivatedHourParemeter ( ), M.GetInterlockingOutputActivatedMinuteParemeter ( ), 0 ) : new DateTime ( M.TimeStamp.Year, M.TimeStamp.Month, M.TimeStamp.Day, 0, 0, 0 ) );
            }
        }

        private event InterlockingStatus _OnInterlockingInputDeActivated;
        public event InterlockingStatus OnInterlockingInputDeActivated
        {
            add
            {
                _OnInterlockingInputDeActivated += value;
            }
            remove
            {
                _OnInterlockingInputDeActivated -= value;
            }
        }
        private void FireOnInterlockingInputDeActivated ( IMessage M )
        {
            if ( _OnInterlockingInputDeActivated != null )
            {
                // Builds its arguments exactly as the activated-input raiser does, including the
                // buzzer rule, the midnight fallback and the exception on out-of-range hour or
                // minute. Only the event that receives them differs.
                _OnInterlockingInputDeActivated ( M.TimeStamp, M.IsSynchronised, M.GetAreaParameter ( ), M.GetPointParameter ( ), M.GetInterlockingAffectBuzzerParameter ( ) == 1, M.GetInterlockingInputIsActiveParemeter ( ) > 0, M.GetInterlockingInputIsActiveParemeter ( ) > 0 ? new DateTime ( M.TimeStamp.Year, M.TimeStamp.Month, M.TimeStamp.Day, M.GetInterlockingInputActivatedHourParemeter ( ), M.GetInterlockingInputActivatedMinuteParemeter ( ), 0 ) : new DateTime ( M.TimeStamp.Year, M.TimeStamp.Month, M.TimeStamp.Day, 0, 0, 0 ), M.GetInterlockingOutputIsActiveParemeter ( ) > 0, M.GetInterlockingOutputIsActiveParemeter ( ) > 0 ? new DateTime ( M.TimeStamp.Year, M.TimeStamp.Month, M.TimeStamp.Day, M.GetInterlockingOutputActivatedHourParemeter ( ), M.GetInterlockingOutputActivatedMinuteParemeter ( ), 0 ) : new DateTime ( M.TimeStamp.Year, M.TimeStamp.Month, M.TimeStamp.Day, 0, 0, 0 ) );
            }
        }

        private event InterlockingStatus _OnInterlockingOutputActivated;
        public event InterlockingStatus OnInterlockingOutputActivated
        {
            add
            {
                _OnInterlockingOutputActivated += value;
            }
            remove
            {
                _OnInterlockingOutputActivated -= value;
            }
        }
        private void FireOnInterlockingOutputActivated ( IMessage M )
        {
            if ( _OnInterlockingOutputActivated != null )
            {
                // Uses the same argument building as the input raisers, so any change to how times
                // or flags are decoded has to be made in all four interlocking raisers.
                _OnInterlockingOutputActivated ( M.TimeStamp, M.IsSynchronised, M.GetAreaParameter ( ), M.GetPointParameter ( ), M.GetInterlockingAffectBuzzerParameter ( ) == 1, M.GetInterlockingInputIsActiveParemeter ( ) > 0, M.GetInterlockingInputIsActiveParemeter ( ) > 0 ? new DateTime ( M.TimeStamp.Year, M.TimeStamp.Month, M.TimeStamp.Day, M.GetInterlockingInputActivatedHourParemeter ( ), M.GetInterlockingInputActivatedMinuteParemeter ( ), 0 ) : new DateTime ( M.TimeStamp.Year, M.TimeStamp.Month, M.TimeStamp.Day, 0, 0, 0 ), M.GetInterlockingOutputIsActiveParemeter ( ) > 0, M.GetInterlockingOutputIsActiveParemeter ( ) > 0 ? new DateTime ( M.TimeStamp.Year, M.TimeStamp.Month, M.TimeStamp.Day, M.GetInterlockingOutputActivatedHourParemeter ( ), M.GetInterlockingOutputActivatedMinuteParemeter ( ), 0 ) : new DateTime ( M.TimeStamp.Year, M.TimeStamp.Month, M.TimeStamp.Day, 0, 0, 0 ) );
            }
        }

        private event InterlockingStatus _OnInterlockingOutputDeActivated;
        public event InterlockingStatus OnInterlockingOutputDeActivated
        {
            add
            {
                _OnInterlockingOutputDeActivated += value;
            }
            remove
            {
                _OnInterlockingOutputDeActivated -= value;
            }
        }
        private void FireOnInterlockingOutputDeActivated ( IMessage M )
        {
            if ( _OnInterlockingOutputDeActivated != null )
            {
                // Built like the other three interlocking raisers; the output-deactivated event
                // receives the same ten-argument status.
                _OnInterlockingOutputDeActivated ( M.TimeStamp, M.IsSynchronised, M.GetAreaParameter ( ), M.GetPointParameter ( ), M.GetInterlockingAffectBuzzerParameter ( ) == 1, M.GetInterlockingInputIsActiveParemeter ( ) > 0, M.GetInterlockingInputIsActiveParemeter ( ) > 0 ? new DateTime ( M.TimeStamp.Year, M.TimeStamp.Month, M.TimeStamp.Day, M.GetInterlockingInputActivatedHourParemeter ( ), M.GetInterlockingInputActivatedMinuteParemeter ( ), 0 ) : new DateTime ( M.TimeStamp.Year, M.TimeStamp.Month, M.TimeStamp.Day, 0, 0, 0 ), M.GetInterlockingOutputIsActiveParemeter ( ) > 0, M.GetInterlockingOutputIsActiveParemeter ( ) > 0 ? new DateTime ( M.TimeStamp.Year, M.TimeStamp.Month, M.TimeStamp.Day, M.GetInterlockingOutputActivatedHourParemeter ( ), M.GetInterlockingOutputActivatedMinuteParemeter ( ), 0 ) : new DateTime ( M.TimeStamp.Year, M.TimeStamp.Month, M.TimeStamp.Day, 0, 0, 0 ) );
            }
        }

        private event ControlUnitRestart _OnControlUnitRestart;
        public event ControlUnitRestart OnControlUnitRestart
        {
            add
            {
                _OnControlUnitRestart += value;
            }
            remove
            {
                _OnControlUnitRestart -= value;
            }
        }
        private void FireOnControlUnitRestart ( IMessage M )
        {
            if ( _OnControlUnitRestart != null )
            {
                // Restart notifications carry only the timestamp and the control unit parameter.
                _OnControlUnitRestart ( M.TimeStamp, M.GetControlUnitParameter ( ) );
            }
        }

        private event TestMode _OnTestModeActivated;
        public event TestMode OnTestModeActivated
        {
            add
            {
                _OnTestModeActivated += value;
            }
            remove
            {
                _OnTestModeActivated -= value;
            }
        }
        private void FireOnTestModeActivated ( IMessage M )
        {
            if ( _OnTestModeActivated != null )
            {
                // Test mode is reported per zone, with the zone parameter and the message's
                // synchronised flag.
                _OnTestModeActivated ( M.TimeStamp, M.IsSynchronised, M.GetZoneParameter ( ) );
            }
        }

        private event TestMode _OnTestModeDeActivated;
        public event TestMode OnTestModeDeActivated
        {
            add
            {
                _OnTestModeDeActivated += value;
            }
            remove
            {
                _OnTestModeDeActivated -= value;
            }
        }
        private void FireOnTestModeDeActivated ( IMessage M )
        {
            if ( _OnTestModeDeActivated != null )
            {
                // Carries the same arguments as the activated event, so handlers can share one
                // method for both.
                _OnTestModeDeActivated ( M.TimeStamp, M.IsSynchronised, M.GetZoneParameter ( ) );
            }
        }
        private event SSDVerifyResult _OnSSDVerifyResult;
        public event SSDVerifyResult OnSSDVerifyResult
        {
            add
            {
                _OnSSDVerifyResult += value;
            }
            remove
            {
                _OnSSDVerifyResult -= value;
            }
        }
        private void FireOnSSDVerifyResult ( List<SSDVerifyResultRecord> records )
        {
            if ( _OnSSDVerifyResult != null )
            {
                // The timestamp is the local clock at the moment of raising, not a message time.
                // The records list is passed by reference, so handlers and the caller share one
                // instance and any change either makes is visible to the other.
                _OnSSDVerifyResult ( DateTime.Now, records );
            }
        }

        /// <summary>
        /// Holds internal-error handlers in a private delegate, following the same backing-field
        /// pattern as the events above.
        /// </summary>
        private event InternalError _OnInternalError;
    }
}
