using System;
using Solrovia.Emcs.Translation.Zendenex.CommonUse;
using Solrovia.Emcs.Translation.Zendenex.Commands.Rtu;
using Solrovia.Emcs.Translation.Encoding;
using System.Runtime.Serialization;
using System.Diagnostics.CodeAnalysis;
using System.Collections.ObjectModel;

namespace Solrovia.Emcs.Translation.Zendenex.Commands
{
    /// <summary>Command to perform RTU diagnostic actions on the DTP stack</summary>
    [Serializable]
    [SuppressMessage("Microsoft.Interoperability", "CA1409:ComVisibleTypesShouldBeCreatable", Justification = "Code-generated")]
    public abstract class RtuDiagnosticFunctionCommand : ZendenexMessageBase
    {
        #region -- Serialization --

        /// <summary>
        /// Initializes a new instance of the RtuDiagnosticFunctionCommand class
        /// </summary>
        /// <param name="info">The serialization information.</param>
        /// <param name="context">The streaming context.</param>
        protected RtuDiagnosticFunctionCommand(SerializationInfo info, StreamingContext context)
            : base(info, context) { }
        #endregion -- Serialization --

        /// <summary>
        /// Initializes a new instance of the RtuDiagnosticFunctionCommand class
        /// </summary>
        /// <param name="commandData">The command data</param>
        protected RtuDiagnosticFunctionCommand(byte[] commandData)
            : base(commandData)
        { }

        /// <summary>Gets the type of diagnostic command</summary>
        public DiagnosticCommandType DiagnosticCommand
        {
            // Byte 0 carries ServerTask.RtuDiagnostic and byte 1 the diagnostic sub-command, which
            // is how every constructor in this file lays them out.
            get { return (DiagnosticCommandType)(GetMessageByte(1)); }
        }

        /// <summary>
        /// Given a serialized command, determine the derived command type
        /// </summary>
        /// <param name="data">The serialized data</param>
        /// <returns>The derived type</returns>
        public static Type GetCommandType(byte[] data)
        {
            if (data == null) throw new ArgumentNullException("data");
            ushort functionCode = data[0];
            // Byte 1 is read before byte 0 is checked, so data must hold at least two bytes even
            // on the RebootPort path. A shorter array throws IndexOutOfRangeException.
            DiagnosticCommandType serverTaskCode = (DiagnosticCommandType)(data[1]);
            Type subType = null;
            // Byte 0 is compared with ServerTask.RtuDiagnostic, the value the constructors write,
            // not with the FunctionCode property.
            if (functionCode == (ushort)(ServerTask.RtuDiagnostic))
            {
                // A diagnostic type with no case here leaves subType null.
                switch (serverTaskCode)
                {
                    case DiagnosticCommandType.ClearAlarmPanelSetting:
                        subType = typeof(RtuClearAlarmPanelCommand);
                        break;
                    case DiagnosticCommandType.LogTriggerEvents:
                        subType = typeof(RtuLogTriggerEventsCommand);
                        break;
                    case DiagnosticCommandType.ProgramEndOfLineResistor:
                        subType = typeof(ProgramEndOfLineResistorCommand);
                        break;
                    case DiagnosticCommandType.ClearMasterKey:
                        subType = typeof(RtuClearMasterKeyCommand);
                        break;
                    case DiagnosticCommandType.RtuLicense:
                        subType = typeof(RtuLicenseCommand);
                        break;
                }
            }
            else if (functionCode == (ushort)(ZendenexFunctionCode.RebootPort))
            {
                // On this path only byte 0 decides the type, and byte 1 is ignored.
                subType = typeof(RebootPortDiagnosticCommand);
            }
            // Null means the bytes match none of the commands listed here, so callers must handle
            // it.
            return subType;
        }

        /// <summary>Gets the Function Code</summary>
        /// <value>The function code associated with this command.</value>
        public override ZendenexFunctionCode FunctionCode
        {
            // Every subclass reports this same function code. The concrete command can only be
            // told apart by bytes 0 and 1 of the data.
            get { return ZendenexFunctionCode.RtuDiagnosticFunction; }
        }
    }

    /// <summary>Command to make the RTU log any trigger events to a common server host</summary>
    [Serializable]
    [SuppressMessage("Microsoft.Interoperability", "CA1409:ComVisibleTypesShouldBeCreatable", Justification = "Code-generated")]
    public sealed class RtuLogTriggerEventsCommand : RtuDiagnosticFunctionCommand
    {
        /// <summary>Names of the fields in the command</summary>
        private static readonly String[] tags = new[] { "enable" };

