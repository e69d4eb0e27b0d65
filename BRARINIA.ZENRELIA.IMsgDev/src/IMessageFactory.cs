using System;

namespace BRARINIA.ZENRELIA.IMsgDev
{
    /// <summary>
    /// Builds the messages of one protocol version (from received bytes, or as requests and
    /// acknowledgements to send) and tells received messages apart, so that the protocol and the
    /// deviation lists need not know the message classes.
    /// </summary>
    public interface IMessageFactory
    {
        #region Create
        IMessage CreateAcknowledgeControlUnitExternalPWSFaultMessage(int controlunit, int pwsoutput);
        IMessage CreateAcknowledgeControlUnitFaultMessage(int controlunit, G3.Types.eControlUnitFaultType faultType);
        IMessage CreateAcknowledgeControlUnitInputFaultMessage(int controlunit, int input);
        IMessage CreateAcknowledgeControlUnitOutputFaultMessage(int controlunit, int output, Types.eOutputType type);
        IMessage CreateAcknowledgeDisplayUnitFaultMessage(int controlunit, int displayUnit, Types.eDUFaultType faultType);
        IMessage CreateAcknowledgeDisplayUnitFaultMessageV2(int controlunit, int displayUnit, int channel, Types.eDUFaultType faultType);
        IMessage CreateAcknowledgeExpansionBoardFaultMessage(int controlunit, int board, Types.eNMASTExpansionBoardFaultType faultType, Types.eOutputTypeFlags flags);
        IMessage CreateAcknowledgeExpansionBoardInputFaultMessage(int controlunit, int board, int input, int zone, int address, Types.eExpansionBoardInputFaultType faulttype);
        IMessage CreateAcknowledgeExpansionBoardOutputFaultMessage(int controlunit, int board, int output, Types.eOutputTypeFlags outputtypeflags);
        IMessage CreateAcknowledgeExternalFaultMessage(int controlunit, int faultnumber);
        IMessage CreateAcknowledgeFanControlFaultMessage(Types.TechnicalNumber technicalNumber, int fan);
        IMessage CreateAcknowledgeIOMatrixBoardFaultMessage(int controlunit, int loop, int board, Types.eIOMatrixBoardFaultType type);
        IMessage CreateAcknowledgeInterlockingCombinationFaultMessage(int area, int point);
        IMessage CreateAcknowledgeLoopUnitFault(G3.Types.eLoopUnitFaultType faulttype, Types.TechnicalNumber tn, Types.eOutputTypeFlags flags, int zone1, int address1);
        IMessage CreateAcknowledgeLoopUnitInputFaultMessage(Types.TechnicalNumber techno, int input);
        IMessage CreateAcknowledgeLoopUnitOutputFaultMessage(Types.TechnicalNumber techno, int output, Types.eOutputType outputtype);
        IMessage CreateAcknowledgeNMASTLoopFaultMessage(int controlunit, int loop, int fromSCI, int toSCI, G3.Types.eLoopFaultType faultType);
        IMessage CreateAcknowledgeNMASTLoopFaultMessageV2(int controlunit, int loop, int fromTechnicalAddress, int toTechnicalAddress, int subloop, G3.Types.eLoopFaultType faultType);
        IMessage CreateAcknowledgeNetworkCommunicationFaultMessage(int channel, int fromCU, int toCU, int controlunit);
        IMessage CreateAcknowledgeRestartFaultMessage(int controlunit, Types.eRestartCause cause, uint address);
        IMessage CreateAcknowledgeServiceSignalMessage(Types.TechnicalNumber technicalNumber, int zone, int address);
        IMessage CreateAcknowledgeSystemCommunicationFaultMessage(int fromcontrolunit, int tocontrolunit, int network);
        IMessage CreateAcknowledgeTwoAlarmPointsLoopUnitFault(G3.Types.eTwoAlarmPointsLoopUnitFaultType faulttype, Types.TechnicalNumber tn, int zone1, int address1, int zone2, int address2);
        IMessage CreateActivateInterlockingOutputRequest(int area, int point);
        IMessage CreateActivateLoopUnitLEDRequest(Types.TechnicalNumber techno, bool active);
        IMessage CreateActivateTestModeAlarmRequest(int zone);
        IMessage CreateActivateTestModeAlarmRequest(int zone, int address);
        IMessage CreateActivateTestModeRequest(int zone);
        IMessage CreateAlarmResetMessage(ushort Zone, byte Address);
        IMessage CreateAlarmResetMessage(ushort Zone, byte Address, Types.TechnicalNumber tnr);
        IMessage CreateAutoAddressLoopRequestMessage(byte cu, byte loop, Types.eAutoAddressState mode);
        IMessage CreateCheckLoopRequest(byte CU, byte L, Types.CheckLoopUnitsData Data);
        IMessage CreateCloseCommunicationRequest();
        IMessage CreateCommunicationFaultMessage();
        IMessage CreateDeActivateTestModeRequest(int zone);
        IMessage CreateDisableAlarmPointRequest(ushort Zone, byte Address);
        IMessage CreateDisableAlarmPointRequest(ushort Zone, byte Address, bool UseTimedReenable, byte Hour, byte Minute);
        IMessage CreateDisableAlarmPointRequestSmokeOnly(ushort Zone, byte Address);
        IMessage CreateDisableAlarmPointRequestSmokeOnly(ushort Zone, byte Address, bool UseTimedReenable, byte Hour, byte Minute);
        IMessage CreateDisableAlarmZoneRequest(ushort Zone);
        IMessage CreateDisableAlarmZoneRequest(ushort Zone, bool UseTimedReenable, byte Hour, byte Minute);
        IMessage CreateDisableAlertAnnunciationRequest();
        IMessage CreateDisableEBL512ExpansionBoardZoneLineInputRequest(int controlunit, int board, int input);
        IMessage CreateDisableEBL512LoopUnitZoneLineInputRequest(Types.TechnicalNumber tn, int input);
        IMessage CreateDisableExpansionBoardZoneLineInputRequest(int controlunit, int board, int input);
        IMessage CreateDisableInterlockingOutputRequest(int area, int point);
        IMessage CreateDisableLoopRequest(byte CU, byte L);
        IMessage CreateDisableLoopUnitOutputRequest(Types.TechnicalNumber T, int output);
        IMessage CreateDisableLoopUnitZoneLineInputRequest(Types.TechnicalNumber tn, int input);
        IMessage CreateDisableOutputRequest(byte ControlUnit, byte Card, byte Address, byte Output);
        IMessage CreateDisableOutputTypeRequest(Types.eOutputType type);
        IMessage CreateDisableOutputTypeRequest(int controlunit, Types.eOutputType type);
        IMessage CreateDisableSubLoopRequest(byte controlunit, byte loop, byte subloop);
        IMessage CreateEBLWinDataRequest(int cu);
        IMessage CreateEnableAlarmPointRequest(ushort Zone, byte Address);
        IMessage CreateEnableAlarmPointRequestSmokeOnly(ushort Zone, byte Address);
        IMessage CreateEnableAlarmPointRequestSmokeOnly(ushort Zone, byte Address, bool UseTimedReenable, byte Hour, byte Minute);
        IMessage CreateEnableAlarmZoneRequest(ushort Zone);
        IMessage CreateEnableAlertAnnunciationRequest();
        IMessage CreateEnableEBL512ExpansionBoardZoneLineInputRequest(int controlunit, int board, int input);
        IMessage CreateEnableEBL512LoopUnitZoneLineInputRequest(Types.TechnicalNumber tn, int input);
        IMessage CreateEnableExpansionBoardZoneLineInputRequest(int controlunit, int board, int input);
        IMessage CreateEnableInterlockingOutputRequest(int area, int point);
        IMessage CreateEnableLoopRequest(byte CU, byte L);
        IMessage CreateEnableLoopUnitOutputRequest(Types.TechnicalNumber T, int output);
        IMessage CreateEnableLoopUnitZoneLineInputRequest(Types.TechnicalNumber tn, int input);
        IMessage CreateEnableOutputRequest(byte ControlUnit, byte Card, byte Address, byte Output);
        IMessage CreateEnableOutputTypeRequest(Types.eOutputType type);
        IMessage CreateEnableOutputTypeRequest(int controlunit, Types.eOutputType type);
        IMessage CreateEnableSubLoopRequest(byte controlunit, byte loop, byte subloop);
        IMessage CreateEncapsulatedResetRequest(int zone, int address);
        IMessage CreateLicenseKeyMessage(string key);
        IMessage CreateLoopCurrentRequest(int controlunit, int loop);
        IMessage CreateMessage(byte[] MessageData);
        IMessage CreateMessageNoCheck(byte[] MessageData);
        IMessage CreateNetworkRingStatusRequest(byte controlunit);
        IMessage CreateNoReplyMessage();
        IMessage CreatePingRequest();
        IMessage CreatePollMessage();
        IMessage CreatePortInfoRequest(int controlunit, Types.eEBLCommunicationPort porttype);
        IMessage CreateResetAllAlarmsRequest();
        IMessage CreateResetAllServiceTechnicalWarningsRequest();
        IMessage CreateResetInterlockingOutputRequest(int area, int point);
        IMessage CreateRestartControlUnitRequest(byte CU);
        IMessage CreateSerialNumberRequest(byte ControlUnit);
        IMessage CreateSetControlUnitIdRequest(uint sno, byte newid);
        IMessage CreateStringMessage(string s);
        IMessage CreateSyncRequest(byte origin, DateTime dt, bool isSyncMessage, int code);
        IMessage CreateSystemInformationRequest(byte CU);
        #endregion

