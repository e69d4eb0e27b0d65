using System;
using System.Collections.ObjectModel;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;
using Solrovia.Emcs.Translation.Encoding;
using Solrovia.Emcs.Translation.Zendenex.CommonUse;

namespace Solrovia.Emcs.Translation.Zendenex.Commands
{
    /// <summary>Abstract base class for 1000 messages that are system commands</summary>
    [Serializable]
    [SuppressMessage("Microsoft.Interoperability", "CA1409:ComVisibleTypesShouldBeCreatable", Justification = "Code-generated")]
    public abstract class SystemCommand : ZendenexMessageBase
    {
        #region -- Serialization --

        /// <summary>
        /// Initializes a new instance of the SystemCommand class
        /// </summary>
        /// <param name="info">The info.</param>
        /// <param name="context">The context.</param>
        protected SystemCommand(SerializationInfo info, StreamingContext context)
            : base(info, context) { }
        #endregion -- Serialization --

        /// <summary>
        /// Initializes a new instance of the SystemCommand class
        /// </summary>
        /// <param name="command">The command that this represents</param>
        /// <param name="commandData">The data associated with</param>
        protected SystemCommand(SystemCommandType command, params byte[] commandData)
            : base(BytePacker.ByteConcatenate(new[] { new byte[] { (byte)command }, commandData }))
        {
        }


        /// <summary>
        /// Initializes a new instance of the SystemCommand class
        /// </summary>
        /// <param name="commandData">Data retrieved when this message was saved</param>
        protected SystemCommand(byte[] commandData)
            : base(commandData)
        { }

        /// <summary>Gets the system command type for this object</summary>
        public SystemCommandType Command
        {
            // The params constructor places the SystemCommandType in front of the command data, so
            // it is read from byte 0.
            get { return (SystemCommandType)GetMessageByte(0); }
        }


        /// <summary>Get the type of the command from the serialized array</summary>
        /// <param name="data">The serialized data</param>
        /// <returns>The command type</returns>
        public static Type GetCommandType(byte[] data)
        {
            if (data == null) throw new ArgumentNullException("data");

            // Byte 0 is read without a length check, so an empty array throws
            // IndexOutOfRangeException.
            byte cmd = data[0];
            Type cmdType = null;
            // Access control and Inovonics commands carry their own sub-types, so they are
            // resolved by their own dispatch. These checks come first, so the lookup table is not
            // consulted for those two codes.
            if (cmd == (byte)SystemCommandType.AccessControl)
            {
                cmdType = AccessControlCommand.GetAccessControlCommandType(data);
            }
            else if (cmd == (byte)SystemCommandType.Inovonics)
            {
                cmdType = InovonicsCommand.GetInovonicsCommandType(data);
            }
            else if (cmd < commandTypeLookupTable.Length)
            {
                // The table is indexed directly by the command byte, so its order is the wire
                // mapping. Inserting or removing an entry shifts every later code, which is why
                // the null placeholders must stay. Codes past the last entry (0x40) skip this
                // branch and return null.
                cmdType = commandTypeLookupTable[cmd];
            }
            // Null means no command class is known for this byte, whether from a table gap or an
            // out-of-range code, so callers must handle it.
            return cmdType;
        }

        /// <summary>Gets the Function Code</summary>
        /// <value>The function code associated with this command.</value>
        public override ZendenexFunctionCode FunctionCode
        {
            // Every system command shares this function code, and byte 0 selects the concrete
            // class.
            get { return ZendenexFunctionCode.System; }
        }

