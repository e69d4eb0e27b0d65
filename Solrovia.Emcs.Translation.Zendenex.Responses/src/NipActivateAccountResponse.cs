using System;
using System.Collections.ObjectModel;
using System.Diagnostics.CodeAnalysis;
using Solrovia.Emcs.Translation.Encoding;
using Solrovia.Emcs.Translation.Zendenex.CommonUse;
using System.Runtime.Serialization;
using System.Security.Permissions;

namespace Solrovia.Emcs.Translation.Zendenex.Responses
{
    /// <summary>
    /// NIP Activate Account (function 2) response (Nip --> Master)
    /// </summary>
    [Serializable]
    public sealed class NipActivateAccountResponse : NipUploadDatabaseResponseBase
    {
        /// <summary>
        /// 6 header bytes (line, block, group, address, port, spare), then 3 master code bytes,
        /// then 9 high-level id bytes, giving 6 + 3 + 9 = 18.
        /// </summary>
        public const int CommandLengthWithHighLevelId = 18;

        /// <summary>
        /// The 6 header bytes plus the 3 master code bytes, giving 9, for CPUs without a high-level
        /// id.
        /// </summary>
        public const int CommandLengthWithoutHighLevelId = 9;

        /// <summary>
        /// Returns a read-only list containing the field tags in logical order.
        /// </summary>
        protected override ReadOnlyCollection<string> FieldTags
        {
            // A new read-only wrapper on every call, so callers cannot change the shared static
            // tag array.
            get { return new ReadOnlyCollection<string>(tags); }
        }

        [SuppressMessage("Microsoft.Usage", "CA2236:CallBaseClassMethodsOnISerializableTypes",
            Justification = "The only other way that I can see of setting the internal byte data is by exposing the internal message contents.")]
        private NipActivateAccountResponse(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        /// <summary>
        /// Constructs an instance
        /// </summary>
        /// <param name="line">The pseudo-controller link number within the CPU.</param>
        /// <param name="rtuNumber">The RTU number, from 0 to 255.</param>
        /// <param name="currentlyActive">Whether the RTU is currently active.</param>
        /// <param name="cpuPort">The port on the remote CPU.</param>
        /// <param name="masterCode">The master code to program, in BCD bytes.</param>
        /// <param name="highId">The High-level id to program, in BCD bytes.</param>
        public NipActivateAccountResponse(int line, int rtuNumber, bool currentlyActive, int cpuPort, byte[] masterCode, byte[] highId)
            : base(BytePacker.ByteConcatenate(new[]
                {
                    new byte[] {(byte)line, 2, (byte)RtuGroupConverter.ConvertRtuNumberToGroup(rtuNumber), 
                        currentlyActive ? (byte)(RtuGroupConverter.ConvertRtuNumberToAddress(rtuNumber) | 0x80) : (byte)RtuGroupConverter.ConvertRtuNumberToAddress(rtuNumber),
                        (byte)cpuPort, 0x00},
                    masterCode,
                    highId==null ? new byte[0] : highId
                }))
        {
        }

        /// <summary>
        /// Constructs an instance
        /// </summary>
        /// <param name="data">Message data.</param>
        public NipActivateAccountResponse(byte[] data)
            : base(data)
        {
        }

        /// <summary>
        /// Serializes the state of this instance excluding properties defined in derived classes.
        /// </summary>
        /// <param name="info">Holds the serialized data. Cannot be null.</param>
        /// <param name="context">The streaming context. </param>
        [SecurityPermission(SecurityAction.Demand, SerializationFormatter = true)]
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // Checked before the base call, so a null argument is always reported here.
            if(info==null) throw new ArgumentNullException("info");
            base.GetObjectData(info, context);
        }

        /// <summary>
        /// The associated rtu number, in the range 0 to 255.
        /// </summary>
        public int RtuNumber
        {
            // Byte 3 holds the RTU address in its low 7 bits, and its top bit is the active flag.
            // Masking with 0x7F strips the flag, so an active RTU resolves to the same number.
            get { return RtuGroupConverter.ConvertRtuAddress(GetMessageByte(2), BytePacker.GetMaskedData(GetMessageByte(3), 0x7F)); }
        }

        /// <summary>
        /// A value indicating if the RTU is currently active and in service, true or false.
        /// </summary>
        public bool CurrentlyActive
        {
            // Only bit 0x80 of byte 3 matters. For example, 0x85 is active and 0x05 is not.
            get { return !(BytePacker.GetMaskedData(GetMessageByte(3), 0x80) == 0x00); }
        }

        /// <summary>
        /// The port on the remote CPU that the RTU is going to connect to, in the range 1 to 4.
        /// </summary>        
        public int CpuPort
        {
            get { return GetMessageByte(4); }
        }

        /// <summary>
        /// The target master code to be programmed, in BCD bytes. (3 bytes)
        /// </summary>
        public byte[] MasterCode
        {
            get
            {
                var data = new byte[3];
                // The master code starts at offset 6, after the six header bytes, so the message
                // must hold at least 9 bytes.
                Buffer.BlockCopy(GetBytes(), 6, data, 0, 3);
                return data;
            }
        }

        /// <summary>
        /// The target high-level id to be programmed, in BCD bytes. (9 bytes), or null for CPUs without high level ids.
        /// </summary>
        public byte[] HighLevelId
        {
            get
            {
                var data = GetBytes();
                // The high-level id is present only when the message reaches 18 bytes. A 9-byte
                // message has none and gives null.
                if (data.Length >= CommandLengthWithHighLevelId)
                {
                    var result = new byte[9];
                    // The high-level id starts at offset 9, directly after the 3 master code
                    // bytes.
                    Buffer.BlockCopy(data, 9, result, 0, 9);
                    return result;
                }
                return null;
            }
        }

        /// <summary>
        /// One tag per message byte, in byte order. The list must stay aligned with the offsets
        /// used by the properties above.
        /// </summary>
        private static readonly string[] tags = new[]
        {
            "line",
            "block",
            "groupNumber",
            "rtuAddress",
            "cpuPort",
            "spare",
            "masterCode1",
            "masterCode2",
            "masterCode3",
            "highId0",
            "highId1",
            "highId2",
            "highId3",
            "highId4",
            "highId5",
            "highId6",
            "highId7",
            "highId8"
        };
    }
}
