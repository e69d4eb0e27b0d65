using System;
using System.Collections.Generic;
using BRARINIA.ZENRELIA.IMsgDev;
using BRARINIA.ZENRELIA.IO.EBLClient;
using BRARINIA.ZENRELIA.Types;
using System.ComponentModel;
using BRARINIA.ZENRELIA.G3.Deviation;
using BRARINIA.ZENRELIA.G3.Types;
using BRARINIA.ZENRELIA.Deviation;
// The client delegates of these names, not the deviation classes.
using ControlUnitExternalPWSFault = BRARINIA.ZENRELIA.IO.EBLClient.ControlUnitExternalPWSFault;
using ControlUnitFault = BRARINIA.ZENRELIA.IO.EBLClient.ControlUnitFault;
using DisplayUnit1587Fault = BRARINIA.ZENRELIA.IO.EBLClient.DisplayUnit1587Fault;
using DisplayUnitDoor = BRARINIA.ZENRELIA.IO.EBLClient.DisplayUnitDoor;
using EBL512ExpansionBoardFault = BRARINIA.ZENRELIA.IO.EBLClient.EBL512ExpansionBoardFault;
using EBL512FanControlFault = BRARINIA.ZENRELIA.IO.EBLClient.EBL512FanControlFault;
using ExpansionBoardInputFault = BRARINIA.ZENRELIA.IO.EBLClient.ExpansionBoardInputFault;
using ExpansionBoardOutputFault = BRARINIA.ZENRELIA.IO.EBLClient.ExpansionBoardOutputFault;
using FanControlFault = BRARINIA.ZENRELIA.IO.EBLClient.FanControlFault;
using IOMatrixBoardFault = BRARINIA.ZENRELIA.IO.EBLClient.IOMatrixBoardFault;
using KeyCabinetFault = BRARINIA.ZENRELIA.IO.EBLClient.KeyCabinetFault;
using LoopUnitFault = BRARINIA.ZENRELIA.IO.EBLClient.LoopUnitFault;
using NMASTLoopFault = BRARINIA.ZENRELIA.IO.EBLClient.NMASTLoopFault;
using RestartFault = BRARINIA.ZENRELIA.IO.EBLClient.RestartFault;
using SystemCommunicationFault = BRARINIA.ZENRELIA.IO.EBLClient.SystemCommunicationFault;
using TestMode = BRARINIA.ZENRELIA.IO.EBLClient.TestMode;
namespace CALRIVEX.control.GUI.FRPanel
{
    /// <summary>
    /// Wraps one TCPIPEBLClient for one panel unit. It turns the client's alarm, fault and active
    /// interlocking lists into counts and change events, and forwards operator commands. After
    /// Terminate the client reference is null, so every member becomes a no-op or returns its empty
    /// value.
    /// </summary>
    class EBLNetClient
    {
        /// <summary>
        /// Listeners get this wrapper as sender and args built in EventAlarmListChanged. The args
        /// hold a copied alarm collection, the UnitID, the host name, and the change type and
        /// indexes taken from the client list's own ListChanged event.
        /// </summary>
        public delegate void AlarmListChangedEventHandler(object sender, AlarmListChangedEventArgs e);
        /// <summary>
        /// Created in the constructor and set to null only by Terminate. Every null check on it in
        /// this class means "not terminated yet".
        /// </summary>
        private TCPIPEBLClient EC;
        /// <summary>
        /// Set to true only when the client reports StartedSucessfully, and set back to false by
        /// Stop. ResetFireAlarm and AAAckFireAlarm are ignored while it is false.
        /// </summary>
        private bool _ECRunning = false;
        /// <summary>
        /// Used only as a tag in log lines and event args. It does not reach the client, so several
        /// instances can share a value without affecting the connection.
        /// </summary>
        public int UnitID { get; set; }
        /// <summary>
        /// Passes straight through to the client. After Terminate, writes are dropped and reads
        /// return an empty string.
        /// </summary>
        public string HostName
        {
            // Start and Stop put this value in their log lines, and EventAlarmListChanged copies
            // it into FireUnitIPA. Changing it while connected therefore changes what later alarm
            // events report.
            get
            {
                if (EC != null)
                    return EC.HostName;
                return "";
            }
            // This is what the client connects to. Start passes no settings of its own, so
            // HostName, Port, LicenseKey and OriginId must all be assigned before Start is called.
            set
            {
                if (EC != null)
                    EC.HostName = value;
            }
        }
        /// <summary>
        /// Passes straight through to the client. After Terminate, writes are dropped and reads
        /// return 0.
        /// </summary>
        public int Port
        {
            get
            {
                if (EC != null)
                    return EC.Port;
                return 0;
            }
            // There is no range check here. Any int, including 0 or a negative number, is handed
            // to the client as it is.
            set
            {
                if (EC != null)
                    EC.Port = value;
            }
        }
        /// <summary>
        /// Write-only pass-through. It is dropped after Terminate.
        /// </summary>
        public string LicenseKey { set { if (EC != null) EC.LicenseKey = value; } }
        /// <summary>
        /// Pass-through in the same pattern as HostName and Port: writes are dropped after
        /// Terminate and reads then return 0. Nothing else in this class reads the value.
        /// </summary>
        public int OriginId
        {
            get { if (EC != null) return EC.OriginId; return 0; }
            set { if (EC != null) EC.OriginId = value; }
        }
        /// <summary>
        /// This does not test EC the way the count properties do. It still reads false after
        /// Terminate, because Terminate calls Stop before clearing EC. It reports this wrapper's
        /// flag, not a live query of the client.
        /// </summary>
        public bool IsRunning { get { return this._ECRunning; } }
        /// <summary>
        /// Cached copy of the fault list size, kept by SetFaultCount so that FaultCountChanged
        /// fires only when the number actually differs.
        /// </summary>
        int _FaultsCount = 0;
        /// <summary>
        /// Returns the cached value rather than the live list size, and returns 0 once terminated
        /// even if the cache still holds a number.
        /// </summary>
        public int FaultsCount
        {
            // Reads the cache that Faults_ListChanged refreshes. The value therefore moves only
            // when the client raises ListChanged on its fault list, not when some other fault
            // notification arrives.
            get
            {
                if (EC != null)
                    return _FaultsCount;
                return 0;
            }
        }
        /// <summary>
        /// Cached alarm list size. It starts at 0, so a first list event with zero alarms raises no
        /// AlarmCountChanged.
        /// </summary>
        int _AlarmCount = 0;
        /// <summary>
        /// Counts every alarm in the client's list regardless of state. PreAlarmCount is the subset
        /// in the five counted states, so once both updates for a change have run, PreAlarmCount is
        /// never larger than this.
        /// </summary>
        public int AlarmCount
        {
            get
            {
                if (EC != null)
                    return _AlarmCount;
                return 0;
            }
        }
        /// <summary>
        /// Cached active interlocking list size, maintained by SetInterlockCount.
        /// </summary>
        int _InterLockingCount = 0;
        /// <summary>
        /// Counts the active interlockings in the client's list. It moves only on that list's
        /// ListChanged. The interlocking input and output notification handlers further down have
        /// empty bodies and do not touch it.
        /// </summary>
        public int InterLockingCount
        {
            get
            {
                if (EC != null)
                    return _InterLockingCount;
                return 0;
            }
        }
        /// <summary>
        /// Number of alarms whose state is one of the five states counted in EventAlarmListChanged.
        /// It is recomputed on every alarm list change.
        /// </summary>
        int _PreAlarmCount = 0;
        /// <summary>
        /// Worked example: with alarms in states Alarm, Security and AlertAnnunciated, AlarmCount
        /// is 3 and PreAlarmCount is 3. Adding one alarm in a state outside the five makes
        /// AlarmCount 4 and raises AlarmCountChanged, while PreAlarmCount stays 3 and raises
        /// nothing.
        /// </summary>
        public int PreAlarmCount
        {
            get
            {
                if (EC != null)
                    return _PreAlarmCount;
                return 0;
            }
        }
        /// <summary>
        /// Returns the client's live list, not a copy, so it can change while a caller iterates it.
        /// Returns null after Terminate. Listeners of AlarmListChanged get a separate snapshot
        /// instead.
        /// </summary>
        public Collection<IAlarm> Alarms
        {
            // This is the same list the constructor subscribed to. A caller that adds or removes
            // items through it makes the BindingList raise ListChanged, which drives the count and
            // list events exactly as a change made by the client would.
            get
            {
                if (EC != null)
                    return EC.Alarms;
                else
                    return null;
            }
        }
        /// <summary>
        /// Explicit accessors over private delegate fields let the raise methods below invoke the
        /// delegates directly.
        /// </summary>
        public event AlarmListChangedEventHandler AlarmListChanged
        {
            // As with any multicast delegate, adding the same handler twice makes it run twice per
            // event, and one removal leaves one copy attached.
            add { this._alarmListChanged += value; }
            remove { this._alarmListChanged -= value; }
        }
        private AlarmListChangedEventHandler _alarmListChanged;
        /// <summary>
        /// Within this class, AlarmFireEx is raised only through OnAlarmFireEx. Because that method
        /// is protected virtual, a subclass can call it.
        /// </summary>
        public delegate void AlarmFireExEventHandler(object sender, AlarmFireExEventArgs e);
        public event AlarmFireExEventHandler AlarmFireEx
        {
            add { this._alarmFireEx += value; }
            remove { this._alarmFireEx -= value; }
        }
        private AlarmFireExEventHandler _alarmFireEx;

        /// <summary>
        /// Carries EventArgs.Empty, so handlers must read AlarmCount to get the new number.
        /// </summary>
        public event EventHandler AlarmCountChanged
        {
            add { this._alarmCountChanged += value; }
            remove { this._alarmCountChanged -= value; }
        }
        private EventHandler _alarmCountChanged;

        /// <summary>
        /// Also carries EventArgs.Empty. Handlers read PreAlarmCount, which is already updated by
        /// the time this fires.
        /// </summary>
        public event EventHandler PreAlarmCountChanged
        {
            add { this._preAlarmCountChanged += value; }
            remove { this._preAlarmCountChanged -= value; }
        }
        private EventHandler _preAlarmCountChanged;

