namespace Solrovia.Emcs.Translation.Zendenex.Commands.BaseStation
{
    using System;
    using System.Collections.ObjectModel;
    using System.ComponentModel.DataAnnotations;
    using System.Runtime.Serialization;

    using Solrovia.Emcs.Translation.Encoding;
    using Solrovia.Emcs.Translation.Zendenex.CommonUse;

    /// <summary>
    /// This is the Base cpu rtu message format.
    /// </summary>
    [Serializable]
    public class CpuNetworkLineCommand : ZendenexMessageBase
    {
        /// <summary>
        /// The command tags.
        /// </summary>
        private static readonly string[] tags =
        {
            "rtuGroup",
            "rtuAddress"
        };

        /// <summary>
        /// Initializes a new instance of the CpuNetworkLineCommand class.
        /// This constructor is a deserialization constructor.
        /// </summary>
        /// <param name="info">The serialization information.</param>
        /// <param name="context">The serialization information.</param>
        protected CpuNetworkLineCommand(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        /// <summary>
        /// Initializes a new instance of the CpuNetworkLineCommand class.
        /// </summary>
        /// <param name="data">The message data.</param>
        public CpuNetworkLineCommand(byte[] data)
            : base(data)
        {
        }

        /// <summary>
        /// Initializes a new instance of the CpuNetworkLineCommand class.
        /// </summary>
        /// <param name="rtuNumber">The rtu number.</param>
        public CpuNetworkLineCommand(int rtuNumber)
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
                // This message has no command byte and puts the RTU at offsets 0 and 1.
                // CpuRequestRtuCommunicationsStatusCommand uses the same layout under a different
                // function code.
                return ZendenexFunctionCode.CpuRtuCommand;
            }
        }

        /// <summary>
        /// Gets the rtu number.
        /// </summary>
        [Range(1, 10000)]
        public int RtuNumber
        {
            get
            {
                // The group comes from byte 0 and the masked address from byte 1, the two bytes
                // the int constructor fills from RtuGroupConverter.
                return RtuGroupConverter.ConvertRtuAddress(this.RtuGroup, this.RtuAddress);
            }
        }

        /// <summary>
        /// Gets the rtu number group.
        /// </summary>
        public int RtuGroup
        {
            get
            {
                // The group byte is used unmasked.
                return this.GetMessageByte(0);
            }
        }

        /// <summary>
        /// Gets the rtu number address.
        /// </summary>
        public int RtuAddress
        {
            get
            {
                // Only the address passes through GetMaskedData(63).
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
                // Two tags for the two RTU bytes, in wire order.
                return new ReadOnlyCollection<string>(tags);
            }
        }
    }
}
