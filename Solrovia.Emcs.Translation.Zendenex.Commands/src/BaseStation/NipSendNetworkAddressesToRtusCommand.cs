namespace Solrovia.Emcs.Translation.Zendenex.Commands.BaseStation
{
    using System;
    using System.Collections.ObjectModel;
    using System.ComponentModel.DataAnnotations;
    using System.Runtime.Serialization;

    using Solrovia.Emcs.Translation.Encoding;
    using Solrovia.Emcs.Translation.Zendenex.CommonUse;

    /// <summary>
    /// This is the nip send network addresses to rtus command.
    /// </summary>
    [Serializable]
    public sealed class NipSendNetworkAddressesToRtusCommand : CpuNetworkCommandBase
    {
        /// <summary>
        /// The command tags.
        /// </summary>
        private static readonly string[] tags =
        {
            "command",
            "commandType",
            "rtuGroup",
            "rtuAddress"
        };

        /// <summary>
        /// Initializes a new instance of the NipSendNetworkAddressesToRtusCommand class.
        /// This constructor is a deserialization constructor.
        /// </summary>
        /// <param name="info">The serialization information.</param>
        /// <param name="context">The serialization information.</param>
        private NipSendNetworkAddressesToRtusCommand(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        /// <summary>
        /// Initializes a new instance of the NipSendNetworkAddressesToRtusCommand class.
        /// </summary>
        /// <param name="commandType">The command type.</param>
        public NipSendNetworkAddressesToRtusCommand(SendNetworkAddressCommandType commandType)
            : base(
                new[]
                    {
                        (byte)CpuNetworkCommandType.SendNetworkAddressesToRtus,
                        (byte)commandType
                    })
        {
        }

        /// <summary>
        /// Initializes a new instance of the NipSendNetworkAddressesToRtusCommand class.
        /// </summary>
        /// <param name="commandType">The command type.</param>
        /// <param name="rtuNumber">The rtu number.</param>
        public NipSendNetworkAddressesToRtusCommand(SendNetworkAddressCommandType commandType, int rtuNumber)
            : base(
                new[]
                    {
                        (byte)CpuNetworkCommandType.SendNetworkAddressesToRtus,
                        (byte)commandType,
                        (byte)RtuGroupConverter.ConvertRtuNumberToGroup(rtuNumber),
                        (byte)RtuGroupConverter.ConvertRtuNumberToAddress(rtuNumber)
                    })
        {
        }

        /// <summary>
        /// Initializes a new instance of the NipSendNetworkAddressesToRtusCommand class.
        /// </summary>
        /// <param name="data">The data to create the command from.</param>
        public NipSendNetworkAddressesToRtusCommand(byte[] data)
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
                // The constructor that takes only commandType produces a two-byte message, so
                // bytes 2 and 3 exist only from a length of 4. Shorter messages return 0 instead
                // of reading past the end.
                return this.DataLength < 4 ? 0 : RtuGroupConverter.ConvertRtuAddress(this.GetMessageByte(2), this.GetMessageByte(3));
            }
        }

        /// <summary>
        /// Gets the send network address command type.
        /// </summary>
        public SendNetworkAddressCommandType CommandType
        {
            get
            {
                // The subcommand sits at byte 1, directly after the CpuNetworkCommandType byte.
                return (SendNetworkAddressCommandType)this.GetMessageByte(1);
            }
        }

        /// <summary>
        /// Gets the field tags.
        /// </summary>
        protected override ReadOnlyCollection<string> FieldTags
        {
            get
            {
                // The RTU tags are listed even though the two-byte form carries no RTU bytes.
                return new ReadOnlyCollection<string>(tags);
            }
        }
    }
}
