using BRARINIA.ZENRELIA.Common.Tools;

using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Text;

using BRARINIA.ZENRELIA.IMsgDev;

namespace BRARINIA.ZENRELIA.G3.Messages
{
  using Types = BRARINIA.ZENRELIA.Types;
/// <summary>
/// Summary description for MessageFactory.
/// </summary>
public class MessageFactory : System.ComponentModel.Component, IMessageFactory
{
  /// <summary>
  /// Designer-support constructor. Adding the instance to the given container sites it there, so
  /// disposing that container also disposes this factory. A null container throws
  /// NullReferenceException at the Add call, before InitializeComponent runs.
  /// </summary>
  public MessageFactory(IContainer container)
  {
    ///
    /// Required for Windows.Forms Class Composition Designer support
    ///
    container.Add(this);
    // Creates the private components container only on this path. No other member of the class
    // reads that field, so it has no effect on message parsing or building.
    InitializeComponent();
  }

  /// <summary> 
  /// Required designer variable.
  /// </summary>
  private System.ComponentModel.Container components = null;

  #region Component Designer generated code
  /// <summary> 
  /// Required method for Designer support - do not modify 
  /// the contents of this method with the code editor.
  /// </summary>
  private void InitializeComponent()
  {
    components = new System.ComponentModel.Container();
  }
  #endregion

  /// <summary>
  /// Plain constructor for code that creates the factory directly. It skips container registration
  /// and InitializeComponent, so components stays null; no message-handling member uses it.
  /// </summary>
  public MessageFactory()
  {
  }

