using System;
using System.Collections.ObjectModel;
using System.Runtime.Serialization;
using Solrovia.Emcs.Translation.Encoding;
using Solrovia.Emcs.Translation.Zendenex.CommonUse;
using Solrovia.Emcs.Translation.Zendenex.Events;
using Solrovia.Emcs.Translation.Zendenex.Commands.Reader;
using Solrovia.Emcs.Translation.Zendenex.Commands.Area;
using Solrovia.Emcs.Translation.Zendenex.Commands.Door;

namespace Solrovia.Emcs.Translation.Zendenex.Commands
{
    /// <summary>
    /// Describes an access control command
    /// </summary>
    [Serializable]
    public abstract class AccessControlCommand : SystemCommand
    {
        /// <summary>
        /// The table is indexed by the access-control command code, so an entry's position is its
        /// wire code: LockReaderCommand is 0, UnlockReaderCommand is 1 and
        /// DisableDoorInterlockCommand is 60. Entries must never be reordered or removed. A null
        /// keeps the place of a code that has no command class, so later codes keep their index. A
        /// new type goes into its code's null slot, or at the end to extend the range.
        /// </summary>
        private static System.Type[] accessControlCommandTypeLookupTable = new System.Type[]
        {
            typeof(LockReaderCommand),
            typeof(UnlockReaderCommand),
            typeof(AccessReaderCommand),
            typeof(RestoreReaderCommand),
            typeof(DisableEgressCommand),
            typeof(DisableDoorContactCommand),
            typeof(DisableStrikeCommand),
            typeof(EnableEgressCommand),
            typeof(EnableDoorContactCommand),
            typeof(EnableStrikeCommand),
            typeof(ResetAreaCountCommand),
            typeof(AccessFloorCommand),
            typeof(ResetAccessFloorCommand),
            typeof(OverrideReaderTimeZoneCommand),
            typeof(RestoreOverrideReaderTimeZoneCommand),
            typeof(ResetReaderPassbackCommand),
            typeof(ResetReaderLatchedDoorAlarmsCommand),
            typeof(ActivateFloorCommand),
            typeof(TurnOnReaderBuzzerCommand),
            typeof(TurnOffReaderBuzzerCommand),
            typeof(TurnOnReaderValidLedCommand),
            typeof(TurnOffReaderValidLedCommand),
            typeof(TurnOnReaderInvalidLedCommand),
            typeof(TurnOffReaderInvalidLedCommand),
            typeof(ResetAreaLatchedAlarms),
            typeof(EnableReaderPassbackCommand),
            typeof(DisableReaderPassbackCommand),
            typeof(EnableReaderInterlockCommand),
            typeof(DisableReaderInterlockCommand),
            typeof(SetAreaSecurityLevelCommand),
            typeof(SetReaderToReportFacilityOnlyCommand),
            typeof(ResetReaderToReportFacilityOnlyCommand),
            typeof(SetAreaCountCommand),
            typeof(PinOverrideCommand),
            typeof(ActivateReaderSpareOutputCommand),
            typeof(DeactivateReaderSpareOutputCommand),
            typeof(EnableReaderExtendedAccess),
            typeof(ResetReaderExtendedAccess),
            typeof(ExtendedAccessReaderCommand),
            typeof(ForceCardReaderInLevelCommand),
            typeof(ForceCardReaderOutLevelCommand),
            typeof(ForceElevatorLevelCommand),
            typeof(ForceElevatorFloorLevelCommand),
            typeof(UnforceCardReaderInLevelCommand),
            typeof(UnforceCardReaderOutLevelCommand),
            typeof(UnforceElevatorLevelCommand),
            typeof(UnforceElevatorFloorLevelCommand),
            typeof(AccessDoorCommand),
            typeof(ExtendedAccessDoorCommand),
            typeof(RestoreDoorCommand),
            typeof(ActivateDoorSpareOutputInReaderCommand),
            typeof(ActivateDoorSpareOutputOutReaderCommand),
            typeof(DeactivateDoorSpareOutputInReaderCommand),
            typeof(DeactivateDoorSpareOutputOutReaderCommand),
            null,
            null,
            typeof(EnableDoorEgressCommand),
            typeof(DisableDoorEgressCommand),
            typeof(ResetDoorLatchedDoorAlarmsCommand),
            typeof(EnableDoorInterlockCommand),
            typeof(DisableDoorInterlockCommand),
            null,
            null,
            null,
            null,
            null,
            null,
            null,
            null,
            null,
            null,
            null,
            null,
            null,
            null,
            null,
            null,
            null,
            null,
            null,
            null,
            null,
            null,
            null,
            null,
            null,
            null,
            null,
            null,
            null,
            null,
            null,
            null,
            null,
            null,
            null,
            null,
            null,
            null,
            null,
            null,
            null,
            null,
            null,
            null,
            null,
            null,
            null,
            null,
            null,
            null,
            null,
            null,
            null,
            null,
            null,
            null,
            null,
            null,
            null,
            null,
            null,
            null,
            null,
            null,
            null,
            null,
            null,
            null,
            null,
            null,
            null,
            null,
            null,
            null,
            null,
            null,
            typeof(ResetUserInOutStatusCommand),
        };

