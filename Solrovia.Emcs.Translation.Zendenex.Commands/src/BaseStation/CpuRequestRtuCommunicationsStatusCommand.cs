namespace Solrovia.Emcs.Translation.Zendenex.Commands.BaseStation
{
    using System;
    using System.Collections.ObjectModel;
    using System.ComponentModel.DataAnnotations;
    using System.Runtime.Serialization;

    using Solrovia.Emcs.Translation.Encoding;
    using Solrovia.Emcs.Translation.Zendenex.CommonUse;

    /// <summary>
    /// This is the cpu request rtu communications status command.
    /// </summary>
    [Serializable]
    public class CpuRequestRtuCommunicationsStatusCommand : ZendenexMessageBase
    {
        /// <summary>
        /// The command tags.
        /// </summary>
        private static readonly string[] tags = { "rtuGroup", "rtuAddress" };

        /// <summary>
        /// Initializes a new instance of the CpuRequestRtuCommunicationsStatusCommand class.
        /// This constructor is a deserialization constructor.
        /// </summary>
        /// <param name="info">The serialization information.</param>
        /// <param name="context">The serialization information.</param>
        protected CpuRequestRtuCommunicationsStatusCommand(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        /// <summary>
        /// Initializes a new instance of the CpuRequestRtuCommunicationsStatusCommand class.
        /// </summary>
        /// <param name="data">The message data.</param>
        public CpuRequestRtuCommunicationsStatusCommand(byte[] data)
            : base(data)
        {
        }

        /// <summary>
        /// Initializes a new instance of the CpuRequestRtuCommunicationsStatusCommand class.
        /// </summary>
        /// <param name="rtuNumber">The rtu number.</param>
        public CpuRequestRtuCommunicationsStatusCommand(int rtuNumber)
            : base(
                new[]
                {
                    (byte)RtuGroupConverter.ConvertRtuNumberToGroup(rtuNumber),
                    (byte)RtuGroupConverter.ConvertRtuNumberToAddress(rtuNumber)
                })
        {
        }

        /// <summary>
        /// Gets the SOLROVIA function code.
        /// </summary>
        /// <returns>The 7 bit value for the SOLROVIA function code.</returns>
        public override ZendenexFunctionCode FunctionCode
        {
            get
            {
                // This message has no command byte, so the RTU bytes start at offset 0.
                return ZendenexFunctionCode.CpuRequestRtuCommunicationsStatusCommand;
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
                // The group comes from byte 0 and the masked address from byte 1. These are the
                // two bytes the int constructor fills from RtuGroupConverter, and the same
                // converter reverses them here.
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
                // The group byte is used as stored, without masking.
                return this.GetMessageByte(0);
            }
        }

        /// <summary>
        /// Gets the RTU address.
        /// </summary>
        public int RtuAddress
        {
            get
            {
                // Only the address byte goes through GetMaskedData(63) before conversion.
                return this.GetMessageByte(1).GetMaskedData(63);
            }
        }

        /// <summary>
        /// Gets the field tags.
        /// </summary>
        protected override ReadOnlyCollection<string> FieldTags
        {
            get
            {
                // The tag order follows the byte order: group at offset 0, then address at offset
                // 1.
                return new ReadOnlyCollection<string>(tags);
            }
        }
    }
}
