namespace Solrovia.Emcs.Translation.Zendenex.Commands.BaseStation
{
    using System;
    using System.Collections.ObjectModel;
    using System.Runtime.Serialization;

    /// <summary>
    /// The CPU network command for a CCU's RTU connections: the command byte
    /// (<see cref="CpuNetworkCommandType.RtuConnectionCommands"/>), then the
    /// <see cref="RtuConnectionCommandType"/>, then its parameters.
    /// </summary>
    [Serializable]
    public class CcuRtuConnectionCommandBase : CpuNetworkCommandBase
    {
        private static readonly string[] tags = { "command", "connectionCommand" };

        protected CcuRtuConnectionCommandBase(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        public CcuRtuConnectionCommandBase(byte[] data)
            : base(data)
        {
        }

        public RtuConnectionCommandType ConnectionCommandType
        {
            get { return (RtuConnectionCommandType)GetMessageByte(1); }
        }

        protected override ReadOnlyCollection<string> FieldTags
        {
            get { return new ReadOnlyCollection<string>(tags); }
        }

        /// <summary>
        /// The class for a connection command's data: the master-code update, a command that names
        /// a line and an RTU, or this base class for the commands without parameters.
        /// </summary>
        public static Type GetCommandType(byte[] data)
        {
            if (data == null) throw new ArgumentNullException("data");
            if (data.Length < 2) throw new ArgumentOutOfRangeException("data");

            if ((RtuConnectionCommandType)data[1] == RtuConnectionCommandType.CcuUpdateMasterCode && data.Length >= 4)
                return typeof(CcuUpdateMasterCodeCommand);
            if (data.Length >= 5)
                return typeof(CcuRtuConnectionCommand);
            return typeof(CcuRtuConnectionCommandBase);
        }
    }
}