        /// <summary>
        /// Several wrappers can raise this to the same handler, so listeners tell panels apart by
        /// the UnitID in the args; the sender is the wrapper instance.
        /// </summary>
        public delegate void FaultListChangedEventHandler(object sender, FaultListChangedEventArgs e);
        public event FaultListChangedEventHandler FaultListChanged
        {
            add { this._faultListChanged += value; }
            remove { this._faultListChanged -= value; }
        }
        private FaultListChangedEventHandler _faultListChanged;
        /// <summary>
        /// Carries EventArgs.Empty. Handlers read FaultsCount. After Terminate that property
        /// returns 0 even though no event announced the drop.
        /// </summary>
        public event EventHandler FaultCountChanged
        {
            add { this._faultCountChanged += value; }
            remove { this._faultCountChanged -= value; }
        }
        private EventHandler _faultCountChanged;

        /// <summary>
        /// The args carry a copied InterlockingActiveCollection, the UnitID, and the change type
        /// and indexes from the client list.
        /// </summary>
        public delegate void ActiveInterlockingsEventHandler(object sender, ActiveInterlockingsChangedEventArgs e);
        public event ActiveInterlockingsEventHandler ActiveInterlockingsChanged
        {
            add { this._activeInterlockingsChanged += value; }
            remove { this._activeInterlockingsChanged -= value; }
        }
        private ActiveInterlockingsEventHandler _activeInterlockingsChanged;
        /// <summary>
        /// Fires before ActiveInterlockingsChanged for the same change, and only when the list size
        /// differs from the cached size.
        /// </summary>
        public event EventHandler InterlockCountChanged
        {
            add { this._interlockCountChanged += value; }
            remove { this._interlockCountChanged -= value; }
        }
        private EventHandler _interlockCountChanged;
        /// <summary>
        /// Log sink. The sender argument carries the message string and the EventArgs argument is
        /// always null.
        /// </summary>
        public event EventHandler onLogOutput
        {
            add { this._logOutput += value; }
            remove { this._logOutput -= value; }
        }
        private EventHandler _logOutput;
        /// <summary>
        /// The args carry UnitID and Connected. The event is raised true on each successful start
        /// report, and false on an internal error or on a failed start while no state has been
        /// reported yet. Stop and Terminate never raise it.
        /// </summary>
        public delegate void ConnectStateChangedEventHandler(object sender, ConnectStateChangedEventArgs e);
        public event ConnectStateChangedEventHandler ConnectStateChanged
        {
            add { this._connectStateChanged += value; }
            remove { this._connectStateChanged -= value; }
        }
        private ConnectStateChangedEventHandler _connectStateChanged;
        /// <summary>
        /// Silently does nothing when no log listener is attached.
        /// </summary>
        private void LogOutPut(string logMes)
        {
            // The message string travels as the sender, so handlers cast sender to string. With no
            // handler attached, every log line is lost, including exception messages caught in the
            // raise methods.
            if (_logOutput != null)
                _logOutput(logMes, null);
        }
        /// <summary>
        /// Stays true until the first connection state is reported. While it is true, a failed or
        /// unlicensed start is reported to listeners as disconnected. Once any state has been
        /// reported, later start failures are only logged.
        /// </summary>
        bool _f1stConnection = true;
        /// <summary>
        /// The client's lists are cast to BindingList to reach ListChanged. If the client ever
        /// exposes another collection type, the constructor throws InvalidCastException.
        /// </summary>
        public EBLNetClient()
        {
            // Construction only creates the client and subscribes to it; nothing connects until
            // Start. The casts that follow depend on the client exposing BindingList instances for
            // each list.
            EC = new TCPIPEBLClient();
            ((BindingList<IAlarm>)(EC.Alarms)).ListChanged += new ListChangedEventHandler(Alarms_ListChanged);
            EC.OnStringMessage += new StringMessage(EC_OnStringMessage);
            ((BindingList<IFault>)(EC.Faults)).ListChanged += new ListChangedEventHandler(Faults_ListChanged);
            ((BindingList<InterlockingActive>)(EC.ActiveInterlockings)).ListChanged += new ListChangedEventHandler(ActiveInterlockings_ListChanged);
            // The start result arrives asynchronously here. Start only requests the connection.
            EC.OnClientStarted += new ClientStarted(EC_OnClientStarted);
            // Any internal client error stops the client and reports disconnected.
            EC.OnInternalError += new InternalError(EC_OnInternalError);
            ((BindingList<IDeviation>)(EC.Doors)).ListChanged += new ListChangedEventHandler(Doors_ListChanged);
            ((BindingList<BRARINIA.ZENRELIA.Deviation.ServiceSignal>)(EC.ServiceSignals)).ListChanged += new ListChangedEventHandler(ServiceSignals_ListChanged);
            // The handlers from here on have empty bodies. They are attached here and detached in
            // Terminate.
            EC.OnSensorData += new SensorData(EC_OnSensorData);
            EC.OnFireAlarm += new FireAlarmEx(EC_OnFireAlarm);
            //EBL client delegates
            EC.PropertyChanged += new PropertyChangedEventHandler(EC_PropertyChanged);
            // Each subscription from here down has a paired removal in Terminate. Adding a
            // subscription here without the matching removal there leaves the handler attached to
            // the client after Terminate.
            EC.OnAlarmDevicesFaultChanged += new StatusChanged(EC_OnAlarmDevicesFaultChanged);
            EC.OnAlarmDevicesKeyOff += new AlarmDevicesKey(EC_OnAlarmDevicesKeyOff);
            EC.OnAlarmDevicesKeyOn += new AlarmDevicesKey(EC_OnAlarmDevicesKeyOn);
            EC.OnAlarmDevicesOffChanged += new StatusChanged(EC_OnAlarmDevicesOffChanged);
            EC.OnAlarmPointDisabled += new AlarmPointDisabled(EC_OnAlarmPointDisabled);
            EC.OnAlarmPointReEnabled += new AlarmPointReEnabled(EC_OnAlarmPointReEnabled);
            EC.OnAlarmZoneDisabled += new AlarmZoneDisabled(EC_OnAlarmZoneDisabled);
            EC.OnAlarmZoneReEnabled += new AlarmZoneReEnabled(EC_OnAlarmZoneReEnabled);
            EC.OnAlertAnnunciationAcknowledge += new AlertAnnunciationAcknowledge(EC_OnAlertAnnunciationAcknowledge);
            EC.OnAlertAnnunciationActivatedChanged += new StatusChanged(EC_OnAlertAnnunciationActivatedChanged);
            EC.OnAlertAnnunciationDisabled += new AlertAnnunciation(EC_OnAlertAnnunciationDisabled);
            EC.OnAlertAnnunciationEnabled += new AlertAnnunciation(EC_OnAlertAnnunciationEnabled);
            EC.OnATRActivatedChanged += new StatusChanged(EC_OnATRActivatedChanged);
            EC.OnATRDisabledChanged += new StatusChanged(EC_OnATRDisabledChanged);
            EC.OnControlUnitExternalPWSFault += new ControlUnitExternalPWSFault(EC_OnControlUnitExternalPWSFault);
            EC.OnControlUnitFault += new ControlUnitFault(EC_OnControlUnitFault);
            EC.OnControlUnitInputFault += new ControlUnitInputFault(EC_OnControlUnitInputFault);
            EC.OnControlUnitOutputFault += new ControlUnitOutputFault(EC_OnControlUnitOutputFault);
            EC.OnControlUnitRelayOutputActivated += new ControlUnitOutputState(EC_OnControlUnitRelayOutputActivated);
            EC.OnControlUnitRelayOutputDisabled += new ControlUnitRelayOutputDisabled(EC_OnControlUnitRelayOutputDisabled);
            EC.OnControlUnitRelayOutputEnabled += new ControlUnitRelayOutputEnabled(EC_OnControlUnitRelayOutputEnabled);
            EC.OnControlUnitRelayOutputReset += new ControlUnitOutputState(EC_OnControlUnitRelayOutputReset);
            EC.OnControlUnitRestart += new ControlUnitRestart(EC_OnControlUnitRestart);
            EC.OnControlUnitVoltageOutputActivated += new ControlUnitOutputState(EC_OnControlUnitVoltageOutputActivated);
            EC.OnControlUnitVoltageOutputDisabled += new ControlUnitVoltageOutputDisabled(EC_OnControlUnitVoltageOutputDisabled);
            EC.OnControlUnitVoltageOutputEnabled += new ControlUnitVoltageOutputEnabled(EC_OnControlUnitVoltageOutputEnabled);
            EC.OnControlUnitVoltageOutputReset += new ControlUnitOutputState(EC_OnControlUnitVoltageOutputReset);
            EC.OnDisplayUnit1587Fault += new DisplayUnit1587Fault(EC_OnDisplayUnit1587Fault);
            EC.OnDisplayUnitDoorClosed += new DisplayUnitDoor(EC_OnDisplayUnitDoorClosed);
            EC.OnDisplayUnitDoorOpened += new DisplayUnitDoor(EC_OnDisplayUnitDoorOpened);
            EC.OnDisplayUnitFault += new DisplayUnitFault(EC_OnDisplayUnitFault);
            EC.OnEBL512BS4LoopDisconnected += new EBL512BS4LoopDisconnected(EC_OnEBL512BS4LoopDisconnected);
            EC.OnEBL512BS4LoopFault += new EBL512BS4LoopFault(EC_OnEBL512BS4LoopFault);
            EC.OnEBL512BS4LoopReconnected += new EBL512BS4LoopReconnected(EC_OnEBL512BS4LoopReconnected);
            EC.OnEBL512DisplayUnitDoorClosed += new EBL512DisplayUnitDoor(EC_OnEBL512DisplayUnitDoorClosed);
            EC.OnEBL512DisplayUnitDoorOpened += new EBL512DisplayUnitDoor(EC_OnEBL512DisplayUnitDoorOpened);
            EC.OnEBL512ExpansionBoardFault += new EBL512ExpansionBoardFault(EC_OnEBL512ExpansionBoardFault);
            EC.OnEBL512ExpansionBoardZoneLineInputFault += new EBL512ExpansionBoardZoneLineInputFault(EC_OnEBL512ExpansionBoardZoneLineInputFault);
            EC.OnEBL512ExternalFault += new ExternalFault(EC_OnEBL512ExternalFault);
            EC.OnEBL512FanControlFault += new EBL512FanControlFault(EC_OnEBL512FanControlFault);
            EC.OnEBL512LoopUnitZoneLineInputFault += new EBL512LoopUnitZoneLineInputFault(EC_OnEBL512LoopUnitZoneLineInputFault);
            EC.OnEBL512NMASTLoopFault += new EBL512NMASTLoopFault(EC_OnEBL512NMASTLoopFault);
            EC.OnEncapsulatedAlarmChanged += new StatusChanged(EC_OnEncapsulatedAlarmChanged);
            EC.OnExpansionBoardFault += new ExpansionBoardFault(EC_OnExpansionBoardFault);
            EC.OnExpansionBoardInputFault += new ExpansionBoardInputFault(EC_OnExpansionBoardInputFault);
            EC.OnExpansionBoardOutputActivated += new ExpansionBoardOutputState(EC_OnExpansionBoardOutputActivated);
            EC.OnExpansionBoardOutputDisabled += new ExpansionBoardOutputDisabled(EC_OnExpansionBoardOutputDisabled);
            EC.OnExpansionBoardOutputEnabled += new ExpansionBoardOutputEnabled(EC_OnExpansionBoardOutputEnabled);
            EC.OnExpansionBoardOutputFault += new ExpansionBoardOutputFault(EC_OnExpansionBoardOutputFault);
            EC.OnExpansionBoardOutputReset += new ExpansionBoardOutputState(EC_OnExpansionBoardOutputReset);
            EC.OnExpansionBoardZoneLineDisabled += new ExpansionBoardZoneLineDisabled(EC_OnExpansionBoardZoneLineDisabled);
            EC.OnExpansionBoardZoneLineEnabled += new ExpansionBoardZoneLineEnabled(EC_OnExpansionBoardZoneLineEnabled);
            EC.OnExternalFault += new ExternalFault(EC_OnExternalFault);
            EC.OnExternalProgrammableUnicodeFault += new ExternalProgrammableUnicodeFault(EC_OnExternalProgrammableUnicodeFault);
            EC.OnExtinguisherActivatedChanged += new StatusChanged(EC_OnExtinguisherActivatedChanged);
            EC.OnExtinguisherDisabledChanged += new StatusChanged(EC_OnExtinguisherDisabledChanged);
            EC.OnFanControlFault += new FanControlFault(EC_OnFanControlFault);
            EC.OnFireAlarmPointEncapsulatedReset += new FireAlarmPointReset(EC_OnFireAlarmPointEncapsulatedReset);
            EC.OnFireAlarmPointReset += new FireAlarmPointReset(EC_OnFireAlarmPointReset);
            EC.OnFireAlarmResetAll += new FireAlarmResetAll(EC_OnFireAlarmResetAll);
            EC.OnFireAlarmZoneEncapsulatedReset += new FireAlarmZoneReset(EC_OnFireAlarmZoneEncapsulatedReset);
            EC.OnFireAlarmZoneReset += new FireAlarmZoneReset(EC_OnFireAlarmZoneReset);
            EC.OnFireBrigadePanel1582Fault += new FireBrigadePanel1582Fault(EC_OnFireBrigadePanel1582Fault);
            EC.OnFTRActivatedChanged += new StatusChanged(EC_OnFTRActivatedChanged);
            EC.OnFTRDisabledChanged += new StatusChanged(EC_OnFTRDisabledChanged);
            EC.OnGeneralDisablementChanged += new StatusChanged(EC_OnGeneralDisablementChanged);
            EC.OnGeneralDoorOpenChanged += new StatusChanged(EC_OnGeneralDoorOpenChanged);
            EC.OnGeneralFaultChanged += new StatusChanged(EC_OnGeneralFaultChanged);
            EC.OnGeneralFireChanged += new StatusChanged(EC_OnGeneralFireChanged);
            EC.OnGeneralServiceSignalChanged += new StatusChanged(EC_OnGeneralServiceSignalChanged);
            EC.OnGlobalOutputTypeDisabled += new GlobalOutputTypeDisabled(EC_OnGlobalOutputTypeDisabled);
            EC.OnGlobalOutputTypeEnabled += new GlobalOutputTypeEnabled(EC_OnGlobalOutputTypeEnabled);
            EC.OnIncompatibleControlUnit += new IncompatibleControlUnit(EC_OnIncompatibleControlUnit);
            EC.OnInterlockingFault += new InterlockingFault(EC_OnInterlockingFault);
            EC.OnInterlockingInputActivated += new InterlockingStatus(EC_OnInterlockingInputActivated);
            EC.OnInterlockingInputDeActivated += new InterlockingStatus(EC_OnInterlockingInputDeActivated);
            EC.OnInterlockingOutputActivated += new InterlockingStatus(EC_OnInterlockingOutputActivated);
            EC.OnInterlockingOutputDeActivated += new InterlockingStatus(EC_OnInterlockingOutputDeActivated);
            EC.OnInterlockingOutputDisabled += new InterlockingOutputDisabled(EC_OnInterlockingOutputDisabled);
            EC.OnInterlockingOutputReEnabled += new InterlockingOutputReEnabled(EC_OnInterlockingOutputReEnabled);
            EC.OnIOMatrixBoardFault += new IOMatrixBoardFault(EC_OnIOMatrixBoardFault);
            EC.OnKeyCabinetFault += new KeyCabinetFault(EC_OnKeyCabinetFault);
            EC.OnLoopUnitFault += new LoopUnitFault(EC_OnLoopUnitFault);
            EC.OnLoopUnitInputFault += new LoopUnitInputFault(EC_OnLoopUnitInputFault);
            EC.OnLoopUnitOutputActivated += new LoopUnitOutputState(EC_OnLoopUnitOutputActivated);
            EC.OnLoopUnitOutputDisabled += new LoopUnitOutputDisabled(EC_OnLoopUnitOutputDisabled);
            EC.OnLoopUnitOutputEnabled += new LoopUnitOutputEnabled(EC_OnLoopUnitOutputEnabled);
            EC.OnLoopUnitOutputFault += new LoopUnitOutputFault(EC_OnLoopUnitOutputFault);
            EC.OnLoopUnitOutputReset += new LoopUnitOutputState(EC_OnLoopUnitOutputReset);
            EC.OnLoopUnitZoneLineDisabled += new LoopUnitZoneLineDisabled(EC_OnLoopUnitZoneLineDisabled);
            EC.OnLoopUnitZoneLineEnabled += new LoopUnitZoneLineEnabled(EC_OnLoopUnitZoneLineEnabled);
            EC.OnMainDoorClosed += new MainDoor(EC_OnMainDoorClosed);
            EC.OnMainDoorOpened += new MainDoor(EC_OnMainDoorOpened);
            EC.OnMultipleAlarmsChanged += new StatusChanged(EC_OnMultipleAlarmsChanged);
            EC.OnNMASTLoopDisconnected += new NMASTLoopDisconnected(EC_OnNMASTLoopDisconnected);
            EC.OnNMASTLoopFault += new NMASTLoopFault(EC_OnNMASTLoopFault);
            EC.OnNMASTLoopReconnected += new NMASTLoopReconnected(EC_OnNMASTLoopReconnected);
            EC.OnOnlyNotAckedFaultsChanged += new StatusChanged(EC_OnOnlyNotAckedFaultsChanged);
            EC.OnOutputTypeDisabled += new OutputTypeDisabled(EC_OnOutputTypeDisabled);
            EC.OnOutputTypeEnabled += new OutputTypeEnabled(EC_OnOutputTypeEnabled);
            EC.OnPowerOnChanged += new StatusChanged(EC_OnPowerOnChanged);
            EC.OnPowerSupplyFaultChanged += new StatusChanged(EC_OnPowerSupplyFaultChanged);
            EC.OnRestartFault += new RestartFault(EC_OnRestartFault);
            EC.OnRS232FaultStatus += new RS232FaultStatus(EC_OnRS232FaultStatus);
            // Two types named ServiceSignal are in scope through the usings: this client delegate
            // and the deviation class cast earlier in the constructor. Both references therefore
            // spell out the namespace.
            EC.OnServiceSignalActivated += new BRARINIA.ZENRELIA.IO.EBLClient.ServiceSignal(EC_OnServiceSignalActivated);
            EC.OnServiceSignalDeActivated += new BRARINIA.ZENRELIA.IO.EBLClient.ServiceSignal(EC_OnServiceSignalDeActivated);
            EC.OnSSDVerifyResult += new SSDVerifyResult(EC_OnSSDVerifyResult);
            EC.OnSyncFinished += new Sync(EC_OnSyncFinished);
            EC.OnSyncStarted += new Sync(EC_OnSyncStarted);
            EC.OnSystemCommunicationFault += new SystemCommunicationFault(EC_OnSystemCommunicationFault);
            EC.OnTechnicalWarningActivated += new TechnicalWarningActivated(EC_OnTechnicalWarningActivated);
            EC.OnTechnicalWarningDeActivated += new TechnicalWarningDeActivated(EC_OnTechnicalWarningDeActivated);
            EC.OnTestModeActivated += new TestMode(EC_OnTestModeActivated);
            EC.OnTestModeActivatedChanged += new StatusChanged(EC_OnTestModeActivatedChanged);
            EC.OnTestModeDeActivated += new TestMode(EC_OnTestModeDeActivated);
            EC.OnVentilationActivatedChanged += new StatusChanged(EC_OnVentilationActivatedChanged);
            ((BindingList<TechnicalWarning>)(EC.TechnicalWarnings)).ListChanged += new ListChangedEventHandler(TechnicalWarnings_ListChanged);
            ((BindingList<ITestMode>)(EC.ZonesInTestMode)).ListChanged += new ListChangedEventHandler(ZonesInTestMode_ListChanged);
        }
        /// <summary>
        /// Stop clears IsRunning before listeners hear about the disconnect, so commands issued
        /// from a ConnectStateChanged handler are already ignored. The disconnect is reported here
        /// regardless of whether a state was reported earlier.
        /// </summary>
        void EC_OnInternalError(Exception X)
        {
            // Only the exception's Message is logged; its type and stack trace do not reach
            // onLogOutput.
            LogOutPut("[FIRE:EBLNET-SDK]EC_OnInternalError:" + X.Message);
            Stop();
            EventConnectStateChanged(false);
        }
        /// <summary>
        /// Receives each client fire alarm callback with zone, address, state and source but does
        /// nothing with it. AlarmFireEx is not raised from here, and alarm changes reach listeners
        /// only through the alarm list path.
        /// </summary>
        void EC_OnFireAlarm(DateTime dt, bool sync, int zone, int address, TechnicalNumber technicalNumber, eAlarmState state, eAlarmSource source, int algorithm)
        {

        }
        /// <summary>
        /// Like the other On methods, this is protected virtual. A subclass that overrides it
        /// without calling the base stops delivery to subscribers.
        /// </summary>
        protected virtual void OnAlarmFireEx(AlarmFireExEventArgs e)
        {
            if (_alarmFireEx != null)
                _alarmFireEx(this, e);
        }
        /// <summary>
        /// Client property change notifications are ignored, so none of this wrapper's cached
        /// values are refreshed from here.
        /// </summary>
        void EC_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
        }
        /// <summary>
        /// Failed and InvalidLicense take the same path and differ only in the log text. Any other
        /// result is neither logged nor reported.
        /// </summary>
        void EC_OnClientStarted(eStartResult result, object resultdata)
        {
            if ((result == eStartResult.Failed) || (result == eStartResult.InvalidLicense))
            {
                // Both checks sit inside the combined branch as separate ifs, so exactly one of
                // the two log lines is written for any result that enters it.
                if (result == eStartResult.Failed)
                    LogOutPut("[FIRE:EBLNET-SDK] EBLNetClass[" + UnitID.ToString() + "]:EC_OnClientStarted: Failed.");
                if (result == eStartResult.InvalidLicense)
                    LogOutPut("[FIRE:EBLNET-SDK] EBLNetClass[" + UnitID.ToString() + "]:EC_OnClientStarted: InvalidLicense.");
                // Stop runs even though the client never reported running, so IsRunning is false
                // before any listener is told.
                Stop();
                // Only the very first reported state comes from a failed start. A retry that fails
                // after an earlier success or failure reaches listeners only through the log.
                if (this._f1stConnection == true)
                    EventConnectStateChanged(false);
            }
            else if (result == eStartResult.StartedSucessfully)
            {
                // There is no check of the current flag, so every StartedSucessfully report logs
                // and raises ConnectStateChanged(true) again, even if the wrapper already
                // considers itself running.
                LogOutPut("[FIRE:EBLNET-SDK] EBLNetClass[" + UnitID.ToString() + "]:EC_OnClientStarted: StartedSucessfully");
                // Must be set before the event so that commands sent from a ConnectStateChanged
                // handler are accepted.
                _ECRunning = true;
                EventConnectStateChanged(true);
            }
        }
        /// <summary>
        /// Every state report, connected or not, clears the first-connection flag. An exception
        /// thrown by a listener is caught and logged, but listeners after the throwing one in the
        /// delegate list are not called.
        /// </summary>
        private void EventConnectStateChanged(bool connected)
        {
            try
            {
                // The flag is cleared before the args are built and before any listener runs. Even
                // a listener that throws therefore still ends the first-connection window, and a
                // later failed start is only logged.
                this._f1stConnection = false;
                // A new args object is made for each report, so listeners may keep it without
                // later reports changing it.
                ConnectStateChangedEventArgs CCE = new ConnectStateChangedEventArgs();
                CCE.UnitID = this.UnitID;
                CCE.Connected = connected;
                OnConnectStateChanged(CCE);
            }
            catch (Exception e)
            {
                LogOutPut("[FIRE:EBLNET-SDK] EBLNetClass[" + UnitID.ToString() + "]:Exception:" + e.Message);
            }
        }
        /// <summary>
        /// Within this class it is called only from EventConnectStateChanged, whose try block
        /// catches listener exceptions. A subclass that calls it directly gets those exceptions
        /// unhandled.
        /// </summary>
        protected virtual void OnConnectStateChanged(ConnectStateChangedEventArgs e)
        {
            if (_connectStateChanged != null)
                _connectStateChanged(this, e);
        }
        /// <summary>
        /// The count is updated before the list event is raised. As a result, AlarmCountChanged
        /// listeners run first, and AlarmListChanged listeners already see the new AlarmCount.
        /// </summary>
        private void Alarms_ListChanged(object sender, ListChangedEventArgs e)
        {
            // This is logged on every change, including item edits that leave the count the same.
            // The log can therefore show list activity that the count events do not.
            LogOutPut("[FIRE:EBLNET-SDK] EBLNetClass[" + UnitID.ToString() + "]:Alarms_ListChanged() called");
            if (EC != null)
            {
                LogOutPut("[FIRE:EBLNET-SDK] EBLNetClass[" + UnitID.ToString() + "]:Alarms_ListChanged:Count=" + EC.Alarms.Count.ToString());
                // Worked example: an alarm added to a list of 2 gives Count 3. SetAlarmCount
                // raises AlarmCountChanged, then EventAlarmListChanged sends a 3-item snapshot
                // with the add's index. SetAlarmCount runs outside any try, so an exception from
                // an AlarmCountChanged listener returns into the client's list event, and no
                // AlarmListChanged is raised for that change.
                SetAlarmCount(EC.Alarms.Count);
                EventAlarmListChanged(e);
            }
        }
        /// <summary>
        /// Listeners receive a fresh collection holding the same alarm objects, so they can keep or
        /// iterate it while the client's list changes. The change type and indexes are copied from
        /// the originating BindingList event.
        /// </summary>
        private void EventAlarmListChanged(ListChangedEventArgs e)
        {
            try
            {
                // A new Collection is built on every change, so no later change can alter the list
                // a listener received. It holds references to the same alarm objects, though, so
                // edits to an alarm object are seen through every snapshot.
                AlarmListChangedEventArgs ALCE = new AlarmListChangedEventArgs();
                ALCE.Alarms = new Collection<IAlarm>();
                // The pre-alarm count is taken in the same pass that builds the snapshot, so both
                // describe the same list contents.
                int preAlarmCount = 0;
                // EC is used here without a null check; the only caller checks it first. An
                // exception thrown while copying skips both the list event and the pre-alarm
                // update, and is only logged.
                foreach (IAlarm AAA in EC.Alarms)
                {
                    ALCE.Alarms.Add(AAA);
                    // Counts alarms in the Alarm, Technical, Operational, Security or
                    // AlertAnnunciated state. For example, alarms in states Alarm, Technical and
                    // any other state give a pre-alarm count of 2.
                    if (AAA.State == eAlarmState.Alarm || AAA.State == eAlarmState.Technical ||
                        AAA.State == eAlarmState.Operational || AAA.State == eAlarmState.Security ||
                        AAA.State == eAlarmState.AlertAnnunciated)
                    {
                        preAlarmCount++;
                    }
                }
                ALCE.UnitID = UnitID;
                // The indexes refer to the client's list. Because the snapshot copies that list in
                // enumeration order, the same indexes locate the changed item in the snapshot.
                ALCE.list_ListChangedType = e.ListChangedType;
                ALCE.list_NewIndex = e.NewIndex;
                ALCE.list_OldIndex = e.OldIndex;
                // Carries the configured host name, not a resolved address.
                ALCE.FireUnitIPA = HostName;
                // The list event goes out before PreAlarmCount is updated. AlarmListChanged
                // listeners therefore still read the previous PreAlarmCount, and
                // PreAlarmCountChanged follows afterwards. If the list event throws, the pre-alarm
                // count is not updated for this change.
                OnAlarmListChanged(ALCE);
                SetPreAlarmCount(preAlarmCount);
            }
            catch (Exception e2)
            {
                // Only the message is logged. The exception does not propagate into the client's
                // list event, so later changes are still processed.
                LogOutPut("[FIRE:EBLNET-SDK] EBLNetClass[" + UnitID.ToString() + "]:Exception:" + e2.Message);
            }
        }
        /// <summary>
        /// Listeners run in subscription order, and one that throws stops the remaining listeners
        /// for this change.
        /// </summary>
        protected virtual void OnAlarmListChanged(AlarmListChangedEventArgs e)
        {
            if (_alarmListChanged != null)
                _alarmListChanged(this, e);
        }
        /// <summary>
        /// Raises AlarmCountChanged only when the value differs, so repeated item changes that keep
        /// the size the same are silent.
        /// </summary>
        private void SetAlarmCount(int iAlarmCount)
        {
            // Worked example: with the cache at 3, an alarm edited in place keeps Count at 3 and
            // nothing fires. Removing an alarm gives Count 2, so the cache becomes 2 and
            // AlarmCountChanged fires once.
            if (this._AlarmCount != iAlarmCount)
            {
                // The cache is written before the event, so handlers that read AlarmCount see the
                // new number.
                this._AlarmCount = iAlarmCount;
                OnAlarmCountChanged(EventArgs.Empty);
            }
        }
        protected virtual void OnAlarmCountChanged(EventArgs e)
        {
            if (_alarmCountChanged != null)
                _alarmCountChanged(this, e);
        }
        /// <summary>
        /// Same change-only rule as SetAlarmCount. A state change that moves one alarm into a
        /// counted state and another out of one raises nothing.
        /// </summary>
        private void SetPreAlarmCount(int iPreAlarmCount)
        {
            if (this._PreAlarmCount != iPreAlarmCount)
            {
                // As with the alarm count, the cache is written first, so PreAlarmCountChanged
                // handlers read the new PreAlarmCount.
                this._PreAlarmCount = iPreAlarmCount;
                OnPreAlarmCountChanged(EventArgs.Empty);
            }
        }
        protected virtual void OnPreAlarmCountChanged(EventArgs e)
        {
            if (_preAlarmCountChanged != null)
                _preAlarmCountChanged(this, e);
        }
        /// <summary>
        /// Same order as the alarm path: FaultCountChanged first, then FaultListChanged with a
        /// snapshot.
        /// </summary>
        private void Faults_ListChanged(object sender, ListChangedEventArgs e)
        {
            LogOutPut("[FIRE:EBLNET-SDK] EBLNetClass[" + UnitID.ToString() + "]:Faults_ListChanged() called");
            if (EC != null)
            {
                LogOutPut("[FIRE:EBLNET-SDK] EBLNetClass[" + UnitID.ToString() + "]:Faults_ListChanged Count=" + EC.Faults.Count.ToString());
                // SetFaultCount also runs outside the try in EventFaultListChanged. An exception
                // from a FaultCountChanged listener goes back into the client's list event, and no
                // FaultListChanged is raised for that change.
                SetFaultCount(EC.Faults.Count);
                EventFaultListChanged(e);
            }
        }
        /// <summary>
        /// The snapshot holds the same fault objects as the client list. Unlike the alarm args,
        /// these args carry no host name.
        /// </summary>
        private void EventFaultListChanged(ListChangedEventArgs e)
        {
            try
            {
                // All faults are copied on every change, so the cost grows with the list size. No
                // state filtering happens here, unlike the pre-alarm tally on the alarm copy.
                FaultListChangedEventArgs FLCE = new FaultListChangedEventArgs();
                FLCE.Faults = new Collection<IFault>();
                foreach (IFault iT in EC.Faults)
                {
                    FLCE.Faults.Add(iT);
                }
                FLCE.UnitID = UnitID;
                FLCE.list_ListChangedType = e.ListChangedType;
                FLCE.list_NewIndex = e.NewIndex;
                FLCE.list_OldIndex = e.OldIndex;
                // Listeners see FaultsCount already updated, because SetFaultCount ran before this
                // method.
                OnFaultListChanged(FLCE);
            }
            catch (Exception e2)
            {
                LogOutPut("[FIRE:EBLNET-SDK] EBLNetClass[" + UnitID.ToString() + "]:Exception:" + e2.Message);
            }
        }
        protected virtual void OnFaultListChanged(FaultListChangedEventArgs e)
        {
            if (_faultListChanged != null)
                _faultListChanged(this, e);
        }
        /// <summary>
        /// Raises FaultCountChanged only when the size differs from the cached value.
        /// </summary>
        private void SetFaultCount(int iFaultCount)
        {
            // Worked example: starting from 0, the first fault gives 1 and fires the event.
            // Clearing the list back to 0 fires it again, and an in-place edit fires nothing.
            if (this._FaultsCount != iFaultCount)
            {
                this._FaultsCount = iFaultCount;
                OnFaultCountChanged(EventArgs.Empty);
            }
        }
        protected virtual void OnFaultCountChanged(EventArgs e)
        {
            if (_faultCountChanged != null)
                _faultCountChanged(this, e);
        }


