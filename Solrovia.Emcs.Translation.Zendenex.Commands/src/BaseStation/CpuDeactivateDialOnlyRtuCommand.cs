namespace Solrovia.Emcs.Translation.Zendenex.Commands.BaseStation
{
    using System;
    using System.Collections.ObjectModel;
    using System.ComponentModel.DataAnnotations;
    using System.Runtime.Serialization;

    using Solrovia.Emcs.Translation.Zendenex.CommonUse;

    /// <summary>
    /// This is the cpu deactivate dial out rtu command.
    /// </summary>
    [Serializable]
    public sealed class CpuDeactivateDialOnlyRtuCommand : CpuNetworkCommandBase
    {
        /// <summary>
        /// The command tags.
        /// </summary>
        private static readonly string[] tags =
        {
            "command",
            "rtuGroup",
            "rtuAddress"
        };

        /// <summary>
        /// Initializes a new instance of the CpuDeactivateDialOnlyRtuCommand class.
        /// This constructor is a deserialization constructor.
        /// </summary>
        /// <param name="info">The serialization information.</param>
        /// <param name="context">The serialization information.</param>
        private CpuDeactivateDialOnlyRtuCommand(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        /// <summary>
        /// Initializes a new instance of the CpuDeactivateDialOnlyRtuCommand class.
        /// </summary>
        /// <param name="rtuNumber">The rtu number.</param>
        public CpuDeactivateDialOnlyRtuCommand(int rtuNumber)
            : base(
                new[]
                    {
                        (byte)CpuNetworkCommandType.RtuDeactivateDialupOnly,
                        (byte)RtuGroupConverter.ConvertRtuNumberToGroup(rtuNumber),
                        (byte)RtuGroupConverter.ConvertRtuNumberToAddress(rtuNumber)
                    })
        {
        }

        /// <summary>
        /// Initializes a new instance of the CpuDeactivateDialOnlyRtuCommand class.
        /// </summary>
        /// <param name="data">The data to create the command from.</param>
        public CpuDeactivateDialOnlyRtuCommand(byte[] data)
            : base(data)
        {
        }

        /// <summary>
        /// Gets the rtu number.
        /// </summary>
        [Range(1, 10000)]
        public int RtuNumber
        {
            get
            {
                // The constructor writes exactly three bytes, with the group at byte 1 and the
                // address at byte 2 after the command byte.
                return RtuGroupConverter.ConvertRtuAddress(this.GetMessageByte(1), this.GetMessageByte(2));
            }
        }

        /// <summary>
        /// Gets the field tags.
        /// </summary>
        protected override ReadOnlyCollection<string> FieldTags
        {
            get
            {
                // The tags match the three bytes the int constructor writes.
                return new ReadOnlyCollection<string>(tags);
            }
        }
    }
}