        /// <summary>
        /// Wraps the shared static array without copying it, so that array must never be written
        /// to.
        /// </summary>
        protected override ReadOnlyCollection<string> FieldTags { get { return new ReadOnlyCollection<string>(tags); } }

        /// <summary>
        /// The tags name the fixed leading data bytes: command code, reader and time. Extra
        /// parameters and the four-byte time form run past these tags. Time returns 0 unless
        /// DataLength is over 3.
        /// </summary>
        private static readonly string[] tags = new string[] { "commandNumber", "commandType", "reader", "time" };

        /// <summary>
        /// Kept protected so derived command types can chain to it from their own serialization
        /// constructors. Every other constructor writes the command code first and, where there is
        /// one, the reader as reader minus one; 0 or below goes as 0, so ReaderNumber reads 1. The
        /// int time form follows the reader with four little-endian bytes, so time 90 sends 5A 00
        /// 00 00. The timeInMinutes form folds its flag into the time byte through Bitmasks.Mask1.
        /// </summary>
        protected AccessControlCommand(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        /// <summary>
        /// Constructs a new instance of the <see cref="AccessControlCommand"/> class
        /// </summary>
        /// <param name="commandType">The <see cref="AccessControlCommandType"/> for this command</param>
        /// <param name="reader">The reader for this command</param>
        /// <param name="time">The time parameter for this command</param>
        /// <param name="extraParameters">The extra parameters for this command</param>
        protected AccessControlCommand(AccessControlCommandType commandType, int reader, byte time, params byte[] extraParameters)
            : base(SystemCommandType.AccessControlCommand, BytePacker.ByteConcatenate(new byte[] { (byte)commandType, (reader > 0) ? (byte)(reader - 1) : (byte)0, time }, extraParameters))
        {
        }
		/// <summary>
		/// Constructs a new instance of the <see cref="AccessControlCommand"/> class
		/// </summary>
		/// <param name="commandType">The <see cref="AccessControlCommandType"/> for this command</param>
		/// <param name="reader">The reader for this command</param>
		/// <param name="time">Parameter one for this command</param>
		/// <param name="extra">Parameter two for this command</param>
		/// <param name="extraParameters">The extra parameters for this command</param>
		protected AccessControlCommand(AccessControlCommandType commandType, int reader, byte time, byte extra, params byte[] extraParameters)
			: base(SystemCommandType.AccessControlCommand, BytePacker.ByteConcatenate(new byte[] { (byte)commandType, (reader > 0) ? (byte)(reader - 1) : (byte)0, time, extra }, extraParameters))
		{
		}

        /// <summary>
        /// Constructs a new instance of the <see cref="AccessControlCommand"/> class
        /// </summary>
        /// <param name="commandType">The <see cref="AccessControlCommandType"/> for this command</param>
        /// <param name="reader">The reader for this command</param>
        /// <param name="time">The time parameter for this command</param>
        protected AccessControlCommand(AccessControlCommandType commandType, int reader, byte time)
            : base(SystemCommandType.AccessControlCommand, BytePacker.ByteConcatenate(new byte[] { (byte)commandType, (reader > 0) ? (byte)(reader - 1) : (byte)0, time }))
        {
        }

        /// <summary>
        /// Constructs a new instance of the <see cref="AccessControlCommand"/> class
        /// </summary>
        /// <param name="commandType">The <see cref="AccessControlCommandType"/> for this command</param>
        /// <param name="reader">The reader for this command</param>
        /// <param name="time">The time parameter for this command</param>
        protected AccessControlCommand(AccessControlCommandType commandType, int reader, int time)
            : base(SystemCommandType.AccessControlCommand, BytePacker.ByteConcatenate(new byte[] { (byte)commandType, (reader > 0) ? (byte)(reader - 1) : (byte)0 }, BytePacker.GetLittleEndianBytes((uint)time)))
        {
        }

        /// <summary>
        /// Constructs a new instance of the <see cref="AccessControlCommand"/> class
        /// </summary>
        /// <param name="commandType">The <see cref="AccessControlCommandType"/> for this command</param>
        /// <param name="reader">The reader for this command</param>
        protected AccessControlCommand(AccessControlCommandType commandType, int reader)
            : base(SystemCommandType.AccessControlCommand, BytePacker.ByteConcatenate(new byte[] { (byte)commandType, (reader > 0) ? (byte)(reader - 1) : (byte)0 }))
        {
        }

        /// <summary>
        /// Constructs a new instance of the <see cref="AccessControlCommand"/> class
        /// </summary>
        /// <param name="commandType">The <see cref="AccessControlCommandType"/> for this command</param>
        /// <param name="reader">The reader for this command</param>
        /// <param name="time">The time parameter for this command</param>
        /// <param name="timeInMinutes">Whether the time is in minutes or not</param>
		protected AccessControlCommand(AccessControlCommandType commandType, int reader, bool timeInMinutes, byte time)
			: base(SystemCommandType.AccessControlCommand, BytePacker.ByteConcatenate(new byte[] { (byte)commandType, (reader > 0) ? (byte)(reader - 1) : (byte)0, BytePacker.ChangeBit(timeInMinutes, Bitmasks.Mask1, time) }))
        {
        }

        /// <summary>
        /// Constructs a new instance of the <see cref="AccessControlCommand"/> class
        /// </summary>
        /// <param name="commandType">The <see cref="AccessControlCommandType"/> for this command</param>
        /// <param name="dataIn">The extra data for this command</param>
        protected AccessControlCommand(AccessControlCommandType commandType, byte[] dataIn)
            : base(SystemCommandType.AccessControlCommand, BytePacker.ByteConcatenate(new byte[] { (byte)commandType }, dataIn))
        {
        }

        /// <summary>
        /// Constructs a new instance of the <see cref="AccessControlCommand"/> raise based on the original message data
        /// </summary>
        /// <param name="messageData">The data frame for the command</param>
        protected AccessControlCommand(byte[] messageData)
            : base(messageData)
        {
        }

        /// <summary>
        /// The access reader number for this command
        /// </summary>
        public int ReaderNumber { get { return GetMessageByte(SystemCommandData.FirstDataOffset + 1) + 1; } }

        /// <summary>
        /// The time parameter for this command
        /// </summary>
        public byte Time { get { if (this.DataLength > 3) return GetMessageByte(SystemCommandData.FirstDataOffset + 2); return 0; } }

        /// <summary>
        /// The <see cref="AccessControlCommandType"/> for this command
        /// </summary>
        public AccessControlCommandType AccessControlCommandType { get { return (AccessControlCommandType)GetMessageByte(SystemCommandData.FirstDataOffset); } }

        /// <summary>
        /// Gets the type of an access control command based on its data
        /// </summary>
        /// <param name="data">The data to analyse</param>
        /// <returns>The access control command type or <b>null</b> if it is unknown</returns>
        public static Type GetAccessControlCommandType(byte[] data)
        {
            // A null frame is rejected up front rather than failing on the index below.
            if (data == null)
                throw new ArgumentNullException("data");

            // This stays null for an empty table slot and for any code the switch does not list.
            Type result = null;

            // The access-control command code is the byte after the system command type. A frame
            // too short to hold it throws IndexOutOfRangeException.
            byte commandCode = data[SystemCommandData.CommandTypeOffset + 1];

            // A byte is never negative, so only the upper bound needs checking. A code whose
            // table slot is empty falls through to the switch below.
            if (commandCode < accessControlCommandTypeLookupTable.Length && accessControlCommandTypeLookupTable[commandCode] != null)
                result = accessControlCommandTypeLookupTable[commandCode];
            else
            {
                // EntraID devices have command codes that clash with the mamut/dual-door controller commands
                switch (commandCode)
                {
                    case 133: // SetReaderStatusReporting
                        result = typeof(ModifyReaderStatusReportingCommand);
                        break;
                    // Codes past the end of the table are resolved by this switch; 255 is one such
                    // code.
                    case 255: // DeleteCardDatabase
                        result = typeof(DeleteCardDatabaseCommand);
                        break;
                }
            }

            // Callers get null for an unknown code rather than an exception.
            return result;
        }
    }
}