  /// <summary>
  /// Parses a frame with no length or checksum validation, so frames that have not been checked
  /// should go through CreateMessage instead. The extended id picks the concrete type and each
  /// constructor reads its own fields from the reader. Because unknown ids still yield a
  /// DataMessage, the result is null only when something inside the try throws or when a hook
  /// returns null, as the base hook for 10919 does.
  /// </summary>
  public virtual IMessage CreateMessageNoCheck(byte[] MessageData)
  {
    // The try covers both the id read and every constructor, so a truncated payload that makes a
    // message constructor throw reaches the caller as a null result plus a trace, never as an
    // exception.
    try
    {
      // The reader wraps a private copy, so constructors consume bytes from their own buffer and
      // later changes to the caller's array cannot affect the parsed message. The copy is made
      // before the id is known, so Poll and frames that later fail also pay for it.
      ByteArrayReader theByteArrayReader = this.CreateByteArrayReaderFromMessageData(MessageData);
      // Bytes 1 and 2 hold the extended id; byte 0 is the length byte that CreateMessage checks.
      // BitConverter reads in host byte order, so on a little-endian host the bytes 0x1C, 0x79
      // give 0x791C = 31004, the status flags id. An array shorter than three bytes makes this
      // call throw, and the catch turns that into null.
      int ext_id = BitConverter.ToUInt16(MessageData, 1);
      // Cases are not in numeric order and C# rejects a repeated case label, so each id can map to
      // exactly one branch; a new message kind needs its own case here before any Is* test below
      // can ever see it.
      switch (ext_id)
      {
        // Id 0 builds a Poll without reading anything from the reader, the same type CreateMessage
        // returns for a zero length byte.
        case 0:// poll
          return (new Poll());

        // Ids above the 1xxx range, such as 31000, 31004 and 31006, follow the same one-argument
        // pattern; only the numeric id tells them apart from the other single-constructor cases.
        case 31004: // Status flags
          return new StatusFlagsMessage(theByteArrayReader);

        case 31006: // RS232 Status
          return new RS232StatusMessage(theByteArrayReader);

        case 31000: // License key
          return new LicenseKeyMessage(theByteArrayReader);

        case 1018: // Old Text Info
          return new TextInformationMessage(theByteArrayReader);

        case 1176: // Reset FireFan control system (event defined in spec but not used)
          return new ResetFireFanControlSystemRequest(theByteArrayReader);

        case 1177: // Close fire doors
          return new CloseFireDoorsRequest(theByteArrayReader);

        case 1110: // Fire doors closed feedback event
          return new FireDoorsClosedFeedbackEvent(theByteArrayReader);

        case 1111: // Fire doors closed event
          return new FireDoorsClosedEvent(theByteArrayReader);

        case 1112: // Fire doors closed event
          return new FireDoorsClosedSingleCUEvent(theByteArrayReader);

        case 1210: // Go To Sleep       
          return new GoSleepRequest(theByteArrayReader);

        case 1211: // Application sleeping request
          return new ApplicationSleepingMessage(theByteArrayReader);

        case 1217: // Ready For Download
          return new ReadyForDownloadReply(theByteArrayReader);

        case 1226: // Abort SSD download
          return new AbortSSDDownloadEvent(theByteArrayReader);

        // Both sides of the who-are-you exchange are decoded here; IsWhoAreYouReply below
        // recognises the reply type this case produces.
        case 1228:
          return new WhoAreYouRequest(theByteArrayReader);

        case 1229:
          return new WhoAreYouReply(theByteArrayReader);

        // Sign-on, login and logout replies use the odd ids 1091, 1093 and 1095, while the
        // matching commands built later in this switch use 1090, 1092 and 1094.
        case 1091:
          return new SignOnReply(theByteArrayReader);

        case 1093:
          return new LoginReply(theByteArrayReader);

        case 1095:
          return new LogoutReply(theByteArrayReader);

        case 1019: //Restart
          return new RestartControlUnitRequest(theByteArrayReader);

        case 1863: //Ready For Software Download
          return new ReadyForSoftwareDownloadReply(theByteArrayReader);

        // Fault messages come in triads of consecutive ids: the first maps to fsVisible, the next
        // to fsInvisible and the third to fsAcknowledged. The state is chosen here from the id and
        // handed to the constructor, so for example 1721 builds a
        // TwoAlarmPointsLoopUnitFaultMessage with fsInvisible and 1722 the same type with
        // fsAcknowledged.
        case 1720:
          return new TwoAlarmPointsLoopUnitFaultMessage(theByteArrayReader, FaultState.fsVisible);

        case 1721:
          return new TwoAlarmPointsLoopUnitFaultMessage(theByteArrayReader, FaultState.fsInvisible);

        case 1722:
          return new TwoAlarmPointsLoopUnitFaultMessage(theByteArrayReader, FaultState.fsAcknowledged);

        case 1710:
          return new LoopUnitFaultMessage(theByteArrayReader, FaultState.fsVisible);

        case 1711:
          return new LoopUnitFaultMessage(theByteArrayReader, FaultState.fsInvisible);

        case 1712:
          return new LoopUnitFaultMessage(theByteArrayReader, FaultState.fsAcknowledged);

        // The CreateAcknowledge* methods further down build these same fault types with
        // fsAcknowledged, so an acknowledgement sent out and the third id of a triad received back
        // parse to the same class.
        case 1340:
          return new SystemCommunicationFaultMessage(theByteArrayReader, FaultState.fsVisible);

        case 1341:
          return new SystemCommunicationFaultMessage(theByteArrayReader, FaultState.fsInvisible);

        case 1342:
          return new SystemCommunicationFaultMessage(theByteArrayReader, FaultState.fsAcknowledged);

        case 1790:
          return new NMASTLoopFaultMessage(theByteArrayReader, FaultState.fsVisible);

        case 1791:
          return new NMASTLoopFaultMessage(theByteArrayReader, FaultState.fsInvisible);

        case 1792:
          return new NMASTLoopFaultMessage(theByteArrayReader, FaultState.fsAcknowledged);

        case 1230:
          return new ControlUnitFaultMessage(theByteArrayReader, FaultState.fsVisible);

        case 1231:
          return new ControlUnitFaultMessage(theByteArrayReader, FaultState.fsInvisible);

        case 1232:
          return new ControlUnitFaultMessage(theByteArrayReader, FaultState.fsAcknowledged);

        case 1690:
          return new RestartFaultMessage(theByteArrayReader, FaultState.fsVisible);

        case 1691:
          return new RestartFaultMessage(theByteArrayReader, FaultState.fsInvisible);

        case 1692:
          return new RestartFaultMessage(theByteArrayReader, FaultState.fsAcknowledged);

        case 1540:
          return new KeyCabinetFaultMessage(theByteArrayReader, FaultState.fsVisible);

        case 1541:
          return new KeyCabinetFaultMessage(theByteArrayReader, FaultState.fsInvisible);

        case 1542:
          return new KeyCabinetFaultMessage(theByteArrayReader, FaultState.fsAcknowledged);

        case 1680:
          return new DUFaultMessage(theByteArrayReader, FaultState.fsVisible);

        case 1681:
          return new DUFaultMessage(theByteArrayReader, FaultState.fsInvisible);

        case 1682:
          return new DUFaultMessage(theByteArrayReader, FaultState.fsAcknowledged);

        case 3010:
          return new InterlockingCombinationFaultMessage(theByteArrayReader, FaultState.fsVisible);

        case 3011:
          return new InterlockingCombinationFaultMessage(theByteArrayReader, FaultState.fsInvisible);

        case 3012:
          return new InterlockingCombinationFaultMessage(theByteArrayReader, FaultState.fsAcknowledged);

        case 1510:
          return new EBL512ExpansionBoardFaultMessage(theByteArrayReader, FaultState.fsVisible);

        case 1511:
          return new EBL512ExpansionBoardFaultMessage(theByteArrayReader, FaultState.fsInvisible);

        case 1512:
          return new EBL512ExpansionBoardFaultMessage(theByteArrayReader, FaultState.fsAcknowledged);

        case 1520:
          return new IOMatrixBoardFaultMessage(theByteArrayReader, FaultState.fsVisible);

        case 1521:
          return new IOMatrixBoardFaultMessage(theByteArrayReader, FaultState.fsInvisible);

        case 1522:
          return new IOMatrixBoardFaultMessage(theByteArrayReader, FaultState.fsAcknowledged);

        case 1570:
          return new NMASTExpansionBoardFaultMessage(theByteArrayReader, FaultState.fsVisible);

        case 1571:
          return new NMASTExpansionBoardFaultMessage(theByteArrayReader, FaultState.fsInvisible);

        case 1572:
          return new NMASTExpansionBoardFaultMessage(theByteArrayReader, FaultState.fsAcknowledged);

        // The expansion-board input fault triad 1580-1582 goes through a virtual hook rather than
        // a direct constructor, so a subclass can swap the concrete type while keeping the same
        // visible, invisible and acknowledged mapping.
        case 1580:
          return this.CreateExpansionBoardInputFaultMessage(theByteArrayReader, FaultState.fsVisible);

        case 1581:
          return this.CreateExpansionBoardInputFaultMessage(theByteArrayReader, FaultState.fsInvisible);

        case 1582:
          return this.CreateExpansionBoardInputFaultMessage(theByteArrayReader, FaultState.fsAcknowledged);

        case 1590:
          return new ExpansionBoardOutputFaultMessage(theByteArrayReader, FaultState.fsVisible);

        case 1591:
          return new ExpansionBoardOutputFaultMessage(theByteArrayReader, FaultState.fsInvisible);

        case 1592:
          return new ExpansionBoardOutputFaultMessage(theByteArrayReader, FaultState.fsAcknowledged);

        case 1500:
          return new MonitoredOutputFaultMessage(theByteArrayReader, FaultState.fsVisible);

        case 1501:
          return new MonitoredOutputFaultMessage(theByteArrayReader, FaultState.fsInvisible);

        case 1502:
          return new MonitoredOutputFaultMessage(theByteArrayReader, FaultState.fsAcknowledged);

        case 1620:
          return new FanControlFaultMessage(theByteArrayReader, FaultState.fsVisible);

        case 1621:
          return new FanControlFaultMessage(theByteArrayReader, FaultState.fsInvisible);

        case 1622:
          return new FanControlFaultMessage(theByteArrayReader, FaultState.fsAcknowledged);

        // The monitored-output loop-unit fault triad 1400-1402 is also routed through a virtual
        // hook; IsMonitoredOutputLoopUnitFaultMessage is virtual too, so an override of one should
        // be matched by the other.
        case 1400:
          return this.CreateMonitoredOutputLoopUnitFaultMessage(theByteArrayReader, FaultState.fsVisible);

        case 1401:
          return this.CreateMonitoredOutputLoopUnitFaultMessage(theByteArrayReader, FaultState.fsInvisible);

        case 1402:
          return this.CreateMonitoredOutputLoopUnitFaultMessage(theByteArrayReader, FaultState.fsAcknowledged);

        case 1410:
          return new MonitoredInputLoopUnitFaultMessage(theByteArrayReader, FaultState.fsVisible);

        case 1411:
          return new MonitoredInputLoopUnitFaultMessage(theByteArrayReader, FaultState.fsInvisible);

        case 1412:
          return new MonitoredInputLoopUnitFaultMessage(theByteArrayReader, FaultState.fsAcknowledged);

        case 1600:
          return new MonitoredInputFaultMessage(theByteArrayReader, FaultState.fsVisible);

        case 1601:
          return new MonitoredInputFaultMessage(theByteArrayReader, FaultState.fsInvisible);

        case 1602:
          return new MonitoredInputFaultMessage(theByteArrayReader, FaultState.fsAcknowledged);

        // Id 3101 builds a NoAlarmInZoneMessage, one of the plain event cases that take only the
        // reader.
        case 3101:
          return new NoAlarmInZoneMessage(theByteArrayReader);

        case 1184:
          return new ControlUnitInputPointActivatedMessage(theByteArrayReader);

        case 1185:
          return new ControlUnitInputPointDeActivatedMessage(theByteArrayReader);

        case 1814:
          return new PasswordChangedMessage(theByteArrayReader);

        case 1815:
          // Id 1815 builds a type from the V2_2 namespace inside this base switch, so that request
          // is decoded even by a factory that overrides nothing.
          return new G3.Messages.V2_2.ChangeWebPasswordRequest(theByteArrayReader);

        // The loop-unit input disconnect and reconnect requests (1880, 1881) and their result
        // messages (1882, 1883) sit next to each other; CreateDisableLoopUnitZoneLineInputRequest
        // and CreateEnableLoopUnitZoneLineInputRequest build the two request types.
        case 1880:
          return new DisconnectLoopUnitInputRequest(theByteArrayReader);

        case 1881:
          return new ReconnectLoopUnitInputRequest(theByteArrayReader);

        case 1882:
          return new LoopUnitInputDisconnectedMessage(theByteArrayReader);

        case 1883:
          return new LoopUnitInputReconnectedMessage(theByteArrayReader);           

        case 1240:
          return new ControlUnitExternalPWSFaultMessage(theByteArrayReader, FaultState.fsVisible);

        case 1241:
          return new ControlUnitExternalPWSFaultMessage(theByteArrayReader, FaultState.fsInvisible);

        case 1242:
          return new ControlUnitExternalPWSFaultMessage(theByteArrayReader, FaultState.fsAcknowledged);

        case 1550:
          return new ExternalFaultMessage(theByteArrayReader, FaultState.fsVisible);

        case 1551:
          return new ExternalFaultMessage(theByteArrayReader, FaultState.fsInvisible);

        case 1552:
          return new ExternalFaultMessage(theByteArrayReader, FaultState.fsAcknowledged);

        // Another visible, invisible and acknowledged triad, but starting at 10912 rather than at
        // an id ending in 0, so its first id is not a multiple of ten like most fault triads here.
        case 10912: //Ext 1.5.2 G3
          return new ExternalProgrammableUnicodeTextFaultMessage(theByteArrayReader, FaultState.fsVisible);
        case 10913: //Ext 1.5.2 G3
          return new ExternalProgrammableUnicodeTextFaultMessage(theByteArrayReader, FaultState.fsInvisible);
        case 10914: //Ext 1.5.2 G3
          return new ExternalProgrammableUnicodeTextFaultMessage(theByteArrayReader, FaultState.fsAcknowledged);

        // The alarm point cases (1003 to 1017) are spread through the switch rather than grouped;
        // their order does not matter because each id maps to one branch.
        case 1006: // alarm point encapsulated
          return new AlarmPointEncapsulateMessage(theByteArrayReader);

        case 1005: // alarm point normal
          return new AlarmPointNormalMessage(theByteArrayReader);

        case 1017: // alarm point with text
          return new AlarmPointTextMessage(theByteArrayReader);

        case 1003: // Reset Alarm Point
          return new ResetAlarmPointRequest(theByteArrayReader);

        case 1007: // Reset All Alarms
          return new ResetAllAlarmsRequest(theByteArrayReader);

        case 1194: // ReConnect Start
          return new ReConnectStartMessage(theByteArrayReader);

        case 1195: // ReConnect End
          return new ReConnectEndMessage(theByteArrayReader);

        case 1197: // control unit checksum
          return new ControlUnitChecksumMessage(theByteArrayReader);

        // Id 1209 builds a PoolCounterMessage from the reader like the other one-argument cases
        // around it.
        case 1209: // pool counter
          return new PoolCounterMessage(theByteArrayReader);


        case 1013: // Alarm Point Blocked by TC
          return new AlarmPointBlockedByTCMessage(theByteArrayReader);

        case 1004: // alarm point fire
          return new AlarmPointFireMessage(theByteArrayReader);

        case 1014: // Alarm Point UnBlocked by TC
          return new AlarmPointUnBlockedByTCMessage(theByteArrayReader);

        case 1012: // Alarm Point UnBlocked
          return new AlarmPointUnBlockedMessage(theByteArrayReader);

        case 1031: // Alarm Zone Blocked
          return new AlarmZoneBlocked(theByteArrayReader);

        case 1033: // Alarm Zone UnBlocked
          return new AlarmZoneUnBlocked(theByteArrayReader);

        case 1008: // Reset Selcted Alarm Points
          return new ResetSelectedAlarmsRequest(theByteArrayReader);

        case 1062: // Disable Printer
          return new DisablePrinterRequest(theByteArrayReader);

        case 1063: // Reenable Printer
          return new ReenablePrinterRequest(theByteArrayReader);

        case 1064: // Printer Disabled
          return new PrinterDisabledMessage(theByteArrayReader);

        case 1065: // Printer Enabled
          return new PrinterReenabledMessage(theByteArrayReader);

        case 1070: // Force Activate output
          return new ForceActivateOutputRequest(theByteArrayReader);

        case 1071: // Reset Output
          return new ResetOutputRequest(theByteArrayReader);

        case 1072: // Output Forced Active
          return new OutputForcedActiveMessage(theByteArrayReader);

        case 1073: // Output Normal 
          return new OutputNormalMessage(theByteArrayReader);

        // The SSD transfer ids 1214 to 1226 are split across several places in the switch:
        // prepare, ready, data, packed data, end and abort each have their own branch.
        case 1215: // SSD Data
          return new SSDDataMessage(theByteArrayReader);

        case 1223: // SSD Data Packed
          return new SSDPackedDataMessage(theByteArrayReader);

        case 1216: // end SSD Data Download
          return new EndSSDDataRequest(theByteArrayReader);

        case 1225: // end SSD Data Upload
          return new EndSSDDataReply(theByteArrayReader);

        // Id 9907 builds an OutputBufferFullMessage; nothing else in this class tests for that
        // type.
        case 9907: // output buffer full
          return new OutputBufferFullMessage(theByteArrayReader);

        case 1221:
          return new ApplicationStartupMessage(theByteArrayReader);

        // CheckLoopReply built here is the type that IsCheckLoopReply and the
        // GetXxxFromCheckLoopReply getters below expect.
        case 1851: // Check Loop Reply
          return new CheckLoopReply(theByteArrayReader);

        case 1026:
          return new ActivateTestModeAlarmPointRequest(theByteArrayReader);

        case 1171: //Alarm devices activated message
          return new AlarmDevicesKeyOffMessage(theByteArrayReader);

        case 1170: //Alarm devices deactivated message
          return new AlarmDevicesKeyOnMessage(theByteArrayReader);

        case 1180: //Alert annunciation reset message
          return new AlertAnnunciationResetMessage(theByteArrayReader);

        case 1181: //Alert annunciation acknowledge message
          return new AlertAnnunciationAcknowledgeMessage(theByteArrayReader);

        case 1182: //Alert annunciation disabled message
          return new AlertAnnunciationDisabledMessage(theByteArrayReader);

        case 1183: //Alert annunciation enabled message
          return new AlertAnnunciationEnabledMessage(theByteArrayReader);

        // Ids 1178 and 1179 are also checked directly by IsDisableAlertAnnunciationRequest and
        // IsEnableAlertAnnunciationRequest, which compare ExtendedId instead of the type, so these
        // two numbers must stay in step with those methods.
        case 1178: //Disable alert annunciation request
          return new DisableAlertAnnunciationRequest(theByteArrayReader);

        case 1179: //Enable alert annunciation request
          return new EnableAlertAnnunciationRequest(theByteArrayReader);

        // Ids 1172 and 1173 are likewise compared by number in the alert annunciation feedback
        // tests below.
        case 1172: //Alert annunciation disabled feedback message
          return new AlertAnnunciationDisabledFeedbackEvent(theByteArrayReader);

        case 1173: //Alert annunciation enabled feedback message
          return new AlertAnnunciationReEnabledFeedbackEvent(theByteArrayReader);

        // Ids 1044 and 1045 are the numbers that IsGlobalDeviceTypeDisabledFeedbackMessage and
        // IsGlobalDeviceTypeEnabledFeedbackMessage compare against ExtendedId.
        case 1044: // Global device type blocked feedback event
          return new GlobalDeviceTypeBlockedFeedbackEvent(theByteArrayReader);

        case 1045: // Global device type unblocked feedback event
          return new GlobalDeviceTypeUnBlockedFeedbackEvent(theByteArrayReader);

        case 1219: // application shutdown
          return new ApplicationShutDown(theByteArrayReader);

        case 1002: // Encapsulated Reset
          return new EncapsulatedResetRequest(theByteArrayReader);

        case 1009: // Alarm Point Block
          return new BlockAlarmPointRequest(theByteArrayReader);

        case 1010: // Alarm Point Blocked Message
          return new AlarmPointBlockedMessage(theByteArrayReader);

        case 1011: // Alarm Point UnBlock
          return new UnBlockAlarmPointRequest(theByteArrayReader);

        case 1030: // Block Alarm Zone
          return new BlockAlarmZoneRequest(theByteArrayReader);

        case 1032: // Unblock Alarm Zone
          return new UnBlockAlarmZoneRequest(theByteArrayReader);

        // Block and unblock of a device type parse to DisableDeviceTypeRequest and
        // ReenableDeviceTypeRequest, the types that the global and per-control-unit classifiers
        // further down inspect.
        case 1174: // Block device type
          return new DisableDeviceTypeRequest(theByteArrayReader);

        case 1175: // Unblock device type
          return new ReenableDeviceTypeRequest(theByteArrayReader);

        case 1840: // Blocking Loop
          return new BlockLoopRequest(theByteArrayReader);

        case 1842: // Loop blocked message
          return new LoopBlockedMessage(theByteArrayReader);

        case 1841: // Unblocking Loop
          return new UnBlockLoopRequest(theByteArrayReader);

        case 1843: // Loop unblocked message
          return new LoopUnBlockedMessage(theByteArrayReader);

        case 1054: // Block output
          return new BlockOutputRequest(theByteArrayReader);

        case 1055: //Unblock output
          return new UnBlockOutputRequest(theByteArrayReader);

        case 1850: // Check Loop
          return new CheckLoopRequest(theByteArrayReader);

        case 1038: // device type disabled message
          return new DeviceTypeDisabledMessage(theByteArrayReader);

        case 1039://device type reenabled
          return new DeviceTypeReenabledMessage(theByteArrayReader);

        // Ids 1042 and 1043 are the numbers compared by IsGlobalDeviceTypeDisabledMessage and
        // IsGlobalDeviceTypeEnabledMessage.
        case 1042: // global device type disabled
          return new GlobalDeviceTypeDisabledMessage(theByteArrayReader);

        case 1043://global device type reenabled
          return new GlobalDeviceTypeReenabledMessage(theByteArrayReader);

        case 1040:   // local device type disabled
          return new LocalDeviceTypeDisabledMessage(theByteArrayReader);

        case 1041:  // local device type reenabled
          return new LocalDeviceTypeReenabledMessage(theByteArrayReader);

        case 1092: // login request
          return new LoginCommand(theByteArrayReader);

        case 1094: // logout request
          return new LogoutCommand(theByteArrayReader);

        case 1201://main door closed
          return new MainDoorClosedMessage(theByteArrayReader);

        case 1200://main door open
          return new MainDoorOpenMessage(theByteArrayReader);

        case 10909://disp door closed
          return new DisplayUnitDoorClosedMessage(theByteArrayReader);

        case 10908://disp door open
          return new DisplayUnitDoorOpenMessage(theByteArrayReader);

        case 1214: // prepareSSDDownloadRequest
          return new PrepareSSDDownloadRequest(theByteArrayReader);

        case 1222: // prepareSSDUploadRequest
          return new PrepareSSDUploadRequest(theByteArrayReader);

        // Ids 3307, 3308 and 255 all build the generic DataMessage, the same type as the default
        // branch, so callers cannot tell them apart by type and must read ExtendedId when the
        // difference matters.
        case 3307: // XTAC Data Acknowledge
          return new DataMessage(theByteArrayReader);

        case 3308: // XTAC Data Request
          return new DataMessage(theByteArrayReader);

        case 1015: // Set Time
          return new SetTimeCommandMessage(theByteArrayReader);

        case 1218:
          return new ShutDownRequest(theByteArrayReader);

        case 1090: // sign on message
          return new SignOnCommand(theByteArrayReader);

        case 1060: // Something blocked by TC
          return new SomethingBlockedByTimeChannelMessage(theByteArrayReader);

        case 1061: // something unblocked by TC
          return new SomethingUnBlockedByTimeChannelMessage(theByteArrayReader);

        // The system information request and reply and their older forms use four adjacent ids,
        // with the reply one below the request in each pair: 7202/7203 and 7208/7209.
        case 7203:
          return new SystemInformationRequest(theByteArrayReader);

        case 7202:
          return new SystemInformationReply(theByteArrayReader);

        case 7209: // Old System Information Command
          return new OldSystemInformationRequest(theByteArrayReader);

        case 7208: // Old System Information Command
          return new OldSystemInformationReply(theByteArrayReader);

        case 1204: // Time Channel Activated
          return new TimeChannelActivated(theByteArrayReader);

        case 1205: // Time Channel DeActivated
          return new TimeChannelDeActivated(theByteArrayReader);

        case 1020: // Activate Test Mode 
          return new ActivateTestModeRequest(theByteArrayReader);

        case 1021: // DeActivate Test Mode
          return new DeActivateTestModeRequest(theByteArrayReader);

        case 1022: // Test mode activated
          return new TestModeActivatedMessage(theByteArrayReader);

        case 1023: // test mode deactivated
          return new TestModeDeActivatedMessage(theByteArrayReader);

        // Another id decoded as a plain DataMessage, indistinguishable by type from the unknown-id
        // fallback.
        case 255: // Device Profile Upload
          return new DataMessage(theByteArrayReader);

        case 1037: // Active second output for device type	
          return new ActivateOutputDeviceTypeRequest(theByteArrayReader);

        case 1027:// Activate LED test
          return new ActivateLEDTestRequest(theByteArrayReader);

        case 1028:// Deactivate LED test
          return new DeActivateLEDTestRequest(theByteArrayReader);

        case 1101:// Port Info
          return new PortInformationReply(theByteArrayReader);

        // Ids 1902 and 1903 go through hooks whose base versions build DirtySensorActivateMessage
        // and DirtySensorDeActivateMessage. IsServiceSignalActivatedMessage and
        // IsServiceSignalDeactivatedMessage test for those same types, so overriding a hook
        // without its matching test changes what those tests report.
        case 1902:
          return this.CreateDirtySensorActivateMessage(theByteArrayReader);

        case 1903:
          return this.CreateDirtySensorDeActivateMessage(theByteArrayReader);

        case 1904:
          return new ResetSensorWeekAverageRequest(theByteArrayReader);

        case 1905:
          return new ResetSensorWeekAverageWithZoneAddressRequest(theByteArrayReader);

        case 1921:
          return new ClearWeeklyAverageReplyEvent(theByteArrayReader);

        case 1920:
          return new ResetAlarmCounterRequest(theByteArrayReader);

        // Id 2103 goes through CreateSensorInformationReply; IsMatchingSensorInformationReply and
        // GetSensorReplyData only recognise SensorInformationReply, and both are virtual so they
        // can follow an overridden hook.
        case 2103:
          return this.CreateSensorInformationReply(theByteArrayReader);

        case 3000:// Interlocking Input activated
          return new InterlockingInputActivatedMessage(theByteArrayReader);

        case 3002:// Interlocking Input DeActivated
          return new InterlockingInputDeActivatedMessage(theByteArrayReader);

        case 3001:// Interlocking Output Activated
          return new InterlockingOutputActivatedMessage(theByteArrayReader);

        case 3003://Interlocking Output DeActivated
          return new InterlockingOutputDeActivatedMessage(theByteArrayReader);

        case 3024:// Activate Interlocking Output
          return new ActivateInterlockingOutputRequest(theByteArrayReader);

        case 3025:// Reset Interlocking Output
          return new ResetInterlockingOutputRequest(theByteArrayReader);

        case 3020:// Block Interlocking Output
          return new BlockInterlockingOutputRequest(theByteArrayReader);

        case 3021:// UnBlock Interlocking Output
          return new UnBlockInterlockingOutputRequest(theByteArrayReader);

        case 3022:// Interlocking Output Blocked
          return new InterlockingOutputBlockedMessage(theByteArrayReader);

        case 3023:// Interlocking Output UnBlocked
          return new InterlockingOutputUnBlockedMessage(theByteArrayReader);

        case 1056:// Output Disalbed
          return new OutputDisabledMessage(theByteArrayReader);

        case 1057:// Output Enalbed
          return new OutputReenabledMessage(theByteArrayReader);

        case 1050: // Block Delay Time
          return new BlockDelayTimeRequest(theByteArrayReader);

        case 1051:// UnBlock Delay Time
          return new UnBlockDelayTimeRequest(theByteArrayReader);

        case 1048:// Delay Time Blocked
          return new DelayTimeBlockedMessage(theByteArrayReader);

        case 1049:// Delay Time UnBlocked
          return new DelayTimeUnBlockedMessage(theByteArrayReader);

        case 1188:// inhibit output disablement activate
          return new InhibitOutputDisablementActivateRequest(theByteArrayReader);

        case 1189:// inhibit output disablement deactivate
          return new InhibitOutputDisablementDeActivateRequest(theByteArrayReader);

        case 1190:// calibration outputs
          return new CalibrationOutputsRequest(theByteArrayReader);

        case 1160:// calibration outputs feedback
          return new OutputsCalibratedFeedbackEvent(theByteArrayReader);

        case 1161: // calibration outputs event
          return new OutputsCalibratedEvent(theByteArrayReader);

        case 1163: // test alarm devices feedback
          return new TestAlarmDevicesFeedbackEvent(theByteArrayReader);

        // The test alarm devices events use ids in the 109xx range, apart from the 1163 feedback
        // event above.
        case 10915: // test alarm devices activated
          return new TestAlarmDevicesActivatedEvent(theByteArrayReader);

        case 10916: // test alarm devices deactivated
          return new TestAlarmDevicesDeActivatedEvent(theByteArrayReader);

        case 10917: // test alarm devices singleCU activated
          return new TestAlarmDevicesSingleCUActivatedEvent(theByteArrayReader);

        case 10918: // test alarm devices singleCU deactivated
          return new TestAlarmDevicesSingleCUDeActivatedEvent(theByteArrayReader);

        case 1810:// change authorization code
          return new ChangeAuthorizationCodeRequest(theByteArrayReader);

        case 7204: // Get Serial Number Request
          return new GetSerialNumberRequest(theByteArrayReader);

        case 7205: // Get Serial Number Reply
          return new GetSerialNumberReplyMessage(theByteArrayReader);

        case 7206: // Update Max No of Loop units Request
          return new UpdateMaxNoOfLoopUnitsRequest(theByteArrayReader);

        case 7207: // Update Max No of Loop units Reply
          return new UpdateMaxNoOfLoopUnitsReplyMessage(theByteArrayReader);


        case 1191: // Set Service Level
          return new SetServiceLevelRequest(theByteArrayReader);

        case 1162:// Sensitive Fault Detection Feedback event
          return new SensitiveFaultDetectionFeedbackEvent(theByteArrayReader);

        case 1202:// Sensitive Fault Detection activated
          return new SensitiveFaultDetectionActivatedEvent(theByteArrayReader);

        case 1203:// Sensitive Fault Detection deactivated
          return new SensitiveFaultDetectionDeActivatedEvent(theByteArrayReader);

        case 1806: // Set service mode for COM loop request
          return new SetServiceModeForCOMLoopRequest(theByteArrayReader);

        case 1807: // COM Loop In Service mode message
          return new COMLoopInServiceModeMessage(theByteArrayReader);

        // The RS485 unit SSD transfer uses the consecutive block 3300 to 3306, mirroring the
        // control-unit SSD transfer cases earlier in the switch.
        case 3300:// prepareRS485UnitSSDDownloadRequest
          return new PrepareRS485UnitSSDDownloadRequest(theByteArrayReader);

        case 3301:// RS485UnitReadyForDownloadReply
          return new RS485UnitReadyForDownloadReply(theByteArrayReader);

        case 3302:// RS485UnitSSDData
          return new RS485UnitSSDDataMessage(theByteArrayReader);

        case 3303:// RS485UnitSSDPackedData
          return new RS485UnitSSDPackedDataMessage(theByteArrayReader);

        case 3304:// EndRS485UnitSSDDataRequest
          return new EndRS485UnitSSDDataRequest(theByteArrayReader);

        case 3305:// EndRS485UnitSSDDataReply
          return new EndRS485UnitSSDDataReply(theByteArrayReader);

        case 3306:// prepareRS485UnitSSDUploadRequest
          return new PrepareRS485UnitSSDUploadRequest(theByteArrayReader);

        case 3310:// DisplayUnitInformationRequest
          return new DisplayUnitInformationRequest(theByteArrayReader);

        case 3311:// DisplayUnitInformationReply
          return new DisplayUnitInformationReply(theByteArrayReader);

        case 1860:
          return new CheckRS485LineRequest(theByteArrayReader);

        case 1861:
          return new CheckRS485LineReply(theByteArrayReader);

        case 1870:
          return new BlockExpansionBoardZoneLineInputRequest(theByteArrayReader);

        case 1871:
          return new UnBlockExpansionBoardZoneLineInputRequest(theByteArrayReader);

        case 1872:
          return new ExpansionBoardZoneLineInputBlockedMessage(theByteArrayReader);

        case 1873:
          return new ExpansionBoardZoneLineInputUnBlockedMessage(theByteArrayReader);

        case 1812:
          return new ResetUserPasswordsRequest(theByteArrayReader);

        case 1831:
          return new PutDUInAddressSettingModeCommandEvent(theByteArrayReader);

        case 1919:
          return new DUAddressSettingReplyEvent(theByteArrayReader);

        case 1168: // Evacuation Key On Event
          return new EvacuateKeyOnEvent(theByteArrayReader);

        case 1169: // Evacuation Key Off Event
          return new EvacuateKeyOffEvent(theByteArrayReader);

        case 2200: // Technical warning ON
          return new TechnicalWarningActivateEvent(theByteArrayReader);

        case 2201: // Technical warning OFF
          return new TechnicalWarningDeActivateEvent(theByteArrayReader);

        // Ids 20000 and 20001 are the highest explicit cases here and build free-text events from
        // the reader.
        case 20000:
          return new FreeTextEvent(theByteArrayReader);

        case 20001:
          return new FreeTextRequestEvent(theByteArrayReader);

        case 1930:
          return new FanControlKeyPressedEvent(theByteArrayReader);

        case 1931:
          return new FanControlLedEvent(theByteArrayReader);

        case 1811:
          return new UserLoggedInCommandEvent(theByteArrayReader);
          
        case 2301:
          return new PingReply(theByteArrayReader);
          
        // The base hook returns null, so a frame with id 10919 yields null from this method just
        // like a parse failure but without any trace line; only a subclass override turns it into
        // a real message.
        case 10919://LocalDistributedPoolChangedEvent
          return this.CreateLocalDistributedPoolChangedEvent(theByteArrayReader);

        // Id 1915 builds a type from the V2_5 namespace directly in the base switch.
        case 1915://GetLoopCurrentReply
          return new G3.Messages.V2_5.GetLoopCurrentReply(theByteArrayReader);

        // Any id with no case, for example 1234, becomes a DataMessage rather than null, so an
        // unrecognised message never looks like a parse failure.
        default:
          return new DataMessage(theByteArrayReader);
     }
   }
   catch (Exception Ex)
   {
     // Traces the exception and the full raw frame before giving up; the caller only receives
     // null, so the trace output is the only record of which bytes failed to parse.
     DebugException(MessageData, Ex);
     return null;
   }
 }
   
