/*
 * Builds and reads a 43-byte firmware version reply. One constructor packs the fields into the
 * body in a fixed order. The other constructor wraps bytes that were received. Each property then
 * reads its field back from a fixed offset: 0 hardware type, 1 chip, 2–3 software types, 4–7
 * version bytes, 8–9 bank counts, 10–25 and 26–41 the two ID strings, and 42 the revision. The ID
 * and revision getters check the body length first. A shorter body yields null or 0 instead of an
 * out-of-range read.
 */
using System;
using System.Text;
using System.Collections.ObjectModel;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

using Solrovia.Emcs.Translation.Encoding;

using Solrovia.Emcs.Translation.Zendenex.CommonUse;

namespace Solrovia.Emcs.Translation.Zendenex.Responses
{
    [Serializable]
    public sealed class FirmwareVersionResponse : ZendenexMessageBase
    {
        public const int BankSize = 32768;

        /// <summary>
        /// Field names in body order, one per byte. That gives ten single fields, sixteen entries
        /// for each ID string and one for the revision, for 43 entries in total, which matches
        /// ByteSize.
        /// </summary>
        private static String[] tags = new[]
                                           {
                                               "hardwareType",
                                               "currentChip",
                                               "softwareType1",
                                               "softwareType2",
                                               "versionHighChip1",
                                               "versionLowChip1",
                                               "versionHighChip2",
                                               "versionLowChip2",
                                               "banksUsedChip1",
                                               "banksUsedChip2",
                                               "idString1_1",
                                               "idString1_2",
                                               "idString1_3",
                                               "idString1_4",
                                               "idString1_5",
                                               "idString1_6",
                                               "idString1_7",
                                               "idString1_8",
                                               "idString1_9",
                                               "idString1_10",
                                               "idString1_11",
                                               "idString1_12",
                                               "idString1_13",
                                               "idString1_14",
                                               "idString1_15",
                                               "idString1_16",
                                               "idString2_1",
                                               "idString2_2",
                                               "idString2_3",
                                               "idString2_4",
                                               "idString2_5",
                                               "idString2_6",
                                               "idString2_7",
                                               "idString2_8",
                                               "idString2_9",
                                               "idString2_10",
                                               "idString2_11",
                                               "idString2_12",
                                               "idString2_13",
                                               "idString2_14",
                                               "idString2_15",
                                               "idString2_16",
                                               "hardwareRevision"
                                           };

        /// <summary>
        /// The chip number is taken as one-based and stored zero-based, so 2 is stored as 1. A
        /// value of 0 or less is stored as 0 and reads back as chip 1. The int-to-byte casts keep
        /// only the low eight bits, so a bank count of 300 is stored as 44. The ID strings are
        /// ASCII-encoded and fitted to 16 bytes each. The total reaches ByteSize only if each
        /// version conversion yields a single byte.
        /// </summary>
        public FirmwareVersionResponse(LegacyHardwareType hardwareType,
                                       int currentChip,
                                       byte softwareType1,
                                       byte softwareType2,
                                       int versionHighChip1,
                                       int versionLowChip1,
                                       int versionHighChip2,
                                       int versionLowChip2,
                                       int banksUsedChip1,
                                       int banksUsedChip2,
                                       string softwareIdChip1,
                                       string softwareIdChip2,
                                       int hardwareRevision)
            : base(BytePacker.ByteConcatenate(
                new byte[]{(byte)hardwareType,
                currentChip > 0 ? (byte)(currentChip - 1) : (byte)0,
                softwareType1,
                softwareType2},
                BcdConverter.ToBytes((byte)versionHighChip1),
                BcdConverter.ToBytes((byte)versionLowChip1),
                BcdConverter.ToBytes((byte)versionHighChip2),
                BcdConverter.ToBytes((byte)versionLowChip2),
                new byte[]{(byte)banksUsedChip1},
                new byte[]{(byte)banksUsedChip2},
                System.Text.Encoding.ASCII.GetBytes(softwareIdChip1).ConvertToSetLengthByteArray(16),
                System.Text.Encoding.ASCII.GetBytes(softwareIdChip2).ConvertToSetLengthByteArray(16),
                new byte[]{(byte)hardwareRevision}))
        {
        }

        /// <summary>
        /// Takes the body as given and does not check its length. That is why the ID and revision
        /// getters guard against bodies shorter than ByteSize.
        /// </summary>
        public FirmwareVersionResponse(Byte[] data)
            : base(data)
        {
        }

