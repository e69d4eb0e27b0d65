namespace Solrovia.Emcs.Translation.Zendenex.Commands.BaseStation
{
    using System;
    using System.Collections.ObjectModel;
    using System.ComponentModel.DataAnnotations;
    using System.Runtime.Serialization;

    using Solrovia.Emcs.Translation.Encoding;
    using Solrovia.Emcs.Translation.Zendenex.CommonUse;

    /// <summary>
    /// This is the line card acquire account command.
    /// </summary>
    [Serializable]
    public sealed class LineCardAcquireAccountCommand : CpuNetworkCommandBase
    {
        /// <summary>
        /// The command tags.
        /// </summary>
        private static readonly string[] tags =
        {
            "command",
            "rtuNumberLow",
            "rtuNumberHigh"
        };

        /// <summary>
        /// Initializes a new instance of the LineCardAcquireAccountCommand class.
        /// This constructor is a deserialization constructor.
        /// </summary>
        /// <param name="info">The serialization information.</param>
        /// <param name="context">The serialization information.</param>
        private LineCardAcquireAccountCommand(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        /// <summary>
        /// Initializes a new instance of the LineCardAcquireAccountCommand class.
        /// </summary>
        /// <param name="rtuNumber">The rtu number.</param>
        /// <param name="is1047">Is 1-10000 interpretation of rtu address when true.</param>
        public LineCardAcquireAccountCommand(int rtuNumber, bool is1047)
            : base(
                new[]
                    {
                        (byte)CpuNetworkCommandType.AcquireAccount,
                        is1047
                            ? (byte)RtuAddressConverterForCcu.ConvertRtuNumberToAddress1(rtuNumber)
                            : (byte)RtuGroupConverter.ConvertRtuNumberToGroup(rtuNumber),
                        is1047
                            ? (byte)RtuAddressConverterForCcu.ConvertRtuNumberToAddress2(rtuNumber)
                            : (byte)RtuGroupConverter.ConvertRtuNumberToAddress(rtuNumber)
                    })
        {
        }

        /// <summary>
        /// Initializes a new instance of the LineCardAcquireAccountCommand class.
        /// </summary>
        /// <param name="data">The data to create the command from.</param>
        public LineCardAcquireAccountCommand(byte[] data)
            : base(data)
        {
        }

        /// <summary>
        /// Gets the rtu number.
        /// </summary>
        [Range(1, 10000)]
        public int RtuNumber1011
        {
            get
            {
                // Bytes 1 and 2 are read as group and masked address, which matches the
                // constructor's output when is1047 is false. Nothing in the message records which
                // layout was written, so callers pick this or RtuNumber1047.
                return RtuGroupConverter.ConvertRtuAddress(this.RtuGroup, this.RtuAddress);
            }
        }

        /// <summary>
        /// Gets the rtu group.
        /// </summary>
        public int RtuGroup
        {
            get
            {
                // This is the same byte as RtuLow, read under the group/address layout.
                return this.GetMessageByte(1);
            }
        }

        /// <summary>
        /// Gets the rtu address.
        /// </summary>
        public int RtuAddress
        {
            get
            {
                // The address is masked with GetMaskedData(63), unlike RtuHigh, which reads the
                // same byte in full.
                return this.GetMessageByte(2).GetMaskedData(63);
            }
        }

        /// <summary>
        /// Gets the rtu number low.
        /// </summary>
        public int RtuLow
        {
            get
            {
                // The same byte as RtuGroup, read under the low/high layout.
                return this.GetMessageByte(1);
            }
        }

        /// <summary>
        /// Gets the rtu number high.
        /// </summary>
        public int RtuHigh
        {
            get
            {
                // Byte 2 is read unmasked here.
                return this.GetMessageByte(2);
            }
        }

        /// <summary>
        /// Gets the rtu number.
        /// </summary>
        [Range(1, 10000)]
        public int RtuNumber1047
        {
            get
            {
                // This reading matches the constructor's output when is1047 is true.
                return RtuAddressConverterForCcu.ConvertRtuAddress(this.RtuLow, this.RtuHigh);
            }
        }

        /// <summary>
        /// Gets the field tags.
        /// </summary>
        protected override ReadOnlyCollection<string> FieldTags
        {
            get
            {
                // The tag names follow the low/high reading, even though the bytes may have been
                // written as group and address.
                return new ReadOnlyCollection<string>(tags);
            }
        }
    }
}