 /// <summary>
 /// Base hook for id 1903. Overrides may return a different IMessage; whatever they return is
 /// passed straight back from CreateMessageNoCheck.
 /// </summary>
 virtual protected IMessage CreateDirtySensorDeActivateMessage(ByteArrayReader theByteArrayReader)
 {
    return new DirtySensorDeActivateMessage(theByteArrayReader);
 }

 /// <summary>
 /// Base hook for id 1902, used the same way as the deactivate hook above.
 /// </summary>
 virtual protected IMessage CreateDirtySensorActivateMessage(ByteArrayReader theByteArrayReader)
 {
   return new DirtySensorActivateMessage(theByteArrayReader);
 }

 /// <summary>
 /// Receives the fault state already chosen by the switch from the id, so an override only decides
 /// the concrete type and must pass state through.
 /// </summary>
 virtual protected IMessage CreateMonitoredOutputLoopUnitFaultMessage(ByteArrayReader theByteArrayReader, FaultState state)
 {
   return new MonitoredOutputLoopUnitFaultMessage(theByteArrayReader, state);
 }

 /// <summary>
 /// Same pattern as the monitored-output hook: the switch fixes the state for 1580, 1581 or 1582
 /// and the override picks the class.
 /// </summary>
 virtual protected IMessage CreateExpansionBoardInputFaultMessage(ByteArrayReader theByteArrayReader, FaultState state)
 {
   return new ExpansionBoardInputFaultMessage(theByteArrayReader, state); 
 }

