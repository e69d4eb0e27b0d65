/*
 * Holds the numeric ids that identify each message type as compile-time constants, grouped into
 * numeric ranges by subject. Message factories read a 16-bit id from bytes 1 and 2 of a message
 * and switch on constants like these to choose the class to build, so within one switch each value
 * may appear only once or the switch will not compile. Because the members are const, their values
 * are copied into every caller at build time, and changing one means rebuilding all code that uses
 * it. Apart from Poll and InternalMessage, every id lies between 1002 and 10912, well inside the
 * ushort range of 0 to 65535.
 */
namespace BRARINIA.ZENRELIA.G3.Messages.V1_1
{
    #region MessageIdDefs
    /// <summary>
    /// Definition of message id from control unit
    /// </summary>
    public class MessageIdDefs
	{
		/// <summary>
		/// Its value, 1000, equals the start of the range that most ids here fall in, but no
		/// constant in this class is computed from it, so changing it moves no other id.
		/// </summary>
		public const ushort cIdEBL8000Offset = 1000;
		/// <summary>
		/// Typed as byte rather than ushort; it widens implicitly when compared with a 16-bit id.
		/// Its value 0 lies below the 1000 range, so it cannot clash with the ids that follow.
		/// </summary>
		public const byte Poll = 0;
		/// <summary>
		/// The table begins at 1002 and skips some numbers, such as 1016, 1024, 1025, 1029 and
		/// 1034; those have no name here, so a switch built from these constants has no case for
		/// them.
		/// </summary>
		public const ushort EncapsulatedResetRequest = 1002;
		public const ushort ResetAlarmPointRequest = 1003;               // Request
		public const ushort AlarmPointFire = 1004;               // Event
		public const ushort AlarmPointNormal = 1005;               // Event
		public const ushort AlarmPointEncapsulate = 1006;
		public const ushort ResetAllAlarmsRequest = 1007;               // Request
        public const ushort ResetSelectedAlarmsRequest = 1008;
        /// <summary>
        /// Block and unblock sets do not share one layout, so no id should be derived from another
        /// by a fixed offset: alarm points and zones interleave request and message (1009 block,
        /// 1010 blocked, 1011 unblock, 1012 unblocked), outputs list both requests first (1054,
        /// 1055) and then both messages (1056, 1057), and delay times put the messages first (1048,
        /// 1049) before the requests (1050, 1051).
        /// </summary>
        public const ushort BlockAlarmPointRequest = 1009;               // Event
		public const ushort AlarmPointBlockedMessage = 1010;               // Event
		public const ushort UnBlockAlarmPointRequest = 1011;               // Event
		public const ushort AlarmPointUnBlockedMessage = 1012;               // Event
		public const ushort AlarmPointBlockedByTCMessage = 1013;               // Event
		public const ushort AlarmPointUnBlockedByTCMessage = 1014;               // Event
		public const ushort SetTimeCommand = 1015;               // Request
		public const ushort AlarmPointText = 1017;               // Event
		public const ushort TextInformationMessage = 1018;               // Event
		public const ushort RestartControlUnitRequest = 1019;               // Request
		public const ushort ActivateTestModeRequest = 1020;               // Request
		public const ushort DeActivateTestModeRequest = 1021;               // Request
		public const ushort TestModeAlarmZoneActivatedEvent = 1022;
		public const ushort TestModeAlarmZoneDeActivatedEvent = 1023;
		public const ushort ActivateRealTestModeRequest = 1026;
		public const ushort ActivateLEDTestRequest = 1027;               // Request
		public const ushort DeActivateLEDTestRequest = 1028;               // Request
		public const ushort BlockAlarmZoneRequest = 1030;               // Request
		public const ushort AlarmZoneBlockedMessage = 1031;               // Event
		public const ushort UnBlockAlarmZoneRequest = 1032;               // Request
		public const ushort AlarmZoneUnBlockedMessage = 1033;              // Event
		public const ushort IsolateAllAlarmsRequest = 1035;               // Request
		public const ushort AcknowledgeAlarmPointRequest = 1036;               // Request
		public const ushort ActivateOutputDeviceTypeRequest = 1037;               // Request
		public const ushort DeviceTypeBlockedEvent = 1038;               // Event
		public const ushort DeviceTypeUnBlockedEvent = 1039;               // Event
		public const ushort DelayTimeBlockedMessage = 1048;               // Event
		public const ushort DelayTimeUnBlockedMessage = 1049;               // Event
         public const ushort BlockDelayTimeRequest = 1050;               // Request
		public const ushort UnBlockDelayTimeRequest = 1051;               // Request
		public const ushort ActivateOutputRequest = 1052;               // Request
		public const ushort DeActivateOutputRequest = 1053;               // Request
		public const ushort BlockOutputRequest = 1054;               // Event
		public const ushort UnBlockOutputRequest = 1055;               // Event
		public const ushort OutputBlockedMessage = 1056;               // Event
		public const ushort OutputUnBlockedMessage = 1057;               // Event
		public const ushort SomethingBlockedByTimeChannelMessage = 1060;               // Event
		public const ushort SomethingUnBlockedByTimeChannelMessage = 1061;               // Event
		public const ushort DisablePrinterRequest = 1062;               // Request
		public const ushort ReenablePrinterRequest = 1063;               // Request
		public const ushort PrinterDisabledMessage = 1064;               // Event
		public const ushort PrinterReenabledMessage = 1065;               // Event
		/// <summary>
		/// Same order as the output block set: the two requests 1070 and 1071, then the two
		/// messages 1072 and 1073.
		/// </summary>
		public const ushort ForceActivateOutputRequest = 1070;               // Request
        public const ushort ResetOutputRequest = 1071;
        public const ushort OutputForcedActiveMessage = 1072;               // Event
		public const ushort OutputNormalMessage = 1073;               // Event
		/// <summary>
		/// Commands and their replies sit on consecutive ids with the command on the even number:
		/// 1090 and 1091, 1092 and 1093, 1094 and 1095.
		/// </summary>
		public const ushort SignOnCommandEvent = 1090;
		public const ushort SignOnReplyEvent = 1091;
        public const ushort LoginCommandEvent = 1092;    //request
        public const ushort LoginReplyEvent = 1093;      //event
        public const ushort LogoutCommandEvent = 1094;
        public const ushort LogoutReplyEvent = 1095;
        /// <summary>
        /// Most request and reply pairs differ by one with the request first, as here, and at
        /// 1228/1229, 1850/1851, 1860/1861, 1862/1863, 3210/3211, 3310/3311, 7204/7205 and
        /// 7206/7207.
        /// </summary>
        public const ushort PortInformationRequest = 1100;              // Request
		public const ushort PortInformationReply = 1101;              // Event
		public const ushort AlarmDevicesKeyOnEvent = 1170;               // Event
		public const ushort AlarmDevicesKeyOffEvent = 1171;               // Event
		public const ushort BlockDeviceTypeRequest = 1174;               // Request
		public const ushort UnBlockDeviceTypeRequest = 1175;               // Request
		public const ushort ResetFireFanControlSystemRequest = 1176;              // Request
		public const ushort CloseFireDoorsRequest = 1177;               // Request
		public const ushort AlertAnnunciationResetEvent = 1180;              // Event
		public const ushort AlertAnnunciationAcknowledgeEvent = 1181;               // Event
		public const ushort AlertAnnunciationDisabledEvent = 1182;              // Event
		public const ushort AlertAnnunciationReEnabledEvent = 1183;              // Event
		public const ushort GeneralControlUnitInputPointActivatedMessage = 1184;               // Event
		public const ushort GeneralControlUnitInputPointDeActivatedMessage = 1185;               // Event
		public const ushort GeneralNumberedControlUnitInputPointActivatedMessage = 1186;              // Event
		public const ushort GeneralNumberedControlUnitInputPointDeActivatedMessage = 1187;               // Event
		public const ushort InhibitOutputDisablementActivateRequest = 1188;
		public const ushort InhibitOutputDisablementDeActivateRequest = 1189;
		public const ushort CalibrationOutputsRequest = 1190;
		public const ushort SetServiceLevelRequest = 1191;
		public const ushort ReConnectStart = 1194;
		public const ushort ReConnectEnd = 1195;
		public const ushort ControlUnitChecksum = 1197;
		public const ushort MainDoorOpen = 1200;
		public const ushort MainDoorClose = 1201;
		public const ushort TimeChannelActivated = 1204;
		public const ushort TimeChannelDeActivated = 1205;
		public const ushort NoReplyLoopUnitEvent = 1208;               // Event
		public const ushort PoolCounter = 1209;               // Event
		public const ushort GoSleepRequest = 1210;               // Request
		public const ushort ApplicationSleeping = 1211;              // Event
		/// <summary>
		/// Download ids run 1214 to 1217 and upload ids are 1222, 1223 and 1225; 1220 and 1224 are
		/// not defined, while the display-unit counterparts at 3300 to 3309 are consecutive with no
		/// gaps.
		/// </summary>
		public const ushort PrepareSSDDownload = 1214;              // Request
		public const ushort SSDData = 1215;              // Event
		public const ushort EndSSDData = 1216;               // Request
		public const ushort ReadyForDownload = 1217;               // Event
		public const ushort ShutDownRequest = 1218;               // Request
		public const ushort ApplicationShutDown = 1219;               // Event
		public const ushort ApplicationStartup = 1221;              // Event
		public const ushort PrepareSSDUpload = 1222;              // Request
		public const ushort SSDPackedData = 1223;               // Event
		public const ushort EndSSDDataReply = 1225;               // Event
		public const ushort WhoAreYouRequest = 1228;              // Request
		public const ushort WhoAreYouReply = 1229;               // Event
		/// <summary>
		/// From here to 1790 every fault event id is a multiple of ten (1230, 1240, 1340, 1400 and
		/// so on), and only that base value is named, so ids such as 1231 have no constant in this
		/// class.
		/// </summary>
		public const ushort UnitFaultEvent = 1230;              // Event
		public const ushort ControlUnitExternalPWSFaultEvent = 1240;               // Event
		public const ushort SystemCommunicationFault = 1340;              // Event
		public const ushort MonitoredOutputLoopUnitFaultEvent = 1400;               // Event
		public const ushort MonitoredInputLoopUnitFaultEvent = 1410;               // Event
		public const ushort MonitoredOutputFaultEvent = 1500;              // Event
        public const ushort EBL512ExpansionBoardFault = 1510;
        public const ushort IOMatrixBoardFault = 1520;              // Event
		public const ushort KeyCabinetFaultEvent = 1540;              // Event
		public const ushort ExternalFaultMessage = 1550;               // Event
		public const ushort NMASTExpansionBoardFaultMessage = 1570;              // Event
		public const ushort ExpansionBoardInputFault = 1580;              // Event
		public const ushort ExpansionBoardOutputFault = 1590;		// Event
		public const ushort MonitoredInputFault = 1600;              // Event
		public const ushort FanControlFaultMessage = 1620;              // Event
		public const ushort DUFaultMessage = 1680;             // Event	
		public const ushort RestartFaultEvent = 1690;              // Event
		public const ushort LoopUnitFaultEvent = 1710;              // Event
		public const ushort NMASTLoopFaultEvent = 1790;              // Event
		/// <summary>
		/// The 512 loop set at 1800 to 1803 and the loop set at 1840 to 1843 use the same order,
		/// block request, unblock request, blocked message, unblocked message; the sets starting at
		/// 1870, 1880 and 3020 follow it too.
		/// </summary>
		public const ushort BlockLoopRequest512 = 1800;              // Request
		public const ushort UnBlockLoopRequest512 = 1801;               // Request
		public const ushort LoopBlockedMessage512 = 1802;              // Event
		public const ushort LoopUnBlockedMessage512 = 1803;              // Event
		public const ushort SetServiceModeForCOMLoopRequest = 1806;              // Request 
		public const ushort COMLoopInServiceMode = 1807;              // Event
		public const ushort ChangeAuthorizationCodeRequest = 1810;               // Request
		public const ushort PrepareCheckLoopRequest = 1820;               // Request
		public const ushort BlockLoopRequest = 1840;              // Request
		public const ushort UnBlockLoopRequest = 1841;               // Request
		public const ushort LoopBlockedMessage = 1842;              // Event
		public const ushort LoopUnBlockedMessage = 1843;              // Event
		public const ushort CheckLoopRequest = 1850;              // Request
		public const ushort CheckLoopReply = 1851;               // Event
		public const ushort CheckRS485LineRequest = 1860;               // Request
		public const ushort CheckRS485LineReply = 1861;               // Event
		public const ushort StartSoftwareDownloadRequest = 1862;              // Request
		public const ushort ReadyForSoftwareDownloadReply = 1863;              // Event
		public const ushort BlockExpansionBoardZoneLineInputRequest = 1870;               // Event
		public const ushort UnBlockExpansionBoardZoneLineInputRequest = 1871;              // Event
		public const ushort ExpansionBoardZoneLineInputBlockedMessage = 1872;               // Event
		public const ushort ExpansionBoardZoneLineInputUnBlockedMessage = 1873;               // Event
		public const ushort DisconnectLoopUnitInputRequest = 1880;               // Event
		public const ushort ReconnectLoopUnitInputRequest = 1881;               // Event
		public const ushort LoopUnitInputDisconnectedMessage = 1882;              // Event
		public const ushort LoopUnitInputReconnectedMessage = 1883;               // Event
		/// <summary>
		/// Activate and deactivate messages mostly sit on consecutive ids with activate first: 1902
		/// and 1903 here, as with 1022 and 1023, 1184 and 1185, 1186 and 1187, and 1204 and 1205.
		/// </summary>
		public const ushort DirtySensorActivateMessage = 1902;					//Event
		public const ushort DirtySensorDeActivateMessage = 1903;              // Event
		public const ushort ResetSensorWeekAverageRequest = 1904;              // Request
		public const ushort ResetSensorWeekAverageWithZoneAddressRequest = 1905;              // Request
		public const ushort ResetAlarmCounterRequest = 1920;              // Request 
		/// <summary>
		/// This reply is the request plus 100 (2002 to 2102, and 2003 to 2103 below), not plus one.
		/// Declaring each reply next to its request rather than in numeric order has no effect,
		/// since const members carry no order.
		/// </summary>
		public const ushort GetAlarmPointsBlockedByTimeChannelRequest = 2002;
		public const ushort AlarmPointsBlockedByTimeChannelReply = 2102;
		public const ushort SensorInformationRequest = 2003;              // Request
		public const ushort SensorInformationReply = 2103;              // Event
		/// <summary>
		/// Activate and deactivate differ by two here, not one: input 3000 pairs with 3002 and
		/// output 3001 with 3003.
		/// </summary>
		public const ushort InterlockingInputActivateMessage = 3000;              // Event
		public const ushort InterlockingOutputActivateMessage = 3001;              // Event
		public const ushort InterlockingInputDeActivateMessage = 3002;
		public const ushort InterlockingOutputDeActivateMessage = 3003;
		public const ushort InterlockingCombinationTextMessage = 3004;               // Event
		public const ushort InterlockingCombinationFault = 3010;              // Event
		public const ushort BlockInterlockingOutputRequest = 3020;               // Event
		public const ushort UnBlockInterlockingOutputRequest = 3021;               // Event
		public const ushort InterlockingOutputBlockedMessage = 3022;               // Event
		public const ushort InterlockingOutputUnBlockedMessage = 3023;               // Event
		public const ushort ActivateInterlockingOutputRequest = 3024;               // Request
		public const ushort ResetInterlockingOutputRequest = 3025;               // Request
		public const ushort ZoneAddressAlarmMessage = 3100;               // Event
		public const ushort NoAlarmInZoneMessage = 3101;               // Event
		public const ushort DisplayUnitInformationRequest = 3210;               // Request
		public const ushort DisplayUnitInformationReply = 3211;               // Event
		public const ushort PrepareDUSSDDownloadRequest = 3300;               // Request
		public const ushort DUReadyForDownloadMessage = 3301;               // Event
		public const ushort DUSSDDataMessage = 3302;               // Event
		public const ushort DUSSDPackedDataMessage = 3303;               // Event
		public const ushort EndDUSSDDataMessage = 3304;               // Request
		public const ushort EndDUSSDDataReplyMessage = 3305;               // Event
		public const ushort PrepareDUSSDUploadRequest = 3306;               // Request
		public const ushort DUSSDUploadDataMessage = 3307;               // Event
		public const ushort DUSSDUploadPackedDataMessage = 3308;             // Event
		public const ushort EndDUSSDUploadMessage = 3309;               // Event
		public const ushort DUInformationRequest = 3310;               // Request
		public const ushort DUInformationMessage = 3311;               // Event
		/// <summary>
		/// Here the reply comes first: 7202 answers 7203 and 7208 answers 7209, the reverse of
		/// 7204/7205 and 7206/7207, so code must not assume a request always has the lower id.
		/// </summary>
		public const ushort SystemInformationReply = 7202;              // Event
		public const ushort SystemInformationRequest = 7203;               // Request
		public const ushort OldSystemInformationReply = 7208;              // Event
		public const ushort OldSystemInformationRequest = 7209;              // Request
		public const ushort GetSerialNumberRequest = 7204;              // Request
		public const ushort GetSerialNumberReplyMessage = 7205;              // Event
		public const ushort UpdateMaxNoOfLoopUnitsRequest = 7206;              // Request
		public const ushort UpdateMaxNoOfLoopUnitsReplyMessage = 7207;               // Event
		/// <summary>
		/// The ids from here on, 9907 to 10912, lie far above the main ranges but still fit the
		/// ushort type.
		/// </summary>
		public const ushort OutputBufferFull = 9907;              // Event
        public const ushort FBPDoorOpenEvent = 10908;
        public const ushort FBPDoorCloseEvent = 10909;
        public const ushort ExternalUnicodeTextFaultMessage = 10912;
		/// <summary>
		/// Written in hex as 0x00FF, which is 255; like Poll it lies below 1000, so it cannot match
		/// any id in the main ranges, and its value would fit in one byte although it is typed
		/// ushort.
		/// </summary>
		public const ushort InternalMessage = 0x00FF;
	}//Class MessageIdDefs
	#endregion MessageIdDefs
}
