/*
 * Turns incoming protocol messages into the client's typed events, builds the collections that
 * track deviations, and starts and stops the protocol connection. Each Fire method reads the
 * values it needs from an IMessage or IFaultMessage, or takes them already extracted, and invokes
 * the subscribed delegate only when one exists. The constructors prepare shared factories, then
 * the global command handlers, then the collections. Start clears state, gives the collections one
 * shared bridge, creates and attaches the protocol, creates the sensor request handler and finally
 * starts the protocol. Stop takes these down again, with the protocol last, and the validation
 * helpers reject out-of-range unit numbers.
 */
using System;
using System.Diagnostics;
using System.Collections;
using System.Collections.Generic;
using BRARINIA.ZENRELIA.Protocol;
using BRARINIA.ZENRELIA.Messages;
using BRARINIA.ZENRELIA.IO;
using BRARINIA.ZENRELIA.IMsgDev;
using BRARINIA.ZENRELIA.IO.EBLClient;
using BRARINIA.ZENRELIA.Types;
using BRARINIA.ZENRELIA.Collections;
using BRARINIA.ZENRELIA.Tasks;
using BRARINIA.ZENRELIA.Deviation;
using BRARINIA.ZENRELIA.G3.Deviation;
using System.ComponentModel;

namespace BRARINIA.ZENRELIA.IO.EBLClient
{
    partial class EBLClient : IEBLClient,
        INotifyPropertyChanged
    {
        /// <summary>
        /// Passes the message's time stamp, synchronisation flag, control unit and display unit to
        /// the door-opened subscribers. The debug line is written before the null check, so it
        /// appears even when nobody listens.
        /// </summary>
        private void FireOnDisplayUnitDoorOpened(IMessage M)
        {
            System.Diagnostics.Debug.WriteLine("** ZENRELIA_EBLClient::ZENRELIA_EBLClient OnDisplayUnitDoorOpened ");

            if (_OnDisplayUnitDoorOpened != null)
            {
                _OnDisplayUnitDoorOpened(M.TimeStamp, M.IsSynchronised, M.GetControlUnitParameter(), M.GetDisplayUnitParameter());
            }
        }

        #region OnDisplayUnitDoorClosed
        /// <summary>
        /// Backing delegate for the public event. The explicit add and remove accessors route
        /// subscriptions here, so the Fire methods can test the delegate for null and invoke it
        /// directly.
        /// </summary>
        private event DisplayUnitDoor _OnDisplayUnitDoorClosed;

        public event DisplayUnitDoor OnDisplayUnitDoorClosed
        {
            add { _OnDisplayUnitDoorClosed += value; }
            remove { _OnDisplayUnitDoorClosed -= value; }
        }

        /// <summary>
        /// Same four values as FireOnDisplayUnitDoorOpened, sent to the door-closed subscribers
        /// instead.
        /// </summary>
        private void FireOnDisplayUnitDoorClosed(IMessage M)
        {
            System.Diagnostics.Debug.WriteLine("** ZENRELIA_EBLClient::ZENRELIA_EBLClient OnDisplayUnitDoorClosed ");

            if (_OnDisplayUnitDoorClosed != null)
            {
                _OnDisplayUnitDoorClosed(M.TimeStamp, M.IsSynchronised, M.GetControlUnitParameter(), M.GetDisplayUnitParameter());
            }
        }
        #endregion

        /// <summary>
        /// Hands the exception to internal-error subscribers. With no subscriber nothing happens:
        /// the exception is neither rethrown nor logged here.
        /// </summary>
        protected void FireOnInternalError(Exception X)
        {
            if (_OnInternalError != null)
            {
                _OnInternalError(X);
            }
        }

        /// <summary>
        /// Reached from _SensorInformationRequestHandler_OnTaskEvent when the sensor request
        /// handler reports a reply.
        /// </summary>
        protected void FireOnSensorData(SensorReplyData data)
        {
            if (_OnSensorData != null)
            {
                _OnSensorData(data);
            }
        }

        /// <summary>
        /// Passes zone, address, disable reason and the timed re-enable settings (flag, hour,
        /// minute) read from the message.
        /// </summary>
        private void FireOnAlarmPointDisabled(IMessage M)
        {
            System.Diagnostics.Debug.WriteLine("** ZENRELIA_EBLClient::ZENRELIA_EBLClient OnAlarmPointDisabled");

            if (_OnAlarmPointDisabled != null)
            {
                _OnAlarmPointDisabled(M.TimeStamp, M.IsSynchronised, M.GetZoneParameter(), M.GetAddressParameter(), M.GetDisableReasonParameter(), M.GetUseTimedReenableParameter(), M.GetReenableHourParameter(), M.GetReenableMinuteParameter());
            }
        }

        /// <summary>
        /// The re-enable event gets only time stamp, zone, address and reason: no synchronisation
        /// flag and none of the timed re-enable values that the disable event carries.
        /// </summary>
        private void FireOnAlarmPointEnabled(IMessage M)
        {
            System.Diagnostics.Debug.WriteLine("** ZENRELIA_EBLClient::ZENRELIA_EBLClient OnAlarmPointEnabled");

            if (_OnAlarmPointReEnabled != null)
            {
                _OnAlarmPointReEnabled(M.TimeStamp, M.GetZoneParameter(), M.GetAddressParameter(), M.GetDisableReasonParameter());
            }
        }

        /// <summary>
        /// Zone-level counterpart of FireOnAlarmPointDisabled: the same values, without an address.
        /// </summary>
        private void FireOnAlarmZoneDisabled(IMessage M)
        {
            System.Diagnostics.Debug.WriteLine("** ZENRELIA_EBLClient::ZENRELIA_EBLClient OnAlarmZoneDisabled");

            if (_OnAlarmZoneDisabled != null)
            {
                _OnAlarmZoneDisabled(M.TimeStamp, M.IsSynchronised, M.GetZoneParameter(), M.GetDisableReasonParameter(), M.GetUseTimedReenableParameter(), M.GetReenableHourParameter(), M.GetReenableMinuteParameter());
            }
        }

        /// <summary>
        /// Zone-level counterpart of FireOnAlarmPointEnabled, again without synchronisation flag or
        /// address.
        /// </summary>
        private void FireOnAlarmZoneEnabled(IMessage M)
        {
            System.Diagnostics.Debug.WriteLine("** ZENRELIA_EBLClient::ZENRELIA_EBLClient OnAlarmZoneEnabled");

            if (_OnAlarmZoneReEnabled != null)
            {
                _OnAlarmZoneReEnabled(M.TimeStamp, M.GetZoneParameter(), M.GetDisableReasonParameter());
            }
        }

        /// <summary>
        /// Unlike the message-based raisers, the output raisers take values the caller has already
        /// extracted, so this method does no parsing of its own.
        /// </summary>
        private void FireOnControlUnitRelayOutputDisabled(DateTime dt, bool sync, int controlunit, int output)
        {
            System.Diagnostics.Debug.WriteLine("** ZENRELIA_EBLClient::ZENRELIA_EBLClient OnControlUnitRelayOutputDisabled ");

            if (_OnControlUnitRelayOutputDisabled != null)
            {
                _OnControlUnitRelayOutputDisabled(dt, sync, controlunit, output);
            }
        }

        /// <summary>
        /// As with every enabled raiser in this class, the synchronisation flag passed by the
        /// disabled variant is not part of the call.
        /// </summary>
        private void FireOnControlUnitRelayOutputEnabled(DateTime dt, int controlunit, int output)
        {
            System.Diagnostics.Debug.WriteLine("** ZENRELIA_EBLClient::ZENRELIA_EBLClient OnControlUnitRelayOutputEnabled ");

            if (_OnControlUnitRelayOutputEnabled != null)
            {
                _OnControlUnitRelayOutputEnabled(dt, controlunit, output);
            }
        }

        private void FireOnControlUnitVoltageOutputDisabled(DateTime dt, bool sync, int controlunit, int output)
        {
            System.Diagnostics.Debug.WriteLine("** ZENRELIA_EBLClient::ZENRELIA_EBLClient OnControlUnitVoltageOutputDisabled ");

            if (_OnControlUnitVoltageOutputDisabled != null)
            {
                _OnControlUnitVoltageOutputDisabled(dt, sync, controlunit, output);
            }
        }

        private void FireOnControlUnitVoltageOutputEnabled(DateTime dt, int controlunit, int output)
        {
            System.Diagnostics.Debug.WriteLine("** ZENRELIA_EBLClient::ZENRELIA_EBLClient OnControlUnitVoltageOutputEnabled ");

            if (_OnControlUnitVoltageOutputEnabled != null)
            {
                _OnControlUnitVoltageOutputEnabled(dt, controlunit, output);
            }
        }

        /// <summary>
        /// The board number sits between control unit and output in both the parameter list and the
        /// event arguments.
        /// </summary>
        private void FireOnExpansionBoardOutputDisabled(DateTime dt, bool sync, int controlunit, int board, int output)
        {
            System.Diagnostics.Debug.WriteLine("** ZENRELIA_EBLClient::ZENRELIA_EBLClient OnExpansionBoardOutputDisabled ");

            if (_OnExpansionBoardOutputDisabled != null)
            {
                _OnExpansionBoardOutputDisabled(dt, sync, controlunit, board, output);
            }
        }

        private void FireOnExpansionBoardOutputEnabled(DateTime dt, int controlunit, int board, int output)
        {
            System.Diagnostics.Debug.WriteLine("** ZENRELIA_EBLClient::ZENRELIA_EBLClient OnExpansionBoardOutputEnabled ");

            if (_OnExpansionBoardOutputEnabled != null)
            {
                _OnExpansionBoardOutputEnabled(dt, controlunit, board, output);
            }
        }

        private void FireOnLoopUnitOutputDisabled(DateTime dt, bool sync, int controlunit, int loop, int address, int output)
        {
            System.Diagnostics.Debug.WriteLine("** ZENRELIA_EBLClient::ZENRELIA_EBLClient OnLoopUnitOutputDisabled ");

            if (_OnLoopUnitOutputDisabled != null)
            {
                // The int-to-byte casts run unchecked by default, so a value above 255 keeps only
                // its low 8 bits; loop 260 would become 4. The TechnicalNumber is built only when
                // a subscriber exists.
                TechnicalNumber technicalnumber = new TechnicalNumber((byte)controlunit, (byte)loop, (byte)address);
                _OnLoopUnitOutputDisabled(dt, sync, technicalnumber, output);
            }
        }


        private void FireOnLoopUnitOutputEnabled(DateTime dt, int controlunit, int loop, int address, int output)
        {
            System.Diagnostics.Debug.WriteLine("** ZENRELIA_EBLClient::ZENRELIA_EBLClient OnLoopUnitOutputEnabled ");

            if (_OnLoopUnitOutputEnabled != null)
            {
                // Packs control unit, loop and address the same way as
                // FireOnLoopUnitOutputDisabled, then drops the synchronisation flag.
                TechnicalNumber technicalnumber = new TechnicalNumber((byte)controlunit, (byte)loop, (byte)address);
                _OnLoopUnitOutputEnabled(dt, technicalnumber, output);
            }
        }

        /// <summary>
        /// The fault raisers take an IFaultMessage and pass its State along with the fault-specific
        /// parameters, here the loop and the from and to SCI values.
        /// </summary>
        private void FireOnNMASTLoopFault(IFaultMessage M)
        {
            System.Diagnostics.Debug.WriteLine("** ZENRELIA_EBLClient::ZENRELIA_EBLClient OnNMASTLoopFault ");

            if (_OnNMASTLoopFault != null)
            {
                _OnNMASTLoopFault(M.TimeStamp, M.IsSynchronised, M.State, M.GetControlUnitParameter(), M.GetLoopParameter(), M.GetFromSCIParameter(), M.GetToSCIParameter(), M.GetLoopFaultTypeParameter());
            }
        }

        /// <summary>
        /// Sends control unit, display unit and fault type together with state and synchronisation
        /// flag.
        /// </summary>
        private void FireOnDisplayUnitFault(IFaultMessage M)
        {
            System.Diagnostics.Debug.WriteLine("** ZENRELIA_EBLClient::ZENRELIA_EBLClient OnDisplayUnitFault ");

            if (_OnDisplayUnitFault != null)
            {
                _OnDisplayUnitFault(M.TimeStamp, M.IsSynchronised, M.State, M.GetControlUnitParameter(), M.GetDisplayUnitParameter(), M.GetDisplayUnitFaultTypeParameter());
            }
        }

        private void FireOnRestartFault(IFaultMessage M)
        {
            System.Diagnostics.Debug.WriteLine("** ZENRELIA_EBLClient::ZENRELIA_EBLClient OnControlResartedFault ");

            if (_OnRestartFault != null)
            {
                _OnRestartFault(M.TimeStamp, M.IsSynchronised, M.State, M.GetControlUnitParameter(), M.GetRestartCauseParameter(), M.GetRestartAddressParameter());
            }
        }

        /// <summary>
        /// Includes the device type flags read from the message next to the expansion board number
        /// and fault type.
        /// </summary>
        private void FireOnExpansionBoardFault(IFaultMessage M)
        {
            System.Diagnostics.Debug.WriteLine("** ZENRELIA_EBLClient::ZENRELIA_EBLClient OnExpansionBoardFault ");

            if (_OnExpansionBoardFault != null)
            {
                _OnExpansionBoardFault(M.TimeStamp, M.IsSynchronised, M.State, M.GetControlUnitParameter(), M.GetExpansionBoardParameter(), M.GetDeviceTypeFlagsParameter(), M.GetNMASTExpansionBoardFaultTypeParameter());
            }
        }

        /// <summary>
        /// The text parameter is read from the message only when a subscriber exists, so
        /// unsubscribed clients never parse it.
        /// </summary>
        private void FireOnStringMessage(IMessage M)
        {
            System.Diagnostics.Debug.WriteLine("** ZENRELIA_EBLClient::ZENRELIA_EBLClient FireOnStringMessage ");

            if (_OnStringMessage != null)
            {
                string s = M.GetMessageStringParameter();
                _OnStringMessage(s);
            }
        }

        /// <summary>
        /// Raises the same string event as FireOnStringMessage, but with text the client builds
        /// itself; Start and Ping use it to report progress.
        /// </summary>
        private void DebugStringMessage(string s)
        {
            if (_OnStringMessage != null)
            {
                _OnStringMessage(s);
            }
        }

        private void FireOnControlUnitFault(IFaultMessage M)
        {
            System.Diagnostics.Debug.WriteLine("** ZENRELIA_EBLClient::ZENRELIA_EBLClient OnControlUnitFault ");

            if (_OnControlUnitFault != null)
            {
                _OnControlUnitFault(M.TimeStamp, M.IsSynchronised, M.State, M.GetControlUnitParameter(), M.GetControlUnitFaultTypeParameter());
            }
        }

        /// <summary>
        /// Passes both the technical number and the zone and address of the unit, so subscribers
        /// get both addressing forms from one message.
        /// </summary>
        private void FireOnLoopUnitFault(IFaultMessage M)
        {
            System.Diagnostics.Debug.WriteLine("** ZENRELIA_EBLClient::ZENRELIA_EBLClient OnLoopUnitFault ");

            if (_OnLoopUnitFault != null)
            {
                _OnLoopUnitFault(M.TimeStamp, M.IsSynchronised, M.State, M.GetTechnicalNumberParameter(), M.GetZoneParameter(), M.GetAddressParameter(), M.GetDeviceTypeFlagsParameter(), M.GetLoopUnitFaultTypeParameter());
            }
        }

        /// <summary>
        /// A sub-loop value of 255 selects the whole-loop event. Sub-loop 2 raises
        /// OnSubLoopDisconnected with 2 as the last argument, while 255 raises
        /// _OnNMASTLoopDisconnected without a sub-loop argument. A missing subscriber is a no-op.
        /// </summary>
        private void FireOnLoopDisconnected(IMessage M)
        {
            if (M.GetSubLoopParameter() != 255)
            {
                OnSubLoopDisconnected?.Invoke(M.TimeStamp, M.IsSynchronised, M.GetControlUnitParameter(), M.GetLoopParameter(), M.GetSubLoopParameter());
            }
            else
            {
                _OnNMASTLoopDisconnected?.Invoke(M.TimeStamp, M.IsSynchronised, M.GetControlUnitParameter(), M.GetLoopParameter());
            }
        }

        /// <summary>
        /// Uses the same 255 split as FireOnLoopDisconnected. The reconnect events carry no
        /// synchronisation flag.
        /// </summary>
        private void FireOnLoopReconnected(IMessage M)
        {
            if (M.GetSubLoopParameter() != 255)
            {
                OnSubLoopReconnected?.Invoke(M.TimeStamp, M.GetControlUnitParameter(), M.GetLoopParameter(), M.GetSubLoopParameter());
            }
            else
            {
                _OnNMASTLoopReconnected?.Invoke(M.TimeStamp, M.GetControlUnitParameter(), M.GetLoopParameter());
            }
        }

        /// <summary>
        /// Passes zone and address, the technical number, and the alarm state, source and algorithm
        /// read from the message.
        /// </summary>
        private void FireOnFireAlarmEx(IMessage M)
        {
            System.Diagnostics.Debug.WriteLine("** ZENRELIA_EBLClient::ZENRELIA_EBLClient OnFireAlarm ");

            if (_OnFireAlarm != null)
            {
                _OnFireAlarm(M.TimeStamp, M.IsSynchronised, M.GetZoneParameter(), M.GetAddressParameter(), M.GetTechnicalNumberParameter(), M.GetAlarmStateParameter(), M.GetAlarmSourceParameter(), M.GetAlgorithmParameter());
            }
        }

        private void FireOnFireAlarmReset(IMessage M)
        {
            // An address of 0 or 100 selects the zone-wide reset with the zone only. Any other
            // address, for example 5, raises the point reset with both zone and address.
            if ((M.GetAddressParameter() == 0) || (M.GetAddressParameter() == 100))
            {
                System.Diagnostics.Debug.WriteLine("** ZENRELIA_EBLClient::ZENRELIA_EBLClient OnZoneFireAlarmReset ");
                if (_OnFireAlarmZoneReset != null)
                {
                    _OnFireAlarmZoneReset(M.TimeStamp, M.GetZoneParameter());
                }
            }
            else
            {
                System.Diagnostics.Debug.WriteLine("** ZENRELIA_EBLClient::ZENRELIA_EBLClient OnFireAlarmReset");
                if (_OnFireAlarmPointReset != null)
                {
                    _OnFireAlarmPointReset(M.TimeStamp, M.GetZoneParameter(), M.GetAddressParameter());
                }
            }
        }

        private void FireOnFireAlarmEncapsulatedReset(IMessage M)
        {
            System.Diagnostics.Debug.WriteLine("FireOnFireAlarmEncapsulatedReset() in EBLClient!!!!!!!!!!!!!!!!!!");
            // Applies the same address rule as FireOnFireAlarmReset to the encapsulated reset
            // events, using null-conditional invokes instead of explicit null checks.
            if (M.GetAddressParameter() == 0 || M.GetAddressParameter() == 100)
            {
                _OnFireAlarmZoneEncapsulatedReset?.Invoke(M.TimeStamp, M.GetZoneParameter());
            }
            else
            {
                _OnFireAlarmPointEncapsulatedReset?.Invoke(M.TimeStamp, M.GetZoneParameter(), M.GetAddressParameter());
            }
        }

        /// <summary>
        /// Set only by the constructor that takes a system name, and read by CreateCollections to
        /// name every collection it builds. With any other constructor it stays null.
        /// </summary>
        public string EBLSystemName
        {
            get;
            private set;
        }

        /// <summary>
        /// Replaces the instances created by the field initializers with new ones named by
        /// EBLSystemName. The alarm and disablement collections get longer code lists than their
        /// initializers had. _ZonesInTestMode is not rebuilt and keeps the name "System". Code
        /// holding a reference to a replaced instance will not see later changes.
        /// </summary>
        protected void CreateCollections()
        {
            _Faults = new FaultCollection(EBLSystemName);
            _Alarms = new FireAlarmCollection(EBLSystemName, new ushort[] { 1004, 1001 }, new ushort[] { 1003, 1002, 1005 }, new ushort[] { 1007 });
            _Doors = new Collection<IDeviation>(EBLSystemName, new ushort[] { 1200, 10908, 1202 }, new ushort[] { 1201, 10909, 1203 }, null);
            _Disablements = new Collection<IDisablement>(EBLSystemName, new ushort[] { 1010, 1013, 1031, 1842, 1056, 1872, 1882, 3022, 1174, 1038, 1802, 1042, 1040, 1182 }, new ushort[] { 1012, 1014, 1033, 1843, 1057, 1873, 1883, 3023, 1175, 1039, 1803, 1043, 1041, 1183 }, null);
            _ServiceSignals = new Collection<Deviation.ServiceSignal>(EBLSystemName, new ushort[] { 1902 }, new ushort[] { 1903 }, null);
            _ActiveInterlockings = new InterlockingActiveCollection(EBLSystemName);
            _TechnicalWarnings = new Collection<TechnicalWarning>(EBLSystemName, new ushort[] { 2200, 2203 }, new ushort[] { 2201 }, null);
        }

        public FaultCollection Faults
        {
            get { return _Faults; }
        }

        public Collection<IAlarm> Alarms
        {
            get { return _Alarms; }
        }

        public Collection<IDeviation> Doors
        {
            get { return _Doors; }
        }

        public Collection<IDisablement> Disablements
        {
            get { return _Disablements; }
        }

        public Collection<Deviation.ServiceSignal> ServiceSignals
        {
            get { return _ServiceSignals; }
        }

        public InterlockingActiveCollection ActiveInterlockings
        {
            get { return _ActiveInterlockings; }
        }

        public Collection<TechnicalWarning> TechnicalWarnings
        {
            get { return _TechnicalWarnings; }
        }

        public Collection<ITestMode> ZonesInTestMode
        {
            get { return _ZonesInTestMode; }
        }

        /// <summary>
        /// Null when the client was built with the parameterless constructor.
        /// </summary>
        protected System.Windows.Forms.Control InvokeControl
        {
            get { return _InvokeControl; }
        }

        /// <summary>
        /// Chains to the two-argument constructor with no invoke control and a new Application, so
        /// EBLSystemName is never set.
        /// </summary>
        public EBLClient() : this(null, new Application())
        {
        }

        public EBLClient(System.Windows.Forms.Control invokeControl) : this(invokeControl, new Application())
        {
        }

        private bool _UseHeartBeat = true; // By default, always use heart beat

        /// <summary>
        /// Event log records; ClearAllDeviations empties this list on every Start.
        /// </summary>
        private readonly PropertySortedBindingList<EventLogRecord> _Events = new PropertySortedBindingList<EventLogRecord>();

        #region EventsQueue

        readonly Queue<EventLogRecord> _EventsQueue = new Queue<EventLogRecord>();

        #endregion

        private eVersion _Version = eVersion.eBL512Version;
        private int _OriginId = 80;

        /// <summary>
        /// Initial instances named "System". Both full constructors call CreateCollections, which
        /// overwrites all of these except _ZonesInTestMode before construction finishes.
        /// </summary>
        protected FaultCollection _Faults = new FaultCollection("System");
        protected FireAlarmCollection _Alarms = new FireAlarmCollection("System", new ushort[] { 1004 }, new ushort[] { 1003, 1002, 1005 },new ushort[] { 1007 });
        protected Collection<IDisablement> _Disablements = new Collection<IDisablement>("System", new ushort[] { 1010, 1013, 1031, 1842, 1056, 1872, 1882, 3022, 1174, 1038, 1802, 1042, 1040 }, new ushort[] { 1012, 1014, 1033, 1843, 1057, 1873, 1883, 3023, 1175, 1039, 1803, 1043, 1041 }, null);
        protected Collection<Deviation.ServiceSignal> _ServiceSignals = new Collection<Deviation.ServiceSignal>("System", new ushort[] { 1902 }, new ushort[] { 1903 }, null);
        protected InterlockingActiveCollection _ActiveInterlockings = new InterlockingActiveCollection("System");
        protected Collection<TechnicalWarning> _TechnicalWarnings = new Collection<TechnicalWarning>("System", new ushort[] { 2200, 2203 }, new ushort[] { 2201 }, null);
        protected Collection<ITestMode> _ZonesInTestMode = new Collection<ITestMode>("System", new ushort[] { 1022 }, new ushort[] { 1023 }, null);

        /// <summary>
        /// EBLSystemName must be assigned before CreateCollections reads it. SetupCodebase runs
        /// before the command handlers and collections are created, in the same order as in the
        /// other constructor.
        /// </summary>
        public EBLClient(System.Windows.Forms.Control invokeControl, string system, ZENRELIA.Data.Application application)
        {
            EBLSystemName = system;
            _InvokeControl = invokeControl;

            _UseHeartBeat = true;
            EventLogCapacity = 10000;

            SetupCodebase(application);

            SetupGlobalCommandHandlers();

            CreateCollections();
        }

        /// <summary>
        /// EBLSystemName is not assigned here, so CreateCollections passes null as the system name
        /// to every collection it builds.
        /// </summary>
        public EBLClient(System.Windows.Forms.Control invokeControl, ZENRELIA.Data.Application application)
        {
            _InvokeControl = invokeControl;

            _UseHeartBeat = true;
            EventLogCapacity = 10000;

            SetupCodebase(application);

            SetupGlobalCommandHandlers();

            CreateCollections();
        }

        /// <summary>
        /// Creates one disabled/enabled handler pair per output type, plus a pair for alert
        /// annunciation. Each handler receives this client as its first constructor argument.
        /// </summary>
        private void SetupGlobalCommandHandlers()
        {
            _AlarmDevicesDisabledGlobalCommandHandler = new OutputTypeDisabledGlobalCommandHandler(this, eOutputType.AlarmDevices);
            _AlarmDevicesEnabledGlobalCommandHandler = new OutputTypeEnabledGlobalCommandHandler(this, eOutputType.AlarmDevices);

            _ControlDisabledGlobalCommandHandler = new OutputTypeDisabledGlobalCommandHandler(this, eOutputType.Control);
            _ControlEnabledGlobalCommandHandler = new OutputTypeEnabledGlobalCommandHandler(this, eOutputType.Control);

            _VentilationDisabledGlobalCommandHandler = new OutputTypeDisabledGlobalCommandHandler(this, eOutputType.Ventilation);
            _VentilationEnabledGlobalCommandHandler = new OutputTypeEnabledGlobalCommandHandler(this, eOutputType.Ventilation);

            _ExtinguishingDisabledGlobalCommandHandler = new OutputTypeDisabledGlobalCommandHandler(this, eOutputType.Extinguishing);
            _ExtinguishingEnabledGlobalCommandHandler = new OutputTypeEnabledGlobalCommandHandler(this, eOutputType.Extinguishing);

            _ATRDisabledGlobalCommandHandler = new OutputTypeDisabledGlobalCommandHandler(this, eOutputType.ATR);
            _ATREnabledGlobalCommandHandler = new OutputTypeEnabledGlobalCommandHandler(this, eOutputType.ATR);

            _FTRDisabledGlobalCommandHandler = new OutputTypeDisabledGlobalCommandHandler(this, eOutputType.FTR);
            _FTREnabledGlobalCommandHandler = new OutputTypeEnabledGlobalCommandHandler(this, eOutputType.FTR);

            _InterlockingDisabledGlobalCommandHandler = new OutputTypeDisabledGlobalCommandHandler(this, eOutputType.Interlocking);
            _InterlockingEnabledGlobalCommandHandler = new OutputTypeEnabledGlobalCommandHandler(this, eOutputType.Interlocking);

            _AlertAnnunciationDisabledGlobalCommandHandler = new AlertAnnunciationDisabledGlobalCommandHandler(this);
            _AlertAnnunciationEnabledGlobalCommandHandler = new AlertAnnunciationEnabledGlobalCommandHandler(this);
        }

        /// <summary>
        /// The objects created here without keeping a reference have an effect only through their
        /// constructors, including the Application built when none is passed. The parser switch is
        /// a static call, not tied to this instance, and only the FreeTextHandler is stored.
        /// </summary>
        private void SetupCodebase(ZENRELIA.Data.Application application)
        {
            if (application == null)
            {
                new Application();
            }

            new ZENRELIA.Constants();
            new ZENRELIA.Data.G3SerializerFactory();
            new ZENRELIA.Data.EBLObjectFactory();
            ZENRELIA.Compiling.Parser.SwitchToEBL512G3Identifiers();
            _FreeTextHandler = new ZENRELIA.G3.Messages.FreeTextHandler();
        }

        /// <summary>
        /// Creates one bridge and hands that same instance to every collection. A later setting on
        /// _Faults.MsgDevBridge, such as the MessageFactory assigned in Start, therefore reaches
        /// all of them.
        /// </summary>
        protected void AssignMsgDevBridge()
        {
            _Faults.MsgDevBridge = CreateMsgDevBridge();
            _Alarms.MsgDevBridge = _Faults.MsgDevBridge;
            _Disablements.MsgDevBridge = _Faults.MsgDevBridge;
            _ServiceSignals.MsgDevBridge = _Faults.MsgDevBridge;
            _ZonesInTestMode.MsgDevBridge = _Faults.MsgDevBridge;

            _ActiveInterlockings.MsgDevBridge = _Faults.MsgDevBridge;
            _Doors.MsgDevBridge = _Faults.MsgDevBridge;
            _TechnicalWarnings.MsgDevBridge = _Faults.MsgDevBridge;
        }

        #region Control

        /// <summary>
        /// Does nothing while a protocol exists and is running. Otherwise the state is cleared and
        /// the bridge assigned before the protocol is set up, attached and started.
        /// </summary>
        public virtual void Start()
        {
            if (_Protocol == null || !_Protocol.Running)
            {
                ClearStatusFlags();
                ClearAllDeviations();
                AssignMsgDevBridge();

                SetupProtocol();

                // Needs both the bridge from AssignMsgDevBridge and the _Protocol that
                // SetupProtocol leaves, so it cannot move above either call.
                _Faults.MsgDevBridge.MessageFactory = _Protocol.MessageFactory;

                // After protocol setup
                AttachProtocol(_Protocol);
                // The handler is built from _Protocol and its InvokeControl, so this must follow
                // protocol setup and attachment.
                CreateSensorInformationRequestHandler();
                InitStateProtocolVersion();

                DebugStringMessage("EBLnet: starting protocol.");
                // Started last, so the first incoming messages find the event handlers and the
                // sensor request handler already in place.
                _Protocol.Start();
            }
        }



        /// <summary>
        /// Empties the deviation collections listed here and the event log, so a restarted
        /// connection begins with no recorded alarms, faults or events.
        /// </summary>
        protected void ClearAllDeviations()
        {
            _Alarms.Clear();
            _Faults.Clear();
            _ServiceSignals.Clear();
            _ActiveInterlockings.Clear();
            _Disablements.Clear();
            _Doors.Clear();
            _TechnicalWarnings.Clear();
            _Events.Clear();
        }

        /// <summary>
        /// Stores the protocol and binds its four events to this client's handlers. The method is
        /// public, so a caller can attach a protocol other than the one SetupProtocol creates.
        /// </summary>
        public void AttachProtocol(IProtocol protocol)
        {
            // On start

            _Protocol = protocol;

            // The delegates are kept in fields so StopProtocol can later unsubscribe exactly the
            // instances added below.
            _OnIncomingMessage = _Protocol_OnIncomingMessage;
            _OnOutgoingMessage = _Protocol_OnOutgoingMessage;
            _OnException = _Protocol_OnException;
            _OnStartException = _Protocol_OnStartException;

            // Delegates built from the same method and target compare equal. Removing them first
            // means a stopped protocol attached twice ends with one subscription per handler, and
            // removing a handler that is not attached has no effect.
            if (!_Protocol.Running)
            {
                protocol.OnIncomingMessage -= _OnIncomingMessage;
                protocol.OnOutgoingMessage -= _OnOutgoingMessage;
                protocol.OnException -= _OnException;
                protocol.OnStartException -= _OnStartException;
            }

            protocol.OnIncomingMessage += _OnIncomingMessage;
            protocol.OnOutgoingMessage += _OnOutgoingMessage;
            protocol.OnException += _OnException;
            protocol.OnStartException += _OnStartException;
        }

        /// <summary>
        /// Any earlier handler is stopped and unhooked first, so it no longer raises sensor data
        /// into this client once the new one takes its place.
        /// </summary>
        protected void CreateSensorInformationRequestHandler()
        {
            if (_SensorInformationRequestHandler != null)
            {
                _SensorInformationRequestHandler.Stop();
                _SensorInformationRequestHandler.OnTaskEvent -= _SensorInformationRequestHandler_OnTaskEvent;
            }

            _SensorInformationRequestHandler = new SensorInformationRequestHandler(_Protocol, _Protocol.InvokeControl);

            _SensorInformationRequestHandler.OnTaskEvent += _SensorInformationRequestHandler_OnTaskEvent;
            _SensorInformationRequestHandler.Start();
            // The message factory is assigned only after Start has been called on the handler.
            _SensorInformationRequestHandler.MessageFactory = _Protocol.MessageFactory;
        }

        /// <summary>
        /// Both send helpers silently drop the message when there is no running protocol. No
        /// exception reaches the caller.
        /// </summary>
        private void PostMessage(IMessage msg)
        {
            if (_Protocol == null || !_Protocol.Running) return;
            _Protocol.PostMessage(msg);
        }

        private void SendMessage(IMessage msg)
        {
            if (_Protocol == null || !_Protocol.Running) return;
            _Protocol.SendMessage(msg);
        }

        /// <summary>
        /// Goes through SendMessage, so before Start or after Stop no ping is sent and no error is
        /// raised.
        /// </summary>
        public void Ping()
        {
            DebugStringMessage("EBLnet: Posting ping request.");
            SendMessage(MessageFactory.CreatePingRequest());
        }

        /// <summary>
        /// Only reports the timeout to subscribers; the protocol is neither stopped nor restarted
        /// here.
        /// </summary>
        public void PingTimeout()
        {
            DebugStringMessage("EBLnet: Ping timeout.");
            FireOnHeartBeatTimeout();
        }

        /// <summary>
        /// Stops the sensor request handler, the system information handler and the pinger, then
        /// the protocol last. Each step checks for null first, so calling Stop twice passes through
        /// without error.
        /// </summary>
        public void Stop()
        {
            StopSensorInformationRequestHandler();
            StopSystemInformationHandler();
            StopPinger();
            StopProtocol();
        }

        /// <summary>
        /// Disposes the handler and clears the field, so a second call finds null and returns.
        /// </summary>
        private void StopSystemInformationHandler()
        {
            if (_SystemInformationHandler != null)
            {
                _SystemInformationHandler.Dispose();
                _SystemInformationHandler = null;
            }
        }

        private void StopSensorInformationRequestHandler()
        {
            if (_SensorInformationRequestHandler != null)
            {
                _SensorInformationRequestHandler.Stop();
                _SensorInformationRequestHandler.Dispose();
                _SensorInformationRequestHandler = null;
            }
        }

        private void StopProtocol()
        {
            // When the port is null or closed the method returns before unsubscribing, so
            // _Protocol and its handlers stay attached in that case.
            if (_Protocol == null || _Protocol.Port == null || !_Protocol.Port.IsOpen) return;
            _Protocol.Stop();
            _Protocol.OnIncomingMessage -= _OnIncomingMessage;
            _Protocol.OnOutgoingMessage -= _OnOutgoingMessage;
            _Protocol.OnException -= _OnException;
            _Protocol.OnStartException -= _OnStartException;
            // Clearing the field makes the condition in Start true again, so the next Start sets
            // up a new protocol.
            _Protocol = null;
        }

        private void StopPinger()
        {
            if (_Pinger != null)
            {
                _Pinger.Stop();
                _Pinger.Dispose();
                _Pinger = null;
            }
        }

        #endregion

        #region RS232 Application Layer
        /// <summary>
        /// A request is queued only after Start has created the handler. Before that, or after
        /// Stop, the call does nothing.
        /// </summary>
        public void RequestSensorInformation(TechnicalNumber techno)
        {
            if (_SensorInformationRequestHandler != null)
            {
                _SensorInformationRequestHandler.PutRequest(techno);
            }
        }

        /// <summary>
        /// Only SensorReplyData events are forwarded, through FireOnSensorData; every other task
        /// event is ignored.
        /// </summary>
        private void _SensorInformationRequestHandler_OnTaskEvent(ITask T, object Event)
        {
            if (Event is SensorReplyData)
            {
                SensorReplyData data = (SensorReplyData)Event;
                FireOnSensorData(data);
            }
        }
        #endregion

        #region Private validation methods
        /// <summary>
        /// Both bounds are inclusive: 0 and 15 pass, while -1 or 16 throws.
        /// </summary>
        private static void ValidateDisplayUnitParameter(int displayunit)
        {
            if (displayunit < 0 || displayunit > 15)
                throw new ArgumentOutOfRangeException("displayunit", "Invalid displayunit number. Valid range for displayunit number is [0, 15]");
        }

        /// <summary>
        /// Accepts loops 0 to 3; 4 throws ArgumentOutOfRangeException.
        /// </summary>
        private static void ValidateLoopParameter(int loop)
        {
            if (loop < 0 || loop > 3)
                throw new ArgumentOutOfRangeException("loop", "Invalid loop number. Valid range for loop number is [0, 3]");
        }

        /// <summary>
        /// Accepts boards 0 to 7; 8 throws.
        /// </summary>
        private static void ValidateExpansionBoardParameter(int board)
        {
            if (board < 0 || board > 7)
                throw new ArgumentOutOfRangeException("board", "Invalid expansion board number. Valid range for expansion board number is [0, 7]");
        }

        /// <summary>
        /// Accepts control units 0 to 29; 30 throws.
        /// </summary>
        private static void ValidateControlUnitParameter(int controlunit)
        {
            if (controlunit < 0 || controlunit > 29)
                throw new ArgumentOutOfRangeException("controlunit", "Invalid control unit number. Valid range for control unit number is [0, 29]");
        }

        /// <summary>
        /// Leaves the check to the TechnicalNumber's own IsValid property instead of testing ranges
        /// here.
        /// </summary>
        static void ValidateTechnicalNumberParameter(TechnicalNumber t)
        {
            if (!t.IsValid)
                throw new ArgumentOutOfRangeException("technicalnumber", "Invalid technical number.");
        }
        #endregion Private validation methods
    }
} // End of namespace BRARINIA.ZENRELIA.IO.EBLClient
