/*
 * A network status response whose status-type byte marks a new RTU master code. The body is that
 * byte, two RTU address bytes, then the master code. The constructor encodes the RTU number in one
 * of two schemes, chosen by is1047. The class exposes both readings of bytes 1–2, so a caller must
 * use RtuNumber1011 or RtuNumber1047 to match the scheme that was used when the message was
 * written.
 */
using System;
using System.Text;

using System.Collections.ObjectModel;
using System.ComponentModel.DataAnnotations;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;

using Solrovia.Emcs.Translation.Encoding;

using Solrovia.Emcs.Translation.Zendenex.CommonUse;

namespace Solrovia.Emcs.Translation.Zendenex.Responses
{
    [Serializable]
    public sealed class NetworkElementNewRtuMasterCodeReport : NetworkElementStatusResponse
    {
        private static readonly String[] Tags = new[]
                                                    {
                                                        "statusType",
                                                        "rtuGroup",
                                                        "rtuAddress",
                                                        "masterCode1",
                                                        "masterCode2",
                                                        "masterCode3",
                                                    };

        protected override ReadOnlyCollection<String> FieldTags
        {
            get
            {
                return new ReadOnlyCollection<String>(Tags);
            }
        }

        private NetworkElementNewRtuMasterCodeReport(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        public NetworkElementNewRtuMasterCodeReport(Byte[] data) : base(data)
        {
        }

        /// <summary>
        /// When is1047 is true, the RTU number is split into two address bytes by
        /// RtuAddressConverterForCcu; otherwise it is split into a group and an address by
        /// RtuGroupConverter. The master code is appended unchanged, but MasterCode reads back only
        /// three bytes.
        /// </summary>
        public NetworkElementNewRtuMasterCodeReport(int rtuNumber, Byte[] masterCode, bool is1047)
            : base(BytePacker.ByteConcatenate(
                new[]
                {
                    (byte) NetworkElementStatusResponseType.NewRtuMasterCodeReport,
                    is1047 ? (byte) RtuAddressConverterForCcu.ConvertRtuNumberToAddress1(rtuNumber) : (byte) RtuGroupConverter.ConvertRtuNumberToGroup(rtuNumber),
                    is1047 ? (byte) RtuAddressConverterForCcu.ConvertRtuNumberToAddress2(rtuNumber) : (byte) RtuGroupConverter.ConvertRtuNumberToAddress(rtuNumber)
                },
                masterCode))
        {
        }

        /// <summary>
        /// Combines the group with the masked address, so it is meaningful only for bodies built
        /// with is1047 false.
        /// </summary>
        [Range(1, 10000)]
        public int RtuNumber1011
        {
            get
            {
                return RtuGroupConverter.ConvertRtuAddress(this.RtuGroup, this.RtuAddress);
            }
        }

        public int RtuGroup
        {
            get
            {
                return this.GetMessageByte(1);
            }
        }

        /// <summary>
        /// Byte 2 is masked with 0x3F here. RtuHigh reads the same byte unmasked.
        /// </summary>
        public int RtuAddress
        {
            get
            {
                return this.GetMessageByte(2).GetMaskedData(0x3F);
            }
        }

        [SuppressMessage("Microsoft.Performance", "CA1819:PropertiesShouldNotReturnArrays",
            Justification = "The master code is best stored as a byte array.")]
        public Byte[] MasterCode
        {
            get
            {
                // Returns a new three-byte copy on each call, so changing it does not alter the
                // message. Buffer.BlockCopy throws ArgumentException if the body is shorter than
                // six bytes.
                var masterCode = new byte[3];

                Buffer.BlockCopy(this.GetBytes(), 3, masterCode, 0, 3);

                return masterCode;
            }
        }

        public int RtuLow
        {
            get
            {
                return this.GetMessageByte(1);
            }
        }

        public int RtuHigh
        {
            get
            {
                return this.GetMessageByte(2);
            }
        }

        /// <summary>
        /// Rebuilds the number from the unmasked bytes 1 and 2, so it is meaningful only for bodies
        /// built with is1047 true.
        /// </summary>
        [Range(1, 10000)]
        public int RtuNumber1047
        {
            get
            {
                return RtuAddressConverterForCcu.ConvertRtuAddress(this.RtuLow, this.RtuHigh);
            }
        }
    }
}