        /// <summary>Static lookup table used to determine the derived command type</summary>
        private static readonly Type[] commandTypeLookupTable = { 
                typeof(SoftwareResetCommand),                           // 0x00
                typeof(GoOnlineCommand),                                // 0x01
                typeof(GoOfflineCommand),                               // 0x02
                typeof(GoToDayModeCommand),                             // 0x03
                typeof(GoToNightModeCommand),                           // 0x04
                typeof(SetPanelTypeCommand),                            // 0x05
                null,                                                   // 0x06 Set Panel Key Status
                typeof(DoDialupTestCommand),                            // 0x07
                typeof(RequestSerialNumberCommand),                     // 0x08
                null,                                                   // 0x09
                typeof(ResetLatchedAlarmsCommand),                      // 0x0A
                typeof(ResetLatchedOutputsCommand),                     // 0x0B
                typeof(WriteToEepromCommand),                           // 0x0C
                null,                                                   // 0x0D
                null,                                                   // 0x0E
                null,                                                   // 0x0F
                null,                                                   // 0x10
                null,                                                   // 0x11
                typeof(RequestRtuBlockSizesCommand),                    // 0x12
                typeof(LockoutKeypadCommand),                           // 0X13
                typeof(ResetLockoutKeypadCommand),                      // 0x14
                null,                                                   // 0x15
                typeof(ForceExitCommand),                               // 0x16
                typeof(ForceEntryCommand),                              // 0x17
                typeof(ForceOffDialupCommand),                          // 0x18
                null,                                                   // 0x19
                null,                                                   // 0x1A
                null,                                                   // 0x1B
                null,                                                   // 0x1C
                typeof(ResetPspToIdleCommand),                          // 0x1D
                typeof(ChangeLineConnectionCommand),                    // 0x1E
                typeof(Solrovia.Emcs.Translation.Zendenex.Commands.Input.ResetInputCommand),// 0x1F
                null,                                                   // 0x20
                typeof(IsolatePointClassCommand),                       // 0x21
                typeof(SetTimeZoneCommand),                             // 0x22
                typeof(GetTimeZoneCommand),                             // 0x23
                typeof(AccessControlCommand),                           // 0x24
                typeof(SetFacilityCodeCommand),                         // 0x25
                typeof(SetListenInParametersCommand),                   // 0x26
                null,                                                   // 0x27 Set User Protocol Buffer
                null,                                                   // 0x28 Move User Protocol Buffer
                null,                                                   // 0x29 Set User Protocol Format Code
                null,                                                   // 0x2A Delete User Protocol Format Code
                typeof(ResetPortCommand),                               // 0x2B
                null,                                                   // 0x2C Wait X milliseconds
                null,                                                   // 0x2D Do RTC test
                null,                                                   // 0x2E SoftPrint Teletype
                typeof(BatteryTestCommand),                             // 0x2F
                null,                                                   // 0x30 Write Linked Panel EEPROM
                null,                                                   // 0x31 Write to PLNT
                null,                                                   // 0x32 Write to EPLNT
                null,                                                   // 0x33 Set linked panel time window
                null,                                                   // 0x34 Reserved for muxes alarm panel
                null,                                                   // 0x35 Reserved for message from the monitoring center
                null,                                                   // 0x36 Log Event
                typeof(InovonicsCommand),                               // 0x37
                null,                                                   // 0x38 Download custom formats block
                null,                                                   // 0x39 Request custom formats block size
                null,                                                   // 0x3A Perform Pool Check
                typeof(PerformPowerMonitorLoadTestCommand),             // 0x3B
                typeof(RemoteMaintenanceTestCommand),                   // 0x3C
                typeof(VaultControllerCommand),                         // 0x3D
                null,                                                   // 0x3E Detailed Panic Status
                null,                                                   // 0x3F Detailed Alarm Source
                typeof(ConfigChangeNotifyCommand)                       // 0x40
        };
    }

    /// <summary>Command that software resets the device</summary>
    [Serializable]
    [SuppressMessage("Microsoft.Interoperability", "CA1409:ComVisibleTypesShouldBeCreatable", Justification = "Code-generated")]
    public sealed class SoftwareResetCommand : SystemCommand
    {
        /// <summary>Names of the fields in the command</summary>
        private static readonly String[] tags = new[] { "commandNumber", "restartChip", "deviceType", "versionHigh", "versionLow" };

        /// <summary>The gets the fields automatically populated</summary>
        protected override ReadOnlyCollection<string> FieldTags
        {
            get { return new ReadOnlyCollection<string>(tags); }
        }

        #region -- Serialization --