        #region Is
        bool IsAlarmDevicesKeyOffMessage(IMessage M);
        bool IsAlarmDevicesKeyOnMessage(IMessage M);
        bool IsAlarmPointBlockedByTCMessage(IMessage M);
        bool IsAlarmPointBlockedMessage(IMessage M);
        bool IsAlarmPointDisabledByTCSmokeOnlyMessage(IMessage M);
        bool IsAlarmPointDisabledSmokeOnlyMessage(IMessage M);
        bool IsAlarmPointFireMessage(IMessage M);
        bool IsAlarmPointNormalMessage(IMessage M);
        bool IsAlarmPointReEnabledByTCSmokeOnlyMessage(IMessage M);
        bool IsAlarmPointReEnabledSmokeOnlyMessage(IMessage M);
        bool IsAlarmPointUnBlockedByTCMessage(IMessage M);
        bool IsAlarmPointUnBlockedMessage(IMessage M);
        bool IsAlarmZoneBlockedMessage(IMessage M);
        bool IsAlarmZoneUnBlockedMessage(IMessage M);
        bool IsAlertAnnunciationAcknowledgeMessage(IMessage M);
        bool IsAlertAnnunciationDisabledMessage(IMessage M);
        bool IsAlertAnnunciationEnabledMessage(IMessage M);
        bool IsApplicationStartupMessage(IMessage M);
        bool IsCheckLoopReply(IMessage M);
        bool IsControlUnitDisableEnableDeviceTypeRequest(IMessage M);
        bool IsControlUnitExternalPWSFaultMessage(IMessage M);
        bool IsControlUnitFaultMessage(IMessage M);
        bool IsDUFaultMessage(IMessage M);
        bool IsDUFaultMessage_V3_0(IMessage M);
        bool IsDeviceTypeDisabledMessage(IMessage M);
        bool IsDeviceTypeReenabledMessage(IMessage M);
        bool IsDisableDeviceTypeRequest(IMessage M);
        bool IsDisplayUnitDoorClosedMessage(IMessage M);
        bool IsDisplayUnitDoorOpenMessage(IMessage M);
        bool IsEBLWinDataReply(IMessage M);
        bool IsEncapsulatedResetRequest(IMessage M);
        bool IsExpansionBoardInputFaultMessage(IMessage M);
        bool IsExpansionBoardOutputFaultMessage(IMessage M);
        bool IsExpansionBoardZoneLineInputBlockedMessage(IMessage M);
        bool IsExpansionBoardZoneLineInputUnBlockedMessage(IMessage M);
        bool IsExternalFaultMessage(IMessage M);
        bool IsExternalUnicodeFaultMessage(IMessage M);
        bool IsFanControlFaultMessage(IMessage M);
        bool IsGlobalDeviceTypeDisabledMessage(IMessage M);
        bool IsGlobalDeviceTypeEnabledMessage(IMessage M);
        bool IsGlobalDisableEnableDeviceTypeRequest(IMessage M);
        bool IsIOMatrixBoardFaultMessage(IMessage M);
        bool IsInterlockingCombinationFaultMessage(IMessage M);
        bool IsInterlockingInputActivatedMessage(IMessage M);
        bool IsInterlockingInputDeActivatedMessage(IMessage M);
        bool IsInterlockingOutputActivatedMessage(IMessage M);
        bool IsInterlockingOutputBlockedMessage(IMessage M);
        bool IsInterlockingOutputDeActivatedMessage(IMessage M);
        bool IsInterlockingOutputUnBlockedMessage(IMessage M);
        bool IsKeyCabinetFaultMessage(IMessage M);
        bool IsLicenseKeyMessage(IMessage M);
        bool IsLoopBlockedMessage(IMessage M);
        bool IsLoopCurrentReply(IMessage msg);
        bool IsLoopUnBlockedMessage(IMessage M);
        bool IsLoopUnitFaultMessage(IMessage M);
        bool IsLoopUnitInputDisconnectedMessage(IMessage M);
        bool IsLoopUnitInputReconnectedMessage(IMessage M);
        bool IsLoopUnitLEDFeedbackMessage(IMessage msg);
        bool IsMainDoorClosedMessage(IMessage M);
        bool IsMainDoorOpenMessage(IMessage M);
        bool IsMonitoredInputFaultMessage(IMessage M);
        bool IsMonitoredInputLoopUnitFaultMessage(IMessage M);
        bool IsMonitoredOutputFaultMessage(IMessage M);
        bool IsMonitoredOutputLoopUnitFaultMessage(IMessage M);
        bool IsNMASTExpansionBoardFaultMessage(IMessage M);
        bool IsNMASTLoopFaultMessage(IMessage M);
        bool IsNMASTLoopFaultMessage_V25(IMessage M);
        bool IsOutputDisabledMessage(IMessage M);
        bool IsOutputForcedActiveMessage(IMessage M);
        bool IsOutputNormalMessage(IMessage M);
        bool IsOutputReenabledMessage(IMessage M);
        bool IsPingReply(IMessage M);
        bool IsRS232StatusMessage(IMessage M);
        bool IsReConnectEndMessage(IMessage M);
        bool IsReConnectStartMessage(IMessage M);
        bool IsRealMessage(IMessage M);
        bool IsReenableDeviceTypeRequest(IMessage M);
        bool IsResetAlarmPointRequest(IMessage M);
        bool IsResetAllAlarmsRequest(IMessage M);
        bool IsRestartFaultMessage(IMessage M);
        bool IsServiceSignalActivatedMessage(IMessage M);
        bool IsServiceSignalDeactivatedMessage(IMessage M);
        bool IsStatusFlagsMessage(IMessage M);
        bool IsSystemCommunicationFaultMessage(IMessage M);
        bool IsSystemInformationReply(IMessage M);
        bool IsTestModeActivatedMessage(IMessage M);
        bool IsTestModeDeActivatedMessage(IMessage M);
        bool IsTwoAlarmPointsLoopUnitFaultMessage(IMessage M);
        bool ShouldPollImmediatelyAfterMessage(IMessage M);
        #endregion

        #region Get
        byte GetControlUnitFromCheckLoopReply(IMessage M);
        byte GetControlUnitFromLoopBlockedMessage(IMessage M);
        byte[] GetDataFromCheckLoopReply(IMessage M);
        string GetKeyFromLicenseKeyMessage(IMessage M);
        byte GetLoopFromCheckLoopReply(IMessage M);
        byte GetLoopFromLoopBlockedMessage(IMessage M);
        byte GetReplySequenceNumberFromCheckLoopReply(IMessage M);
        Types.eCheckLoopReplyStatus GetStatusFromCheckLoopReply(IMessage M);
        #endregion
    }
}