 /// <summary>
 /// Any value an override returns, null included, goes straight back to the caller of
 /// CreateMessageNoCheck, where a null cannot be told apart from a failed parse.
 /// </summary>
 virtual protected IMessage CreateLocalDistributedPoolChangedEvent(ByteArrayReader theByteArrayReader)
 {
   return null;  //not available in EBL512GOLD
 }

 /// <summary>
 /// Base hook for id 2103; callers that later use GetSensorReplyData rely on the result being a
 /// SensorInformationReply unless that getter is overridden as well.
 /// </summary>
 virtual protected IMessage CreateSensorInformationReply(ByteArrayReader theByteArrayReader)
 {
   return new SensorInformationReply(theByteArrayReader);
 }

 /// <summary>
 /// Writes the exception message, its stack trace, then every frame byte as two upper-case hex
 /// digits with no separator, and finally one newline; bytes 0x05, 0xA1, 0x3C print as 05A13C.
 /// Protected so subclasses can report failures in the same format.
 /// </summary>
 protected void DebugException(byte[] MessageData, Exception Ex)
 {
    Trace.WriteLine(Ex.Message);
    Trace.WriteLine(Ex.StackTrace);
    // Walks the whole array, not just the length declared in byte 0, so the trace shows exactly
    // the buffer that was passed in.
    for (int i = 0; i < MessageData.Length; i++)
    {
      Trace.Write(String.Format("{0:X2}", MessageData[i]));
    }
    Trace.WriteLine("");         
 }

 /// <summary>
 /// Gives the reader its own copy of the frame, so constructors that consume or keep the buffer
 /// cannot observe later changes the caller makes to its array.
 /// </summary>
 protected ByteArrayReader CreateByteArrayReaderFromMessageData(byte[] MessageData)
 {
   byte[] theCopyOfMessageData = new byte[MessageData.Length];
   MessageData.CopyTo(theCopyOfMessageData, 0);
   return new ByteArrayReader(theCopyOfMessageData);
 }

 /// <summary>
 /// Validates a frame before parsing it: length byte first, then checksum, then
 /// CreateMessageNoCheck. Each failed check returns a distinct message object instead of null, so
 /// callers can tell a poll, a length problem and a checksum problem apart by type.
 /// </summary>
 public virtual IMessage CreateMessage(byte[] MessageData)
 {
   // Only the low seven bits count as the length, so a first byte of 0x85 gives 5; the top bit is
   // ignored here and the result always lies between 0 and 127. An empty array throws at this
   // index, since this method has no try.
   byte LongCommandInformationLength = (byte)(MessageData[0] & 0x7f);

   // if it is a Poll message, return it
   if (LongCommandInformationLength == 0)
   {
     // A zero length means a poll and returns before any checksum work, so a poll frame needs
     // nothing beyond its first byte.
     return new Poll();
   }

   // if odd length command information return CommanInformationByteFaultMessage
   if ((LongCommandInformationLength % 2) == 0)
   {
     // Nonzero lengths with the low bit clear stop here; only lengths with the low bit set, such
     // as 5, go on to the checksum check.
     return new OddLengthMessage();
   }

   // calculate and check CRC

   ushort CRC16 = Tools.CRC16(MessageData, 0, LongCommandInformationLength + 3);
   // Tools.CRC16 receives start 0 and length + 3, and the stored value is read in host byte order
   // from the two bytes at offset length + 3. For length 5 the stored checksum sits in bytes 8 and
   // 9, so the array must hold at least 10 bytes; a shorter array makes BitConverter throw out of
   // this method.
   ushort CRCFromMessage = BitConverter.ToUInt16(MessageData, (LongCommandInformationLength + 3));
   if (CRC16 != CRCFromMessage)
   {
     // A mismatch yields a CRC16FaultMessage carrying the frame and both values, and
     // ShouldPollImmediatelyAfterMessage answers false for that type.
     return new CRC16FaultMessage(MessageData, CRC16, CRCFromMessage);
   }

   // Only frames that passed both checks are parsed, and the parser can still return null if a
   // constructor throws or a hook returns null.
   return this.CreateMessageNoCheck(MessageData);
 }

 /// <summary>
 /// Everything except Poll counts as real, including the fault messages CreateMessage returns and
 /// even a null reference, because null is Poll evaluates to false.
 /// </summary>
 public bool IsRealMessage(IMessage M)
 {
   return (!(M is Poll));
 }

 /// <summary>
 /// The Is* tests use the is operator, so each one answers false for null and true for the named
 /// type or any subclass of it.
 /// </summary>
 public bool IsWhoAreYouReply(IMessage M)
 {
   return (M is WhoAreYouReply );
 }

 public bool IsSignOnReply(IMessage M)
 {
   return (M is SignOnReply);
 }

 public bool IsLoginReply(IMessage M)
 {
   return (M is LoginReply);
 }

 public bool IsLogoutReply(IMessage M)
 {
   return (M is LogoutReply);
 }

 public bool IsSystemInformationReply(IMessage M)
 {
   return (M is SystemInformationReply);
 }

 public bool IsEBLWinDataReply(IMessage M)
 {
   // Tests for a type from the V2_4 namespace, the same type family as the request built by
   // CreateEBLWinDataRequest.
   return (M is G3.Messages.V2_4.GetEBLWinDataReply);
 }


 /// <summary>
 /// Reads the control unit from any ControlUnitMessage; any other type, and null, throws
 /// InvalidCastException with a fixed text rather than returning a default value.
 /// </summary>
 public byte GetControlUnitParameter(IMessage M)
 {
   if (M is ControlUnitMessage)
   {
     return ((ControlUnitMessage)M).ControlUnit;
   }
   else
   {
     throw (new System.InvalidCastException("Parameter M is not a control unit message."));
   }
 }

 /// <summary>
 /// Returns false for checksum faults, communication faults and polls, and true for every other
 /// message, including a null reference.
 /// </summary>
 public bool ShouldPollImmediatelyAfterMessage(IMessage M)
 {
   return ((!(M is CRC16FaultMessage)) &&
     (!(M is CommunicationFault)) &&
     (!(M is Poll)));
 }

 public IMessage CreatePollMessage()
 {
   return (new Poll());
 }

 /// <summary>
 /// Builds a NoReplyMessage, which ShouldPollImmediatelyAfterMessage answers true for because it is
 /// none of the three excluded types.
 /// </summary>
 public IMessage CreateNoReplyMessage()
 {
   return (new NoReplyMessage());
 }

 public IMessage CreateCommunicationFaultMessage()
 {
   return (new CommunicationFault());
 }

 public IMessage CreateWhoAreYouRequest()
 {
   return (new WhoAreYouRequest());
 }

 /// <summary>
 /// The outgoing sign-on, login and logout commands use constructors taking the control unit,
 /// unlike the reader constructors the parser uses for the same types.
 /// </summary>
 public IMessage CreateSignOnRequest(byte CU)
 {
   return (new SignOnCommand(CU));
 }

 public IMessage CreateLoginRequest(byte CU, uint Pwd)
 {
   return (new LoginCommand(CU, Pwd));
 }

 public IMessage CreateLogoutRequest(byte CU)
 {
   return (new LogoutCommand(CU));
 }

 public IMessage CreateSystemInformationRequest(byte CU)
 {
   return (new SystemInformationRequest(CU));
 }

 public IMessage CreateEBLWinDataRequest(int cu)
 {
   // The int control unit is cast to byte with no range check, so in an unchecked context 300
   // becomes 44.
   return (new G3.Messages.V2_4.GetEBLWinDataRequest((byte)cu));
 }

 public IMessage CreatePingRequest()
 {
   return (new PingRequest());
 }

 public bool IsPingReply(IMessage M)
 {
   return (M is PingReply);
 }

 public IMessage CreateFireAlarmMessage(ushort Zone, byte Address)
 {
   // Uses the parameterless constructor plus an object initializer, so only Zone and Address are
   // set explicitly; any other fields keep whatever defaults that constructor gives them.
   return (new AlarmPointFireMessage{ Zone = Zone,Address = Address});
 }

 public IMessage CreateFireAlarmMessage(byte Building, byte PBSM, byte Floor, ushort Region, ushort Number)
 {
   throw new NotImplementedException();
 }