        /// <summary>
        /// Initializes a new instance of the SoftwareResetCommand class
        /// </summary>
        /// <param name="info">The serialization information.</param>
        /// <param name="context">The streaming context.</param>
        private SoftwareResetCommand(SerializationInfo info, StreamingContext context)
            : base(info, context) { }
        #endregion -- Serialization --

        /// <summary>
        /// Initializes a new instance of the SoftwareResetCommand class
        /// </summary>
        /// <param name="restartType">The type of software reset that shoudl be done</param>
        public SoftwareResetCommand(RestartChipType restartType)
            : base(SystemCommandType.SoftwareReset, new[] { (byte)restartType })
        { }

        /// <summary>
        /// Initializes a new instance of the SoftwareResetCommand class
        /// </summary>
        /// <param name="deviceType">The type of device this is being sent to</param>
        /// <param name="versionHigh">The high-byte of the version number (the equivalent of X in X.x)</param>
        /// <param name="versionLow">The low-byte of the version number (the equivalent 1 in 3.1)</param>
        public SoftwareResetCommand(SolroviaDeviceType deviceType, byte versionHigh, byte versionLow)
            : base(SystemCommandType.SoftwareReset, new[] { (byte)0xff, (byte)deviceType, versionHigh, versionLow })
        { }

        /// <summary>
        /// Initializes a new instance of the SoftwareResetCommand class
        /// </summary>
        /// <param name="data">The message data</param>
        public SoftwareResetCommand(byte[] data)
            : base(data)
        { }

        /// <summary>Gets the type of reset for this command</summary>
        public RestartChipType RestartType
        {
            // In the device-specific form byte 1 is 0xff, and this property returns that byte cast
            // to RestartChipType as well.
            get { return (RestartChipType)GetMessageByte(1); }
        }

        /// <summary>Gets the type of device this will be sent to</summary>
        public SolroviaDeviceType DeviceType
        {
            // The short form is 2 bytes (command, restart type) and the device form is 5 bytes.
            // Fewer than 3 bytes therefore means no device type was sent, and CXX is reported.
            get { return (DataLength < 3) ? SolroviaDeviceType.CXX : (SolroviaDeviceType)(GetMessageByte(2)); }
        }

        /// <summary>Gets the high-byte of the version number (equivalent of the X in X.x)</summary>
        public byte VersionNumberHigh
        {
            // Defaults to 0 for the short form, which carries no version bytes.
            get { return (DataLength < 4) ? (byte)0 : GetMessageByte(3); }
        }

        /// <summary>Gets the low-byte of the version number (equivalent of the 3 in 1.3)</summary>
        public byte VersionNumberLow
        {
            // Likewise 0 when the fifth byte is absent.
            get { return (DataLength < 5) ? (byte)0 : GetMessageByte(4); }
        }
    }

    /// <summary>Command that puts a panic port/device online</summary>
    [Serializable]
    [SuppressMessage("Microsoft.Interoperability", "CA1409:ComVisibleTypesShouldBeCreatable", Justification = "Code-generated")]
    public sealed class GoOnlineCommand : SystemCommand
    {
        /// <summary>Names of the fields in the command</summary>
        private static readonly String[] tags = new[] { "commandNumber", "time", "port" };

        /// <summary>The gets the fields automatically populated</summary>
        protected override ReadOnlyCollection<string> FieldTags
        {
            get { return new ReadOnlyCollection<string>(tags); }
        }

        #region -- Serialization --

        /// <summary>
        /// Initializes a new instance of the GoOnlineCommand class
        /// </summary>
        /// <param name="info">The serialization information.</param>
        /// <param name="context">The streaming context.</param>
        private GoOnlineCommand(SerializationInfo info, StreamingContext context)
            : base(info, context) { }
        #endregion -- Serialization --

        /// <summary>
        /// Initializes a new instance of the GoOnlineCommand class
        /// </summary>
        public GoOnlineCommand()
            : base(SystemCommandType.GoOnline)
        {
        }