        /// <summary>The gets the fields automatically populated</summary>
        protected override ReadOnlyCollection<string> FieldTags
        {
            // ReadOnlyCollection wraps the shared static array without copying it, so each call
            // returns a new wrapper over the same tags.
            get { return new ReadOnlyCollection<string>(tags); }
        }

        #region -- Serialization --

        /// <summary>
        /// Initializes a new instance of the RtuLogTriggerEventsCommand class
        /// </summary>
        /// <param name="info">The serialization information.</param>
        /// <param name="context">The streaming context.</param>
        private RtuLogTriggerEventsCommand(SerializationInfo info, StreamingContext context)
            : base(info, context) { }
        #endregion -- Serialization --

        /// <summary>
        /// Initializes a new instance of the RtuLogTriggerEventsCommand class
        /// </summary>
        /// <param name="enable">Enable or disable triggered events</param>
        public RtuLogTriggerEventsCommand(bool enable)
            : base(new byte[] { (byte)ServerTask.RtuDiagnostic, (byte)DiagnosticCommandType.LogTriggerEvents, enable ? (byte)1 : (byte)0 })
        { }

        /// <summary>
        /// Initializes a new instance of the RtuLogTriggerEventsCommand class
        /// </summary>
        /// <param name="data">The message data</param>
        public RtuLogTriggerEventsCommand(byte[] data)
            : base(data)
        { }

        /// <summary>
        /// Gets a value indicating whether to enable the logging or not
        /// </summary>
        /// <value><c>true</c> to log the events; <c>false</c> to stop logging the events</value>
        public bool Enable
        {
            get
            {
                // Any non-zero byte 2 reads as true, while the bool constructor only ever writes 0
                // or 1.
                return GetMessageByte(2) != 0;
            }
        }

    }

    /// <summary>Command to make the RTU clear its master key and revert to default (ffffffffffffffff)</summary>
    [Serializable]
    [SuppressMessage("Microsoft.Interoperability", "CA1409:ComVisibleTypesShouldBeCreatable", Justification = "Code-generated")]
    public sealed class RtuClearMasterKeyCommand : RtuDiagnosticFunctionCommand
    {
        /// <summary>Names of the fields in the command</summary>
        private static readonly String[] tags = new string[] { };

        /// <summary>The gets the fields automatically populated</summary>
        protected override ReadOnlyCollection<string> FieldTags
        {
            // The message built here is just the two header bytes, so there are no fields to tag.
            get { return new ReadOnlyCollection<string>(tags); }
        }

        #region -- Serialization --

        /// <summary>
        /// Initializes a new instance of the RtuClearMasterKeyCommand class
        /// </summary>
        /// <param name="info">The serialization information.</param>
        /// <param name="context">The streaming context.</param>
        private RtuClearMasterKeyCommand(SerializationInfo info, StreamingContext context)
            : base(info, context) { }
        #endregion -- Serialization --

        /// <summary>
        /// Initializes a new instance of the RtuClearMasterKeyCommand class
        /// </summary>
        public RtuClearMasterKeyCommand()
            : base(new byte[] { (byte)ServerTask.RtuDiagnostic, (byte)DiagnosticCommandType.ClearMasterKey })
        { }

        /// <summary>
        /// Initializes a new instance of the RtuClearMasterKeyCommand class
        /// </summary>
        /// <param name="data">The message data</param>
        public RtuClearMasterKeyCommand(byte[] data)
            : base(data)
        { }
    }

    /// <summary>Command to program the end-of-line resistor values of the RTU</summary>
    [Serializable]
    [SuppressMessage("Microsoft.Interoperability", "CA1409:ComVisibleTypesShouldBeCreatable", Justification = "Code-generated")]
    public sealed class ProgramEndOfLineResistorCommand : RtuDiagnosticFunctionCommand
    {
        /// <summary>Mask to get the real alarm type</summary>
        private const byte alarmTypeMask = 0x3f;

        /// <summary>Names of the fields in the command</summary>
        private static readonly String[] tags = new[] { "alarmValue", "secureValue" };

        /// <summary>The gets the fields automatically populated</summary>
        protected override ReadOnlyCollection<string> FieldTags
        {
            get { return new ReadOnlyCollection<string>(tags); }
        }

        #region -- Serialization --

