namespace Solrovia.Emcs.Translation.Zendenex.Commands.BaseStation
{
    using System;
    using System.Collections.ObjectModel;
    using System.ComponentModel.DataAnnotations;
    using System.Runtime.Serialization;

    using Solrovia.Emcs.Translation.Encoding;
    using Solrovia.Emcs.Translation.Zendenex.CommonUse;

    /// <summary>
    /// This is the nip deactivate rtu account command.
    /// </summary>
    [Serializable]
    public class NipDeactivateRtuAccountCommand : ZendenexMessageBase
    {
        /// <summary>
        /// The command tags.
        /// </summary>
        private static readonly string[] tags = { "lineNumber", "rtuGroup", "rtuAddress" };

        /// <summary>
        /// Initializes a new instance of the NipDeactivateRtuAccountCommand class.
        /// This constructor is a deserialization constructor.
        /// </summary>
        /// <param name="info">The serialization information.</param>
        /// <param name="context">The serialization information.</param>
        protected NipDeactivateRtuAccountCommand(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        /// <summary>
        /// Initializes a new instance of the NipDeactivateRtuAccountCommand class.
        /// </summary>
        /// <param name="data">The message data.</param>
        public NipDeactivateRtuAccountCommand(byte[] data)
            : base(data)
        {
        }

        /// <summary>
        /// Initializes a new instance of the NipDeactivateRtuAccountCommand class.
        /// </summary>
        /// <param name="lineNumber">The line number for the rtu.</param>
        /// <param name="rtuNumber">The rtu number.</param>
        public NipDeactivateRtuAccountCommand(int lineNumber, int rtuNumber)
            : base(
                new[]
                {
                    (byte)lineNumber,
                    (byte)RtuGroupConverter.ConvertRtuNumberToGroup(rtuNumber),
                    (byte)RtuGroupConverter.ConvertRtuNumberToAddress(rtuNumber),
                })
        {
        }

        /// <summary>
        /// Gets the SOLROVIA function code.
        /// </summary>
        /// <returns>The 7 bit value for the SOLROVIA function code.</returns>
        public override ZendenexFunctionCode FunctionCode
        {
            // The line number takes byte 0, so every RTU field in this message sits one byte later
            // than in CpuRequestRtuCommunicationsStatusCommand.
            get
            {
                return ZendenexFunctionCode.NipDeactivateRtuAccountCommand;
            }
        }

        /// <summary>
        /// Gets the RTU number.
        /// </summary>
        [Range(1, 10000)]
        public int RtuNumber
        {
            get
            {
                // The group is read from byte 1 and the address from byte 2, because byte 0 holds
                // the line number.
                return RtuGroupConverter.ConvertRtuAddress(this.RtuGroup, this.RtuAddress);
            }
        }

        /// <summary>
        /// Gets the RTU group.
        /// </summary>
        public int RtuGroup
        {
            get
            {
                return this.GetMessageByte(1);
            }
        }

        /// <summary>
        /// Gets the RTU address.
        /// </summary>
        public int RtuAddress
        {
            get
            {
                // The address byte is masked with GetMaskedData(63) before it is combined with the
                // group.
                return this.GetMessageByte(2).GetMaskedData(63);
            }
        }

        /// <summary>
        /// Gets the line number.
        /// </summary>
        [Range(0, 4)]
        public int LineNumber
        {
            get
            {
                // The constructor stores (byte)lineNumber without checking Range(0, 4). The cast
                // keeps only the low eight bits, so a value such as 260 is stored as 4.
                return this.GetMessageByte(0);
            }
        }

        /// <summary>
        /// Gets the field tags.
        /// </summary>
        protected override ReadOnlyCollection<string> FieldTags
        {
            get
            {
                // Three tags in wire order: the line number first, then the two RTU bytes.
                return new ReadOnlyCollection<string>(tags);
            }
        }
    }
}
