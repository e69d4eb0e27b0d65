namespace BRARINIA.ZENRELIA.G3.Messages.V1_1
{
    /// <summary>
    /// The ids of the device type and delay time messages under the names these messages use.
    /// </summary>
    public enum MessageID : ushort
    {
        ACTIVATE_OUTPUT_DEVICE_TYPE_REQUEST = MessageIdDefs.ActivateOutputDeviceTypeRequest,
        DISABLE_DEVICETYPE_REQUEST = MessageIdDefs.BlockDeviceTypeRequest,
        REENABLE_DEVICETYPE_REQUEST = MessageIdDefs.UnBlockDeviceTypeRequest,
        DEVICETYPE_DISABLED = MessageIdDefs.DeviceTypeBlockedEvent,
        DEVICETYPE_REENABLED = MessageIdDefs.DeviceTypeUnBlockedEvent,
        DELAYTIME_BLOCKED = MessageIdDefs.DelayTimeBlockedMessage,
        DELAYTIME_UNBLOCKED = MessageIdDefs.DelayTimeUnBlockedMessage,
        COMMAND_BLOCKDELAYTIME = MessageIdDefs.BlockDelayTimeRequest,
        COMMAND_UNBLOCKDELAYTIME = MessageIdDefs.UnBlockDelayTimeRequest
    }
}