 /// <summary>
 /// The untimed form passes UseTimedReenable false with hour and minute 0, so it builds the same
 /// request type as the timed overload below.
 /// </summary>
 public virtual IMessage CreateDisableAlarmPointRequest(ushort Zone, byte Address)
 {
   return (new BlockAlarmPointRequest(Zone, Address, false, 0, 0));
 }

 public virtual IMessage CreateDisableAlarmPointRequest(ushort Zone, byte Address, bool UseTimedReenable, byte Hour, byte Minute)
 {
   return (new BlockAlarmPointRequest(Zone, Address, UseTimedReenable, Hour, Minute));
 }

 public virtual IMessage CreateDisableAlarmPointRequestSmokeOnly(ushort Zone, byte Address)
 {
   throw new NotImplementedException();
 }

 public virtual IMessage CreateDisableAlarmPointRequestSmokeOnly(ushort Zone, byte Address, bool UseTimedReenable, byte Hour, byte Minute)
 {
   throw new NotImplementedException();
 }

 /// <summary>
 /// Zone blocking follows the same pattern: the untimed overload passes false, 0 and 0 to the timed
 /// constructor.
 /// </summary>
 public IMessage CreateDisableAlarmZoneRequest(ushort Zone)
 {
   return (new BlockAlarmZoneRequest(Zone, false, 0, 0));
 }

 public IMessage CreateDisableAlarmZoneRequest(ushort Zone, bool UseTimedReenable, byte Hour, byte Minute)
 {
   return (new BlockAlarmZoneRequest(Zone, UseTimedReenable, Hour, Minute));
 }

 public IMessage CreateEnableAlarmPointRequest(ushort Zone, byte Address)
 {
   return (new UnBlockAlarmPointRequest(Zone, Address));
 }

 public IMessage CreateEnableAlarmZoneRequest(ushort Zone)
 {
   return (new UnBlockAlarmZoneRequest(Zone));
 }

 public virtual IMessage CreateEnableAlarmPointRequestSmokeOnly(ushort Zone, byte Address)
 {
   throw new NotImplementedException();
 }

 public virtual IMessage CreateEnableAlarmPointRequestSmokeOnly(ushort Zone, byte Address, bool UseTimedReenable, byte Hour, byte Minute)
 {
   throw new NotImplementedException();
 }

 public IMessage CreatePrepareCheckLoopRequest(byte CU, byte L)
 {
   throw new NotImplementedException();
 }

 public IMessage CreateCheckLoopRequest(byte CU, byte L, Types.CheckLoopUnitsData Data)
 {
   throw new NotImplementedException();
 }

 /// <summary>
 /// Virtual so a subclass that parses loop blocking into another type can change the test; the
 /// getters below still cast to LoopBlockedMessage.
 /// </summary>
 public virtual bool IsLoopBlockedMessage(IMessage M)
 {
   return (M is LoopBlockedMessage);
 }

 public virtual bool IsLoopUnBlockedMessage(IMessage M)
 {
   return (M is LoopUnBlockedMessage);
 }

 /// <summary>
 /// Direct cast: a message of another type throws InvalidCastException and null throws
 /// NullReferenceException, so callers should check IsLoopBlockedMessage first.
 /// </summary>
 public byte GetControlUnitFromLoopBlockedMessage(IMessage M)
 {
   return ((LoopBlockedMessage)M).ControlUnit;
 }

 public byte GetLoopFromLoopBlockedMessage(IMessage M)
 {
   return ((LoopBlockedMessage)M).Loop;
 }

 public bool IsCheckLoopReply(IMessage M)
 {
   return (M is CheckLoopReply);
 }

 /// <summary>
 /// The CheckLoopReply getters all cast directly and share the same precondition: IsCheckLoopReply
 /// must be true for M.
 /// </summary>
 public byte GetControlUnitFromCheckLoopReply(IMessage M)
 {
   return ((CheckLoopReply)M).ControlUnit;
 }

 public byte GetLoopFromCheckLoopReply(IMessage M)
 {
   return ((CheckLoopReply)M).Loop;
 }

 /// <summary>
 /// area is narrowed to ushort and point to byte with no range check; in an unchecked context area
 /// 70000 becomes 4464 and point 300 becomes 44. The three interlocking builders below narrow the
 /// same way.
 /// </summary>
 public IMessage CreateDisableInterlockingOutputRequest(int area, int point)
 {
   return new BlockInterlockingOutputRequest((ushort)area, (byte)point);
 }

 public IMessage CreateEnableInterlockingOutputRequest(int area, int point)
 {
   return new UnBlockInterlockingOutputRequest((ushort)area, (byte)point);
 }

 public IMessage CreateActivateInterlockingOutputRequest(int area, int point)
 {
   return new ActivateInterlockingOutputRequest((ushort)area, (byte)point);
 }

 public IMessage CreateResetInterlockingOutputRequest(int area, int point)
 {
   return new ResetInterlockingOutputRequest((ushort)area, (byte)point);
 }

 /// <summary>
 /// Passes 255 as the control unit, the value IsGlobalDisableEnableDeviceTypeRequest checks for
 /// when classifying a device-type request as global.
 /// </summary>
 public IMessage CreateDisableOutputTypeRequest(Types.eOutputType type)
 {
   return (new DisableDeviceTypeRequest(255, (byte)type));
 }

 /// <summary>
 /// Re-enable counterpart of the global disable above, also with control unit 255.
 /// </summary>
 public IMessage CreateEnableOutputTypeRequest(Types.eOutputType type)
 {
   return (new ReenableDeviceTypeRequest(255, (byte)type));
 }

 /// <summary>
 /// Per-control-unit variant; the int control unit is narrowed to a byte before it is passed on.
 /// </summary>
 public IMessage CreateDisableOutputTypeRequest(int controlunit, Types.eOutputType type)
 {
   return (new DisableDeviceTypeRequest((byte)controlunit, (byte)type));
 }

 public IMessage CreateEnableOutputTypeRequest(int controlunit, Types.eOutputType type)
 {
   return (new ReenableDeviceTypeRequest((byte)controlunit, (byte)type));
 }

 /// <summary>
 /// Two-argument check loop request; the three-argument overload with CheckLoopUnitsData is a
 /// separate member.
 /// </summary>
 public IMessage CreateCheckLoopRequest(byte CU, byte L)
 {
   return (new CheckLoopRequest(CU, L));
 }

 /// <summary>
 /// Virtual so a subclass can build a different loop block request while IsLoopBlockedMessage and
 /// the loop getters stay in step.
 /// </summary>
 public virtual IMessage CreateDisableLoopRequest(byte CU, byte L)
 {
   return (new BlockLoopRequest(CU, L));
 }

 public virtual IMessage CreateEnableLoopRequest(byte CU, byte L)
 {
   return (new UnBlockLoopRequest(CU, L));
 }

 /// <summary>
 /// Each CreateAcknowledge* builds the same type the parser builds for that fault's third id, with
 /// fsAcknowledged cast to a byte as the last argument; this one matches id 1232.
 /// </summary>
 public IMessage CreateAcknowledgeControlUnitFaultMessage(int controlunit, G3.Types.eControlUnitFaultType faultType)
 {
   return new ControlUnitFaultMessage((byte)controlunit, (byte)faultType, (byte)FaultState.fsAcknowledged);
 }

 public IMessage CreateAcknowledgeControlUnitInputFaultMessage(int controlunit, int input)
 {
   // Builds the acknowledged form of the monitored input fault, the type the parser builds for
   // 1602.
   return new MonitoredInputFaultMessage((byte)controlunit, (byte)input, (byte)FaultState.fsAcknowledged);
 }

 public IMessage CreateAcknowledgeRestartFaultMessage(int controlunit, Types.eRestartCause cause, uint address)
 {
   // The restart cause is passed as the enum and the address as a full uint; only the control unit
   // is narrowed to a byte.
   return new RestartFaultMessage((byte)controlunit, cause, address, (byte)FaultState.fsAcknowledged);
 }

 public IMessage CreateAcknowledgeIOMatrixBoardFaultMessage(int controlunit, int loop, int board, Types.eIOMatrixBoardFaultType type)
 {
   return new IOMatrixBoardFaultMessage((byte)controlunit, type, (byte)loop, (byte)board, (byte)FaultState.fsAcknowledged);
 }

 public IMessage CreateAcknowledgeNMASTLoopFaultMessage(int controlunit, int loop, int fromSCI, int toSCI, G3.Types.eLoopFaultType faultType)
 {
   // Fault type comes first here, ahead of the control unit, loop and the two SCI values, each
   // narrowed to a byte.
   return new NMASTLoopFaultMessage(faultType, (byte)controlunit, (byte)loop, (byte)fromSCI, (byte)toSCI, (byte)FaultState.fsAcknowledged);
 }

 public IMessage CreateAcknowledgeExpansionBoardFaultMessage(int controlunit, int board, Types.eNMASTExpansionBoardFaultType faultType, Types.eOutputTypeFlags flags)
 {
   return new NMASTExpansionBoardFaultMessage((byte)controlunit, faultType, flags, (byte)board, (byte)FaultState.fsAcknowledged);
 }

 public IMessage CreateAcknowledgeDisplayUnitFaultMessage(int controlunit, int displayUnit, Types.eDUFaultType faultType)
 {
   return new DUFaultMessage((byte)controlunit, (byte)displayUnit, faultType, (byte)FaultState.fsAcknowledged);
 }

 /// <summary>
 /// The base factory offers no second form of the display unit acknowledgement and returns null;
 /// only an override produces a message.
 /// </summary>
 public virtual IMessage CreateAcknowledgeDisplayUnitFaultMessageV2(int controlunit, int displayUnit, int channel, Types.eDUFaultType faultType)
 {
   return (null);
 }

 public IMessage CreateAcknowledgeSystemCommunicationFaultMessage(int fromcontrolunit, int tocontrolunit, int network)
 {
   // Acknowledges a communication fault between two control units on a network, the type the
   // parser builds for 1340-1342.
   return new SystemCommunicationFaultMessage((byte)fromcontrolunit, (byte)tocontrolunit, (byte)network, (byte)FaultState.fsAcknowledged);
 }     

 public IMessage CreateAcknowledgeExternalFaultMessage(int controlunit, int faultnumber)
 {
   // Passes 0 as the third argument between fault number and state.
   return new ExternalUnicodeFaultMessage((byte)controlunit, (byte)faultnumber, 0, (byte)FaultState.fsAcknowledged);
 }

 public IMessage CreateAcknowledgeKeyCabinetFaultMessage(int controlunit, int keycabinetnumber)
 {
   return new KeyCabinetFaultMessage((byte)controlunit, (byte)keycabinetnumber, (byte)FaultState.fsAcknowledged);
 }

 public IMessage CreateAcknowledgeControlUnitOutputFaultMessage(int controlunit, int output, Types.eOutputType type)
 {
   // Passes the fixed values 4 and 1 as the second and third arguments, ahead of the output number
   // and output type.
   return new MonitoredOutputFaultMessage((byte)controlunit, 4, 1, (byte)output, (byte)type, (byte)FaultState.fsAcknowledged);
 }

 public IMessage CreateAcknowledgeLoopUnitOutputFaultMessage(Types.TechnicalNumber techno, int output, Types.eOutputType outputtype)
 {
    // Takes the loop unit location as a TechnicalNumber rather than separate control unit and loop
    // values.
    return new MonitoredOutputLoopUnitFaultMessage(techno, (byte)output, (byte)outputtype, (byte)FaultState.fsAcknowledged);
 }

 public virtual IMessage CreateAcknowledgeLoopUnitOutputFaultMessage(Types.TechnicalNumber techno, int output, Types.eOutputType outputtype, Types.eLoopUnitOutputFaultType fault)
 {
   return new MonitoredOutputLoopUnitFaultMessage(techno, (byte)output, (byte)outputtype, (byte)FaultState.fsAcknowledged);
 }