        /// <summary>
        /// Same order as the alarm path: InterlockCountChanged first, then
        /// ActiveInterlockingsChanged with a snapshot.
        /// </summary>
        private void ActiveInterlockings_ListChanged(object sender, ListChangedEventArgs e)
        {
            LogOutPut("[FIRE:EBLNET-SDK] EBLNetClass[" + UnitID.ToString() + "]:ActiveInterlockings_ListChanged() called");
            if (EC != null)
            {
                LogOutPut("[FIRE:EBLNET-SDK] EBLNetClass[" + UnitID.ToString() + "]:ActiveInterlockings_ListChanged Count=" + EC.ActiveInterlockings.Count.ToString());
                // The count comes from EC.ActiveInterlockings when the event arrives, not from the
                // ListChangedEventArgs. A change that leaves the size the same therefore raises no
                // count event.
                SetInterlockCount(EC.ActiveInterlockings.Count);
                EventActiveInterlockingsChanged(e);
            }
        }
        /// <summary>
        /// The snapshot is copied into a new InterlockingActiveCollection, so listeners do not hold
        /// the client's list.
        /// </summary>
        private void EventActiveInterlockingsChanged(ListChangedEventArgs e)
        {
            try
            {
                ActiveInterlockingsChangedEventArgs AICE = new ActiveInterlockingsChangedEventArgs();
                AICE.ActiveInterlockings = new InterlockingActiveCollection();
                // Items are typed InterlockingActive, the same item type the constructor uses when
                // it casts the client list to a BindingList.
                foreach (InterlockingActive iT in EC.ActiveInterlockings)
                {
                    AICE.ActiveInterlockings.Add(iT);
                }
                AICE.UnitID = UnitID;
                AICE.list_ListChangedType = e.ListChangedType;
                AICE.list_NewIndex = e.NewIndex;
                AICE.list_OldIndex = e.OldIndex;
                OnActiveInterlockingsChanged(AICE);
            }
            catch (Exception e2)
            {
                LogOutPut("[FIRE:EBLNET-SDK] EBLNetClass[" + UnitID.ToString() + "]:Exception:" + e2.Message);
            }
        }
        protected virtual void OnActiveInterlockingsChanged(ActiveInterlockingsChangedEventArgs e)
        {
            if (_activeInterlockingsChanged != null)
                _activeInterlockingsChanged(this, e);
        }
        /// <summary>
        /// Raises InterlockCountChanged only when the size differs from the cached value.
        /// </summary>
        private void SetInterlockCount(int iInterlockCount)
        {
            // Worked example: with two interlockings active, one ends. The cache goes from 2 to 1
            // and InterlockCountChanged fires, then ActiveInterlockingsChanged carries the 1-item
            // snapshot.
            if (this._InterLockingCount != iInterlockCount)
            {
                this._InterLockingCount = iInterlockCount;
                OnInterlockCountChanged(EventArgs.Empty);
            }
        }
        protected virtual void OnInterlockCountChanged(EventArgs e)
        {
            if (_interlockCountChanged != null)
                _interlockCountChanged(this, e);
        }
        /// <summary>
        /// Client string messages end here, so they are not forwarded to onLogOutput. Only the
        /// wrapper's own lines reach the log.
        /// </summary>
        private void EC_OnStringMessage(string infostring)
        {

        }
        /// <summary>
        /// The zones-in-test-mode and technical-warning lists are subscribed to but neither counted
        /// nor forwarded, unlike alarms, faults and active interlockings.
        /// </summary>
        private void ZonesInTestMode_ListChanged(object sender, ListChangedEventArgs e) { }
        private void TechnicalWarnings_ListChanged(object sender, ListChangedEventArgs e) { }
        /// <summary>
        /// Handlers taking (DateTime dt, bool newstatus) match the client's StatusChanged delegate.
        /// That one signature is attached to many different client events, which is why each event
        /// has its own method.
        /// </summary>
        private void EC_OnVentilationActivatedChanged(DateTime dt, bool newstatus) { }
        private void EC_OnTestModeDeActivated(DateTime dt, bool sync, int zone) { }
        private void EC_OnTestModeActivatedChanged(DateTime dt, bool newstatus) { }
        private void EC_OnTestModeActivated(DateTime dt, bool sync, int zone) { }
        private void EC_OnTechnicalWarningDeActivated(DateTime dt, bool sync, int id) { }
        private void EC_OnTechnicalWarningActivated(DateTime dt, bool sync, int id, string text) { }
        private void EC_OnSystemCommunicationFault(DateTime dt, bool sync, FaultState faultState, int fromcontrolunit, int tocontrolunit, int network) { }
        private void EC_OnSyncStarted(DateTime dt, int controlunit) { }
        private void EC_OnSyncFinished(DateTime dt, int controlunit) { }
        private void EC_OnSSDVerifyResult(DateTime dt, List<SSDVerifyResultRecord> records) { }
        private void EC_OnServiceSignalDeActivated(DateTime dt, bool sync, TechnicalNumber techno, int zone, int address) { }
        private void EC_OnServiceSignalActivated(DateTime dt, bool sync, TechnicalNumber techno, int zone, int address) { }
        private void EC_OnRS232FaultStatus(DateTime dt, bool fault) { }
        private void EC_OnPowerSupplyFaultChanged(DateTime dt, bool newstatus) { }
        private void EC_OnPowerOnChanged(DateTime dt, bool newstatus) { }
        private void EC_OnOutputTypeEnabled(DateTime dt, int controlunit, eOutputType type) { }
        private void EC_OnOutputTypeDisabled(DateTime dt, bool sync, int controlunit, eOutputType type) { }
        private void EC_OnOnlyNotAckedFaultsChanged(DateTime dt, bool newstatus) { }
        private void EC_OnNMASTLoopReconnected(DateTime dt, int controlunit, int loop) { }
        private void EC_OnNMASTLoopFault(DateTime dt, bool sync, FaultState faultState, int controlunit, int loop, int fromSCI, int toSCI, eLoopFaultType faultType) { }
        private void EC_OnNMASTLoopDisconnected(DateTime dt, bool sync, int controlunit, int loop) { }
        private void EC_OnMultipleAlarmsChanged(DateTime dt, bool newstatus) { }
        private void EC_OnMainDoorOpened(DateTime dt, bool sync, int controlunit) { }
        private void EC_OnMainDoorClosed(DateTime dt, bool sync, int controlunit) { }
        private void EC_OnLoopUnitZoneLineEnabled(DateTime dt, TechnicalNumber techno, int input) { }
        private void EC_OnLoopUnitZoneLineDisabled(DateTime dt, bool sync, TechnicalNumber techno, int input) { }
        private void EC_OnLoopUnitOutputReset(DateTime dt, TechnicalNumber T, int output) { }
        private void EC_OnLoopUnitOutputFault(DateTime dt, bool sync, FaultState faultState, TechnicalNumber techno, int output, eOutputType type) { }
        private void EC_OnLoopUnitOutputEnabled(DateTime dt, TechnicalNumber techno, int output) { }
        private void EC_OnLoopUnitOutputDisabled(DateTime dt, bool sync, TechnicalNumber techno, int output) { }
        private void EC_OnLoopUnitOutputActivated(DateTime dt, TechnicalNumber T, int output) { }
        private void EC_OnLoopUnitInputFault(DateTime dt, bool sync, FaultState faultState, TechnicalNumber techno, int input) { }
        private void EC_OnLoopUnitFault(DateTime dt, bool sync, FaultState faultState, TechnicalNumber technicalNumber, int zone, int address, eOutputTypeFlags deviceTypeFlags, eLoopUnitFaultType faultType) { }
        private void EC_OnKeyCabinetFault(DateTime dt, bool sync, FaultState faultState, int controlunit, int keycabinetnumber) { }
        private void EC_OnIOMatrixBoardFault(DateTime dt, bool sync, FaultState faultState, int controlunit, int loop, int board, eIOMatrixBoardFaultType type) { }
        private void EC_OnInterlockingOutputReEnabled(DateTime dt, int area, int point) { }
        private void EC_OnInterlockingOutputDisabled(DateTime dt, bool sync, int area, int point) { }
        /// <summary>
        /// The four interlocking input and output handlers share the InterlockingStatus signature.
        /// Active interlockings reach listeners only through the ActiveInterlockings list handler.
        /// </summary>
        private void EC_OnInterlockingOutputDeActivated(DateTime dt, bool sync, int area, int point, bool affectbuzzer, bool inputactive, DateTime inputactivetime, bool outputactive, DateTime outputactivetime) { }
        private void EC_OnInterlockingOutputActivated(DateTime dt, bool sync, int area, int point, bool affectbuzzer, bool inputactive, DateTime inputactivetime, bool outputactive, DateTime outputactivetime) { }
        private void EC_OnInterlockingInputDeActivated(DateTime dt, bool sync, int area, int point, bool affectbuzzer, bool inputactive, DateTime inputactivetime, bool outputactive, DateTime outputactivetime) { }
        private void EC_OnInterlockingInputActivated(DateTime dt, bool sync, int area, int point, bool affectbuzzer, bool inputactive, DateTime inputactivetime, bool outputactive, DateTime outputactivetime) { }
        private void EC_OnInterlockingFault(DateTime dt, bool sync, FaultState faultState, int area, int point, bool inputactive) { }
        /// <summary>
        /// An incompatible-control-unit notice ends here. It neither stops the client nor reaches
        /// ConnectStateChanged; only an internal error or a failed start reports a disconnect.
        /// </summary>
        private void EC_OnIncompatibleControlUnit(int controlunit) { }
        private void EC_OnGlobalOutputTypeEnabled(DateTime dt, eOutputType type) { }
        private void EC_OnGlobalOutputTypeDisabled(DateTime dt, bool sync, eOutputType type) { }
        private void EC_OnGeneralServiceSignalChanged(DateTime dt, bool newstatus) { }
        private void EC_OnGeneralFireChanged(DateTime dt, bool newstatus) { }
        private void EC_OnGeneralFaultChanged(DateTime dt, bool newstatus) { }
        private void EC_OnGeneralDoorOpenChanged(DateTime dt, bool newstatus) { }
        private void EC_OnGeneralDisablementChanged(DateTime dt, bool newstatus) { }
        private void EC_OnFTRDisabledChanged(DateTime dt, bool newstatus) { }
        private void EC_OnFTRActivatedChanged(DateTime dt, bool newstatus) { }
        private void EC_OnFireBrigadePanel1582Fault(DateTime dt, bool sync, FaultState faultState, int controlunit, int board, int displayunit) { }
        private void EC_OnFireAlarmZoneReset(DateTime dt, int zone) { }
        private void EC_OnFireAlarmZoneEncapsulatedReset(DateTime dt, int zone) { }
        private void EC_OnFireAlarmResetAll(DateTime dt) { }
        private void EC_OnFireAlarmPointReset(DateTime dt, int zone, int address) { }
        private void EC_OnFireAlarmPointEncapsulatedReset(DateTime dt, int zone, int address) { }
        private void EC_OnFanControlFault(DateTime dt, bool sync, FaultState faultState, TechnicalNumber technicalNumber, int fan) { }
        private void EC_OnExtinguisherDisabledChanged(DateTime dt, bool newstatus) { }
        private void EC_OnExtinguisherActivatedChanged(DateTime dt, bool newstatus) { }
        private void EC_OnExternalProgrammableUnicodeFault(DateTime dt, bool sync, FaultState faultState, int faultnumber, string text) { }
        private void EC_OnExternalFault(DateTime dt, bool sync, FaultState faultState, int controlunit, int faultnumber) { }
        private void EC_OnExpansionBoardZoneLineEnabled(DateTime dt, int controlunit, int board, int input) { }
        private void EC_OnExpansionBoardZoneLineDisabled(DateTime dt, bool sync, int controlunit, int board, int input) { }
        private void EC_OnExpansionBoardOutputReset(DateTime dt, int controlunit, int board, int output) { }
        private void EC_OnExpansionBoardOutputFault(DateTime dt, bool sync, FaultState faultState, int controlunit, int board, int output, eOutputTypeFlags typeFlags) { }
        private void EC_OnExpansionBoardOutputEnabled(DateTime dt, int controlunit, int board, int output) { }
        private void EC_OnExpansionBoardOutputDisabled(DateTime dt, bool sync, int controlunit, int board, int output) { }
        private void EC_OnExpansionBoardOutputActivated(DateTime dt, int controlunit, int board, int output) { }
        private void EC_OnExpansionBoardInputFault(DateTime dt, bool sync, FaultState faultState, int controlunit, int board, int input, int zone, int address, eExpansionBoardInputFaultType faultType) { }
        private void EC_OnExpansionBoardFault(DateTime dt, bool sync, FaultState faultState, int controlunit, int board, eOutputTypeFlags deviceTypeBits, eNMASTExpansionBoardFaultType faultType) { }
        private void EC_OnEncapsulatedAlarmChanged(DateTime dt, bool newstatus) { }
        private void EC_OnEBL512NMASTLoopFault(DateTime dt, bool sync, FaultState faultState, int controlunit, int loop, int fromsci, int tosci, int zone, int address, eEBL512LoopFaultType faulttype) { }
        private void EC_OnEBL512LoopUnitZoneLineInputFault(DateTime dt, bool sync, FaultState faultState, TechnicalNumber techno, int zone, int address, eEBL512LoopFaultType faulttype) { }
        private void EC_OnEBL512FanControlFault(DateTime dt, bool sync, FaultState faultState, int controlunit, int fan) { }
        private void EC_OnEBL512ExternalFault(DateTime dt, bool sync, FaultState faultState, int controlunit, int faultnumber) { }
        private void EC_OnEBL512ExpansionBoardZoneLineInputFault(DateTime dt, bool sync, FaultState faultState, int controlunit, int board, int input, int zone, int address, eEBL512LoopFaultType faulttype) { }
        private void EC_OnEBL512ExpansionBoardFault(DateTime dt, bool sync, FaultState faultState, int controlunit, int board, eEBL512ExpansionBoardFaultType faultType) { }
        private void EC_OnEBL512DisplayUnitDoorOpened(DateTime dt, bool sync, int controlunit, int board, int displayunit, bool is1587DisplayUnit) { }
        private void EC_OnEBL512DisplayUnitDoorClosed(DateTime dt, bool sync, int controlunit, int board, int displayunit, bool is1587DisplayUnit) { }
        private void EC_OnEBL512BS4LoopReconnected(DateTime dt, int controlunit, int board, int loop) { }
        private void EC_OnEBL512BS4LoopFault(DateTime dt, bool sync, FaultState faultState, int controlunit, int loop, int board, int zone, int address, eEBL512LoopFaultType faulttype) { }
        private void EC_OnEBL512BS4LoopDisconnected(DateTime dt, bool sync, int controlunit, int board, int loop) { }
        private void EC_OnDisplayUnitFault(DateTime dt, bool sync, FaultState faultState, int controlunit, int displayunit, eDUFaultType faultType) { }
        private void EC_OnDisplayUnitDoorOpened(DateTime dt, bool sync, int controlunit, int displayunit) { }
        private void EC_OnDisplayUnitDoorClosed(DateTime dt, bool sync, int controlunit, int displayunit) { }
        private void EC_OnDisplayUnit1587Fault(DateTime dt, bool sync, FaultState faultState, int controlunit, int board, int displayunit, e1587DUFaultType faultType) { }
        private void EC_OnControlUnitVoltageOutputReset(DateTime dt, int controlunit, int output) { }
        private void EC_OnControlUnitVoltageOutputEnabled(DateTime dt, int controlunit, int output) { }
        private void EC_OnControlUnitVoltageOutputDisabled(DateTime dt, bool sync, int controlunit, int output) { }
        private void EC_OnControlUnitVoltageOutputActivated(DateTime dt, int controlunit, int output) { }
        private void EC_OnControlUnitRelayOutputReset(DateTime dt, int controlunit, int output) { }
        private void EC_OnControlUnitRelayOutputEnabled(DateTime dt, int controlunit, int output) { }
        private void EC_OnControlUnitRelayOutputDisabled(DateTime dt, bool sync, int controlunit, int output) { }
        private void EC_OnControlUnitRelayOutputActivated(DateTime dt, int controlunit, int output) { }
        private void EC_OnControlUnitOutputFault(DateTime dt, bool sync, FaultState faultState, int controlunit, int output, eOutputType type) { }
        private void EC_OnControlUnitInputFault(DateTime dt, bool sync, FaultState faultState, int controlunit, int input) { }
        private void EC_OnControlUnitExternalPWSFault(DateTime dt, bool sync, FaultState faultState, int controlunit, int pwsoutput) { }
        private void EC_OnATRDisabledChanged(DateTime dt, bool newstatus) { }
        private void EC_OnATRActivatedChanged(DateTime dt, bool newstatus) { }
        private void EC_OnAlertAnnunciationEnabled(DateTime dt, bool sync, int controlunit) { }
        private void EC_OnAlertAnnunciationDisabled(DateTime dt, bool sync, int controlunit) { }
        private void EC_OnAlertAnnunciationActivatedChanged(DateTime dt, bool newstatus) { }
        private void EC_OnAlertAnnunciationAcknowledge(DateTime dt) { }
        private void EC_OnAlarmZoneReEnabled(DateTime dt, int zone, eDisableReason reason) { }
        private void EC_OnAlarmZoneDisabled(DateTime dt, bool sync, int zone, eDisableReason reason, bool autoReEnable, int autoReEnableHour, int autoReEnableMinute) { }
        private void EC_OnAlarmPointReEnabled(DateTime dt, int zone, int address, eDisableReason reason) { }
        private void EC_OnAlarmPointDisabled(DateTime dt, bool sync, int zone, int address, eDisableReason reason, bool autoReEnable, int autoReEnableHour, int autoReEnableMinute) { }
        private void EC_OnAlarmDevicesOffChanged(DateTime dt, bool newstatus) { }
        private void EC_OnAlarmDevicesKeyOn(DateTime dt) { }
        private void EC_OnAlarmDevicesKeyOff(DateTime dt) { }
        private void EC_OnAlarmDevicesFaultChanged(DateTime dt, bool newstatus) { }
        /// <summary>
        /// Door and service-signal list changes are ignored here. The constructor still casts both
        /// lists to BindingList, so a change in either list's type still makes construction throw.
        /// </summary>
        private void Doors_ListChanged(object sender, ListChangedEventArgs e) { }
        private void EC_OnRestartFault(DateTime dt, bool sync, FaultState faultState, int controlunit, eRestartCause cause, uint address) { }
        private void EC_OnControlUnitRestart(DateTime dt, int controlunit) { }
        private void EC_OnControlUnitFault(DateTime dt, bool sync, FaultState faultState, int controlunit, eControlUnitFaultType faultType) { }
        private void EC_OnSensorData(ISensorReplyData data) { }
        private void ServiceSignals_ListChanged(object sender, ListChangedEventArgs e) { }

