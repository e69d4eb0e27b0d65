namespace Solrovia.Emcs.Translation.Zendenex.Commands.BaseStation
{
    using System;
    using System.Collections.ObjectModel;
    using System.Runtime.Serialization;
    using Solrovia.Emcs.Translation.Zendenex.CommonUse;

    /// <summary>
    /// An RTU connection command for one RTU on one line: the command byte, the
    /// <see cref="RtuConnectionCommandType"/>, the line, then the RTU group and address.
    /// </summary>
    [Serializable]
    public sealed class CcuRtuConnectionCommand : CcuRtuConnectionCommandBase
    {
        private static readonly string[] tags = { "command", "connectionCommand", "line", "rtuGroup", "rtuAddress" };

        private CcuRtuConnectionCommand(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        public CcuRtuConnectionCommand(RtuConnectionCommandType connectionCommandType, int line, int rtuNumber)
            : base(new[]
                {
                    (byte)CpuNetworkCommandType.RtuConnectionCommands,
                    (byte)connectionCommandType,
                    (byte)line,
                    (byte)RtuGroupConverter.ConvertRtuNumberToGroup(rtuNumber),
                    (byte)RtuGroupConverter.ConvertRtuNumberToAddress(rtuNumber)
                })
        {
        }

        public CcuRtuConnectionCommand(byte[] data)
            : base(data)
        {
        }

        public int Line
        {
            get { return GetMessageByte(2); }
        }

        public int RtuNumber
        {
            get { return RtuGroupConverter.ConvertRtuAddress(GetMessageByte(3), GetMessageByte(4)); }
        }

        protected override ReadOnlyCollection<string> FieldTags
        {
            get { return new ReadOnlyCollection<string>(tags); }
        }
    }

    /// <summary>
    /// Tells the CCU that an RTU's master code was updated: the command byte,
    /// <see cref="RtuConnectionCommandType.CcuUpdateMasterCode"/>, then the RTU group and address.
    /// </summary>
    [Serializable]
    public sealed class CcuUpdateMasterCodeCommand : CcuRtuConnectionCommandBase
    {
        private static readonly string[] tags = { "command", "connectionCommand", "rtuGroup", "rtuAddress" };

        private CcuUpdateMasterCodeCommand(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        public CcuUpdateMasterCodeCommand(int rtuNumber)
            : base(new[]
                {
                    (byte)CpuNetworkCommandType.RtuConnectionCommands,
                    (byte)RtuConnectionCommandType.CcuUpdateMasterCode,
                    (byte)RtuGroupConverter.ConvertRtuNumberToGroup(rtuNumber),
                    (byte)RtuGroupConverter.ConvertRtuNumberToAddress(rtuNumber)
                })
        {
        }

        public CcuUpdateMasterCodeCommand(byte[] data)
            : base(data)
        {
        }

        public int RtuNumber
        {
            get { return RtuGroupConverter.ConvertRtuAddress(GetMessageByte(2), GetMessageByte(3)); }
        }

        protected override ReadOnlyCollection<string> FieldTags
        {
            get { return new ReadOnlyCollection<string>(tags); }
        }
    }
}
