// Stand-in for the host's reserved events and methods (the ones every device type shares).
namespace WELNETEC.Devices.Reserved
{
    public enum ReservedEvent
    {
        Enabled = 1,
        Disabled,
        DisabledDisabled,
        Blocked,
        BlockCondition,
        BlockEvenDIDOmmited,
        DeviceBlocked,
        ItemBlocked,
        Isolated,
        InputFault,
        CommsFault,
        CommunicationFailure,
        CommunicationFault,
        TechnicalWarning,
        NeedAttention,
    }

    public enum ReservedMethod
    {
        AlarmAck = 1,
        AlarmReset,
        RequestSensorValues,
    }
}