        /// <summary>
        /// Serialization constructor that restores state through the base class.
        /// </summary>
        private FirmwareVersionResponse(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        protected override ReadOnlyCollection<String> FieldTags
        {
            get
            {
                return new ReadOnlyCollection<String>(tags);
            }
        }

        /// <summary>
        /// Fixed body length: 4 header bytes, 4 version bytes, 2 bank counts, 32 ID bytes and 1
        /// revision byte.
        /// </summary>
        public override int ByteSize
        {
            get
            {
                return 43;
            }
        }

        public override ZendenexFunctionCode FunctionCode
        {
            get
            {
                return ZendenexFunctionCode.RtuFirmwareVersionResponse;
            }
        }

        public LegacyHardwareType HardwareType
        {
            get
            {
                return (LegacyHardwareType)this.GetMessageByte(0);
            }
        }

        /// <summary>
        /// Adds 1 to undo the zero-based storage, so byte 0 gives chip 1 and byte 255 gives 256,
        /// which sets the declared range.
        /// </summary>
        [Range(1, 256)]
        public int CurrentChip
        {
            get
            {
                return this.GetMessageByte(1) + 1;
            }
        }

        [Range(0, 255)]
        public byte SoftwareType1
        {
            get
            {
                return this.GetMessageByte(2);
            }
        }

        [Range(0, 255)]
        public byte SoftwareType2
        {
            get
            {
                return this.GetMessageByte(3);
            }
        }

        /// <summary>
        /// Renders byte 4 as hex text, so a packed BCD byte 0x12 reads as "12" rather than 18.
        /// </summary>
        public string VersionHighChip1
        {
            get
            {
                return this.GetBytes().ToHexString(4, 1);
            }
        }

        public string VersionLowChip1
        {
            get
            {
                return this.GetBytes().ToHexString(5, 1);
            }
        }

        /// <summary>
        /// Joins the two hex parts with a dot; for example, bytes 0x12 and 0x34 give "12.34".
        /// </summary>
        public string VersionChip1
        {
            get
            {
                return this.VersionHighChip1 + "." + this.VersionLowChip1;
            }
        }

        public string VersionHighChip2
        {
            get
            {
                return this.GetBytes().ToHexString(6, 1);
            }
        }

        public string VersionLowChip2
        {
            get
            {
                return this.GetBytes().ToHexString(7, 1);
            }
        }

        public string VersionChip2
        {
            get
            {
                return this.VersionHighChip2 + "." + this.VersionLowChip2;
            }
        }

        [Range(0, 255)]
        public int BanksUsedChip1
        {
            get
            {
                return this.GetMessageByte(8);
            }
        }

        [Range(0, 255)]
        public int BanksUsedChip2
        {
            get
            {
                return this.GetMessageByte(9);
            }
        }

        [StringLength(16)]
        public string SoftwareIdChip1
        {
            get
            {
                if (this.DataLength < ByteSize)
                    return null;

                // The buffer has 17 bytes but only 16 are copied. The last byte stays zero, and
                // Trim removes it together with any NUL padding. Trim only affects the ends, so a
                // NUL inside the ID is kept.
                var buffer = new byte[17];
                Buffer.BlockCopy(this.GetBytes(), 10, buffer, 0, 16);
                var data = System.Text.Encoding.ASCII.GetString(buffer, 0, buffer.Length);

                return data.Trim('\0');
            }
        }

        [StringLength(16)]
        public string SoftwareIdChip2
        {
            get
            {
                if (this.DataLength < ByteSize)
                    return null;

                var buffer = new byte[17];
                Buffer.BlockCopy(this.GetBytes(), 26, buffer, 0, 16);
                var data = System.Text.Encoding.ASCII.GetString(buffer, 0, buffer.Length);

                return data.Trim('\0');
            }
        }

        /// <summary>
        /// A body shorter than ByteSize returns 0, which cannot be told apart from a real revision
        /// of 0.
        /// </summary>
        [Range(0, 255)]
        public int HardwareRevision
        {
            get
            {
                if (this.DataLength < ByteSize)
                    return 0;

                return this.GetMessageByte(42);
            }
        }
        
        /// <summary>
        /// Formats the versions the same way as VersionChip1 and VersionChip2; the IDs, bank counts
        /// and revision are left out.
        /// </summary>
        public override String ToDebugString()
        {
            return "Current Chip : " + this.CurrentChip + ", Chip 1 : "
                + this.VersionHighChip1 + "." + this.VersionLowChip1
                + ", Chip 2 : " + this.VersionHighChip2 + "." + this.VersionLowChip2; 
        }
    }
}
