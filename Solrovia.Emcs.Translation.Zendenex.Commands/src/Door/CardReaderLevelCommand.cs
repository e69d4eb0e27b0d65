using System;
using System.Runtime.Serialization;
using Solrovia.Emcs.Translation.Encoding;
using Solrovia.Emcs.Translation.Zendenex.CommonUse;

namespace Solrovia.Emcs.Translation.Zendenex.Commands.Door
{
    /// <summary>
    /// Forces a card reader or an elevator to an access level for a time: the door (or elevator)
    /// zero-based, the level, then the time in seconds as four bytes, low byte first.
    /// </summary>
    [Serializable]
    public abstract class CardReaderLevelCommand : AccessControlDoorCommand
    {
        private const int timeOffset = 4;

        protected CardReaderLevelCommand(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        protected CardReaderLevelCommand(byte[] messageData)
            : base(messageData)
        {
        }

        protected CardReaderLevelCommand(AccessControlCommandType commandType, int number, CardReaderLevel level, int timeSeconds)
            : base(commandType, number, (byte)level, BytePacker.GetLittleEndianBytes((uint)Math.Max(0, timeSeconds)))
        {
        }

        public CardReaderLevel Level
        {
            get { return (CardReaderLevel)GetMessageByte(3); }
        }

        /// <summary>The time the level is forced for, in seconds.</summary>
        public new uint Time
        {
            get { return BytePacker.ToUInt32FromLittleEndian(GetBytes(), timeOffset); }
        }
    }

    [Serializable]
    public sealed class ForceCardReaderInLevelCommand : CardReaderLevelCommand
    {
        private ForceCardReaderInLevelCommand(SerializationInfo info, StreamingContext context) : base(info, context) { }

        public ForceCardReaderInLevelCommand(int doorNumber, CardReaderLevel level, int timeSeconds)
            : base(AccessControlCommandType.ForceCardReaderInLevel, doorNumber, level, timeSeconds)
        {
        }

        public ForceCardReaderInLevelCommand(byte[] messageData) : base(messageData) { }
    }

    [Serializable]
    public sealed class ForceCardReaderOutLevelCommand : CardReaderLevelCommand
    {
        private ForceCardReaderOutLevelCommand(SerializationInfo info, StreamingContext context) : base(info, context) { }

        public ForceCardReaderOutLevelCommand(int doorNumber, CardReaderLevel level, int timeSeconds)
            : base(AccessControlCommandType.ForceCardReaderOutLevel, doorNumber, level, timeSeconds)
        {
        }

        public ForceCardReaderOutLevelCommand(byte[] messageData) : base(messageData) { }
    }

    [Serializable]
    public sealed class ForceElevatorLevelCommand : CardReaderLevelCommand
    {
        private ForceElevatorLevelCommand(SerializationInfo info, StreamingContext context) : base(info, context) { }

        public ForceElevatorLevelCommand(int elevatorNumber, CardReaderLevel level, int timeSeconds)
            : base(AccessControlCommandType.ForceElevatorLevel, elevatorNumber, level, timeSeconds)
        {
        }

        public ForceElevatorLevelCommand(byte[] messageData) : base(messageData) { }
    }

    [Serializable]
    public sealed class ForceElevatorFloorLevelCommand : CardReaderLevelCommand
    {
        private ForceElevatorFloorLevelCommand(SerializationInfo info, StreamingContext context) : base(info, context) { }

        public ForceElevatorFloorLevelCommand(int floorNumber, CardReaderLevel level, int timeSeconds)
            : base(AccessControlCommandType.ForceElevatorFloorLevel, floorNumber, level, timeSeconds)
        {
        }

        public ForceElevatorFloorLevelCommand(byte[] messageData) : base(messageData) { }
    }

    [Serializable]
    public sealed class UnforceCardReaderInLevelCommand : AccessControlDoorCommand
    {
        private UnforceCardReaderInLevelCommand(SerializationInfo info, StreamingContext context) : base(info, context) { }

        public UnforceCardReaderInLevelCommand(int doorNumber) : base(AccessControlCommandType.UnforceCardReaderInLevel, doorNumber) { }

        public UnforceCardReaderInLevelCommand(byte[] messageData) : base(messageData) { }
    }

    [Serializable]
    public sealed class UnforceCardReaderOutLevelCommand : AccessControlDoorCommand
    {
        private UnforceCardReaderOutLevelCommand(SerializationInfo info, StreamingContext context) : base(info, context) { }

        public UnforceCardReaderOutLevelCommand(int doorNumber) : base(AccessControlCommandType.UnforceCardReaderOutLevel, doorNumber) { }

        public UnforceCardReaderOutLevelCommand(byte[] messageData) : base(messageData) { }
    }
}
