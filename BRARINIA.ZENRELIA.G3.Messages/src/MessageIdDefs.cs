/*
 * Defines the message identifiers as compile-time constants in one class that has no state or
 * methods. Most values rise in listing order, with related messages on neighbouring numbers, but
 * some entries sit out of order. The final group defines aliases by naming earlier constants
 * instead of writing literals. Because these are const fields, code that reads them takes in the
 * value when it is compiled, so a changed value reaches another assembly only after that assembly
 * is rebuilt.
 */
namespace BRARINIA.ZENRELIA.G3.Messages
{
  /// <summary>
  /// Numeric message identifiers. Several values are shared by two names, so a switch over these
  /// constants cannot list both names of a pair as separate cases.
  /// </summary>
  public class MessageIdDefs
  {
    /// <summary>
    /// Most identifiers below lie at or above this offset; Poll and InternalMessage lie below it.
    /// </summary>
    public const ushort cIdEBL8000Offset = 1000;
    /// <summary>
    /// Poll is a byte while the other identifiers are ushort.
    /// </summary>
    public const byte Poll = 0;
    /// <summary>
    /// The lowest identifier at or above the offset; values climb from here, though the list jumps
    /// from 1015 to 1017, so not every number in the range has a name.
    /// </summary>
    public const ushort EncapsulatedResetRequest = 1002;
    public const ushort ResetAlarmPointRequest = 1003;
    public const ushort AlarmPointFire = 1004;
    public const ushort AlarmPointNormal = 1005;
    public const ushort AlarmPointEncapsulate = 1006;
    public const ushort ResetAllAlarmsRequest = 1007;
    public const ushort ResetSelectedAlarmsRequest = 1008;
    /// <summary>
    /// This group runs block request, blocked message, unblock request, unblocked message (1009 to
    /// 1012). Other groups order these four roles differently, so code must not find one member of
    /// a group by adding a fixed step to another.
    /// </summary>
    public const ushort BlockAlarmPointRequest = 1009;
    public const ushort AlarmPointBlockedMessage = 1010;
    public const ushort UnBlockAlarmPointRequest = 1011;
    public const ushort AlarmPointUnBlockedMessage = 1012;
    public const ushort AlarmPointBlockedByTCMessage = 1013;
    public const ushort AlarmPointUnBlockedByTCMessage = 1014;
    public const ushort SetTimeCommand = 1015;
    public const ushort AlarmPointText = 1017;
    public const ushort TextInformationMessage = 1018;
    public const ushort RestartControlUnitRequest = 1019;
    public const ushort ActivateTestModeRequest = 1020;
    public const ushort DeActivateTestModeRequest = 1021;
    public const ushort TestModeAlarmZoneActivatedEvent = 1022;
    public const ushort TestModeAlarmZoneDeActivatedEvent = 1023;
    public const ushort ActivateRealTestModeRequest = 1026;
    public const ushort ActivateLEDTestRequest = 1027;
    public const ushort DeActivateLEDTestRequest = 1028;
    public const ushort BlockAlarmZoneRequest = 1030;
    public const ushort AlarmZoneBlockedMessage = 1031;
    public const ushort UnBlockAlarmZoneRequest = 1032;
    public const ushort AlarmZoneUnBlockedMessage = 1033;
    public const ushort IsolateAllAlarmsRequest = 1035;
    public const ushort AcknowledgeAlarmPointRequest = 1036;
    public const ushort ActivateOutputDeviceTypeRequest = 1037;
    public const ushort DeviceTypeBlockedEvent = 1038;
    public const ushort DeviceTypeUnBlockedEvent = 1039;
    public const ushort LocalDeviceTypeBlockedEvent = 1040;
    public const ushort LocalDeviceTypeUnBlockedEvent = 1041;
    public const ushort GlobalDeviceTypeBlockedEvent = 1042;
    public const ushort GlobalDeviceTypeUnBlockedEvent = 1043;
    public const ushort GlobalDeviceTypeBlockedFeedbackEvent = 1044;
    public const ushort GlobalDeviceTypeUnBlockedFeedbackEvent = 1045;
    /// <summary>
    /// Here the two messages come first (1048, 1049) and the two requests after (1050, 1051), the
    /// reverse of the alarm point group at 1009.
    /// </summary>
    public const ushort DelayTimeBlockedMessage = 1048;
    public const ushort DelayTimeUnBlockedMessage = 1049;
    public const ushort BlockDelayTimeRequest = 1050;
    public const ushort UnBlockDelayTimeRequest = 1051;
    public const ushort ActivateOutputRequest = 1052;
    public const ushort DeActivateOutputRequest = 1053;
    /// <summary>
    /// In this group both requests come first (1054, 1055), then both messages (1056, 1057).
    /// </summary>
    public const ushort BlockOutputRequest = 1054;
    public const ushort UnBlockOutputRequest = 1055;
    public const ushort OutputBlockedMessage = 1056;
    public const ushort OutputUnBlockedMessage = 1057;
    public const ushort SomethingBlockedByTimeChannelMessage = 1060;
    public const ushort SomethingUnBlockedByTimeChannelMessage = 1061;
    public const ushort DisablePrinterRequest = 1062;
    public const ushort ReenablePrinterRequest = 1063;
    public const ushort PrinterDisabledMessage = 1064;
    public const ushort PrinterReenabledMessage = 1065;
    public const ushort ForceActivateOutputRequest = 1070;
    public const ushort ResetOutputRequest = 1071;
    public const ushort OutputForcedActiveMessage = 1072;
    public const ushort OutputNormalMessage = 1073;
    /// <summary>
    /// Same values as GeneralControlUnitInputPointActivatedMessage and
    /// GeneralControlUnitInputPointDeActivatedMessage further down.
    /// </summary>
    public const ushort ControlUnitInputPointActivatedMessage = 1184;
    /// <summary>
    /// Listed between 1073 and 1090 although its value is 1185, so the identifiers are not sorted
    /// at this point in the list.
    /// </summary>
    public const ushort ControlUnitInputPointDeActivatedMessage = 1185;
    /// <summary>
    /// Each command and its reply share an even/odd pair: sign-on at 1090/1091, login at 1092/1093
    /// and logout at 1094/1095.
    /// </summary>
    public const ushort SignOnCommandEvent = 1090;
    public const ushort SignOnReplyEvent = 1091;
    public const ushort LoginCommandEvent = 1092;
    public const ushort LoginReplyEvent = 1093;
    public const ushort LogoutCommandEvent = 1094;
    public const ushort LogoutReplyEvent = 1095;
    public const ushort PortInformationRequest = 1100;
    public const ushort PortInformationReply = 1101;
    public const ushort FireDoorsClosedFeedbackEvent = 1110;
    public const ushort FireDoorsClosedEvent = 1111;
    public const ushort FireDoorsClosedSingleCUEvent = 1112;
    public const ushort OutputsCalibratedFeedbackEvent = 1160;
    public const ushort OutputsCalibratedEvent = 1161;
    public const ushort SensitiveFaultDetectionFeedbackEvent = 1162;
    public const ushort TestAlarmDevicesFeedbackEvent = 1163;
    public const ushort EvacuateKeyOnEvent = 1168;
    public const ushort EvacuateKeyOffEvent = 1169;
    public const ushort AlarmDevicesKeyOnEvent = 1170;
    public const ushort AlarmDevicesKeyOffEvent = 1171;
    /// <summary>
    /// The alert annunciation names spread over three pairs with different suffixes: feedback
    /// messages at 1172/1173, requests at 1178/1179 and plain messages at 1182/1183.
    /// </summary>
    public const ushort AlertAnnunciationDisabledFeedbackMessage = 1172;
    public const ushort AlertAnnunciationEnabledFeedbackMessage = 1173;
    public const ushort BlockDeviceTypeRequest = 1174;
    public const ushort UnBlockDeviceTypeRequest = 1175;
    public const ushort ResetFireFanControlSystemRequest = 1176;
    public const ushort CloseFireDoorsRequest = 1177;
    public const ushort DisableAlertAnnunciationRequest = 1178;
    public const ushort EnableAlertAnnunciationRequest = 1179;
    public const ushort AlertAnnunciationResetMessage = 1180;
    public const ushort AlertAnnunciationAcknowledgeMessage = 1181;
    public const ushort AlertAnnunciationDisabledMessage = 1182;
    public const ushort AlertAnnunciationEnabledMessage = 1183;
    /// <summary>
    /// Second names for 1184 and 1185. The numbered variants take the next two values, 1186 and
    /// 1187.
    /// </summary>
    public const ushort GeneralControlUnitInputPointActivatedMessage = 1184;
    public const ushort GeneralControlUnitInputPointDeActivatedMessage = 1185;
    public const ushort GeneralNumberedControlUnitInputPointActivatedMessage = 1186;
    public const ushort GeneralNumberedControlUnitInputPointDeActivatedMessage = 1187;
    public const ushort InhibitOutputDisablementActivateRequest = 1188;
    public const ushort InhibitOutputDisablementDeActivateRequest = 1189;
    public const ushort CalibrationOutputsRequest = 1190;
    public const ushort SetServiceLevelRequest = 1191;
    public const ushort ReConnectStart = 1194;
    public const ushort ReConnectEnd = 1195;
    public const ushort ControlUnitChecksum = 1197;
    /// <summary>
    /// Door identifiers appear at several distinct values: 1200/1201 here, 1202/1203 below, and
    /// 10908/10909 and 10920/10921 near the end of the list.
    /// </summary>
    public const ushort MainDoorOpen = 1200;
    public const ushort MainDoorClose = 1201;
    /// <summary>
    /// 1202 and 1203 are also used by SensitiveFaultDetectionActivatedEvent and
    /// SensitiveFaultDetectionDeActivatedEvent, so the value alone cannot tell these messages
    /// apart.
    /// </summary>
    public const ushort EBL512FBPDoorOpenMessage = 1202;
    public const ushort EBL512FBPDoorClosedMessage = 1203;
    public const ushort SensitiveFaultDetectionActivatedEvent = 1202;
    public const ushort SensitiveFaultDetectionDeActivatedEvent = 1203;
    public const ushort TimeChannelActivated = 1204;
    public const ushort TimeChannelDeActivated = 1205;
    public const ushort NoReplyLoopUnitEvent = 1208;
    public const ushort PoolCounter = 1209;
    public const ushort GoSleepRequest = 1210;
    public const ushort ApplicationSleeping = 1211;
    /// <summary>
    /// The SSD names take values from 1214 to 1227 in listing order, skipping 1220 and 1224.
    /// ReadyForDownload (1217) has a higher value than EndSSDData (1216).
    /// </summary>
    public const ushort PrepareSSDDownload = 1214;
    public const ushort SSDData = 1215;
    public const ushort EndSSDData = 1216;
    public const ushort ReadyForDownload = 1217;
    public const ushort ShutDownRequest = 1218;
    public const ushort ApplicationShutDown = 1219;
    public const ushort ApplicationStartup = 1221;
    public const ushort PrepareSSDUpload = 1222;
    public const ushort SSDPackedData = 1223;
    public const ushort EndSSDDataReply = 1225;
    public const ushort AbortSSDDownloadEvent = 1226;
    public const ushort LargeSSDData = 1227;
    public const ushort WhoAreYouRequest = 1228;
    public const ushort WhoAreYouReply = 1229;
    public const ushort UnitFaultEvent = 1230;
    /// <summary>
    /// From here most fault identifiers sit on multiples of ten. A related variant takes a value
    /// just above its base, as LoopUnitWithTextFaultEvent (1713) does beside LoopUnitFaultEvent
    /// (1710).
    /// </summary>
    public const ushort ControlUnitExternalPWSFaultEvent = 1240;
    public const ushort SystemCommunicationFault = 1340;
    public const ushort MonitoredOutputLoopUnitFaultEvent = 1400;
    public const ushort MonitoredInputLoopUnitFaultEvent = 1410;
    public const ushort MonitoredOutputFaultEvent = 1500;
    public const ushort EBL512ExpansionBoardFaultMessage = 1510;
    public const ushort IOMatrixBoardFault = 1520;
    public const ushort KeyCabinetFaultEvent = 1540;
    public const ushort ExternalFaultMessage = 1550;
    public const ushort EBL512FanControlFaultMessage = 1560;
    public const ushort NMASTExpansionBoardFaultMessage = 1570;
    public const ushort ExpansionBoardInputFault = 1580;
    public const ushort ExpansionBoardOutputFault = 1590;
    public const ushort MonitoredInputFault = 1600;
    public const ushort EBL512DUFaultMessage = 1610;
    /// <summary>
    /// Its value of 1700 is placed between 1610 and 1620, out of ascending order.
    /// </summary>
    public const ushort FBP1582FaultMessage = 1700;
    public const ushort FanControlFaultMessage = 1620;
    /// <summary>
    /// The NMS_DUFault aliases at the end use this value and the next two, 1680 to 1682; no other
    /// constant in the class holds 1681 or 1682.
    /// </summary>
    public const ushort DUFaultMessage = 1680;
    public const ushort RestartFaultEvent = 1690;
    public const ushort LoopUnitFaultEvent = 1710;
    public const ushort LoopUnitWithTextFaultEvent = 1713;
    public const ushort TechnicalLoopNumberFaultMessage = 1730;
    public const ushort NMASTLoopFaultEvent = 1790;
    /// <summary>
    /// The EBL512 loop group puts both requests before both messages (1800 to 1803). The plain loop
    /// group repeats this layout at 1840 to 1843.
    /// </summary>
    public const ushort BlockEBL512LoopRequest = 1800;
    public const ushort UnBlockEBL512LoopRequest = 1801;
    public const ushort EBL512LoopBlockedMessage = 1802;
    public const ushort EBL512LoopUnBlockedMessage = 1803;
    public const ushort SetServiceModeForCOMLoopRequest = 1806;
    public const ushort COMLoopInServiceMode = 1807;
    public const ushort ChangeAuthorizationCodeRequest = 1810;
    public const ushort UserLoggedInCommandEvent = 1811;
    public const ushort ResetUserPasswordsRequest = 1812;
    public const ushort PasswordChangedFeedbackMessage = 1813;
    public const ushort PasswordChangedMessage = 1814;
    public const ushort ChangeWebPasswordRequest = 1815;
    public const ushort PrepareCheckLoopRequest = 1820;
    public const ushort PutDUInAddressSettingModeCommandEvent = 1831;
    public const ushort BlockLoopRequest = 1840;
    public const ushort UnBlockLoopRequest = 1841;
    public const ushort LoopBlockedMessage = 1842;
    public const ushort LoopUnBlockedMessage = 1843;
    public const ushort CheckLoopRequest = 1850;
    public const ushort CheckLoopReply = 1851;
    public const ushort AutoAdressLoopRequest = 1852;
    public const ushort CheckRS485LineRequest = 1860;
    public const ushort CheckRS485LineReply = 1861;
    public const ushort StartSoftwareDownloadRequest = 1862;
    public const ushort ReadyForSoftwareDownloadReply = 1863;
    public const ushort BlockExpansionBoardZoneLineInputRequest = 1870;
    public const ushort UnBlockExpansionBoardZoneLineInputRequest = 1871;
    public const ushort ExpansionBoardZoneLineInputBlockedMessage = 1872;
    public const ushort ExpansionBoardZoneLineInputUnBlockedMessage = 1873;
    public const ushort DisconnectLoopUnitInputRequest = 1880;
    public const ushort ReconnectLoopUnitInputRequest = 1881;
    public const ushort LoopUnitInputDisconnectedMessage = 1882;
    public const ushort LoopUnitInputReconnectedMessage = 1883;
    public const ushort DirtySensorActivateMessage = 1902;
    public const ushort DirtySensorDeActivateMessage = 1903;
    public const ushort ResetSensorWeekAverageRequest = 1904;
    public const ushort ResetSensorWeekAverageWithZoneAddressRequest = 1905;
    /// <summary>
    /// In this stretch each request and its reply start on an even value, as 1912 and 1913 do.
    /// GetNetworkRingStatusRequest and GetNetworkRingStatusReply, listed further down, continue the
    /// run at 1924 and 1925.
    /// </summary>
    public const ushort GetLoopStatisticsRequest = 1912;
    public const ushort GetLoopStatisticsReply = 1913;
    public const ushort GetLoopCurrentRequest = 1914;
    public const ushort GetLoopCurrentReply = 1915;
    public const ushort DUAddressSettingReplyEvent = 1919;
    public const ushort ResetAlarmCounterRequest = 1920;
    public const ushort ClearWeeklyAverageReplyEvent = 1921;
    public const ushort GetEBLWinDataRequest = 1922;
    public const ushort GetEBLWinDataReply = 1923;
    public const ushort FanControlKeyPressedEvent = 1930;
    public const ushort FanControlLedEvent = 1931;
    public const ushort EventLogActivateEvent = 1950;
    public const ushort EventLogDeActivateEvent = 1951;
    /// <summary>
    /// Replies here are the request value plus 100, for example 2002 and 2102, not plus 1 as in
    /// most pairs.
    /// </summary>
    public const ushort GetAlarmPointsBlockedByTimeChannelRequest = 2002;
    public const ushort AlarmPointsBlockedByTimeChannelReply = 2102;
    /// <summary>
    /// The request-plus-100 rule for replies also holds here: 2003 gets its reply at 2103.
    /// </summary>
    public const ushort SensorInformationRequest = 2003;
    public const ushort SensorInformationReply = 2103;
    public const ushort TechnicalWarningActivateEvent = 2200;
    public const ushort TechnicalWarningDeActivateEvent = 2201;
    public const ushort ResetTechnicalWarningsRequest = 2202;
    public const ushort PingRequest = 2300;
    public const ushort PingReply = 2301;
    /// <summary>
    /// The interlocking input and output entries interleave, so activate and deactivate of the same
    /// kind are two apart: input at 3000 and 3002, output at 3001 and 3003.
    /// </summary>
    public const ushort InterlockingInputActivateMessage = 3000;
    public const ushort InterlockingOutputActivateMessage = 3001;
    public const ushort InterlockingInputDeActivateMessage = 3002;
    public const ushort InterlockingOutputDeActivateMessage = 3003;
    public const ushort InterlockingCombinationTextMessage = 3004;
    public const ushort InterlockingCombinationFault = 3010;
    public const ushort BlockInterlockingOutputRequest = 3020;
    public const ushort UnBlockInterlockingOutputRequest = 3021;
    public const ushort InterlockingOutputBlockedMessage = 3022;
    public const ushort InterlockingOutputUnBlockedMessage = 3023;
    public const ushort ActivateInterlockingOutputRequest = 3024;
    public const ushort ResetInterlockingOutputRequest = 3025;
    public const ushort ZoneAddressAlarmMessage = 3100;
    public const ushort NoAlarmInZoneMessage = 3101;
    /// <summary>
    /// This EBL512 display unit pair (3210, 3211) sits exactly 100 below the DisplayUnitInformation
    /// pair at 3310 and 3311, which the NMS aliases reuse.
    /// </summary>
    public const ushort EBL512DisplayUnitInformationRequest = 3210;
    public const ushort EBL512DisplayUnitInformationReply = 3211;
    /// <summary>
    /// The download group uses 3300 to 3305 and the upload group uses 3306 to 3309. The NMS_RS485
    /// aliases cover only 3300 to 3306, so the upload data and end messages have no alias.
    /// </summary>
    public const ushort PrepareDUSSDDownloadRequest = 3300;
    public const ushort DUReadyForDownloadMessage = 3301;
    public const ushort DUSSDDataMessage = 3302;
    public const ushort DUSSDPackedDataMessage = 3303;
    public const ushort EndDUSSDDataMessage = 3304;
    public const ushort EndDUSSDDataReplyMessage = 3305;
    public const ushort PrepareDUSSDUploadRequest = 3306;
    public const ushort DUSSDUploadDataMessage = 3307;
    public const ushort DUSSDUploadPackedDataMessage = 3308;
    public const ushort EndDUSSDUploadMessage = 3309;
    public const ushort DisplayUnitInformationRequest = 3310;
    public const ushort DisplayUnitInformationReply = 3311;
    public const ushort ActivateLoopUnitLEDRequest = 3400;
    public const ushort LoopUnitLEDFeedbackMessage = 3401;
    /// <summary>
    /// In this pair the reply value comes before the request value, the reverse of most pairs.
    /// </summary>
    public const ushort SystemInformationReply = 7202;
    public const ushort SystemInformationRequest = 7203;
    /// <summary>
    /// 7208 and 7209 are also used by SetControlUnitIdRequest and SetControlUnitIdReply.
    /// </summary>
    public const ushort OldSystemInformationReply = 7208;
    public const ushort OldSystemInformationRequest = 7209;
    /// <summary>
    /// Listed after 7208 and 7209 although its values, 7204 to 7207, are lower.
    /// </summary>
    public const ushort GetSerialNumberRequest = 7204;
    public const ushort GetSerialNumberReplyMessage = 7205;
    public const ushort UpdateMaxNoOfLoopUnitsRequest = 7206;
    public const ushort UpdateMaxNoOfLoopUnitsReplyMessage = 7207;
    public const ushort LoopUnitInformationMessage = 7210;
    public const ushort OutputBufferFull = 9907;
    /// <summary>
    /// These door values are separate from the 1200 to 1203 door identifiers above, so a check
    /// against one set does not match the other.
    /// </summary>
    public const ushort FBPDoorOpenEvent = 10908;
    public const ushort FBPDoorCloseEvent = 10909;
    public const ushort ExternalUnicodeTextFaultMessage = 10912;
    public const ushort TestAlarmDevicesActivatedEvent = 10915;
    public const ushort TestAlarmDevicesDeActivatedEvent = 10916;
    public const ushort TestAlarmDevicesSingleCUActivatedEvent = 10917;
    public const ushort TestAlarmDevicesSingleCUDeActivatedEvent = 10918;
    public const ushort LocalDistributedPoolChangedEvent = 10919;
    public const ushort ServiceDoorOpenEvent = 10920;
    public const ushort ServiceDoorCloseEvent = 10921;
    /// <summary>
    /// Inside this class the name FreeTextEvent refers to this constant. Code that also uses the
    /// FreeTextEvent type taken by FreeTextHandler.HandleMessage reaches this value as
    /// MessageIdDefs.FreeTextEvent.
    /// </summary>
    public const ushort FreeTextEvent = 20000;
    public const ushort FreeTextRequestEvent = 20001;
    /// <summary>
    /// Equals 255, the largest byte value, and lies below the offset.
    /// </summary>
    public const ushort InternalMessage = byte.MaxValue;
    /// <summary>
    /// Its value of 1350 belongs in the fault range near SystemCommunicationFault (1340), but the
    /// constant is declared here, far from that entry.
    /// </summary>
    public const ushort NetworkCommunicationFaultMessage = 1350;
    public const ushort GetNetworkRingStatusRequest = 1924;
    public const ushort GetNetworkRingStatusReply = 1925;
    /// <summary>
    /// OldSystemInformationReply and OldSystemInformationRequest above also hold 7208 and 7209, but
    /// with the roles swapped: 7208 is a reply under that name and a request under this one. C#
    /// resolves constants regardless of declaration order, so the EBL_ aliases below can refer to
    /// these names.
    /// </summary>
    public const ushort SetControlUnitIdRequest = 7208;
    public const ushort SetControlUnitIdReply = 7209;
    /// <summary>
    /// Four consecutive values, 2210 to 2213, with no request and reply pairing among them.
    /// </summary>
    public const ushort ControlGroupActivateMessage = 2210;
    public const ushort ControlGroupDeActivateMessage = 2211;
    public const ushort AcknowledgeControlGroupDelayMessage = 2212;
    public const ushort SetControlGroupOperationModeMessage = 2213;
    // The names the version 3.0 factory gives to ids above.
    public const ushort EBL_SetControlUnitIdRequest = SetControlUnitIdRequest;
    public const ushort EBL_SetControlUnitIdReply = SetControlUnitIdReply;
    public const ushort NMS_DUFaultFault = DUFaultMessage;
    /// <summary>
    /// Computed as 1680 + 1 = 1681, and the next line as 1680 + 2 = 1682. The compiler checks each
    /// sum fits in a ushort; a value above 65535 would not compile.
    /// </summary>
    public const ushort NMS_DUFaultRestoak = DUFaultMessage + 1;
    public const ushort NMS_DUFaultAck = DUFaultMessage + 2;
    public const ushort NMS_PrepareRS485DownloadRequest = PrepareDUSSDDownloadRequest;
    public const ushort NMS_RS485ReadyForDownloadReply = DUReadyForDownloadMessage;
    public const ushort NMS_RS485SSDData = DUSSDDataMessage;
    public const ushort NMS_RS485SSDPackedData = DUSSDPackedDataMessage;
    public const ushort NMS_RS485EndSSDData = EndDUSSDDataMessage;
    public const ushort NMS_RS485EndSSDDataReply = EndDUSSDDataReplyMessage;
    /// <summary>
    /// The only upload alias; it maps to 3306, the upload request, and not to the upload data or
    /// end messages.
    /// </summary>
    public const ushort NMS_PrepareRS485UploadRequest = PrepareDUSSDUploadRequest;
    public const ushort NMS_DisplayUnitInformationRequest = DisplayUnitInformationRequest;
    public const ushort NMS_DisplayUnitInformationReply = DisplayUnitInformationReply;
    public const ushort NMS_GetNetworkRingStatusRequest = GetNetworkRingStatusRequest;
    public const ushort NMS_GetNetworkRingStatusReply = GetNetworkRingStatusReply;
  }
}