 public IMessage CreateAcknowledgeLoopUnitInputFaultMessage(Types.TechnicalNumber techno, int input)
 {
   return new MonitoredInputLoopUnitFaultMessage(techno, (byte)input, (byte)FaultState.fsAcknowledged);
 }

 public virtual IMessage CreateAcknowledgeExpansionBoardInputFaultMessage(int controlunit, int board, int input, int zone, int address, Types.eExpansionBoardInputFaultType faulttype)
 {
    // Zone is narrowed to ushort and every other number to byte, matching the field widths of
    // ExpansionBoardInputFaultMessage's constructor.
    return new ExpansionBoardInputFaultMessage((byte)controlunit, (byte)board, (byte)input, (ushort)zone, (byte)address, (byte)FaultState.fsAcknowledged);
 }

 public IMessage CreateAcknowledgeInterlockingCombinationFaultMessage(int area, int point)
 {
   return new InterlockingCombinationFaultMessage((ushort)area, (byte)point, (byte)FaultState.fsAcknowledged);
 }

 public IMessage CreateAcknowledgeFanControlFaultMessage(Types.TechnicalNumber technicalNumber, int fan)
 {
   // The fan number is first narrowed to byte and then widened to ushort, so only its low eight
   // bits survive; fan 300 (0x12C) becomes 44 (0x2C).
   return new FanControlFaultMessage(technicalNumber, (ushort)((byte)fan), (byte)FaultState.fsAcknowledged);
 }

 public IMessage CreateAcknowledgeControlUnitExternalPWSFaultMessage(int controlunit, int pwsoutput)
 {
   return new ControlUnitExternalPWSFaultMessage((byte)controlunit, (byte)pwsoutput, (byte)FaultState.fsAcknowledged);
 }

 /// <summary>
 /// Same precondition as the loop-blocked getters: M must be a LoopUnBlockedMessage or the cast
 /// throws.
 /// </summary>
 public byte GetControlUnitFromLoopUnBlockedMessage(IMessage M)
 {
   return ((LoopUnBlockedMessage)M).ControlUnit;
 }

 public byte GetLoopFromLoopUnBlockedMessage(IMessage M)
 {
   return ((LoopUnBlockedMessage)M).Loop;
 }

 public byte GetReplySequenceNumberFromCheckLoopReply(IMessage M)
 {
   return ((CheckLoopReply)M).ReplySequenceNumber;
 }

 /// <summary>
 /// Returns the status already decoded by CheckLoopReply as an enum value.
 /// </summary>
 public Types.eCheckLoopReplyStatus GetStatusFromCheckLoopReply(IMessage M)
 {
   return ((CheckLoopReply)M).Status;
 }

 /// <summary>
 /// Returns the reply's Data property as it is, without copying it here.
 /// </summary>
 public byte[] GetDataFromCheckLoopReply(IMessage M)
 {
   return ((CheckLoopReply)M).Data;
 }

 public IMessage CreateDisableGasPointRequest(byte Building, byte PBSM, byte Floor, ushort Region)
 {
   throw new NotImplementedException();
 }

 public IMessage CreateEnableGasPointRequest(byte Building, byte PBSM, byte Floor, ushort Region)
 {
   throw new NotImplementedException();
 }

 /// <summary>
 /// Builds a reset for one alarm point; the overload below also passes a TechnicalNumber to the
 /// constructor.
 /// </summary>
 public IMessage CreateAlarmResetMessage(ushort Zone, byte Address)
 {
   return (new ResetAlarmPointRequest(Zone, Address));
 }

 public IMessage CreateAlarmResetMessage(ushort Zone, byte Address, Types.TechnicalNumber tnr)
 {
   return (new ResetAlarmPointRequest(Zone, Address, tnr));
 }

 public IMessage CreateTestFireAlarmMessage(ushort Zone, byte Address)
 {
   throw new NotImplementedException();
 }

 public IMessage CreateTestFireAlarmMessage(byte Building, byte PBSM, byte Floor, ushort Region, ushort Number)
 {
   throw new NotImplementedException();
 }

 public IMessage CreateActivateTestGasLeakMessage(byte Building, byte PBSM, byte Floor, ushort Region)
 {
   throw new NotImplementedException();
 }

 public IMessage CreateDeActivateTestGasLeakMessage(byte Building, byte PBSM, byte Floor, ushort Region)
 {
   throw new NotImplementedException();
 }

 public IMessage CreateForceActivateOutputRequest(byte ControlUnit, byte Card, byte Address, byte Output, byte DeviceType)
 {
   // The output is addressed by control unit, card, address and output number, the same four
   // values the block and unblock builders below use.
   return new ForceActivateOutputRequest(ControlUnit, Card, Address, Output);
 }

 public IMessage CreateResetOutputRequest(byte ControlUnit, byte Card, byte Address, byte Output, byte DeviceType)
 {
   return new ResetOutputRequest(ControlUnit, Card, Address, Output);
 }

 public IMessage CreateEnableOutputRequest(byte ControlUnit, byte Card, byte Address, byte Output)
 {
   return (new UnBlockOutputRequest(ControlUnit, Card, Address, Output));
 }

 public IMessage CreateDisableOutputRequest(byte ControlUnit, byte Card, byte Address, byte Output)
 {
   return (new BlockOutputRequest(ControlUnit, Card, Address, Output));
 }

 public bool IsResetAllAlarmsRequest(IMessage M)
 {
   return (M is ResetAllAlarmsRequest);
 }

 /// <summary>
 /// The one-argument constructor builds a request for the given control unit; the parser uses the
 /// reader constructor for id 1019.
 /// </summary>
 public IMessage CreateRestartControlUnitRequest(byte CU)
 {
   return new RestartControlUnitRequest(CU);
 }

 public IMessage CreatePrepareForDownloadToFlashRequest(Types.eMemoryType theSSDMemory)
 {
   throw new NotImplementedException();
 }

 public IMessage CreatePrepareForDownloadToFlashRequest(byte ControlUnit, Types.eMemoryType theSSDMemory)
 {
   throw new NotImplementedException();
 }

 public bool IsReadyForDownloadToFlashReply(IMessage M)
 {
   throw new NotImplementedException();
 }

 /// <summary>
 /// Closing communication is represented by a QuitRequest object.
 /// </summary>
 public IMessage CreateCloseCommunicationRequest()
 {
   return (new QuitRequest());
 }

 public bool IsDisableDeviceTypeRequest(IMessage M)
 {
   return (M is DisableDeviceTypeRequest);
 }

 public bool IsReenableDeviceTypeRequest(IMessage M)
 {
   return (M is ReenableDeviceTypeRequest);
 }

 /// <summary>
 /// Control unit 255 marks a request for all control units, the value the single-argument
 /// CreateDisableOutputTypeRequest and CreateEnableOutputTypeRequest use. Messages of any other
 /// type return false.
 /// </summary>
 public bool IsGlobalDisableEnableDeviceTypeRequest(IMessage M)
 {
   if (this.IsDisableDeviceTypeRequest(M))
   {
     return (((DisableDeviceTypeRequest)M).ControlUnit == 255);
   }
   else
   {
     if (this.IsReenableDeviceTypeRequest(M))
     {
       return (((ReenableDeviceTypeRequest)M).ControlUnit == 255);
     }
   }

   return (false);
 }

 /// <summary>
 /// Complement of the global test for the two device-type request types only; every other type
 /// returns false here too, so the two methods are not exact negations of each other.
 /// </summary>
 public bool IsControlUnitDisableEnableDeviceTypeRequest(IMessage M)
 {
   if (this.IsDisableDeviceTypeRequest(M))
   {
     return (((DisableDeviceTypeRequest)M).ControlUnit != 255);
   }
   else
   {
     if (this.IsReenableDeviceTypeRequest(M))
     {
       return (((ReenableDeviceTypeRequest)M).ControlUnit != 255);
     }
   }

   return (false);
 }

 /// <summary>
 /// Compares the raw ExtendedId rather than the type, so any message carrying 1044 matches,
 /// whatever its class; a null M throws NullReferenceException.
 /// </summary>
 public bool IsGlobalDeviceTypeDisabledFeedbackMessage(IMessage M)
 {
   return (M.ExtendedId == 1044);
 }

 public bool IsGlobalDeviceTypeEnabledFeedbackMessage(IMessage M)
 {
   return (M.ExtendedId == 1045);
 }

 /// <summary>
 /// Same id-based test for 1042, the id the parser maps to GlobalDeviceTypeDisabledMessage.
 /// </summary>
 public bool IsGlobalDeviceTypeDisabledMessage(IMessage M)
 {
   return (M.ExtendedId == 1042);
 }

 public bool IsGlobalDeviceTypeEnabledMessage(IMessage M)
 {
   return (M.ExtendedId == 1043);
 }

 /// <summary>
 /// The success flag is inverted before it reaches the constructor, so fAllSucceeded true passes
 /// false as the third argument.
 /// </summary>
 public IMessage CreateGlobalDeviceTypeDisabledMessage(Types.eOutputType outputtype, uint extendedorigin, bool fAllSucceeded)
 {
   return (new GlobalDeviceTypeDisabledMessage((byte)outputtype, extendedorigin, (!fAllSucceeded)));
 }

 /// <summary>
 /// Same inversion as the disabled message above.
 /// </summary>
 public IMessage CreateGlobalDeviceTypeEnabledMessage(Types.eOutputType outputtype, uint extendedorigin, bool fAllSucceeded)
 {
   return (new GlobalDeviceTypeReenabledMessage((byte)outputtype, extendedorigin, (!fAllSucceeded)));
 }


 public bool IsLicenseKeyMessage(IMessage M)
 {
   return (M is LicenseKeyMessage);
 }

 /// <summary>
 /// Unlike the other getters it uses as instead of a cast, so any other type or null ends in
 /// InvalidOperationException rather than InvalidCastException or NullReferenceException.
 /// </summary>
 public string GetKeyFromLicenseKeyMessage(IMessage M)
 {
   LicenseKeyMessage theKeyMsg = M as LicenseKeyMessage;
   if (theKeyMsg != null)
   {
    return (theKeyMsg.Key);
   }

   throw (new System.InvalidOperationException());
 }

 /// <summary>
 /// Builds the license key message from the string, the counterpart of the reader constructor used
 /// for id 31000.
 /// </summary>
 public IMessage CreateLicenseKeyMessage(string key)
 {
   return (new LicenseKeyMessage(key));
 }

  public IMessage CreateStringMessage(string s)
  {
    return (new StringMessage(s));
  }

  /// <summary>
  /// Decodes the whole array as ASCII, so every byte above 0x7F becomes '?' under the default
  /// replacement fallback, then builds the message through the string overload.
  /// </summary>
  public IMessage CreateStringMessage(byte[] MessageData)
  {
    string s = Encoding.ASCII.GetString(MessageData);
    return (this.CreateStringMessage(s));
  }
   
  public bool IsOutputForcedActiveMessage(IMessage M)
  {
    return (M is OutputForcedActiveMessage);
  }

  public bool IsOutputNormalMessage(IMessage M)
  {
    return (M is OutputNormalMessage);
  }

  public bool IsAlarmPointFireMessage(IMessage M)
  {
    // AlarmPointWithText added for EBLnet2.7 fire message without text is invalid because of language switch
    return ((M is AlarmPointFireMessage) || (M is AlarmPointWithTextFireMessage));
  }

  /// <summary>
  /// The single-type tests from here on all follow the is pattern, answering false for null and
  /// true for subclasses.
  /// </summary>
  public bool IsAlarmPointNormalMessage(IMessage M)
  {
    return (M is AlarmPointNormalMessage);
  }

