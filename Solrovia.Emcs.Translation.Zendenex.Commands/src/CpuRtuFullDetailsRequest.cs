/*
 * Builds and reads the CPU database request for an RTU's full details. The payload is three bytes:
 * the block identifier, then the RTU number stored zero-based in two little-endian bytes, in the
 * same layout as the dial-up backup request without its flag.
 */
using System.Collections.ObjectModel;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;
using Solrovia.Emcs.Translation.Encoding;
using Solrovia.Emcs.Translation.Zendenex.CommonUse;
using System;
using System.ComponentModel.DataAnnotations;

namespace Solrovia.Emcs.Translation.Zendenex.Commands
{
    [Serializable]
    public sealed class CpuRtuFullDetailsRequest : RequestCpuDatabaseBase
    {
        private readonly static string[] tags =
            new string[] {"block", "rtuNumberLow", "rtuNumberHigh"};

        private CpuRtuFullDetailsRequest(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        public CpuRtuFullDetailsRequest(int rtuNumber)
            : base(createByteData(rtuNumber))
        {
        }

        public CpuRtuFullDetailsRequest(byte[] data)
            : base(data)
        {
        }

        /// <summary>
        /// The two number bytes start at zero, so an rtuNumber of zero or less is sent as 0 and
        /// reads back as RTU 1. For example, RTU 1 is stored as 0x00, 0x00, and RTU 257 as 0x00,
        /// 0x01.
        /// </summary>
        private static byte[] createByteData(int rtuNumber)
        {
            byte[] data = new byte[] { 
                (byte)CpuDatabaseBlock.RtuFullDetails, 
                0x00, 0x00 };
            if (rtuNumber > 0)
            {
                var numByte = BytePacker.GetLittleEndianBytes((UInt16)(rtuNumber - 1));
                Buffer.BlockCopy(numByte, 0, data, 1, 2);
            }
            return data;
        }

        [Range(1, 10000)]
        public int RtuNumber
        {
            get
            {
                // Decodes offsets 1 and 2 of GetBytes() as little-endian and adds one to return
                // the one-based number.
                var num = BytePacker.ToUInt16FromLittleEndian(GetBytes(), 1);
                return (int)(num) + 1;
            }
        }

        protected override ReadOnlyCollection<string> FieldTags
        {
            get { return new ReadOnlyCollection<string>(tags); }
        }
    }
}