        /// <summary>
        /// Initializes a new instance of the ProgramEndOfLineResistorCommand class
        /// </summary>
        /// <param name="info">The serialization information.</param>
        /// <param name="context">The streaming context.</param>
        private ProgramEndOfLineResistorCommand(SerializationInfo info, StreamingContext context)
            : base(info, context) { }
        #endregion -- Serialization --

        /// <summary>
        /// Initializes a new instance of the ProgramEndOfLineResistorCommand class
        /// </summary>
        /// <param name="alarmValue">The alarm line impedance in ohms.</param>
        /// <param name="secureValue">The secure line impedance in ohms.</param>
        public ProgramEndOfLineResistorCommand(byte alarmValue, byte secureValue)
            : base(new byte[] { (byte)ServerTask.RtuDiagnostic, (byte)DiagnosticCommandType.ProgramEndOfLineResistor, (byte)InitialCommands.InitializeNumericParameters, alarmValue, secureValue })
        { }

        /// <summary>
        /// Initializes a new instance of the ProgramEndOfLineResistorCommand class
        /// </summary>
        /// <param name="data">The message data</param>
        public ProgramEndOfLineResistorCommand(byte[] data)
            : base(data)
        { }

        /// <summary>Gets the alarm line impedance</summary>
        public ushort AlarmValue
        {
            // The layout is ServerTask, diagnostic type, InitializeNumericParameters, alarm value,
            // secure value. Byte 2 is the fixed sub-code, so the alarm value is at byte 3.
            // Widening to ushort keeps the 0 to 255 range of the single byte sent.
            get { return (ushort)GetMessageByte(3); }
        }

        /// <summary>Gets the secure line impedance</summary>
        public ushort SecureValue
        {
            // The secure value sits at byte 4, directly after the alarm value.
            get { return (ushort)GetMessageByte(4); }
        }
    }

    /// <summary>Command to enable or disable a license in an RTU</summary>
    [Serializable]
    [SuppressMessage("Microsoft.Interoperability", "CA1409:ComVisibleTypesShouldBeCreatable", Justification = "Code-generated")]
    public sealed class RtuLicenseCommand : RtuDiagnosticFunctionCommand
    {
        /// <summary>Names of the fields in the command</summary>
        private static readonly String[] tags = new[] { "licenseId", "disable", "code1", "code2", "code3", "code4" };

        /// <summary>The gets the fields automatically populated</summary>
        protected override ReadOnlyCollection<string> FieldTags
        {
            get { return new ReadOnlyCollection<string>(tags); }
        }

        #region -- Serialization --

        /// <summary>
        /// Initializes a new instance of the RtuLicenseCommand class
        /// </summary>
        /// <param name="info">The serialization information.</param>
        /// <param name="context">The streaming context.</param>
        private RtuLicenseCommand(SerializationInfo info, StreamingContext context)
            : base(info, context) { }
        #endregion -- Serialization --

        /// <summary>
        /// Initializes a new instance of the RtuLicenseCommand class
        /// </summary>
        /// <param name="licenseId">The Id of the license to affect</param>
        /// <param name="disable">true to disable the license, false to enable</param>
        /// <param name="licenseCode">The 4-byte code</param>
        public RtuLicenseCommand(Rtu105XLicenseType licenseId, bool disable, byte[] licenseCode)
            : base(BytePacker.ByteConcatenate(new[] {
                new byte[] { (byte)ServerTask.RtuDiagnostic, (byte)DiagnosticCommandType.RtuLicense, (byte)licenseId, Convert.ToByte(disable) },
                licenseCode }))
        { }

        /// <summary>
        /// Initializes a new instance of the RtuLicenseCommand class
        /// </summary>
        /// <param name="licenseId">The Id of the license to affect</param>
        /// <param name="disable">true to disable the license, false to enable</param>
        /// <param name="licenseCode">The 4-byte code</param>
        public RtuLicenseCommand(Rtu8001LicenseType licenseId, bool disable, byte[] licenseCode)
            : base(BytePacker.ByteConcatenate(new[] {
                new byte[] { (byte)ServerTask.RtuDiagnostic, (byte)DiagnosticCommandType.RtuLicense, (byte)licenseId, Convert.ToByte(disable) },
                licenseCode }))
        { }

        /// <summary>
        /// Initializes a new instance of the RtuLicenseCommand class
        /// </summary>
        /// <param name="data">The message data</param>
        public RtuLicenseCommand(byte[] data)
            : base(data)
        { }