        /// <summary>
        /// Initializes a new instance of the GoOnlineCommand class
        /// </summary>
        /// <param name="portNumber">The port number that the command is being set to</param>
        public GoOnlineCommand(int portNumber)
            : base(SystemCommandType.GoOnline, new byte[] { 
                0,
                (portNumber > 0) ? ((byte)(portNumber - 1)) : (byte)0
            })
        { }

        /// <summary>
        /// Initializes a new instance of the GoOnlineCommand class
        /// </summary>
        /// <param name="data">The message data</param>
        public GoOnlineCommand(byte[] data)
            : base(data)
        { }

        /// <summary>Gets the option port number to send this command to, or null if it is to be distributed</summary>
        public int? PortNumber
        {
            // Null for the parameterless form, which sends only the command byte. The port form
            // sends a zero in byte 1 and the port zero-based in byte 2. Port 1 becomes 0, a port
            // of 0 or below is also sent as 0 and reads back as 1, and ports above 256 wrap in the
            // byte cast.
            get { return (DataLength < 3) ? null : (int?)(GetMessageByte(2) + 1); }
        }
    }
    /// <summary>Command that puts a panic port/device offline</summary>
    [Serializable]
    [SuppressMessage("Microsoft.Interoperability", "CA1409:ComVisibleTypesShouldBeCreatable", Justification = "Code-generated")]
    public sealed class GoOfflineCommand : SystemCommand
    {
        /// <summary>Names of the fields in the command</summary>
        private static readonly String[] tags = new[] { "commandNumber", "time", "port" };

        /// <summary>The gets the fields automatically populated</summary>
        protected override ReadOnlyCollection<string> FieldTags
        {
            get { return new ReadOnlyCollection<string>(tags); }
        }

        #region -- Serialization --

        /// <summary>
        /// Initializes a new instance of the GoOfflineCommand class
        /// </summary>
        /// <param name="info">The serialization information.</param>
        /// <param name="context">The streaming context.</param>
        private GoOfflineCommand(SerializationInfo info, StreamingContext context)
            : base(info, context) { }
        #endregion -- Serialization --

        /// <summary>
        /// Initializes a new instance of the GoOfflineCommand class
        /// </summary>
        /// <param name="timeInMinutes">The time to go offline</param>
        public GoOfflineCommand(byte timeInMinutes)
            : base(SystemCommandType.GoOffline, new[] { timeInMinutes })
        { }

        /// <summary>
        /// Initializes a new instance of the GoOfflineCommand class
        /// </summary>
        /// <param name="timeInMinutes">The time to go offline</param>
        /// <param name="portNumber">The port number that the command is being set to</param>
        public GoOfflineCommand(byte timeInMinutes, int portNumber)
            : base(SystemCommandType.GoOffline, new byte[] { 
                timeInMinutes,
                (portNumber > 0) ? ((byte)(portNumber - 1)) : (byte)0
            })
        { }

        /// <summary>
        /// Initializes a new instance of the GoOfflineCommand class
        /// </summary>
        /// <param name="data">The message data</param>
        public GoOfflineCommand(byte[] data)
            : base(data)
        { }

        /// <summary>Gets the time to go offline</summary>
        public byte TimeInMinutes
        {
            // Both building constructors put the minutes in byte 1, before the optional port byte.
            get { return GetMessageByte(1); }
        }

        /// <summary>Gets the option port number to send this command to, or null if it is to be distributed</summary>
        public int? PortNumber
        {
            // Same zero-based port byte as GoOnlineCommand. Null when only the minutes were sent.
            get { return (DataLength < 3) ? null : (int?)(GetMessageByte(2) + 1); }
        }
    }

    /// <summary>Command that puts an area into day mode</summary>
    [Serializable]
    [SuppressMessage("Microsoft.Interoperability", "CA1409:ComVisibleTypesShouldBeCreatable", Justification = "Code-generated")]
    public sealed class GoToDayModeCommand : SystemCommand
    {
        /// <summary>Names of the fields in the command</summary>
        private static readonly String[] tags = new[] { "commandNumber", "unused", "area" };

        /// <summary>The gets the fields automatically populated</summary>
        protected override ReadOnlyCollection<string> FieldTags
        {
            get { return new ReadOnlyCollection<string>(tags); }
        }