        /// <summary>
        /// Returns true as soon as the start request is issued, not when connected. The outcome
        /// arrives later through EC_OnClientStarted. Returns false only after Terminate.
        /// </summary>
        public bool Start()
        {
            if (EC != null)
            {
                // HostName and Port are read through the properties, so the log shows the values
                // held by the client at the moment of the call.
                LogOutPut("[FIRE:EBLNET-SDK] EBLNetClass[" + UnitID.ToString() + "] Start connect to " + HostName + ":" + Port);
                EC.Start();
                return true;
            }
            // This is reached only after Terminate, where the flag is already false because
            // Terminate called Stop.
            _ECRunning = false;
            return false;
        }
        /// <summary>
        /// Clears IsRunning but raises no ConnectStateChanged. Callers that need listeners to hear
        /// about a disconnect must report it themselves. Returns false only after Terminate.
        /// </summary>
        public bool Stop()
        {
            if (EC != null)
            {
                LogOutPut("[FIRE:EBLNET-SDK] EBLNetClass[" + UnitID.ToString() + "] Stop. " + HostName + ":" + Port);
                EC.Stop();
                // The flag is cleared only after EC.Stop returns. If EC.Stop throws, the flag
                // keeps its value and the exception goes to whoever called Stop, which may be one
                // of the client callbacks above.
                _ECRunning = false;
                return true;
            }
            _ECRunning = false;
            return false;
        }
        /// <summary>
        /// Stops first so no further client events arrive while handlers are being detached.
        /// Afterwards the client reference is dropped, so a second call returns at once and every
        /// member reports empty values.
        /// </summary>
        public void Terminate()
        {
            if (EC == null)
                return;
            LogOutPut("[FIRE:EBLNET-SDK] EBLNetClass[" + UnitID.ToString() + "] Called Terminate.");
            // Stop is called before the handlers are removed, and it raises no connection event,
            // so listeners are not told about this disconnect.
            this.Stop();
            // Each removal builds a new delegate instance, as the constructor did. .NET delegate
            // equality compares target and method, so the new instance matches the handler
            // attached earlier.
            EC.OnStringMessage -= new StringMessage(EC_OnStringMessage);
            ((BindingList<IFault>)(EC.Faults)).ListChanged -= new ListChangedEventHandler(Faults_ListChanged);
            ((BindingList<IAlarm>)(EC.Alarms)).ListChanged -= new ListChangedEventHandler(Alarms_ListChanged);
            ((BindingList<InterlockingActive>)(EC.ActiveInterlockings)).ListChanged -= new ListChangedEventHandler(ActiveInterlockings_ListChanged);
            EC.OnClientStarted -= new ClientStarted(EC_OnClientStarted);
            EC.PropertyChanged -= new PropertyChangedEventHandler(EC_PropertyChanged);
            EC.OnFireAlarm -= new FireAlarmEx(EC_OnFireAlarm);
            ((BindingList<IDeviation>)(EC.Doors)).ListChanged -= new ListChangedEventHandler(Doors_ListChanged);
            ((BindingList<BRARINIA.ZENRELIA.Deviation.ServiceSignal>)(EC.ServiceSignals)).ListChanged -= new ListChangedEventHandler(ServiceSignals_ListChanged);
            EC.OnSensorData -= new SensorData(EC_OnSensorData);
            EC.OnFireAlarm -= new FireAlarmEx(EC_OnFireAlarm);
            //EBL client delegates
            EC.PropertyChanged -= new PropertyChangedEventHandler(EC_PropertyChanged);
            EC.OnAlarmDevicesFaultChanged -= new StatusChanged(EC_OnAlarmDevicesFaultChanged);
            EC.OnAlarmDevicesKeyOff -= new AlarmDevicesKey(EC_OnAlarmDevicesKeyOff);
            EC.OnAlarmDevicesKeyOn -= new AlarmDevicesKey(EC_OnAlarmDevicesKeyOn);
            EC.OnAlarmDevicesOffChanged -= new StatusChanged(EC_OnAlarmDevicesOffChanged);
            EC.OnAlarmPointDisabled -= new AlarmPointDisabled(EC_OnAlarmPointDisabled);
            EC.OnAlarmPointReEnabled -= new AlarmPointReEnabled(EC_OnAlarmPointReEnabled);
            EC.OnAlarmZoneDisabled -= new AlarmZoneDisabled(EC_OnAlarmZoneDisabled);
            EC.OnAlarmZoneReEnabled -= new AlarmZoneReEnabled(EC_OnAlarmZoneReEnabled);
            EC.OnAlertAnnunciationAcknowledge -= new AlertAnnunciationAcknowledge(EC_OnAlertAnnunciationAcknowledge);
            EC.OnAlertAnnunciationActivatedChanged -= new StatusChanged(EC_OnAlertAnnunciationActivatedChanged);
            EC.OnAlertAnnunciationDisabled -= new AlertAnnunciation(EC_OnAlertAnnunciationDisabled);
            EC.OnAlertAnnunciationEnabled -= new AlertAnnunciation(EC_OnAlertAnnunciationEnabled);
            EC.OnATRActivatedChanged -= new StatusChanged(EC_OnATRActivatedChanged);
            EC.OnATRDisabledChanged -= new StatusChanged(EC_OnATRDisabledChanged);
            EC.OnControlUnitExternalPWSFault -= new ControlUnitExternalPWSFault(EC_OnControlUnitExternalPWSFault);
            EC.OnControlUnitFault -= new ControlUnitFault(EC_OnControlUnitFault);
            EC.OnControlUnitInputFault -= new ControlUnitInputFault(EC_OnControlUnitInputFault);
            EC.OnControlUnitOutputFault -= new ControlUnitOutputFault(EC_OnControlUnitOutputFault);
            EC.OnControlUnitRelayOutputActivated -= new ControlUnitOutputState(EC_OnControlUnitRelayOutputActivated);
            EC.OnControlUnitRelayOutputDisabled -= new ControlUnitRelayOutputDisabled(EC_OnControlUnitRelayOutputDisabled);
            EC.OnControlUnitRelayOutputEnabled -= new ControlUnitRelayOutputEnabled(EC_OnControlUnitRelayOutputEnabled);
            EC.OnControlUnitRelayOutputReset -= new ControlUnitOutputState(EC_OnControlUnitRelayOutputReset);
            EC.OnControlUnitRestart -= new ControlUnitRestart(EC_OnControlUnitRestart);
            EC.OnControlUnitVoltageOutputActivated -= new ControlUnitOutputState(EC_OnControlUnitVoltageOutputActivated);
            EC.OnControlUnitVoltageOutputDisabled -= new ControlUnitVoltageOutputDisabled(EC_OnControlUnitVoltageOutputDisabled);
            EC.OnControlUnitVoltageOutputEnabled -= new ControlUnitVoltageOutputEnabled(EC_OnControlUnitVoltageOutputEnabled);
            EC.OnControlUnitVoltageOutputReset -= new ControlUnitOutputState(EC_OnControlUnitVoltageOutputReset);
            EC.OnDisplayUnit1587Fault -= new DisplayUnit1587Fault(EC_OnDisplayUnit1587Fault);
            EC.OnDisplayUnitDoorClosed -= new DisplayUnitDoor(EC_OnDisplayUnitDoorClosed);
            EC.OnDisplayUnitDoorOpened -= new DisplayUnitDoor(EC_OnDisplayUnitDoorOpened);
            EC.OnDisplayUnitFault -= new DisplayUnitFault(EC_OnDisplayUnitFault);
            EC.OnEBL512BS4LoopDisconnected -= new EBL512BS4LoopDisconnected(EC_OnEBL512BS4LoopDisconnected);
            EC.OnEBL512BS4LoopFault -= new EBL512BS4LoopFault(EC_OnEBL512BS4LoopFault);
            EC.OnEBL512BS4LoopReconnected -= new EBL512BS4LoopReconnected(EC_OnEBL512BS4LoopReconnected);
            EC.OnEBL512DisplayUnitDoorClosed -= new EBL512DisplayUnitDoor(EC_OnEBL512DisplayUnitDoorClosed);
            EC.OnEBL512DisplayUnitDoorOpened -= new EBL512DisplayUnitDoor(EC_OnEBL512DisplayUnitDoorOpened);
            EC.OnEBL512ExpansionBoardFault -= new EBL512ExpansionBoardFault(EC_OnEBL512ExpansionBoardFault);
            EC.OnEBL512ExpansionBoardZoneLineInputFault -= new EBL512ExpansionBoardZoneLineInputFault(EC_OnEBL512ExpansionBoardZoneLineInputFault);
            EC.OnEBL512ExternalFault -= new ExternalFault(EC_OnEBL512ExternalFault);
            EC.OnEBL512FanControlFault -= new EBL512FanControlFault(EC_OnEBL512FanControlFault);
            EC.OnEBL512LoopUnitZoneLineInputFault -= new EBL512LoopUnitZoneLineInputFault(EC_OnEBL512LoopUnitZoneLineInputFault);
            EC.OnEBL512NMASTLoopFault -= new EBL512NMASTLoopFault(EC_OnEBL512NMASTLoopFault);
            EC.OnEncapsulatedAlarmChanged -= new StatusChanged(EC_OnEncapsulatedAlarmChanged);
            EC.OnExpansionBoardFault -= new ExpansionBoardFault(EC_OnExpansionBoardFault);
            EC.OnExpansionBoardInputFault -= new ExpansionBoardInputFault(EC_OnExpansionBoardInputFault);
            EC.OnExpansionBoardOutputActivated -= new ExpansionBoardOutputState(EC_OnExpansionBoardOutputActivated);
            EC.OnExpansionBoardOutputDisabled -= new ExpansionBoardOutputDisabled(EC_OnExpansionBoardOutputDisabled);
            EC.OnExpansionBoardOutputEnabled -= new ExpansionBoardOutputEnabled(EC_OnExpansionBoardOutputEnabled);
            EC.OnExpansionBoardOutputFault -= new ExpansionBoardOutputFault(EC_OnExpansionBoardOutputFault);
            EC.OnExpansionBoardOutputReset -= new ExpansionBoardOutputState(EC_OnExpansionBoardOutputReset);
            EC.OnExpansionBoardZoneLineDisabled -= new ExpansionBoardZoneLineDisabled(EC_OnExpansionBoardZoneLineDisabled);
            EC.OnExpansionBoardZoneLineEnabled -= new ExpansionBoardZoneLineEnabled(EC_OnExpansionBoardZoneLineEnabled);
            EC.OnExternalFault -= new ExternalFault(EC_OnExternalFault);
            EC.OnExternalProgrammableUnicodeFault -= new ExternalProgrammableUnicodeFault(EC_OnExternalProgrammableUnicodeFault);
            EC.OnExtinguisherActivatedChanged -= new StatusChanged(EC_OnExtinguisherActivatedChanged);
            EC.OnExtinguisherDisabledChanged -= new StatusChanged(EC_OnExtinguisherDisabledChanged);
            EC.OnFanControlFault -= new FanControlFault(EC_OnFanControlFault);
            EC.OnFireAlarmPointEncapsulatedReset -= new FireAlarmPointReset(EC_OnFireAlarmPointEncapsulatedReset);
            EC.OnFireAlarmPointReset -= new FireAlarmPointReset(EC_OnFireAlarmPointReset);
            EC.OnFireAlarmResetAll -= new FireAlarmResetAll(EC_OnFireAlarmResetAll);
            EC.OnFireAlarmZoneEncapsulatedReset -= new FireAlarmZoneReset(EC_OnFireAlarmZoneEncapsulatedReset);
            EC.OnFireAlarmZoneReset -= new FireAlarmZoneReset(EC_OnFireAlarmZoneReset);
            EC.OnFireBrigadePanel1582Fault -= new FireBrigadePanel1582Fault(EC_OnFireBrigadePanel1582Fault);
            EC.OnFTRActivatedChanged -= new StatusChanged(EC_OnFTRActivatedChanged);
            EC.OnFTRDisabledChanged -= new StatusChanged(EC_OnFTRDisabledChanged);
            EC.OnGeneralDisablementChanged -= new StatusChanged(EC_OnGeneralDisablementChanged);
            EC.OnGeneralDoorOpenChanged -= new StatusChanged(EC_OnGeneralDoorOpenChanged);
            EC.OnGeneralFaultChanged -= new StatusChanged(EC_OnGeneralFaultChanged);
            EC.OnGeneralFireChanged -= new StatusChanged(EC_OnGeneralFireChanged);
            EC.OnGeneralServiceSignalChanged -= new StatusChanged(EC_OnGeneralServiceSignalChanged);
            EC.OnGlobalOutputTypeDisabled -= new GlobalOutputTypeDisabled(EC_OnGlobalOutputTypeDisabled);
            EC.OnGlobalOutputTypeEnabled -= new GlobalOutputTypeEnabled(EC_OnGlobalOutputTypeEnabled);
            EC.OnIncompatibleControlUnit -= new IncompatibleControlUnit(EC_OnIncompatibleControlUnit);
            EC.OnInterlockingFault -= new InterlockingFault(EC_OnInterlockingFault);
            EC.OnInterlockingInputActivated -= new InterlockingStatus(EC_OnInterlockingInputActivated);
            EC.OnInterlockingInputDeActivated -= new InterlockingStatus(EC_OnInterlockingInputDeActivated);
            EC.OnInterlockingOutputActivated -= new InterlockingStatus(EC_OnInterlockingOutputActivated);
            EC.OnInterlockingOutputDeActivated -= new InterlockingStatus(EC_OnInterlockingOutputDeActivated);
            EC.OnInterlockingOutputDisabled -= new InterlockingOutputDisabled(EC_OnInterlockingOutputDisabled);
            EC.OnInterlockingOutputReEnabled -= new InterlockingOutputReEnabled(EC_OnInterlockingOutputReEnabled);
            EC.OnIOMatrixBoardFault -= new IOMatrixBoardFault(EC_OnIOMatrixBoardFault);
            EC.OnKeyCabinetFault -= new KeyCabinetFault(EC_OnKeyCabinetFault);
            EC.OnLoopUnitFault -= new LoopUnitFault(EC_OnLoopUnitFault);
            EC.OnLoopUnitInputFault -= new LoopUnitInputFault(EC_OnLoopUnitInputFault);
            EC.OnLoopUnitOutputActivated -= new LoopUnitOutputState(EC_OnLoopUnitOutputActivated);
            EC.OnLoopUnitOutputDisabled -= new LoopUnitOutputDisabled(EC_OnLoopUnitOutputDisabled);
            EC.OnLoopUnitOutputEnabled -= new LoopUnitOutputEnabled(EC_OnLoopUnitOutputEnabled);
            EC.OnLoopUnitOutputFault -= new LoopUnitOutputFault(EC_OnLoopUnitOutputFault);
            EC.OnLoopUnitOutputReset -= new LoopUnitOutputState(EC_OnLoopUnitOutputReset);
            EC.OnLoopUnitZoneLineDisabled -= new LoopUnitZoneLineDisabled(EC_OnLoopUnitZoneLineDisabled);
            EC.OnLoopUnitZoneLineEnabled -= new LoopUnitZoneLineEnabled(EC_OnLoopUnitZoneLineEnabled);
            EC.OnMainDoorClosed -= new MainDoor(EC_OnMainDoorClosed);
            EC.OnMainDoorOpened -= new MainDoor(EC_OnMainDoorOpened);
            EC.OnMultipleAlarmsChanged -= new StatusChanged(EC_OnMultipleAlarmsChanged);
            EC.OnNMASTLoopDisconnected -= new NMASTLoopDisconnected(EC_OnNMASTLoopDisconnected);
            EC.OnNMASTLoopFault -= new NMASTLoopFault(EC_OnNMASTLoopFault);
            EC.OnNMASTLoopReconnected -= new NMASTLoopReconnected(EC_OnNMASTLoopReconnected);
            EC.OnOnlyNotAckedFaultsChanged -= new StatusChanged(EC_OnOnlyNotAckedFaultsChanged);
            EC.OnOutputTypeDisabled -= new OutputTypeDisabled(EC_OnOutputTypeDisabled);
            EC.OnOutputTypeEnabled -= new OutputTypeEnabled(EC_OnOutputTypeEnabled);
            EC.OnPowerOnChanged -= new StatusChanged(EC_OnPowerOnChanged);
            EC.OnPowerSupplyFaultChanged -= new StatusChanged(EC_OnPowerSupplyFaultChanged);
            EC.OnRestartFault -= new RestartFault(EC_OnRestartFault);
            EC.OnRS232FaultStatus -= new RS232FaultStatus(EC_OnRS232FaultStatus);
            EC.OnServiceSignalActivated -= new BRARINIA.ZENRELIA.IO.EBLClient.ServiceSignal(EC_OnServiceSignalActivated);
            EC.OnServiceSignalDeActivated -= new BRARINIA.ZENRELIA.IO.EBLClient.ServiceSignal(EC_OnServiceSignalDeActivated);
            EC.OnSSDVerifyResult -= new SSDVerifyResult(EC_OnSSDVerifyResult);
            EC.OnSyncFinished -= new Sync(EC_OnSyncFinished);
            EC.OnSyncStarted -= new Sync(EC_OnSyncStarted);
            EC.OnSystemCommunicationFault -= new SystemCommunicationFault(EC_OnSystemCommunicationFault);
            EC.OnTechnicalWarningActivated -= new TechnicalWarningActivated(EC_OnTechnicalWarningActivated);
            EC.OnTechnicalWarningDeActivated -= new TechnicalWarningDeActivated(EC_OnTechnicalWarningDeActivated);
            EC.OnTestModeActivated -= new TestMode(EC_OnTestModeActivated);
            EC.OnTestModeActivatedChanged -= new StatusChanged(EC_OnTestModeActivatedChanged);
            EC.OnTestModeDeActivated -= new TestMode(EC_OnTestModeDeActivated);
            EC.OnVentilationActivatedChanged -= new StatusChanged(EC_OnVentilationActivatedChanged);
            ((BindingList<TechnicalWarning>)(EC.TechnicalWarnings)).ListChanged -= new ListChangedEventHandler(TechnicalWarnings_ListChanged);
            ((BindingList<ITestMode>)(EC.ZonesInTestMode)).ListChanged -= new ListChangedEventHandler(ZonesInTestMode_ListChanged);
            // From here on HostName, Port and the counts read as empty or 0 and Alarms returns
            // null. Start and Stop return false.
            EC = null;
        }
        /// <summary>
        /// Sent only while the client has reported a successful start. Otherwise the request is
        /// logged and dropped, with no error reported to the caller.
        /// </summary>
        public void ResetFireAlarm(int zone, int address)
        {
            if (EC != null)
            {
                // IsRunning is true only between a StartedSucessfully report and the next Stop. A
                // reset issued before the start result arrives is therefore dropped, not queued.
                if (IsRunning)
                {
                    LogOutPut("[FIRE:EBLNET-SDK] EBLNetClass[" + UnitID.ToString() + "]: Call EC.ResetFireAlarm(Zone=" + zone.ToString() + ",Addr=" + address.ToString() + ")");
                    EC.ResetFireAlarm(zone, address);
                }
                else
                    LogOutPut("[FIRE:EBLNET-SDK] EBLNetClass[" + UnitID.ToString() + "]: Ignore ResetFireAlarm.(Not running.)(Zone=" + zone.ToString() + ",Addr=" + address.ToString() + ")");
            }
        }
        /// <summary>
        /// Acknowledges the alert-annunciated fire alarm on the panel. Like ResetFireAlarm, it is
        /// sent only while running and is otherwise logged and dropped.
        /// </summary>
        public void AAAckFireAlarm()
        {
            if (EC != null)
            {
                if (IsRunning)
                {
                    LogOutPut("[FIRE:EBLNET-SDK] EBLNetClass[" + UnitID.ToString() + "]: Call EC.AcknowledgeAlertAnnunciatedFireAlarm()");
                    EC.AcknowledgeAlertAnnunciatedFireAlarm();
                }
                else
                    LogOutPut("[FIRE:EBLNET-SDK] EBLNetClass[" + UnitID.ToString() + "]: Ignore AAAckFireAlarm.(Not running)");
            }
        }
        /// <summary>
        /// Unlike the other commands, this sends the acknowledgement without checking IsRunning and
        /// logs before calling the client.
        /// </summary>
        public void AckFault(IDeviation iDev)
        {
            // The log line is written even after Terminate, when the client call is skipped, so
            // the log can show an acknowledgement that was never sent. iDev is passed to the
            // client as given, including null.
            LogOutPut("[FIRE:EBLNET-SDK] EBLNetClass[" + UnitID.ToString() + "]: Call EC.Acknowledge()");
            if (EC != null)
                EC.Acknowledge(iDev);
        }
    }
}