        /// <summary>Gets the 105x license identifier for this command</summary>
        public Rtu105XLicenseType License105XId
        {
            // The layout is bytes 0 and 1 header, byte 2 licence id, byte 3 disable flag, bytes 4
            // to 7 the code. Both enum constructors write the id to the same byte, so this
            // property and License8001Id return the same raw value under different enums. The
            // caller must know which enum applies.
            get { return (Rtu105XLicenseType)GetMessageByte(2); }
        }

        /// <summary>Gets the 8001 license identifier for this command</summary>
        public Rtu8001LicenseType License8001Id
        {
            get { return (Rtu8001LicenseType)GetMessageByte(2); }
        }

        /// <summary>Gets whether to disable or enable this license</summary>
        public bool Disable
        {
            // Non-zero means disable. Convert.ToByte(bool) writes 1 for true and 0 for false.
            get { return GetMessageByte(3) != 0; }
        }

        /// <summary>Gets the license key to use (if null, then no key)</summary>
        /// <returns>The license code</returns>
        public byte[] LicenseCode
        {
            get
            {
                // Null means no code was appended. Otherwise the four bytes after the disable flag
                // are copied into a new array, so changing the result leaves the message
                // unchanged.
                if (DataLength < 7) return null;
                byte[] code = new byte[4];
                Buffer.BlockCopy(GetBytes(), 4, code, 0, code.Length);
                return code;
            }
        }
    }

    /// <summary>Command to set a license count for a given license in an RTU</summary>
    [Serializable]
    [SuppressMessage("Microsoft.Interoperability", "CA1409:ComVisibleTypesShouldBeCreatable", Justification = "Code-generated")]
    public sealed class RtuLicenseCountCommand : RtuDiagnosticFunctionCommand
    {
        /// <summary>Names of the fields in the command</summary>
        private static readonly String[] tags = new[] { "licenseId", "count", "spare", "code1", "code2", "code3", "code4" };

        /// <summary>The gets the fields automatically populated</summary>
        protected override ReadOnlyCollection<string> FieldTags
        {
            get { return new ReadOnlyCollection<string>(tags); }
        }

        #region -- Serialization --

        /// <summary>
        /// Initializes a new instance of the RtuLicenseCountCommand class
        /// </summary>
        /// <param name="info">The serialization information.</param>
        /// <param name="context">The streaming context.</param>
        private RtuLicenseCountCommand(SerializationInfo info, StreamingContext context)
            : base(info, context) { }
        #endregion -- Serialization --

        /// <summary>
        /// Initializes a new instance of the RtuLicenseCountCommand class
        /// </summary>
        /// <param name="licenseId">The type of license count</param>
        /// <param name="licenseCount">The count of licenses associated with the license type</param>
        /// <param name="licenseCode">The 4-byte code</param>
        public RtuLicenseCountCommand(RtuLicenseCountType licenseId, int licenseCount, byte[] licenseCode)
            : base(BytePacker.ByteConcatenate(new[] {
                new byte[] { (byte)ServerTask.RtuDiagnostic, (byte)DiagnosticCommandType.RtuLicenseCount, (byte)licenseId, (byte)licenseCount, (byte)0 },
                licenseCode }))
        { }

        /// <summary>
        /// Initializes a new instance of the RtuLicenseCountCommand class
        /// </summary>
        /// <param name="data">The message data</param>
        public RtuLicenseCountCommand(byte[] data)
            : base(data)
        { }

        /// <summary>Gets the license identifier for this command</summary>
        public RtuLicenseCountType LicenseId
        {
            // The layout is bytes 0 and 1 header, byte 2 licence id, byte 3 count, byte 4 a zero
            // spare, bytes 5 to 8 the code.
            get { return (RtuLicenseCountType)GetMessageByte(2); }
        }

        /// <summary>Gets the count of licenses associated with this license</summary>
        public int LicenseCount
        {
            // The count travels in one byte. The constructor's (byte) cast keeps the low eight
            // bits, so a count of 300 is sent and read back as 44.
            get { return GetMessageByte(3); }
        }

        /// <summary>Gets the license key to use (if null, then no key)</summary>
        /// <returns>The license code</returns>
        public byte[] LicenseCode
        {
            get
            {
                // As in RtuLicenseCommand, null means no code was appended. The copy starts at
                // offset 5 because of the extra spare byte, and a new array is returned.
                if (DataLength < 8) return null;
                byte[] code = new byte[4];
                Buffer.BlockCopy(GetBytes(), 5, code, 0, code.Length);
                return code;
            }
        }
    }
}