        #region -- Serialization --

        /// <summary>
        /// Initializes a new instance of the GoToDayModeCommand class
        /// </summary>
        /// <param name="info">The serialization information.</param>
        /// <param name="context">The streaming context.</param>
        private GoToDayModeCommand(SerializationInfo info, StreamingContext context)
            : base(info, context) { }
        #endregion -- Serialization --

        /// <summary>Magic number indicating to send this command to all areas on a port</summary>
        public const int AllAreas = 0x0100;

        /// <summary>
        /// Initializes a new instance of the GoToDayModeCommand class
        /// </summary>
        /// <param name="area">The area</param>
        public GoToDayModeCommand(int area)
            : base(SystemCommandType.GoToDayMode, new byte[] { 0, (area <= 0) ? ((byte)0) : ((byte)(area - 1)) })
        { }

        /// <summary>
        /// Initializes a new instance of the GoToDayModeCommand class
        /// </summary>
        /// <param name="data">The message data</param>
        public GoToDayModeCommand(byte[] data)
            : base(data)
        { }

        /// <summary>Gets the area</summary>
        /// <returns>The area</returns>
        public int Area
        {
            // The area is sent zero-based in byte 2, after an unused zero byte, so area 1 is
            // stored as 0. An area of 0 or below is also stored as 0 and reads back as 1. Area 257
            // wraps to 0 and also reads back as 1.
            get { return GetMessageByte(2) + 1; }
        }

        /// <summary>Gets whether this targets all areas - assumes the caller sets the area port number as well</summary>
        /// <returns>The area</returns>
        public bool UseAllAreas
        {
            // AllAreas is 256. The constructor stores 256 - 1 = 255, which reads back as 256, so a
            // stored byte of 255 is the only value that matches AllAreas.
            get { return this.Area == AllAreas; }
        }
    }

    /// <summary>Command that puts an area into night mode</summary>
    [Serializable]
    [SuppressMessage("Microsoft.Interoperability", "CA1409:ComVisibleTypesShouldBeCreatable", Justification = "Code-generated")]
    public sealed class GoToNightModeCommand : SystemCommand
    {
        /// <summary>Names of the fields in the command</summary>
        private static readonly String[] tags = new[] { "commandNumber", "unused", "area" };

        /// <summary>The gets the fields automatically populated</summary>
        protected override ReadOnlyCollection<string> FieldTags
        {
            get { return new ReadOnlyCollection<string>(tags); }
        }

        #region -- Serialization --

        /// <summary>
        /// Initializes a new instance of the GoToNightModeCommand class
        /// </summary>
        /// <param name="info">The serialization information.</param>
        /// <param name="context">The streaming context.</param>
        private GoToNightModeCommand(SerializationInfo info, StreamingContext context)
            : base(info, context) { }
        #endregion -- Serialization --

        /// <summary>Magic number indicating to send this command to all areas on a port</summary>
        public const int AllAreas = 0x0100;

        /// <summary>
        /// Initializes a new instance of the GoToNightModeCommand class
        /// </summary>
        /// <param name="area">The area</param>
        public GoToNightModeCommand(int area)
            : base(SystemCommandType.GoToNightMode, new byte[] { 0, (area <= 0) ? ((byte)0) : ((byte)(area - 1)) })
        { }

        /// <summary>
        /// Initializes a new instance of the GoToNightModeCommand class
        /// </summary>
        /// <param name="data">The message data</param>
        public GoToNightModeCommand(byte[] data)
            : base(data)
        { }

        /// <summary>Gets the area</summary>
        /// <returns>The area</returns>
        public int Area
        {
            // Same encoding as GoToDayModeCommand: byte 2 holds the area minus one, with 0 or
            // below stored as 0.
            get { return GetMessageByte(2) + 1; }
        }

        /// <summary>Gets whether this targets all areas - assumes the caller sets the area port number as well</summary>
        /// <returns>The area</returns>
        public bool UseAllAreas
        {
            // A stored byte of 255 reads back as 256 and so matches AllAreas.
            get { return this.Area == AllAreas; }
        }
    }
}