  public bool IsApplicationStartupMessage(IMessage M)
  {
    return (M is ApplicationStartupMessage);
  }

  public bool IsReConnectStartMessage(IMessage M)
  {
    return (M is ReConnectStartMessage);
  }

  public bool IsReConnectEndMessage(IMessage M)
  {
    return (M is ReConnectEndMessage);
  }

  public bool IsTestModeActivatedMessage(IMessage M)
  {
    return (M is TestModeActivatedMessage);
  }

  public bool IsTestModeDeActivatedMessage(IMessage M)
  {
    return (M is TestModeDeActivatedMessage);
  }

  public bool IsAlarmDevicesKeyOnMessage(IMessage M)
  {
    return (M is AlarmDevicesKeyOnMessage);
  }

  public bool IsAlarmDevicesKeyOffMessage(IMessage M)
  {
    return (M is AlarmDevicesKeyOffMessage);
  }

  public bool IsAlertAnnunciationDisabledMessage(IMessage M)
  {
    return (M is AlertAnnunciationDisabledMessage);
  }
   
  public bool IsAlertAnnunciationEnabledMessage(IMessage M)
  {
    return (M is AlertAnnunciationEnabledMessage);
  }

  public bool IsMainDoorOpenMessage(IMessage M)
  {
    return (M is MainDoorOpenMessage);
  }

  public bool IsMainDoorClosedMessage(IMessage M)
  {
    return (M is MainDoorClosedMessage);
  }


  public bool IsDisplayUnitDoorOpenMessage(IMessage M)
  {
    return (M is DisplayUnitDoorOpenMessage);
  }

  public bool IsDisplayUnitDoorClosedMessage(IMessage M)
  {
    return (M is DisplayUnitDoorClosedMessage);
  }

  public bool IsStatusFlagsMessage(IMessage M)
  {
    return (M is StatusFlagsMessage);
  }

  public bool IsResetAlarmPointRequest(IMessage M)
  {
    return (M is ResetAlarmPointRequest);
  }

  public bool IsEncapsulatedResetRequest(IMessage M)
  {
    return (M is EncapsulatedResetRequest);
  }

  public bool IsRS232StatusMessage(IMessage M)
  {
    return (M is RS232StatusMessage);
  }

  /// <summary>
  /// Passes origin, time, the sync flag and code straight through to a SyncRequested message.
  /// </summary>
  public IMessage CreateSyncRequest(byte origin, DateTime dt, bool isSyncMessage, int code)
  {
     return new SyncRequested(origin, dt, isSyncMessage, code);
  }

  public bool IsControlUnitFaultMessage(IMessage M)
  {
    return (M is ControlUnitFaultMessage);
  }

  /// <summary>
  /// Virtual together with the NMAST loop fault test below, so a subclass can recognise its own
  /// loop fault types.
  /// </summary>
  public virtual bool IsLoopUnitFaultMessage(IMessage M)
  {
    return (M is LoopUnitFaultMessage);
  }

  public virtual bool IsNMASTLoopFaultMessage(IMessage M)
  {
    return (M is NMASTLoopFaultMessage);
  }

  /// <summary>
  /// The base factory recognises no V25 form of this fault and always answers false; a subclass
  /// that parses one overrides this.
  /// </summary>
  public virtual bool IsNMASTLoopFaultMessage_V25(IMessage M)
  {
    return (false);
  }

  public bool IsNMASTExpansionBoardFaultMessage(IMessage M)
  {
    return (M is NMASTExpansionBoardFaultMessage);
  }

  public bool IsDUFaultMessage(IMessage M)
  {
    return (M is DUFaultMessage);
  }

  /// <summary>
  /// Same pattern: always false here until a subclass supplies the V3_0 type.
  /// </summary>
  public virtual bool IsDUFaultMessage_V3_0(IMessage M)
  {
    return (false);
  }

  public bool IsRestartFaultMessage(IMessage M)
  {
    return (M is RestartFaultMessage);
  }

  public bool IsControlUnitExternalPWSFaultMessage(IMessage M)
  {
    return (M is ControlUnitExternalPWSFaultMessage);
  }

  public bool IsSystemCommunicationFaultMessage(IMessage M)
  {
    return (M is SystemCommunicationFaultMessage);
  }

  public bool IsInterlockingCombinationFaultMessage(IMessage M)
  {
    return (M is InterlockingCombinationFaultMessage);
  }

  public bool IsIOMatrixBoardFaultMessage(IMessage M)
  {
    return (M is IOMatrixBoardFaultMessage);
  }

  public bool IsFanControlFaultMessage(IMessage M)
  {
    return (M is FanControlFaultMessage);
  }

  public bool IsMonitoredInputFaultMessage(IMessage M)
  {
    return (M is MonitoredInputFaultMessage);
  }

  public bool IsMonitoredOutputFaultMessage(IMessage M)
  {
    return (M is MonitoredOutputFaultMessage);
  }

  /// <summary>
  /// Virtual because the matching parse path goes through
  /// CreateMonitoredOutputLoopUnitFaultMessage, which a subclass may also override.
  /// </summary>
  public virtual bool IsMonitoredOutputLoopUnitFaultMessage(IMessage M)
  {
     return (M is MonitoredOutputLoopUnitFaultMessage);
  }

  public bool IsMonitoredInputLoopUnitFaultMessage(IMessage M)
  {
     return (M is MonitoredInputLoopUnitFaultMessage);
  }

  public bool IsKeyCabinetFaultMessage(IMessage M)
  {
     return (M is KeyCabinetFaultMessage);
  }

  public bool IsExternalFaultMessage(IMessage M)
  {
     return (M is ExternalFaultMessage);
  }

  /// <summary>
  /// Virtual for the same reason as the loop-unit output test: ids 1580-1582 go through an
  /// overridable hook.
  /// </summary>
  public virtual bool IsExpansionBoardInputFaultMessage(IMessage M)
  {
    return (M is ExpansionBoardInputFaultMessage);
  }

  public bool IsExpansionBoardOutputFaultMessage(IMessage M)
  {
    return (M is ExpansionBoardOutputFaultMessage);
  }

  public bool IsExternalUnicodeFaultMessage(IMessage M)
  {
    return (M is ExternalUnicodeFaultMessage);
  }

  public bool IsInterlockingOutputBlockedMessage(IMessage M)
  {
    return (M is InterlockingOutputBlockedMessage);
  }

  public bool IsInterlockingOutputUnBlockedMessage(IMessage M)
  {
    return (M is InterlockingOutputUnBlockedMessage);
  }

  public bool IsDeviceTypeDisabledMessage(IMessage M)
  {
    return (M is DeviceTypeDisabledMessage);
  }

  public bool IsDeviceTypeReenabledMessage(IMessage M)
  {
    return (M is DeviceTypeReenabledMessage);
  }

  /// <summary>
  /// The alarm point blocked and unblocked tests, with and without time channel, are virtual so
  /// subclasses can also recognise other forms of these messages.
  /// </summary>
  public virtual bool IsAlarmPointBlockedMessage(IMessage M)
  {
     return (M is AlarmPointBlockedMessage);
  }

  public virtual bool IsAlarmPointUnBlockedMessage(IMessage M)
  {
     return (M is AlarmPointUnBlockedMessage);
  }

  public bool IsAlarmZoneBlockedMessage(IMessage M)
  {
     return (M is AlarmZoneBlocked);
  }

  public bool IsAlarmZoneUnBlockedMessage(IMessage M)
  {
    return (M is AlarmZoneUnBlocked);
  }

  public virtual bool IsAlarmPointBlockedByTCMessage(IMessage M)
  {
    return (M is AlarmPointBlockedByTCMessage);
  }

  public virtual bool IsAlarmPointUnBlockedByTCMessage(IMessage M)
  {
    return (M is AlarmPointUnBlockedByTCMessage);
  }

  public bool IsOutputDisabledMessage(IMessage M)
  {
    return (M is OutputDisabledMessage);
  }

  public bool IsOutputReenabledMessage(IMessage M)
  {
    return (M is OutputReenabledMessage);
  }

  public bool IsInterlockingInputActivatedMessage(IMessage M)
  {
    return (M is InterlockingInputActivatedMessage);
  }

  public bool IsInterlockingInputDeActivatedMessage(IMessage M)
  {
     return (M is InterlockingInputDeActivatedMessage);
  }

  public bool IsInterlockingOutputActivatedMessage(IMessage M)
  {
     return (M is InterlockingOutputActivatedMessage);
  }

  public bool IsInterlockingOutputDeActivatedMessage(IMessage M)
  {
     return (M is InterlockingOutputDeActivatedMessage);
  }

  public bool IsExpansionBoardZoneLineInputBlockedMessage(IMessage M)
  {
    return (M is ExpansionBoardZoneLineInputBlockedMessage);
  }

  public bool IsExpansionBoardZoneLineInputUnBlockedMessage(IMessage M)
  {
    return (M is ExpansionBoardZoneLineInputUnBlockedMessage);
  }

  public bool IsLoopUnitInputDisconnectedMessage(IMessage M)
  {
    return (M is LoopUnitInputDisconnectedMessage);
  }

  public bool IsLoopUnitInputReconnectedMessage(IMessage M)
  {
    return (M is LoopUnitInputReconnectedMessage);
  }

  public bool IsAlertAnnunciationAcknowledgeMessage(IMessage M)
  {
    return (M is AlertAnnunciationAcknowledgeMessage);
  }

  /// <summary>
  /// A service signal is recognised by the dirty sensor type built for id 1902; overriding the
  /// activate hook calls for overriding this test too.
  /// </summary>
  public virtual bool IsServiceSignalActivatedMessage(IMessage M)
  {
    return (M is DirtySensorActivateMessage);
  }

  /// <summary>
  /// Counterpart for the deactivation type built for id 1903.
  /// </summary>
  public virtual bool IsServiceSignalDeactivatedMessage(IMessage M)
  {
    return (M is DirtySensorDeActivateMessage);
  }

  public IMessage CreateDisableExpansionBoardZoneLineInputRequest(int controlunit, int board, int input)
  {
    return (new BlockExpansionBoardZoneLineInputRequest((byte)controlunit, (byte)board, (byte)input));
  }

  /// <summary>
  /// The EBL512 variants of zone-line disable and enable always throw NotSupportedException in this
  /// factory; only the non-EBL512 builders next to them produce requests.
  /// </summary>
  public IMessage CreateDisableEBL512ExpansionBoardZoneLineInputRequest(int controlunit, int board, int input)
  {
    throw new NotSupportedException("Not supported (only for EBLnet 2.7.X)");
  }

  /// <summary>
  /// A loop unit zone-line input is disabled by a disconnect request addressed by TechnicalNumber
  /// plus an input number narrowed to byte.
  /// </summary>
  public IMessage CreateDisableLoopUnitZoneLineInputRequest(Types.TechnicalNumber tn, int input)
  {
    return (new DisconnectLoopUnitInputRequest(tn, (byte)input));
  }

  public IMessage CreateDisableEBL512LoopUnitZoneLineInputRequest(Types.TechnicalNumber tn, int input)
  {
    throw new NotSupportedException("Not supported (only for EBLnet 2.7.X)");
  }

  public IMessage CreateEnableExpansionBoardZoneLineInputRequest(int controlunit, int board, int input)
  {
    return (new UnBlockExpansionBoardZoneLineInputRequest((byte)controlunit, (byte)board, (byte)input));
  }

  public IMessage CreateEnableEBL512ExpansionBoardZoneLineInputRequest(int controlunit, int board, int input)
  {
    throw new NotSupportedException("Not supported (only for EBLnet 2.7.X)");
  }

