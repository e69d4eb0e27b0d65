using System;
using System.Runtime.Serialization;
using Solrovia.Emcs.Translation.Zendenex.CommonUse;

namespace Solrovia.Emcs.Translation.Zendenex.Commands.Door
{
    /// <summary>
    /// An access control command addressed to a door: the door takes the place of the reader,
    /// stored zero-based after the command code.
    /// </summary>
    [Serializable]
    public abstract class AccessControlDoorCommand : AccessControlCommand
    {
        protected AccessControlDoorCommand(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        protected AccessControlDoorCommand(byte[] messageData)
            : base(messageData)
        {
        }

        protected AccessControlDoorCommand(AccessControlCommandType commandType, int door)
            : base(commandType, door)
        {
        }

        protected AccessControlDoorCommand(AccessControlCommandType commandType, int door, byte time)
            : base(commandType, door, time)
        {
        }

        protected AccessControlDoorCommand(AccessControlCommandType commandType, int door, bool timeInMinutes, byte time)
            : base(commandType, door, timeInMinutes, time)
        {
        }

        protected AccessControlDoorCommand(AccessControlCommandType commandType, int door, byte time, params byte[] extraParameters)
            : base(commandType, door, time, extraParameters)
        {
        }

        /// <summary>The door, 1-based.</summary>
        public int DoorNumber
        {
            get { return ReaderNumber; }
        }
    }

    /// <summary>Grants access through a door, with extra access time in seconds.</summary>
    [Serializable]
    public sealed class AccessDoorCommand : AccessControlDoorCommand
    {
        private AccessDoorCommand(SerializationInfo info, StreamingContext context) : base(info, context) { }

        public AccessDoorCommand(int doorNumber, int extraAccessTimeSeconds)
            : base(AccessControlCommandType.AccessDoor, doorNumber, (byte)extraAccessTimeSeconds)
        {
        }

        public AccessDoorCommand(byte[] messageData) : base(messageData) { }

        public byte ExtraAccessTime { get { return GetMessageByte(3); } }
    }

    [Serializable]
    public sealed class ExtendedAccessDoorCommand : AccessControlDoorCommand
    {
        private ExtendedAccessDoorCommand(SerializationInfo info, StreamingContext context) : base(info, context) { }

        public ExtendedAccessDoorCommand(int doorNumber) : base(AccessControlCommandType.ExtendedAccessDoor, doorNumber) { }

        public ExtendedAccessDoorCommand(byte[] messageData) : base(messageData) { }
    }

    [Serializable]
    public sealed class RestoreDoorCommand : AccessControlDoorCommand
    {
        private RestoreDoorCommand(SerializationInfo info, StreamingContext context) : base(info, context) { }

        public RestoreDoorCommand(int doorNumber) : base(AccessControlCommandType.RestoreDoor, doorNumber) { }

        public RestoreDoorCommand(byte[] messageData) : base(messageData) { }
    }

    /// <summary>Turns on the spare output of a door's in reader, for a time in seconds or minutes.</summary>
    [Serializable]
    public sealed class ActivateDoorSpareOutputInReaderCommand : AccessControlDoorCommand
    {
        private ActivateDoorSpareOutputInReaderCommand(SerializationInfo info, StreamingContext context) : base(info, context) { }

        public ActivateDoorSpareOutputInReaderCommand(int doorNumber, bool timeInMinutes, byte time)
            : base(AccessControlCommandType.ActivateDoorSpareOutputInReader, doorNumber, timeInMinutes, time)
        {
        }

        public ActivateDoorSpareOutputInReaderCommand(byte[] messageData) : base(messageData) { }
    }

    /// <summary>Turns on the spare output of a door's out reader, for a time in seconds or minutes.</summary>
    [Serializable]
    public sealed class ActivateDoorSpareOutputOutReaderCommand : AccessControlDoorCommand
    {
        private ActivateDoorSpareOutputOutReaderCommand(SerializationInfo info, StreamingContext context) : base(info, context) { }

