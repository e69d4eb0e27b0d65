using System;
using BRARINIA.ZENRELIA.Types;

namespace BRARINIA.ZENRELIA.IMsgDev
{
    /// <summary>
    /// A message to or from a control unit. The Get*Parameter members give the message's fields
    /// by meaning; a message that has no such field gives int.MinValue, false, an empty string or
    /// the type's default.
    /// </summary>
    public interface IMessage
    {
        /// <summary>The message id.</summary>
        ushort ExtendedId { get; }

        byte SequenceNumber { get; set; }

        /// <summary>The length of the message data.</summary>
        byte Length { get; }

        /// <summary>Who sent the message (control unit number, EBL Win, web ...).</summary>
        int OriginId { get; set; }

        /// <summary>Set on messages the control unit sends again when it synchronises its lists.</summary>
        bool IsSynchronised { get; }

        DateTime TimeStamp { get; }

        string EventDescription { get; }

        /// <summary>The message bytes as hex, for logs.</summary>
        string HexData { get; }

        /// <summary>The message as bytes to send.</summary>
        byte[] GetData();

        /// <summary>The message as a text line (text protocols).</summary>
        string GetString();

        /// <summary>The deviation this message reports, made by the bridge, or null.</summary>
        IDeviation CreateDeviation(IMsgDevBridge Bridge);

        bool GetActiveFlag();
        int GetAddress2Parameter();
        int GetAddressParameter();
        eAlarmSource GetAlarmSourceParameter();
        eAlarmState GetAlarmStateParameter();
        int GetAlgorithmParameter();
        bool GetAllSucceededFlag();
        int GetAreaParameter();
        int GetChannelParameter();
        G3.Types.eControlUnitFaultType GetControlUnitFaultTypeParameter();
        int GetControlUnitParameter();
        eOutputTypeFlags GetDeviceTypeFlagsParameter();
        eOutputType GetDeviceTypeParameter();
        bool GetDirtyByAgeFlag();
        eDisableReason GetDisableReasonParameter();
        eDUFaultType GetDisplayUnitFaultTypeParameter();
        int GetDisplayUnitParameter();
        BRARINIA.ZENRELIA.Types.EventLogRecord GetEventLogRecord();
        eExpansionBoardInputFaultType GetExpansionBoardInputFaultTypeParameter();
        int GetExpansionBoardParameter();
        int GetExternalFaultNumberParameter();
        int GetFanControlParameter();
        FaultState GetFaultStateParameter();
        int GetFromControlUnitParameter();
        int GetFromSCIParameter();
        int GetFromTechnicalAddressParameter();
        eFuses GetFuseParameter();
        eIOMatrixBoardFaultType GetIOMatrixBoardFaultTypeParameter();
        int GetInputParameter();
        int GetInterlockingAffectBuzzerParameter();
        int GetInterlockingInputActivatedHourParemeter();
        int GetInterlockingInputActivatedMinuteParemeter();
        int GetInterlockingInputIsActiveParemeter();
        int GetInterlockingOutputActivatedHourParemeter();
        int GetInterlockingOutputActivatedMinuteParemeter();
        int GetInterlockingOutputIsActiveParemeter();
        bool GetIsG3OrUnitedParameter();
        int GetKeyCabinetParameter();
        G3.Types.eLoopFaultType GetLoopFaultTypeParameter();
        int GetLoopParameter();
        G3.Types.eLoopUnitFaultType GetLoopUnitFaultTypeParameter();
        eLoopUnitOutputFaultType GetLoopUnitOutputFaultTypeParameter();
        int GetMajorVersionParameter();
        string GetMessageStringParameter();
        int GetMinorVersionParameter();
        eNMASTExpansionBoardFaultType GetNMASTExpansionBoardFaultTypeParameter();
        int GetOutputCardParameter();
        int GetOutputParameter();
        int GetPWSOutParameter();
        int GetPointParameter();
        int GetRS232FaultStatusParameter();
        int GetReenableHourParameter();
        int GetReenableMinuteParameter();
        int GetRemoteControlUnitParameter();
        byte[] GetReplyData();
        uint GetRestartAddressParameter();
        eRestartCause GetRestartCauseParameter();
        int GetSSDChecksumParameter();
        bool GetSmokeOnlyFlag();
        int GetSpecialVersionParameter();
        int GetSubLoopParameter();
        int GetSubVersionParameter();
        TechnicalNumber GetTechnicalNumberParameter();
        int GetToControlUnitParameter();
        int GetToSCIParameter();
        int GetToTechnicalAddressParameter();
        G3.Types.eTwoAlarmPointsLoopUnitFaultType GetTwoAlarmPointsLoopUnitFaultTypeParameter();
        bool GetUseTimedReenableParameter();
        int GetZone2Parameter();
        int GetZoneParameter();
    }
}
