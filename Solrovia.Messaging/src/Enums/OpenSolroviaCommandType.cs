namespace Solrovia.Messaging.Enums
{
    /// <summary>
    /// Specifies open solrovia command type.
    /// </summary>
    public enum OpenSolroviaCommandType
    {
        /// <summary>
        /// Command to get status from a SOLROVIA object.
        /// </summary>
        GetStatus = 0,

        /// <summary>
        /// Command to request filters to be loaded.
        /// </summary>
        RequestLoadFilter = 1,

        /// <summary>
        /// Command to disable object.
        /// </summary>
        Disable = 2,

        /// <summary>
        /// Command to set object to offline.
        /// </summary>
        Offline = 3,

        /// <summary>
        /// Command to activate object.
        /// </summary>
        Activate = 4,

        /// <summary>
        /// Command to isolate object.
        /// </summary>
        Isolate = 5,

        /// <summary>
        /// Command to place object into soak mode.
        /// </summary>
        Soak = 6,

        /// <summary>
        /// Command to generated alarm event.
        /// </summary>
        Alarm = 7,

        /// <summary>
        /// Command to bypass object.
        /// </summary>
        Bypass = 8,

        /// <summary>
        /// Command to set battery low.
        /// </summary>
        BatteryLow = 9,

        /// <summary>
        /// Command to set object to tamper.
        /// </summary>
        Tamper = 10,

        /// <summary>
        /// Command to set object to trouble.
        /// </summary>
        Trouble = 11,

        /// <summary>
        /// Command to set analog value.
        /// </summary>
        SetAnalogValue = 12,

        /// <summary>
        /// Command to set counter value.
        /// </summary>
        SetCounterValue = 13,

        /// <summary>
        /// Command to reset object.
        /// </summary>
        Reset = 14,

        /// <summary>
        /// Command to restore object.
        /// </summary>
        Restore = 15,

        /// <summary>
        /// Command to restart object.
        /// </summary>
        Restart = 16,

        /// <summary>
        /// Command to request data.
        /// </summary>
        RequestData = 17,

        /// <summary>
        /// Command to send data.
        /// </summary>
        SendData = 18,
        
        /// <summary>
        /// Other type of command.
        /// </summary>
        Others = 19,

        // Names the operator commands (037) use.
        Arm = 20,
        Disarm = 21,
        ReleaseDoor = 22,
        SecureDoor = 23,
        // Names the protocol service (054) uses.
        ProtocolServiceLoadConfigurationCommand = 24,
        ProtocolServiceXoffCommand = 25,
    }
}