  /// <summary>
  /// Enabling maps to a reconnect request, the counterpart of the disconnect built above.
  /// </summary>
  public IMessage CreateEnableLoopUnitZoneLineInputRequest(Types.TechnicalNumber tn, int input)
  {
    return (new ReconnectLoopUnitInputRequest(tn, (byte)input));
  }

  public IMessage CreateEnableEBL512LoopUnitZoneLineInputRequest(Types.TechnicalNumber tn, int input)
  {
    throw new NotSupportedException("Not supported (only for EBLnet 2.7.X)");
  }

  /// <summary>
  /// Both alert annunciation requests are built with parameterless constructors and carry no
  /// addressing arguments.
  /// </summary>
  public IMessage CreateDisableAlertAnnunciationRequest()
  {
    return (new DisableAlertAnnunciationRequest());
  }

  public IMessage CreateEnableAlertAnnunciationRequest()
  {
    return (new EnableAlertAnnunciationRequest());
  }

  public bool IsTwoAlarmPointsLoopUnitFaultMessage(IMessage M)
  {
    return (M is TwoAlarmPointsLoopUnitFaultMessage);
  }

  public IMessage CreateAcknowledgeTwoAlarmPointsLoopUnitFault(G3.Types.eTwoAlarmPointsLoopUnitFaultType faulttype, Types.TechnicalNumber tn, int zone1, int address1, int zone2, int address2)
  {
    // The two alarm points are passed as zone and address pairs, each zone narrowed to ushort and
    // each address to byte.
    return new TwoAlarmPointsLoopUnitFaultMessage(tn, faulttype, (ushort)zone1, (byte)address1, (ushort)zone2, (byte)address2, (byte)FaultState.fsAcknowledged);
  }

  public IMessage CreateAcknowledgeExpansionBoardOutputFaultMessage(int controlunit, int board, int output, Types.eOutputTypeFlags outputtypeflags)
  {
    // The output type flags enum is cast to a byte before being passed on.
    return new ExpansionBoardOutputFaultMessage((byte)controlunit, (byte)board, (byte)output, (byte)outputtypeflags, (byte)FaultState.fsAcknowledged);
  }

  public IMessage CreateAcknowledgeLoopUnitFault(G3.Types.eLoopUnitFaultType faulttype, Types.TechnicalNumber tn, Types.eOutputTypeFlags flags, int zone1, int address1)
  {
    // Note the constructor order: technical number, zone, address, flags, fault type and then the
    // acknowledged state.
    return new LoopUnitFaultMessage(tn, (ushort)zone1, (byte)address1, flags, faulttype, (byte)FaultState.fsAcknowledged);
  }

  public IMessage CreateAcknowledgeServiceSignalMessage(Types.TechnicalNumber technicalNumber, int zone, int address)
  {
    // A service signal is acknowledged by sending a reset of the sensor weekly average for that
    // zone and address, the type the parser builds for id 1905.
    return new ResetSensorWeekAverageWithZoneAddressRequest(technicalNumber, new Types.ZoneAddress(zone, address));
  }

  public IMessage CreatePortInfoRequest(int controlunit, Types.eEBLCommunicationPort porttype)
  {
    // The control unit is narrowed to byte; the port type is passed as the enum.
    return new PortInformationRequest((byte)controlunit, porttype);
  }

  public IMessage CreateResetAllAlarmsRequest()
  {
    return new ResetAllAlarmsRequest();
  }

  public IMessage CreateEncapsulatedResetRequest(int zone, int address)
  {
    // Zone is narrowed to ushort and address to byte, in the same way as the test mode builders
    // below.
    return new EncapsulatedResetRequest((ushort)zone, (byte)address);
  }

  public IMessage CreateActivateTestModeRequest(int zone)
  {
    return new ActivateTestModeRequest((ushort)zone);
  }

  public IMessage CreateDeActivateTestModeRequest(int zone)
  {
    return new DeActivateTestModeRequest((ushort)zone);
  }

  public IMessage CreateActivateTestModeAlarmRequest(int zone)
  {
    return new ActivateTestModeAlarmPointRequest((ushort)zone, 0); //0 => 255 zoneaddress => all alarm points
  }

  public IMessage CreateActivateTestModeAlarmRequest(int zone, int address)
  {
    // Targets a single alarm point by giving a real address instead of the 0 used by the zone-only
    // overload.
    return new ActivateTestModeAlarmPointRequest((ushort)zone, (byte)address);
  }

  public IMessage CreateDisableLoopUnitOutputRequest(Types.TechnicalNumber T, int output)
  {
    // The TechnicalNumber's Loop is passed in the card position of BlockOutputRequest, the same
    // slot the card argument fills in CreateDisableOutputRequest.
    return new BlockOutputRequest(T.ControlUnit, T.Loop, T.Address, (byte)output);
  }

  public IMessage CreateEnableLoopUnitOutputRequest(Types.TechnicalNumber T, int output)
  {
    // Same mapping as the disable builder: loop in the card slot, address and output after it.
    return new UnBlockOutputRequest(T.ControlUnit, T.Loop, T.Address, (byte)output);
  }

  /// <summary>
  /// Compares ExtendedId with 1178, the id the parser maps to DisableAlertAnnunciationRequest; a
  /// null M throws.
  /// </summary>
  public bool IsDisableAlertAnnunciationRequest(IMessage M)
  {
    return (M.ExtendedId == 1178);
  }

  public bool IsEnableAlertAnnunciationRequest(IMessage M)
  {
    return (M.ExtendedId == 1179);
  }

  /// <summary>
  /// Id 1172 is the alert annunciation disabled feedback event in the parser.
  /// </summary>
  public bool IsAlertAnnunciationDisabledFeedbackMessage(IMessage M)
  {
    return (M.ExtendedId == 1172);
  }

  public bool IsAlertAnnunciationEnabledFeedbackMessage(IMessage M)
  {
    return (M.ExtendedId == 1173);
  }

  /// <summary>
  /// The success flag is inverted before it reaches the constructor, as in the global device type
  /// messages.
  /// </summary>
  public IMessage CreateAlertAnnunciationDisabledMessage(uint mask, bool fAllSucceeded)
  {
    return new AlertAnnunciationDisabledMessage(mask, (!fAllSucceeded));
  }

  public IMessage CreateAlertAnnunciationEnabledMessage(uint mask, bool fAllSucceeded)
  {
    return new AlertAnnunciationEnabledMessage(mask, (!fAllSucceeded));
  }

  public IMessage CreateSensorInformationRequest(Types.TechnicalNumber techno)
  {
    return new SensorInformationRequest(techno);
  }

  /// <summary>
  /// Matches only a SensorInformationReply whose TechNo equals the given number by Equals; other
  /// types and null answer false, so it can be used to wait for one specific sensor's reply.
  /// </summary>
  public virtual bool IsMatchingSensorInformationReply(IMessage M, Types.TechnicalNumber techno)
  {
    SensorInformationReply theReply = M as SensorInformationReply;
    if (theReply != null)
    {
      return (theReply.TechNo.Equals(techno));
    }

    return (false);
  }

  /// <summary>
  /// Packs the reply's technical number and data into a SensorReplyData, or returns null for any
  /// other message, so callers should test IsMatchingSensorInformationReply first.
  /// </summary>
  public virtual Types.SensorReplyData GetSensorReplyData(IMessage M)
  {
    SensorInformationReply theReply = M as SensorInformationReply;
    if (theReply != null)
    {
      return new Types.SensorReplyData(theReply.TechNo, theReply.Data);
    }

    return (null);
  }

  /// <summary>
  /// The base factory cannot build auto-address requests and returns null; callers must check for
  /// null unless a subclass overrides this.
  /// </summary>
  public virtual IMessage CreateAutoAddressLoopRequestMessage(byte cu, byte loop, Types.eAutoAddressState mode)
  {
    return (null);
  }

  /// <summary>
  /// Returns null in the base, like the LED feedback test below returns false; both are meant to be
  /// overridden together.
  /// </summary>
  public virtual IMessage CreateActivateLoopUnitLEDRequest(Types.TechnicalNumber techno, bool active)
  {
     return (null);
  }

  public virtual bool IsLoopUnitLEDFeedbackMessage(IMessage msg)
  {
    return (false);
  }

  /// <summary>
  /// The smoke-only disable and re-enable tests, including the time-channel ones, always answer
  /// false in the base factory.
  /// </summary>
  public virtual bool IsAlarmPointDisabledSmokeOnlyMessage(IMessage M)
  {
    return (false);
  }

  public virtual bool IsAlarmPointReEnabledSmokeOnlyMessage(IMessage M)
  {
    return (false);
  }

  public virtual bool IsAlarmPointDisabledByTCSmokeOnlyMessage(IMessage M)
  {
    return (false);
  }

  public virtual bool IsAlarmPointReEnabledByTCSmokeOnlyMessage(IMessage M)
  {
    return (false);
  }

  /// <summary>
  /// Virtual type tests for the zone block requests the parser builds for 1030 and 1032.
  /// </summary>
  public virtual bool IsBlockAlarmZoneRequest(IMessage M)
  {
    return (M is BlockAlarmZoneRequest);
  }

  public virtual bool IsUnblockAlarmZoneRequest(IMessage M)
  {
    return (M is UnBlockAlarmZoneRequest);
  }

  /// <summary>
  /// These NMAST acknowledgement overloads with technical addresses and subloop return null in the
  /// base; only the overload taking SCI values above builds a message here.
  /// </summary>
  public virtual IMessage CreateAcknowledgeNMASTLoopFaultMessage(int controlunit, int loop, int fromTechnicalAddress, int toTechnicalAddress, int subloop, G3.Types.eLoopFaultType faultType)
  {
    return (null);
  }

  public virtual IMessage CreateAcknowledgeNMASTLoopFaultMessageV2(int controlunit, int loop, int fromTechnicalAddress, int toTechnicalAddress, int subloop, G3.Types.eLoopFaultType faultType)
  {
    return (null);
  }

  public virtual IMessage CreateAcknowledgeNetworkCommunicationFaultMessage(int channel, int fromCU, int toCU, int controlunit)
  {
    return (null);
  }

  /// <summary>
  /// Subloop disable and enable have no base implementation and return null.
  /// </summary>
  public virtual IMessage CreateDisableSubLoopRequest(byte controlunit, byte loop, byte subloop)
  {
    return (null);
  }

  public virtual IMessage CreateEnableSubLoopRequest(byte controlunit, byte loop, byte subloop)
  {
    return (null);
  }

  /// <summary>
  /// Answers false and the matching request builder below returns null in this base factory;
  /// subclasses supply both.
  /// </summary>
  public virtual bool IsLoopCurrentReply(IMessage msg)
  {
    return (false);
  }

  public virtual IMessage CreateLoopCurrentRequest(int controlunit, int loop)
  {
    return (null);
  }

  /// <summary>
  /// Returns null in the base, like the network ring status and warnings reset builders after it.
  /// </summary>
  public virtual IMessage CreateSetControlUnitIdRequest(uint sno, byte newid)
  {
    return (null);
  }

  public virtual bool IsNetworkCommunicationFaultMessage(IMessage m)
  {
    return (false);
  }

  public virtual IMessage CreateNetworkRingStatusRequest(byte controlunit)
  {
    return (null);
  }

  public virtual IMessage CreateResetAllServiceTechnicalWarningsRequest()
  {
    return (null);
  }

  /// <summary>
  /// Returns null here, although the parser decodes the serial number request and reply ids 7204
  /// and 7205 into concrete types.
  /// </summary>
  public virtual IMessage CreateSerialNumberRequest(byte ControlUnit)
  {
    return (null);
  }

  /// <summary>
  /// Always false in the base factory; a subclass that parses expansion board input faults with
  /// text overrides it.
  /// </summary>
  public virtual bool IsExpansionBoardInputWithTextFaultMessage(IMessage M)
  {
    return (false);
  }
}
}
