/*
 * Declares the public surface of a client for control units: a delegate type for each kind of
 * notification, the start-result and protocol-version enums, and the IEBLClient interface that
 * ties them together. Commands are void methods, so results come back through the events, through
 * get-only collections of current alarms, faults, disablements and other deviations, and through
 * status flags that each have a matching StatusChanged event. Most fault delegates carry a time
 * stamp, a sync flag and a fault state ahead of identifying values, and many of those values
 * reappear as the arguments of a matching Acknowledge method. Start and Stop bracket the session,
 * and ClientStarted reports how Start ended.
 */
namespace BRARINIA.ZENRELIA.IO.EBLClient
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.ComponentModel;

    #region Delegates

    /// <summary>
    /// Carries only the number of the incompatible control unit, with no time stamp; it is the type
    /// of OnIncompatibleControlUnit.
    /// </summary>
    public delegate void IncompatibleControlUnit(int controlunit);

    /// <summary>
    /// Shared by OnAlarmPointDisabled and OnAlarmPointDisabledSmokeOnly, so only the subscribed
    /// event separates the two. The re-enable moment arrives as a flag plus an hour and a minute,
    /// not as the DateTime that DisableAlarmPoint accepts.
    /// </summary>
    public delegate void AlarmPointDisabled(System.DateTime dt, bool sync, int zone, int address, Types.eDisableReason reason, bool autoReEnable, int autoReEnableHour, int autoReEnableMinute);

    /// <summary>
    /// Zone-level counterpart of AlarmPointDisabled, with the same reason and hour-and-minute
    /// re-enable fields but no address; it is the type of OnAlarmZoneDisabled.
    /// </summary>
    public delegate void AlarmZoneDisabled(System.DateTime dt, bool sync, int zone, Types.eDisableReason reason, bool autoReEnable, int autoReEnableHour, int autoReEnableMinute);

    /// <summary>
    /// Has no sync flag, unlike the disable delegate, but keeps the disable reason, so a handler
    /// can match it by zone, address and reason; OnAlarmPointReEnabledSmokeOnly shares it.
    /// </summary>
    public delegate void AlarmPointReEnabled(System.DateTime dt, int zone, int address, Types.eDisableReason reason);

    public delegate void AlarmZoneReEnabled(System.DateTime dt, int zone, Types.eDisableReason reason);

    /// <summary>
    /// The control unit and pwsoutput values are the two arguments that
    /// AcknowledgeControlUnitExternalPWSFault takes.
    /// </summary>
    public delegate void ControlUnitExternalPWSFault(System.DateTime dt, bool sync, IMsgDev.FaultState faultState, int controlunit, int pwsoutput);

    /// <summary>
    /// The fault type is qualified through G3.Types rather than Types, the same enum that
    /// AcknowledgeControlUnitFault expects alongside the control unit.
    /// </summary>
    public delegate void ControlUnitFault(System.DateTime dt, bool sync, IMsgDev.FaultState faultState, int controlunit, G3.Types.eControlUnitFaultType faultType);

    /// <summary>
    /// Identified by control unit and input, the pair that AcknowledgeControlUnitInputFault takes.
    /// </summary>
    public delegate void ControlUnitInputFault(System.DateTime dt, bool sync, IMsgDev.FaultState faultState, int controlunit, int input);

    /// <summary>
    /// Identified by control unit, output and output type; AcknowledgeControlUnitOutputFault takes
    /// all three, so a handler already holds every argument it needs.
    /// </summary>
    public delegate void ControlUnitOutputFault(System.DateTime dt, bool sync, IMsgDev.FaultState faultState, int controlunit, int output, Types.eOutputType type);

    /// <summary>
    /// Matches the (controlunit, output) arguments of DisableControlUnitRelayOutput; the enable
    /// counterpart has no sync flag.
    /// </summary>
    public delegate void ControlUnitRelayOutputDisabled(System.DateTime dt, bool sync, int controlunit, int output);

    public delegate void ControlUnitRelayOutputEnabled(System.DateTime dt, int controlunit, int output);

    /// <summary>
    /// Carries only the restarted control unit; the cause comes with the RestartFault.
    /// </summary>
    public delegate void ControlUnitRestart(System.DateTime dt, int controlunit);

    /// <summary>
    /// Same parameters as ControlUnitRelayOutputDisabled but a distinct delegate type: an instance
    /// of one cannot be assigned to an event of the other, though one method can subscribe to both.
    /// </summary>
    public delegate void ControlUnitVoltageOutputDisabled(System.DateTime dt, bool sync, int controlunit, int output);

    public delegate void ControlUnitVoltageOutputEnabled(System.DateTime dt, int controlunit, int output);

    /// <summary>
    /// Shared by OnDisplayUnitDoorOpened and OnDisplayUnitDoorClosed; nothing in the arguments
    /// tells an opening from a closing.
    /// </summary>
    public delegate void DisplayUnitDoor(System.DateTime dt, bool sync, int controlunit, int DisplayUnitNumber);

    /// <summary>
    /// Its identifying values are the arguments of AcknowledgeDisplayUnitFault (controlunit,
    /// displayUnit, faultType); the V2 delegate adds a channel.
    /// </summary>
    public delegate void DisplayUnitFault(System.DateTime dt, bool sync, IMsgDev.FaultState faultState, int controlunit, int displayUnit, Types.eDUFaultType faultType);

    /// <summary>
    /// Carries device-type flags as well as the fault type, but AcknowledgeExpansionBoardFault
    /// takes only control unit, board and fault type, so the flags are not needed to acknowledge.
    /// </summary>
    public delegate void ExpansionBoardFault(System.DateTime dt, bool sync, IMsgDev.FaultState faultState, int controlunit, int board, Types.eOutputTypeFlags deviceTypeBits, Types.eNMASTExpansionBoardFaultType faultType);

    /// <summary>
    /// Gives both the board coordinates (control unit, board, input) and the zone and address;
    /// AcknowledgeExpansionBoardInputFault takes all five plus the fault type.
    /// </summary>
    public delegate void ExpansionBoardInputFault(System.DateTime dt, bool sync, IMsgDev.FaultState faultState, int controlunit, int board, int input, int zone, int address, Types.eExpansionBoardInputFaultType faultType);

    public delegate void ExpansionBoardOutputDisabled(System.DateTime dt, bool sync, int controlunit, int board, int output);

    public delegate void ExpansionBoardOutputEnabled(System.DateTime dt, int controlunit, int board, int output);

    /// <summary>
    /// The output type here is the flags enum eOutputTypeFlags, not eOutputType, and
    /// AcknowledgeExpansionBoardOutputFault takes that same flags value.
    /// </summary>
    public delegate void ExpansionBoardOutputFault(System.DateTime dt, bool sync, IMsgDev.FaultState faultState, int controlunit, int board, int output, Types.eOutputTypeFlags outputtypeflags);

    /// <summary>
    /// Type of both OnExternalFault and OnEBL512ExternalFault; the control unit and fault number
    /// are what AcknowledgeExternalFault and AcknowledgeEBL512ExternalFault take.
    /// </summary>
    public delegate void ExternalFault(System.DateTime dt, bool sync, IMsgDev.FaultState faultState, int controlunit, int faultnumber);

    public delegate void ControllUnitDoor(System.DateTime dt, bool sync, int controlunit);

    /// <summary>
    /// Identified by control unit, loop, board and type; the method that acknowledges it is
    /// AcknowledgeIOMatrixFault, whose name drops the word Board.
    /// </summary>
    public delegate void IOMatrixBoardFault(System.DateTime dt, bool sync, IMsgDev.FaultState faultState, int controlunit, int loop, int board,
    Types.eIOMatrixBoardFaultType type);

    /// <summary>
    /// Keyed by a technical number and a fan index, whereas EBL512FanControlFault uses a control
    /// unit and a fan; each has its own acknowledge method.
    /// </summary>
    public delegate void FanControlFault(System.DateTime dt, bool sync, IMsgDev.FaultState faultState, Types.TechnicalNumber technicalNumber, int fan);

    /// <summary>
    /// The alarm delegate also carries the technical number of the alarm point, the alarm state and
    /// source and the algorithm, beyond zone and address.
    /// </summary>
    public delegate void FireAlarmEx(System.DateTime dt, bool sync, int zone, int address, Types.TechnicalNumber technicalNumber, Types.eAlarmState state, Types.eAlarmSource source, int algorithm);

    /// <summary>
    /// Type of OnFireAlarmPointReset and also of OnFireAlarmPointEncapsulatedReset, so one handler
    /// can serve both but cannot tell them apart from the arguments.
    /// </summary>
    public delegate void FireAlarmPointReset(System.DateTime dt, int zone, int address);

    /// <summary>
    /// Zone-only variant, likewise shared by the plain zone reset event and the encapsulated one.
    /// </summary>
    public delegate void FireAlarmZoneReset(System.DateTime dt, int zone);

    /// <summary>
    /// Carries only the time, because a reset of all alarms names no zone or address.
    /// </summary>
    public delegate void FireAlarmResetAll(System.DateTime dt);

    /// <summary>
    /// Unlike the Reset delegates, the ResetEnd delegates also carry the sync flag and the reset
    /// source.
    /// </summary>
    public delegate void FireAlarmPointResetEnd(System.DateTime dt, bool sync, int zone, int address, Types.eFireAlarmResetSource source);

    public delegate void FireAlarmZoneResetEnd(System.DateTime dt, bool sync, int zone, Types.eFireAlarmResetSource source);

    /// <summary>
    /// The inputactive flag is part of what AcknowledgeInterlockingFault takes, together with area
    /// and point, so a handler has to pass it back as received.
    /// </summary>
    public delegate void InterlockingFault(System.DateTime dt, bool sync, IMsgDev.FaultState faultState, int area, int point, bool inputactive);

    /// <summary>
    /// Interlocking points are addressed by area and point, not by control unit; the Activate,
    /// Reset, Disable and Enable interlocking output methods use the same pair.
    /// </summary>
    public delegate void InterlockingOutputDisabled(System.DateTime dt, bool sync, int area, int point);

    public delegate void InterlockingOutputReEnabled(System.DateTime dt, int area, int point);

    /// <summary>
    /// One shape for four events: input activated, output activated, input deactivated and output
    /// deactivated. Each call reports the input state and the output state, each with its own time,
    /// and the affectbuzzer flag as well.
    /// </summary>
    public delegate void InterlockingStatus(System.DateTime dt, bool sync, int area, int point, bool affectbuzzer, bool inputactive, System.DateTime inputactivetime,
        bool outputactive, System.DateTime outputactivetime);

    /// <summary>
    /// Carries an exception and no time stamp, unlike nearly every other delegate here.
    /// </summary>
    public delegate void InternalError(System.Exception X);

    /// <summary>
    /// The result of Start, once the protocol version and licence exchange is over or has failed;
    /// resultdata carries the exception of a failed start, else null.
    /// </summary>
    public delegate void ClientStarted(eStartResult result, object resultdata);

    /// <summary>
    /// Only a time; OnHeartBeatTimeout has this type, and the interface pairs it by name with the
    /// UseHeartBeat switch.
    /// </summary>
    public delegate void HeartBeatTimeout(System.DateTime dt);

    /// <summary>
    /// Identifies an alarm point in two ways at once: by zone and address, and by technical number.
    /// </summary>
    public delegate void AlarmPointNormal(System.DateTime dt, int zone, int address, Types.TechnicalNumber technicalNumber);

    /// <summary>
    /// Type of both OnAlarmDevicesKeyOn and OnAlarmDevicesKeyOff; only the subscribed event tells
    /// the key position.
    /// </summary>
    public delegate void AlarmDevicesKey(System.DateTime dt);

    /// <summary>
    /// Shared by OnAlertAnnunciationDisabled and OnAlertAnnunciationEnabled; unlike the other
    /// enable and disable pairs, both events carry the sync flag.
    /// </summary>
    public delegate void AlertAnnunciation(System.DateTime dt, bool sync, int controlunit);

    /// <summary>
    /// The acknowledge notice names no control unit, only the time.
    /// </summary>
    public delegate void AlertAnnunciationAcknowledge(System.DateTime dt);

    /// <summary>
    /// Type of four events: relay output activated and reset, and voltage output activated and
    /// reset. The arguments do not say relay or voltage, so a handler shared between them cannot
    /// tell which it got.
    /// </summary>
    public delegate void ControlUnitOutputState(System.DateTime dt, int controlunit, int output);

    /// <summary>
    /// Shared by the expansion board output activated and reset events.
    /// </summary>
    public delegate void ExpansionBoardOutputState(System.DateTime dt, int controlunit, int board, int output);

    /// <summary>
    /// Adds a channel to the display unit fault; AcknowledgeDisplayUnitFaultV2 takes the control
    /// unit, display unit, channel and fault type.
    /// </summary>
    public delegate void DisplayUnitFaultV2(System.DateTime dt, bool sync, IMsgDev.FaultState faultState, int controlunit, int displayUnit, int channel, Types.eDUFaultType faultType);

    /// <summary>
    /// Control unit and key cabinet number are the two arguments of AcknowledgeKeyCabinetFault.
    /// </summary>
    public delegate void KeyCabinetFault(System.DateTime dt, bool sync, IMsgDev.FaultState faultState, int controlunit, int keycabinetnumber);

    /// <summary>
    /// Also gives zone, address and device-type flags, but AcknowledgeLoopUnitFault needs only the
    /// technical number and the fault type.
    /// </summary>
    public delegate void LoopUnitFault(System.DateTime dt, bool sync, IMsgDev.FaultState faultState, Types.TechnicalNumber technicalNumber, int zone, int address, Types.eOutputTypeFlags deviceTypeFlags, G3.Types.eLoopUnitFaultType faultType);

    /// <summary>
    /// Addressed by technical number plus an input index, the pair that
    /// AcknowledgeLoopUnitInputFault takes.
    /// </summary>
    public delegate void LoopUnitInputFault(System.DateTime dt, bool sync, IMsgDev.FaultState faultState, Types.TechnicalNumber techno, int input);

    public delegate void LoopUnitOutputDisabled(System.DateTime dt, bool sync, Types.TechnicalNumber techno, int output);

    public delegate void LoopUnitOutputEnabled(System.DateTime dt, Types.TechnicalNumber techno, int output);

    /// <summary>
    /// Has no output fault kind; it goes with the three-argument AcknowledgeLoopUnitOutputFault
    /// overload.
    /// </summary>
    public delegate void LoopUnitOutputFault(System.DateTime dt, bool sync, IMsgDev.FaultState faultState, Types.TechnicalNumber techno, int output, Types.eOutputType type);

    /// <summary>
    /// Disables a zone line input of a loop unit; the enable counterpart has no sync flag.
    /// </summary>
    public delegate void LoopUnitZoneLineDisabled(System.DateTime dt, bool sync, Types.TechnicalNumber techno, int input);

    public delegate void LoopUnitZoneLineEnabled(System.DateTime dt, Types.TechnicalNumber techno, int input);

    /// <summary>
    /// Extends the LoopUnitOutputFault shape with eLoopUnitOutputFaultType. It is the type of
    /// OnLoopUnitOutputFaultV2, and its values fit the four-argument AcknowledgeLoopUnitOutputFault
    /// overload.
    /// </summary>
    public delegate void LoopUnitOutputFaultV2_4(System.DateTime dt, bool sync, IMsgDev.FaultState faultState, Types.TechnicalNumber techno,
        int output, Types.eOutputType type, Types.eLoopUnitOutputFaultType fault);

    public delegate void MainBoardFuseFault(System.DateTime dt, bool sync, IMsgDev.FaultState faultState, int controlunit, Types.eFuses fuse);

    /// <summary>
    /// Shared by OnMainDoorOpened and OnMainDoorClosed.
    /// </summary>
    public delegate void MainDoor(System.DateTime dt, bool sync, int controlunit);

    /// <summary>
    /// Names one loop on a control unit, the same pair that DisconnectNMASTLoop and
    /// ReconnectNMASTLoop take; the reconnect delegate has no sync flag.
    /// </summary>
    public delegate void NMASTLoopDisconnected(System.DateTime dt, bool sync, int controlunit, int loop);

    /// <summary>
    /// Bounded by fromSCI and toSCI; AcknowledgeNMASTLoopFault takes the control unit, the loop,
    /// both ends and the fault type.
    /// </summary>
    public delegate void NMASTLoopFault(System.DateTime dt, bool sync, IMsgDev.FaultState faultState, int controlunit, int loop, int fromSCI, int toSCI, G3.Types.eLoopFaultType faultType);

    /// <summary>
    /// Unlike NMASTLoopFault, it uses technical addresses for the two ends and adds a sub-loop;
    /// these five identifying values plus the fault type are the arguments of
    /// AcknowledgeNMASTLoopFaultV2.
    /// </summary>
    public delegate void NMASTLoopFaultV2(System.DateTime dt, bool sync, IMsgDev.FaultState faultState, int controlunit, int loop,
        int fromtechaddr, int totechaddr, int subloop, G3.Types.eLoopFaultType faultType);

    public delegate void NMASTLoopReconnected(System.DateTime dt, int controlunit, int loop);

    /// <summary>
    /// Every identifier is a byte, so channel, both control units and the unit number lie in 0 to
    /// 255. AcknowledgeNetworkCommunicationFault takes the same four bytes, so int values from
    /// elsewhere need an explicit cast.
    /// </summary>
    public delegate void NetworkCommunicationFault(System.DateTime dt, bool sync, IMsgDev.FaultState faultState, byte channel, byte fromCU, byte toCU, byte unitNumber);

    /// <summary>
    /// The byte control unit matches the parameter type of RequestNetworkRingStatus, and
    /// noofunitsfound is a byte, so it never exceeds 255.
    /// </summary>
    public delegate void NetworkRingStatusReply(System.DateTime dt, byte controlunit, byte ringnumber, bool ringclosed, byte noofunitsfound, byte[] unitsfound);

    /// <summary>
    /// Gives the count before and after a change for one output type; for example oldCount 3 and
    /// newCount 5 give newCount minus oldCount, a rise of 2.
    /// </summary>
    public delegate void NumberOfOutputsActivated(System.DateTime dt, Types.eOutputType type, int oldCount, int newCount);

    /// <summary>
    /// Names a control unit, unlike GlobalOutputTypeDisabled, which names only the output type.
    /// </summary>
    public delegate void OutputTypeDisabled(System.DateTime dt, bool sync, int controlunit, Types.eOutputType type);

    public delegate void OutputTypeEnabled(System.DateTime dt, int controlunit, Types.eOutputType type);

    /// <summary>
    /// Only a time; OnPingReply has this type, and Ping takes no arguments.
    /// </summary>
    public delegate void PingReply(System.DateTime dt);

    /// <summary>
    /// Includes a uint address besides the cause, but AcknowledgeRestartFault takes only the
    /// control unit and the cause.
    /// </summary>
    public delegate void RestartFault(System.DateTime dt, bool sync, IMsgDev.FaultState faultState, int controlunit, Types.eRestartCause cause, uint address);

    /// <summary>
    /// The serial number is a uint, the same type as ConnectedControlUnitSerialNumber and the sno
    /// of SetControlUnitId; maxloopunits is a ushort, so it is at most 65535.
    /// </summary>
    public delegate void SerialNumberReplyMessage(System.DateTime dt, byte controlunit, uint serialnumber, ushort maxloopunits);

    /// <summary>
    /// Type of both OnServiceSignalActivated and OnServiceSignalDeActivated; techno, zone and
    /// address are the arguments that AcknowledgeServiceSignal takes.
    /// </summary>
    public delegate void ServiceSignal(System.DateTime dt, bool sync, Types.TechnicalNumber techno, int zone, int address);

    /// <summary>
    /// Type of every On...Changed event in IEBLClient; each of the 21 read-only status flags has
    /// one event of this type with the same name.
    /// </summary>
    public delegate void StatusChanged(System.DateTime dt, bool newstatus);

    /// <summary>
    /// Plain text with neither a time stamp nor a source; OnStringMessage has this type.
    /// </summary>
    public delegate void StringMessage(string infostring);

    /// <summary>
    /// A sub-loop is addressed by control unit, loop and subloop, as in DisconnectNMASTSubLoop and
    /// ReconnectNMASTSubLoop.
    /// </summary>
    public delegate void SubLoopDisconnected(System.DateTime dt, bool sync, int controlunit, int loop, int subloop);

    public delegate void SubLoopReconnected(System.DateTime dt, int controlunit, int loop, int subloop);

    /// <summary>
    /// Shared by OnSyncStarted and OnSyncFinished; RequestSync takes no arguments, so the control
    /// unit appears only here.
    /// </summary>
    public delegate void Sync(System.DateTime dt, int controlunit);

    /// <summary>
    /// Names two control units and a network number; AcknowledgeSystemCommunicationFault takes the
    /// same three ints.
    /// </summary>
    public delegate void SystemCommunicationFault(System.DateTime dt, bool sync, IMsgDev.FaultState faultState, int fromcontrolunit, int tocontrolunit, int network);

    /// <summary>
    /// Names a control unit and a memory; SSDDownloadCompleted repeats both and adds a bool result,
    /// so a handler can match the two by control unit and memory.
    /// </summary>
    public delegate void SSDDownloadStarted(System.DateTime dt, int controlunit, Types.eMemoryType memory);

    public delegate void SSDDownloadCompleted(System.DateTime dt, int controlunit, Types.eMemoryType memory, bool result);

    /// <summary>
    /// Delivers all verification records as one list in a single call; it is the type of
    /// OnSSDVerifyResult, and VerifySSD takes no arguments.
    /// </summary>
    public delegate void SSDVerifyResult(System.DateTime dt, List<Types.SSDVerifyResultRecord> records);

    /// <summary>
    /// Technical warnings are keyed by an int id, and only activation carries text, so a handler
    /// that needs the text on deactivation or servicing has to keep it by id.
    /// </summary>
    public delegate void TechnicalWarningActivated(System.DateTime dt, bool sync, int id, string text);

    public delegate void TechnicalWarningDeActivated(System.DateTime dt, bool sync, int id);

    public delegate void TechnicalWarningServiced(System.DateTime dt, bool sync, int id);

    /// <summary>
    /// Shared by OnTestModeActivated and OnTestModeDeActivated; ActivateTestMode and
    /// DeActivateTestMode take the same zone.
    /// </summary>
    public delegate void TestMode(System.DateTime dt, bool sync, int zone);

    /// <summary>
    /// Names two zone and address pairs for one loop unit; AcknowledgeTwoAlarmPointsLoopUnitFault
    /// takes the technical number, both pairs in the same order and the fault type.
    /// </summary>
    public delegate void TwoAlarmPointsLoopUnitFault(System.DateTime dt, bool sync, IMsgDev.FaultState faultState, Types.TechnicalNumber tn, int zone1, int address1, int zone2, int address2, G3.Types.eTwoAlarmPointsLoopUnitFaultType faulttype);

    /// <summary>
    /// Names no control unit; the V2 delegate adds fAllSucceeded.
    /// </summary>
    public delegate void GlobalOutputTypeDisabled(System.DateTime dt, bool sync, Types.eOutputType type);

    public delegate void GlobalOutputTypeEnabled(System.DateTime dt, Types.eOutputType type);

    /// <summary>
    /// Reports one loop unit: a byte type code, parent and sequence numbers, a per-unit and a
    /// loop-wide auto-address state, a serial number and a SASB state. RequestLoopUnitInformation
    /// also takes an eAutoAddressState mode.
    /// </summary>
    public delegate void LoopUnitInformation(System.DateTime dt, Types.TechnicalNumber techno, int id, byte lutypecode,
        int parent, int seqno, Types.eAutoAddressLoopUnitState status, Types.eAutoAddressState LoopState, Types.LoopUnitSerialNumber serialnumber, Types.eAutoAddressLoopUnitSASBState statusSASB);

    /// <summary>
    /// ActivateLoopUnitLed takes the same technical number and active flag that this delegate
    /// reports.
    /// </summary>
    public delegate void LoopUnitLedActivated(System.DateTime dt, Types.TechnicalNumber techno, bool active);

    /// <summary>
    /// The fault text is already a string here, not raw panel bytes.
    /// </summary>
    public delegate void ExternalProgrammableUnicodeFault(System.DateTime dt, bool sync, IMsgDev.FaultState faultState, int faultnumber, string text);

    /// <summary>
    /// Addressed by control unit, board and input, like DisableExpansionBoardZoneLine and
    /// EnableExpansionBoardZoneLine.
    /// </summary>
    public delegate void ExpansionBoardZoneLineDisabled(System.DateTime dt, bool sync, int controlunit, int board, int input);

    public delegate void ExpansionBoardZoneLineEnabled(System.DateTime dt, int controlunit, int board, int input);

    public delegate void FunctionRelevantMessageReply(System.DateTime dt);

    public delegate void EventLogReply(System.DateTime dt, int noofevents);

    /// <summary>
    /// Shared by OnLoopUnitOutputActivated and OnLoopUnitOutputReset; its values match the
    /// arguments of ActivateLoopUnitOutput and ResetLoopUnitOutput.
    /// </summary>
    public delegate void LoopUnitOutputState(System.DateTime dt, Types.TechnicalNumber T, int output);

    /// <summary>
    /// A single fault flag with a time, and no fault state or sync flag, unlike the other fault
    /// delegates.
    /// </summary>
    public delegate void RS232FaultStatus(System.DateTime dt, bool fault);

    /// <summary>
    /// Addressed by control unit, board and display unit, the values that
    /// AcknowledgeDisplayUnit1587Fault takes along with the fault type.
    /// </summary>
    public delegate void DisplayUnit1587Fault(System.DateTime dt, bool sync, IMsgDev.FaultState faultState, int controlunit, int board, int displayUnit, Types.e1587DUFaultType faultType);

    /// <summary>
    /// All values come in one SensorReplyData, with no separate time argument;
    /// RequestSensorInformation takes a technical number.
    /// </summary>
    public delegate void SensorData(Types.SensorReplyData data);

    /// <summary>
    /// Keyed by control unit and board only, matching AcknowledgeEBL512ExpansionBoardFault.
    /// </summary>
    public delegate void EBL512ExpansionBoardFault(System.DateTime dt, bool sync, IMsgDev.FaultState faultState, int controlunit, int board, Types.eEBL512ExpansionBoardFaultType faultType);

    /// <summary>
    /// The fbp value is what AcknowledgeFireBrigadePanel1582Fault takes as its displayUnit
    /// argument, after the control unit and the board.
    /// </summary>
    public delegate void FireBrigadePanel1582Fault(System.DateTime dt, bool sync, IMsgDev.FaultState faultState, int controlunit, int board, int fbp);

    /// <summary>
    /// Keyed by control unit and fan, the pair that AcknowledgeEBL512FanControlFault takes.
    /// </summary>
    public delegate void EBL512FanControlFault(System.DateTime dt, bool sync, IMsgDev.FaultState faultState, int controlunit, int fan);

    public delegate void EBL512ExternalFault(System.DateTime dt, bool sync, IMsgDev.FaultState faultState, int controlunit, int faultnumber);

    /// <summary>
    /// Shared by the EBL512 display unit door opened and closed events; is1587DisplayUnit separates
    /// the two kinds of display unit within one event.
    /// </summary>
    public delegate void EBL512DisplayUnitDoor(System.DateTime dt, bool sync, int controlunit, int board, int DisplayUnitNumber, bool is1587DisplayUnit);

    /// <summary>
    /// Addressed by control unit, board and loop, as DisconnectEBL512BS4Loop and
    /// ReconnectEBL512BS4Loop are.
    /// </summary>
    public delegate void EBL512BS4LoopDisconnected(System.DateTime dt, bool sync, int controlunit, int board, int loop);

    public delegate void EBL512BS4LoopReconnected(System.DateTime dt, int controlunit, int board, int loop);

    /// <summary>
    /// Gives both SCI ends plus a zone and an address; AcknowledgeEBL512NMASTLoopFault takes these
    /// six identifying values and the fault type in this order.
    /// </summary>
    public delegate void EBL512NMASTLoopFault(System.DateTime dt, bool sync, IMsgDev.FaultState faultState, int controlunit, int loop, int fromsci, int tosci, int zone, int address, Types.eEBL512LoopFaultType faulttype);

    /// <summary>
    /// Adds a board to the loop key; AcknowledgeEBL512BS4LoopFault takes control unit, board, loop,
    /// zone, address and fault type.
    /// </summary>
    public delegate void EBL512BS4LoopFault(System.DateTime dt, bool sync, IMsgDev.FaultState faultState, int controlunit, int board, int loop, int zone, int address, Types.eEBL512LoopFaultType faulttype);

    /// <summary>
    /// Shares eEBL512LoopFaultType with the loop fault delegates; its acknowledge method takes
    /// control unit, board, input, zone, address and fault type.
    /// </summary>
    public delegate void EBL512ExpansionBoardZoneLineInputFault(System.DateTime dt, bool sync, IMsgDev.FaultState faultState, int controlunit, int board, int input, int zone, int address, Types.eEBL512LoopFaultType faulttype);

    public delegate void EBL512LoopUnitZoneLineInputFault(System.DateTime dt, bool sync, IMsgDev.FaultState faultState, Types.TechnicalNumber techno, int zone, int address, Types.eEBL512LoopFaultType faulttype);

    /// <summary>
    /// The V2 events also tell whether every control unit carried out the global command.
    /// </summary>
    public delegate void GlobalOutputTypeDisabledV2(System.DateTime dt, bool sync, Types.eOutputType type, bool fAllSucceeded);

    /// <summary>
    /// Has no sync flag, unlike the V2 disable delegate.
    /// </summary>
    public delegate void GlobalOutputTypeEnabledV2(System.DateTime dt, Types.eOutputType type, bool fAllSucceeded);

    public delegate void DisplayUnitDoorV2(System.DateTime dt, bool sync, int controlunit, int DisplayUnitNumber, bool opening);

    public delegate void DisplayUnitDoorV3(System.DateTime dt, bool sync, int controlunit, int DisplayUnitNumber, bool opening, string user);

    public delegate void AlarmPointDisabledByTimeChannel(System.DateTime dt, bool sync, int zone, int address, DateTime reenableTime, int channelOffset);

    /// <summary>
    /// One delegate covers both directions; IEBLClient raises it through two separate events, so
    /// the subscribed event tells which.
    /// </summary>
    public delegate void AlarmPointDisabledOrEnabledByTimeChannel(DateTime dt, bool sync, ushort zone, byte address, Types.TechnicalNumber technicalNumber, string text);

    #endregion

    /// <summary>
    /// Each value is a fixed number from 0 to 4, and the aliases below share those numbers. So Ok
    /// == StartedSucessfully is true, a switch cannot list both as case labels, and ToString on a
    /// shared value may return either name.
    /// </summary>
    public enum eStartResult
    {
        StartedSucessfully = 0,
        Failed = 1,
        InvalidLicense = 2,
        /// <summary>
        /// Timeout is the only result without an alias.
        /// </summary>
        Timeout = 3,
        IncompatibleWebserver = 4,

        // The names the client raises these results under.
        Ok = StartedSucessfully,
        Exception = Failed,
        BadLicenseKey = InvalidLicense,
        InvalidProtocolVersion = IncompatibleWebserver,
    }

    /// <summary>
    /// The base members run from 0 to 21 in declaration order, and every alias below maps onto one
    /// of these 22 values; the same switch and ToString rules as for eStartResult apply.
    /// </summary>
    public enum eVersion
    {
        V_1_0_X = 0,
        V_1_1_X = 1,
        /// <summary>
        /// V_United has the value 2, between 1.1 and 2.0, while its aliases call it 2.7. Comparing
        /// versions with &lt; or &gt; therefore ranks Version2_7 (2) below Version2_0 (3).
        /// </summary>
        V_United = 2,
        V_2_0_X = 3,
        V_2_1_X = 4,
        V_2_2_X = 5,
        V_2_3_X = 6,
        V_2_4_X = 7,
        V_2_5_X = 8,
        V_2_6_X = 9,
        /// <summary>
        /// V_2_8_X directly follows V_2_6_X; no base member is named for 2.7, which the aliases of
        /// V_United cover.
        /// </summary>
        V_2_8_X = 10,
        V_2_9_X = 11,
        V_2_10_X = 12,
        /// <summary>
        /// V_2_11_X is the only base value with no VersionN alias; it is reached as G3_v20_V2SCA315
        /// or G3_2_11.
        /// </summary>
        V_2_11_X = 13,
        V_3_0_X = 14,
        V_3_1_X = 15,
        V_3_2_X = 16,
        V_3_3_X = 17,
        V_3_4_X = 18,
        V_3_5_X = 19,
        V_3_6_X = 20,
        V_3_7_X = 21,

        // The names the client, the protocol version check and the callers use for these versions.
        Version1_0 = V_1_0_X, G3_v10_V1 = V_1_0_X,
        Version1_1 = V_1_1_X, G3_v10_V101 = V_1_1_X, G3_1_1 = V_1_1_X, v1_6 = V_1_1_X,
        /// <summary>
        /// Four names for V_United, all with the value 2.
        /// </summary>
        Version2_7 = V_United, G3_v20_V2 = V_United, United_2_7 = V_United, EBL_333_15_MSE_2_7 = V_United,
        Version2_0 = V_2_0_X, G3_v20_V200 = V_2_0_X, G3_2_0 = V_2_0_X, v2_0 = V_2_0_X, EBL_333_15 = V_2_0_X,
        Version2_1 = V_2_1_X, G3_v20_V2SCA22 = V_2_1_X, G3_2_1 = V_2_1_X,
        Version2_2 = V_2_2_X, G3_v20_V2SCA26 = V_2_2_X, G3_2_2 = V_2_2_X,
        Version2_3 = V_2_3_X, G3_v20_V2SCA210 = V_2_3_X, G3_2_3 = V_2_3_X, EBL_333_15_MSE = V_2_3_X,
        Version2_4 = V_2_4_X, G3_v20_V2SCA211 = V_2_4_X, G3_2_4 = V_2_4_X, EBL_333_15_MSE_2_4 = V_2_4_X,
        Version2_5 = V_2_5_X, G3_v20_V2SCA212 = V_2_5_X, G3_2_5 = V_2_5_X, EBL_333_15_MSE_2_5 = V_2_5_X,
        Version2_6 = V_2_6_X, G3_v20_V2SCA213 = V_2_6_X, G3_2_6 = V_2_6_X, EBL_333_15_MSE_2_6 = V_2_6_X,
        Version2_8 = V_2_8_X, G3_v20_V2SCA312 = V_2_8_X, G3_2_8 = V_2_8_X, EBL_333_15_MSE_2_8 = V_2_8_X,
        Version2_9 = V_2_9_X, G3_v20_V2SCA313 = V_2_9_X, G3_2_9 = V_2_9_X, EBL_333_15_MSE_2_9 = V_2_9_X,
        Version2_10 = V_2_10_X, G3_v20_V2SCA314 = V_2_10_X, G3_2_10 = V_2_10_X,
        G3_v20_V2SCA315 = V_2_11_X, G3_2_11 = V_2_11_X,
        Version3_0_0 = V_3_0_X, G3_v30_V3SCA330 = V_3_0_X, G3_3_0 = V_3_0_X, EBL_333_15_MSE_3_0 = V_3_0_X,
        /// <summary>
        /// V_3_0_X has eight alias names in all, more than any other base value.
        /// </summary>
        EBL_333_15_MSE_3_0_HS = V_3_0_X, EBL_333_16H_MSE_3_0 = V_3_0_X, EBL_333_18H_MSE_3_0 = V_3_0_X, EBL_333_18H_ZE_3_0 = V_3_0_X,
        Version3_1_0 = V_3_1_X, G3_v30_V3SCA34 = V_3_1_X, G3_3_1 = V_3_1_X,
        Version3_2_0 = V_3_2_X, G3_v30_V3SCA37 = V_3_2_X, G3_3_2 = V_3_2_X,
        Version3_3_0 = V_3_3_X, G3_v30_V3SCA38 = V_3_3_X, G3_3_3 = V_3_3_X,
        Version3_4_0 = V_3_4_X, G3_v30_V3SCA39 = V_3_4_X, G3_3_4 = V_3_4_X,
        Version3_5_0 = V_3_5_X, G3_v30_V3SCA310 = V_3_5_X, G3_3_5 = V_3_5_X, EBL_333_15_MSE_15_2_0 = V_3_5_X,
        Version3_6_0 = V_3_6_X, G3_v30_V3SCA311 = V_3_6_X, G3_3_6 = V_3_6_X, EBL_333_15_MSE_13_2_0 = V_3_6_X,
        Version3_7_0 = V_3_7_X, G3_v30_V3SCA314 = V_3_7_X, G3_3_7 = V_3_7_X, EBL_333_15_MSE_15_3_0 = V_3_7_X,
        // The newest version, which a client speaks unless told otherwise.
        eBL512Version = V_3_7_X, G3EBL512 = V_3_7_X,
    }

    /// <summary>
    /// Through INotifyPropertyChanged every implementer also exposes PropertyChanged beside the
    /// typed events. Commands return void, so replies and state reach the caller only through
    /// events, collections and status flags.
    /// </summary>
    public interface IEBLClient : INotifyPropertyChanged
    {
        /// <summary>
        /// Takes no identifier, unlike the id-keyed technical warning events.
        /// </summary>
        void ResetAllServicedTechnicalWarnings();
        /// <summary>
        /// The control unit is a byte here, as in SerialNumberReplyMessage, so callers holding an
        /// int must narrow it, and values above 255 cannot be sent.
        /// </summary>
        void RequestSerialNumber(byte controlunit);
        event SerialNumberReplyMessage OnSerialNumberReplyMessage;
        /// <summary>
        /// Settable uint, the same type as the serial number in SerialNumberReplyMessage and the
        /// sno argument of SetControlUnitId.
        /// </summary>
        uint ConnectedControlUnitSerialNumber { get; set; }
        Types.eControlUnitType ConnectedControlUnitType { get; set; }
        /// <summary>
        /// A plain EventHandler with no panel time stamp, the same shape as OnLoopCurrentReply and
        /// OnGetLoopStatisticsReply.
        /// </summary>
        event EventHandler OnSetControlUnitIdReply;
        /// <summary>
        /// Takes a serial number and a new byte id, so the target control unit is picked by its
        /// serial number rather than by a control unit number.
        /// </summary>
        void SetControlUnitId(uint sno, byte newid);
        event NetworkCommunicationFault OnNetworkCommunicationFault;
        void AcknowledgeNetworkCommunicationFault(byte channel, byte fromCU, byte toCU, byte unitNumber);
        event DisplayUnitFaultV2 OnDisplayUnitFaultV2;
        void AcknowledgeDisplayUnitFaultV2(int controlunit, int displayUnit, int channel, Types.eDUFaultType faultType);
        event SSDDownloadStarted OnSSDDownloadStarted;
        event SSDDownloadCompleted OnSSDDownloadCompleted;
        /// <summary>
        /// Takes a byte control unit, as the byte-typed OnNetworkRingStatusReply does.
        /// </summary>
        void RequestNetworkRingStatus(byte controlunit);
        event NetworkRingStatusReply OnNetworkRingStatusReply;
        /// <summary>
        /// This event and the next share one delegate type; the event states the direction.
        /// </summary>
        event AlarmPointDisabledOrEnabledByTimeChannel OnAlarmPointDisabledByTimeChannel;
        event AlarmPointDisabledOrEnabledByTimeChannel OnAlarmPointEnabledByTimeChannel;
        event TechnicalWarningServiced OnTechnicalWarningServiced;
        event EventHandler OnLoopCurrentReply;
        /// <summary>
        /// Takes int control unit and loop, unlike the byte-typed network requests above.
        /// </summary>
        void RequestLoopCurrent(int controlunit, int loop);
        event NMASTLoopFaultV2 OnNMASTLoopFaultV2;
        event MainBoardFuseFault OnMainBoardFuseFault;
        event SubLoopDisconnected OnSubLoopDisconnected;
        event SubLoopReconnected OnSubLoopReconnected;
        /// <summary>
        /// Takes fromtechaddr, totechaddr and subloop in the order that NMASTLoopFaultV2 delivers
        /// them.
        /// </summary>
        void AcknowledgeNMASTLoopFaultV2(int controlunit, int loop, int fromtechaddr, int totechaddr, int subloop, G3.Types.eLoopFaultType faultType);
        void DisconnectNMASTSubLoop(int controlunit, int loop, int subloop);
        void ReconnectNMASTSubLoop(int controlunit, int loop, int subloop);
        /// <summary>
        /// The mode uses the same eAutoAddressState enum that OnLoopUnitInformation reports as the
        /// loop state.
        /// </summary>
        void RequestLoopUnitInformation(int controlunit, int loop, Types.eAutoAddressState mode);
        event LoopUnitInformation OnLoopUnitInformation;
        /// <summary>
        /// Four-argument overload that fits faults raised on OnLoopUnitOutputFaultV2; the
        /// three-argument overload further down fits OnLoopUnitOutputFault.
        /// </summary>
        void AcknowledgeLoopUnitOutputFault(Types.TechnicalNumber techno, int output, Types.eOutputType outputtype, Types.eLoopUnitOutputFaultType fault);
        event LoopUnitOutputFaultV2_4 OnLoopUnitOutputFaultV2;
        void ActivateLoopUnitLed(Types.TechnicalNumber techno, bool active);
        event LoopUnitLedActivated OnLoopUnitLedActivated;
        /// <summary>
        /// Smoke-only counterparts of DisableAlarmPoint and EnableAlarmPoint with the same
        /// overloads; the SmokeOnly events below reuse the AlarmPointDisabled and
        /// AlarmPointReEnabled delegates.
        /// </summary>
        void DisableAlarmPointSmokeOnly(int zone, int address, DateTime reenableTime);
        void DisableAlarmPointSmokeOnly(int zone, int address);
        void EnableAlarmPointSmokeOnly(int zone, int address);
        event AlarmPointDisabled OnAlarmPointDisabledSmokeOnly;
        event AlarmPointReEnabled OnAlarmPointReEnabledSmokeOnly;
        void Ping();
        event PingReply OnPingReply;
        event NumberOfOutputsActivated OnNumberOfOutputsActivated;
        /// <summary>
        /// Read-write switch that the interface pairs by name with OnHeartBeatTimeout, whose
        /// delegate carries only a time.
        /// </summary>
        bool UseHeartBeat { get; set; }
        DateTime LastEventTimeStamp { get; }
        /// <summary>
        /// The control units are held as one string rather than as a list of numbers.
        /// </summary>
        string ControlUnits { get; set; }
        void AcknowledgeExternalProgrammableUnicodeFault(int faultnumber);
        event ExternalProgrammableUnicodeFault OnExternalProgrammableUnicodeFault;
        event TechnicalWarningActivated OnTechnicalWarningActivated;
        event TechnicalWarningDeActivated OnTechnicalWarningDeActivated;
        event GlobalOutputTypeDisabledV2 OnGlobalOutputTypeDisabledV2;
        event GlobalOutputTypeEnabledV2 OnGlobalOutputTypeEnabledV2;
        event TwoAlarmPointsLoopUnitFault OnTwoAlarmPointsLoopUnitFault;
        void AcknowledgeTwoAlarmPointsLoopUnitFault(Types.TechnicalNumber tn, int zone1, int address1, int zone2, int address2, G3.Types.eTwoAlarmPointsLoopUnitFaultType faulttype);
        int COMPort { get; set; }
        int ConnectedControlUnit { get; set; }
        event AlarmPointNormal OnAlarmPointNormal;
        void AcknowledgeServiceSignal(Types.TechnicalNumber techno, int zone, int address);
        event Protocol.MessageDelegate OnMessage;
        void DownloadToControlUnit(int controlunit);
        bool Demo { get; set; }
        /// <summary>
        /// Takes an eVersion; aliases such as Version3_7_0 and eBL512Version store the same value,
        /// so reading the property back gives an equal value whichever name was set.
        /// </summary>
        eVersion Version { get; set; }
        string SDKVersion { get; }
        UnicodeCharacterTable.StringConverter EBLStringConverter { get; set; }
        /// <summary>
        /// Generic acknowledge that takes a deviation object, such as an item of Doors, instead of
        /// the separate identifying values that the specific Acknowledge methods take.
        /// </summary>
        void Acknowledge(IMsgDev.IDeviation D);
        void AcknowledgeControlUnitExternalPWSFault(int controlunit, int pwsoutput);
        void AcknowledgeIOMatrixFault(int controlunit, int loop, int board, Types.eIOMatrixBoardFaultType type);
        void AcknowledgeControlUnitFault(int controlunit, G3.Types.eControlUnitFaultType faultType);
        void AcknowledgeControlUnitInputFault(int controlunit, int input);
        void AcknowledgeControlUnitOutputFault(int controlunit, int output, Types.eOutputType type);
        void AcknowledgeDisplayUnitFault(int controlunit, int displayUnit, Types.eDUFaultType faultType);
        void AcknowledgeExpansionBoardFault(int controlunit, int board, Types.eNMASTExpansionBoardFaultType faultType);
        void AcknowledgeExpansionBoardInputFault(int controlunit, int board, int input, int zone, int address, Types.eExpansionBoardInputFaultType faulttype);
        void AcknowledgeExpansionBoardOutputFault(int controlunit, int board, int output, Types.eOutputTypeFlags outputtypeflags);
        void AcknowledgeExternalFault(int controlunit, int faultnumber);
        void AcknowledgeFanControlFault(Types.TechnicalNumber technicalNumber, int fan);
        void AcknowledgeInterlockingFault(int area, int point, bool inputactive);
        void AcknowledgeKeyCabinetFault(int controlunit, int keycabinetnumber);
        void AcknowledgeLoopUnitFault(Types.TechnicalNumber technicalNumber, G3.Types.eLoopUnitFaultType faultType);
        void AcknowledgeLoopUnitInputFault(Types.TechnicalNumber techno, int input);
        /// <summary>
        /// Three-argument overload that fits OnLoopUnitOutputFault, whose delegate carries no
        /// eLoopUnitOutputFaultType.
        /// </summary>
        void AcknowledgeLoopUnitOutputFault(Types.TechnicalNumber techno, int output, Types.eOutputType outputtype);
        void AcknowledgeNMASTLoopFault(int controlunit, int loop, int fromSCI, int toSCI, G3.Types.eLoopFaultType faultType);
        void AcknowledgeRestartFault(int controlunit, Types.eRestartCause cause);
        void AcknowledgeSystemCommunicationFault(int fromcontrolunit, int tocontrolunit, int network);
        /// <summary>
        /// Get-only: callers can read these collections but cannot replace them.
        /// </summary>
        G3.Deviation.Collection<IMsgDev.IAlarm> Alarms { get; }
        G3.Deviation.Collection<IMsgDev.IDeviation> Doors { get; }
        /// <summary>
        /// With a DateTime the call passes a re-enable time and without one it does not; the
        /// disabled event reports re-enabling as an hour and a minute instead.
        /// </summary>
        void DisableAlarmPoint(int zone, int address, DateTime reenableTime);
        void DisableAlarmPoint(int zone, int address);
        void EnableAlarmPoint(int zone, int address);
        /// <summary>
        /// Zone-level versions of the point overloads, with the same choice of a DateTime or none.
        /// </summary>
        void DisableAlarmZone(int zone, DateTime reenableTime);
        void DisableAlarmZone(int zone);
        void EnableAlarmZone(int zone);
        G3.Deviation.Collection<IMsgDev.IDisablement> Disablements { get; }
        /// <summary>
        /// Takes control unit and loop, the pair that NMASTLoopDisconnected and
        /// NMASTLoopReconnected report.
        /// </summary>
        void DisconnectNMASTLoop(int controlunit, int loop);
        void ReconnectNMASTLoop(int controlunit, int loop);
        /// <summary>
        /// Takes no arguments; OnSyncStarted and OnSyncFinished carry the control unit.
        /// </summary>
        void RequestSync();
        /// <summary>
        /// Faults has its own FaultCollection type, while the other deviation lists are generic
        /// Collection instances.
        /// </summary>
        G3.Deviation.FaultCollection Faults { get; }
        event ServiceSignal OnServiceSignalActivated;
        event ServiceSignal OnServiceSignalDeActivated;
        event Sync OnSyncStarted;
        event Sync OnSyncFinished;
        event MainDoor OnMainDoorOpened;
        event MainDoor OnMainDoorClosed;
        event DisplayUnitDoor OnDisplayUnitDoorOpened;
        event DisplayUnitDoor OnDisplayUnitDoorClosed;
        event HeartBeatTimeout OnHeartBeatTimeout;
        event OutputTypeDisabled OnOutputTypeDisabled;
        event OutputTypeEnabled OnOutputTypeEnabled;
        event GlobalOutputTypeDisabled OnGlobalOutputTypeDisabled;
        event GlobalOutputTypeEnabled OnGlobalOutputTypeEnabled;
        event AlarmPointDisabled OnAlarmPointDisabled;
        event AlarmPointReEnabled OnAlarmPointReEnabled;
        event AlarmZoneDisabled OnAlarmZoneDisabled;
        event AlarmZoneReEnabled OnAlarmZoneReEnabled;
        event ControlUnitExternalPWSFault OnControlUnitExternalPWSFault;
        event ControlUnitFault OnControlUnitFault;
        event ControlUnitInputFault OnControlUnitInputFault;
        event ControlUnitOutputFault OnControlUnitOutputFault;
        event ControlUnitRelayOutputDisabled OnControlUnitRelayOutputDisabled;
        event ControlUnitRelayOutputEnabled OnControlUnitRelayOutputEnabled;
        event ControlUnitRestart OnControlUnitRestart;
        event ControlUnitVoltageOutputDisabled OnControlUnitVoltageOutputDisabled;
        event ControlUnitVoltageOutputEnabled OnControlUnitVoltageOutputEnabled;
        event DisplayUnitFault OnDisplayUnitFault;
        event ExpansionBoardFault OnExpansionBoardFault;
        event ExpansionBoardInputFault OnExpansionBoardInputFault;
        event ExpansionBoardOutputDisabled OnExpansionBoardOutputDisabled;
        event ExpansionBoardOutputEnabled OnExpansionBoardOutputEnabled;
        event ExpansionBoardOutputFault OnExpansionBoardOutputFault;
        event ExternalFault OnExternalFault;
        event FanControlFault OnFanControlFault;
        /// <summary>
        /// OnFireAlarm is typed FireAlarmEx, so handlers also receive the technical number, state,
        /// source and algorithm.
        /// </summary>
        event FireAlarmEx OnFireAlarm;
        event FireAlarmPointReset OnFireAlarmPointReset;
        event FireAlarmZoneReset OnFireAlarmZoneReset;
        event FireAlarmResetAll OnFireAlarmResetAll;
        /// <summary>
        /// Encapsulated resets reuse the plain reset delegates; the event subscribed to is what
        /// tells them apart.
        /// </summary>
        event FireAlarmPointReset OnFireAlarmPointEncapsulatedReset;
        event FireAlarmZoneReset OnFireAlarmZoneEncapsulatedReset;
        event IncompatibleControlUnit OnIncompatibleControlUnit;
        event InterlockingFault OnInterlockingFault;
        /// <summary>
        /// The four interlocking activity events share InterlockingStatus.
        /// </summary>
        event InterlockingStatus OnInterlockingInputActivated;
        event InterlockingStatus OnInterlockingOutputActivated;
        event InterlockingStatus OnInterlockingInputDeActivated;
        event InterlockingStatus OnInterlockingOutputDeActivated;
        event InterlockingOutputDisabled OnInterlockingOutputDisabled;
        event InterlockingOutputReEnabled OnInterlockingOutputReEnabled;
        event InternalError OnInternalError;
        event IOMatrixBoardFault OnIOMatrixBoardFault;
        event KeyCabinetFault OnKeyCabinetFault;
        event LoopUnitFault OnLoopUnitFault;
        event LoopUnitInputFault OnLoopUnitInputFault;
        event LoopUnitOutputDisabled OnLoopUnitOutputDisabled;
        event LoopUnitOutputEnabled OnLoopUnitOutputEnabled;
        event LoopUnitOutputFault OnLoopUnitOutputFault;
        event NMASTLoopDisconnected OnNMASTLoopDisconnected;
        event NMASTLoopFault OnNMASTLoopFault;
        event NMASTLoopReconnected OnNMASTLoopReconnected;
        event RestartFault OnRestartFault;
        event SensorData OnSensorData;
        event StringMessage OnStringMessage;
        /// <summary>
        /// Output activated and reset events come in pairs for four output kinds: loop unit,
        /// expansion board, control unit relay and control unit voltage. Each pair shares one
        /// delegate.
        /// </summary>
        event LoopUnitOutputState OnLoopUnitOutputActivated;
        event LoopUnitOutputState OnLoopUnitOutputReset;
        event ExpansionBoardOutputState OnExpansionBoardOutputActivated;
        event ExpansionBoardOutputState OnExpansionBoardOutputReset;
        event ControlUnitOutputState OnControlUnitRelayOutputActivated;
        event ControlUnitOutputState OnControlUnitRelayOutputReset;
        event ControlUnitOutputState OnControlUnitVoltageOutputActivated;
        event ControlUnitOutputState OnControlUnitVoltageOutputReset;
        event SystemCommunicationFault OnSystemCommunicationFault;
        event TestMode OnTestModeActivated;
        event TestMode OnTestModeDeActivated;
        event AlarmDevicesKey OnAlarmDevicesKeyOn;
        event AlarmDevicesKey OnAlarmDevicesKeyOff;
        event AlertAnnunciation OnAlertAnnunciationDisabled;
        event AlertAnnunciation OnAlertAnnunciationEnabled;
        event AlertAnnunciationAcknowledge OnAlertAnnunciationAcknowledge;
        event SSDVerifyResult OnSSDVerifyResult;
        /// <summary>
        /// This is the interface's event for the outcome of Start, which itself returns void.
        /// </summary>
        event ClientStarted OnClientStarted;
        Protocol.IProtocol Protocol { get; set; }
        /// <summary>
        /// Document has no setter, and ReadDocument has two overloads, one taking a file path and
        /// one taking a Stream.
        /// </summary>
        Data.IDocument Document { get; }
        void ReadDocument(string path);
        void ReadDocument(Stream stream);
        void RequestSensorInformation(Types.TechnicalNumber techno);
        void RestartControlUnit(int controlunit);
        /// <summary>
        /// ResetFireAlarm takes (zone) or (zone, address); EncapsulatedResetFireAlarm has the same
        /// two shapes, declared in the opposite order.
        /// </summary>
        void ResetFireAlarm(int zone);
        void ResetFireAlarm(int zone, int address);
        void EncapsulatedResetFireAlarm(int zone, int address);
        void EncapsulatedResetFireAlarm(int zone);
        void ResetAllFireAlarms();
        void AcknowledgeAlertAnnunciatedFireAlarm();
        void ResetAlertAnnunciatedFireAlarm();
        /// <summary>
        /// ActivateAlarmMode has the same zone and zone-and-address overloads as the reset methods.
        /// </summary>
        void ActivateAlarmMode(int zone);
        void ActivateAlarmMode(int zone, int address);
        void ActivateInterlockingOutput(int area, int point);
        void ResetInterlockingOutput(int area, int point);
        void DisableInterlockingOutput(int area, int point);
        void EnableInterlockingOutput(int area, int point);
        /// <summary>
        /// ServiceSignals and TechnicalWarnings hold Deviation types, while Alarms, Doors and
        /// Disablements hold IMsgDev interfaces.
        /// </summary>
        G3.Deviation.Collection<Deviation.ServiceSignal> ServiceSignals { get; }
        G3.Deviation.InterlockingActiveCollection ActiveInterlockings { get; }
        G3.Deviation.Collection<Deviation.TechnicalWarning> TechnicalWarnings { get; }
        /// <summary>
        /// Unlike the deviation collections, Events is a binding list with property sorting,
        /// holding EventLogRecord items.
        /// </summary>
        Collections.PropertySortedBindingList<Types.EventLogRecord> Events { get; }
        int EventLogCapacity { get; set; }
        /// <summary>
        /// Start and Stop take no arguments. Settings such as COMPort, Version, LicenseKey and
        /// Protocol are properties set separately, and the outcome of Start comes on
        /// OnClientStarted.
        /// </summary>
        void Start();
        void Stop();
        /// <summary>
        /// ZonesInTestMode, ActivateTestMode, DeActivateTestMode and the TestMode events are all
        /// keyed by zone.
        /// </summary>
        G3.Deviation.Collection<IMsgDev.ITestMode> ZonesInTestMode { get; }
        void ActivateTestMode(int zone);
        void DeActivateTestMode(int zone);
        void DisableExpansionBoardZoneLine(int controlunit, int board, int input);
        void EnableExpansionBoardZoneLine(int controlunit, int board, int input);
        /// <summary>
        /// Loop unit zone lines are addressed by technical number and input, while expansion board
        /// zone lines use control unit, board and input.
        /// </summary>
        void DisableLoopUnitZoneLine(Types.TechnicalNumber techno, int input);
        void EnableLoopUnitZoneLine(Types.TechnicalNumber techno, int input);
        event ExpansionBoardZoneLineDisabled OnExpansionBoardZoneLineDisabled;
        event ExpansionBoardZoneLineEnabled OnExpansionBoardZoneLineEnabled;
        event LoopUnitZoneLineDisabled OnLoopUnitZoneLineDisabled;
        event LoopUnitZoneLineEnabled OnLoopUnitZoneLineEnabled;
        /// <summary>
        /// Output commands come in enable/disable pairs and activate/reset pairs for four kinds:
        /// loop unit, expansion board, control unit relay and control unit voltage.
        /// </summary>
        void EnableLoopUnitOutput(Types.TechnicalNumber T, int output);
        void DisableLoopUnitOutput(Types.TechnicalNumber T, int output);
        void EnableExpansionBoardOutput(int controlunit, int board, int output);
        void DisableExpansionBoardOutput(int controlunit, int board, int output);
        void EnableControlUnitRelayOutput(int controlunit, int output);
        void DisableControlUnitRelayOutput(int controlunit, int output);
        void EnableControlUnitVoltageOutput(int controlunit, int output);
        void DisableControlUnitVoltageOutput(int controlunit, int output);
        void ActivateLoopUnitOutput(Types.TechnicalNumber T, int output);
        void ResetLoopUnitOutput(Types.TechnicalNumber T, int output);
        void ActivateExpansionBoardOutput(int controlunit, int board, int output);
        void ResetExpansionBoardOutput(int controlunit, int board, int output);
        void ActivateControlUnitRelayOutput(int controlunit, int output);
        void ResetControlUnitRelayOutput(int controlunit, int output);
        void ActivateControlUnitVoltageOutput(int controlunit, int output);
        void ResetControlUnitVoltageOutput(int controlunit, int output);
        event RS232FaultStatus OnRS232FaultStatus;
        void VerifySSD();
        /// <summary>
        /// First the per-control-unit forms, then the global forms with no control unit; the global
        /// events also have V2 variants that carry fAllSucceeded.
        /// </summary>
        void DisableOutputType(int controlunit, Types.eOutputType type);
        void EnableOutputType(int controlunit, Types.eOutputType type);
        void DisableOutputTypeGlobally(Types.eOutputType type);
        void EnableOutputTypeGlobally(Types.eOutputType type);
        void GetPortInfo(int controlunit, Types.eEBLCommunicationPort porttype);
        void SilenceAlarmDevices();
        void DisableAlertAnnunciation();
        void EnableAlertAnnunciation();
        /// <summary>
        /// The status flags are read-only, and each has an On...Changed event of type StatusChanged
        /// below, in the same order.
        /// </summary>
        bool ExtinguisherActivated { get; }
        bool VentilationActivated { get; }
        bool ATRActivated { get; }
        /// <summary>
        /// Marked Obsolete with no message and no error flag, so using it only raises a compiler
        /// warning; its Changed event is marked the same way.
        /// </summary>
        [Obsolete]
        bool EncapsulatedAlarm { get; }
        bool GeneralFault { get; }
        bool TestModeActivated { get; }
        bool GeneralDisablement { get; }
        bool AlarmDevicesOff { get; }
        bool GeneralFire { get; }
        bool MultipleAlarms { get; }
        bool AlarmDevicesFault { get; }
        [Obsolete]
        bool PowerSupplyFault { get; }
        bool OnlyNotAckedFaults { get; }
        bool GeneralDoorOpen { get; }
        bool GeneralServiceSignal { get; }
        bool ATRDisabled { get; }
        bool FTRDisabled { get; }
        bool ExtinguisherDisabled { get; }
        bool PowerOn { get; }
        bool FTRActivated { get; }
        bool AlertAnnunciationActivated { get; }
        string LicenseKey { get; set; }
        int OriginId { get; set; }
        event StatusChanged OnExtinguisherActivatedChanged;
        event StatusChanged OnVentilationActivatedChanged;
        event StatusChanged OnATRActivatedChanged;
        [Obsolete]
        event StatusChanged OnEncapsulatedAlarmChanged;
        event StatusChanged OnGeneralFaultChanged;
        event StatusChanged OnTestModeActivatedChanged;
        event StatusChanged OnGeneralDisablementChanged;
        event StatusChanged OnAlarmDevicesOffChanged;
        event StatusChanged OnGeneralFireChanged;
        event StatusChanged OnMultipleAlarmsChanged;
        event StatusChanged OnAlarmDevicesFaultChanged;
        [Obsolete]
        event StatusChanged OnPowerSupplyFaultChanged;
        event StatusChanged OnOnlyNotAckedFaultsChanged;
        event StatusChanged OnGeneralDoorOpenChanged;
        event StatusChanged OnGeneralServiceSignalChanged;
        event StatusChanged OnATRDisabledChanged;
        event StatusChanged OnFTRDisabledChanged;
        event StatusChanged OnExtinguisherDisabledChanged;
        event StatusChanged OnPowerOnChanged;
        event StatusChanged OnFTRActivatedChanged;
        event StatusChanged OnAlertAnnunciationActivatedChanged;
        /// <summary>
        /// Each EBL512 fault event in this section has an acknowledge method that takes its
        /// identifying values.
        /// </summary>
        event FireBrigadePanel1582Fault OnFireBrigadePanel1582Fault;
        void AcknowledgeFireBrigadePanel1582Fault(int controlunit, int board, int displayUnit);
        event DisplayUnit1587Fault OnDisplayUnit1587Fault;
        void AcknowledgeDisplayUnit1587Fault(int controlunit, int board, int displayUnit, Types.e1587DUFaultType faultType);
        event EBL512ExpansionBoardFault OnEBL512ExpansionBoardFault;
        void AcknowledgeEBL512ExpansionBoardFault(int controlunit, int board, Types.eEBL512ExpansionBoardFaultType faultType);
        event EBL512FanControlFault OnEBL512FanControlFault;
        void AcknowledgeEBL512ExternalFault(int controlunit, int faultnumber);
        event ExternalFault OnEBL512ExternalFault;
        void AcknowledgeEBL512FanControlFault(int controlunit, int fan);
        event EBL512DisplayUnitDoor OnEBL512DisplayUnitDoorOpened;
        event EBL512DisplayUnitDoor OnEBL512DisplayUnitDoorClosed;
        event EBL512BS4LoopDisconnected OnEBL512BS4LoopDisconnected;
        /// <summary>
        /// The reconnect event carries no sync flag, unlike the disconnect event.
        /// </summary>
        event EBL512BS4LoopReconnected OnEBL512BS4LoopReconnected;
        /// <summary>
        /// Take control unit, board and loop, matching the EBL512BS4Loop disconnected and
        /// reconnected events.
        /// </summary>
        void DisconnectEBL512BS4Loop(int controlunit, int board, int loop);
        void ReconnectEBL512BS4Loop(int controlunit, int board, int loop);
        event EBL512NMASTLoopFault OnEBL512NMASTLoopFault;
        event EBL512BS4LoopFault OnEBL512BS4LoopFault;
        event EBL512ExpansionBoardZoneLineInputFault OnEBL512ExpansionBoardZoneLineInputFault;
        event EBL512LoopUnitZoneLineInputFault OnEBL512LoopUnitZoneLineInputFault;
        void AcknowledgeEBL512NMASTLoopFault(int controlunit, int loop, int fromsci, int tosci, int zone, int address, Types.eEBL512LoopFaultType faulttype);
        void AcknowledgeEBL512BS4LoopFault(int controlunit, int board, int loop, int zone, int address, Types.eEBL512LoopFaultType faulttype);
        void AcknowledgeEBL512ExpansionBoardZoneLineInputFault(int controlunit, int board, int input, int zone, int address, Types.eEBL512LoopFaultType faulttype);
        void AcknowledgeEBL512LoopUnitZoneLineInputFault(Types.TechnicalNumber techno, int input, int zone, int address, Types.eEBL512LoopFaultType faulttype);
        event EventHandler OnGetLoopStatisticsReply;
        /// <summary>
        /// Takes an ILoop object rather than numbers; OnGetLoopStatisticsReply, named after it, is
        /// a plain EventHandler.
        /// </summary>
        void GetLoopStatistics(Data.Units.ILoop loop);
    }
}