        public ActivateDoorSpareOutputOutReaderCommand(int doorNumber, bool timeInMinutes, byte time)
            : base(AccessControlCommandType.ActivateDoorSpareOutputOutReader, doorNumber, timeInMinutes, time)
        {
        }

        public ActivateDoorSpareOutputOutReaderCommand(byte[] messageData) : base(messageData) { }
    }

    [Serializable]
    public sealed class DeactivateDoorSpareOutputInReaderCommand : AccessControlDoorCommand
    {
        private DeactivateDoorSpareOutputInReaderCommand(SerializationInfo info, StreamingContext context) : base(info, context) { }

        public DeactivateDoorSpareOutputInReaderCommand(int doorNumber) : base(AccessControlCommandType.DeactivateDoorSpareOutputInReader, doorNumber) { }

        public DeactivateDoorSpareOutputInReaderCommand(byte[] messageData) : base(messageData) { }
    }

    [Serializable]
    public sealed class DeactivateDoorSpareOutputOutReaderCommand : AccessControlDoorCommand
    {
        private DeactivateDoorSpareOutputOutReaderCommand(SerializationInfo info, StreamingContext context) : base(info, context) { }

        public DeactivateDoorSpareOutputOutReaderCommand(int doorNumber) : base(AccessControlCommandType.DeactivateDoorSpareOutputOutReader, doorNumber) { }

        public DeactivateDoorSpareOutputOutReaderCommand(byte[] messageData) : base(messageData) { }
    }

    [Serializable]
    public sealed class EnableDoorEgressCommand : AccessControlDoorCommand
    {
        private EnableDoorEgressCommand(SerializationInfo info, StreamingContext context) : base(info, context) { }

        public EnableDoorEgressCommand(int doorNumber) : base(AccessControlCommandType.EnableDoorEgress, doorNumber) { }

        public EnableDoorEgressCommand(byte[] messageData) : base(messageData) { }
    }

    /// <summary>Disables a door's egress button for a time in seconds or minutes.</summary>
    [Serializable]
    public sealed class DisableDoorEgressCommand : AccessControlDoorCommand
    {
        private DisableDoorEgressCommand(SerializationInfo info, StreamingContext context) : base(info, context) { }

        public DisableDoorEgressCommand(int doorNumber, bool timeInMinutes, byte time)
            : base(AccessControlCommandType.DisableDoorEgress, doorNumber, timeInMinutes, time)
        {
        }

        public DisableDoorEgressCommand(byte[] messageData) : base(messageData) { }
    }

    [Serializable]
    public sealed class ResetDoorLatchedDoorAlarmsCommand : AccessControlDoorCommand
    {
        private ResetDoorLatchedDoorAlarmsCommand(SerializationInfo info, StreamingContext context) : base(info, context) { }

        public ResetDoorLatchedDoorAlarmsCommand(int doorNumber) : base(AccessControlCommandType.ResetDoorLatchedDoorAlarms, doorNumber) { }

        public ResetDoorLatchedDoorAlarmsCommand(byte[] messageData) : base(messageData) { }
    }

    [Serializable]
    public sealed class EnableDoorInterlockCommand : AccessControlDoorCommand
    {
        private EnableDoorInterlockCommand(SerializationInfo info, StreamingContext context) : base(info, context) { }

        public EnableDoorInterlockCommand(int doorNumber) : base(AccessControlCommandType.EnableDoorInterlock, doorNumber) { }

        public EnableDoorInterlockCommand(byte[] messageData) : base(messageData) { }
    }

    [Serializable]
    public sealed class DisableDoorInterlockCommand : AccessControlDoorCommand
    {
        private DisableDoorInterlockCommand(SerializationInfo info, StreamingContext context) : base(info, context) { }

        public DisableDoorInterlockCommand(int doorNumber) : base(AccessControlCommandType.DisableDoorInterlock, doorNumber) { }

        public DisableDoorInterlockCommand(byte[] messageData) : base(messageData) { }
    }
}
