/*
 * Builds and reads the CPU database request for an RTU's dial-up backup details. The payload is
 * the block identifier, a zero-based RTU number as two little-endian bytes, and an optional
 * alarm-only-line flag byte. The public constructors share createByteData, which gives a
 * three-byte payload when no flag is given and a four-byte one when it is. The getters decode
 * these same offsets.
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
    public sealed class CpuRtuDialupBackupDetailsRequest : RequestCpuDatabaseBase
    {
        private readonly static string[] tags =
            new string[] {"block", "rtuNumberLow", "rtuNumberHigh", "alarmOnlyLine"};

        private CpuRtuDialupBackupDetailsRequest(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        public CpuRtuDialupBackupDetailsRequest(int rtuNumber, bool alarmOnlyLine)
            : base(createByteData(rtuNumber, alarmOnlyLine))
        {
        }

        public CpuRtuDialupBackupDetailsRequest(int rtuNumber)
            : base(createByteData(rtuNumber, null))
        {
        }

        public CpuRtuDialupBackupDetailsRequest(byte[] data)
            : base(data)
        {
        }

        /// <summary>
        /// A null alarmOnlyLine leaves out the fourth byte entirely, which is not the same as
        /// sending a false flag. AlarmOnlyLine then reads back as null.
        /// </summary>
        private static byte[] createByteData(int rtuNumber, bool? alarmOnlyLine)
        {
            byte[] data;
            if (alarmOnlyLine != null)
            {
                byte fieldData = (alarmOnlyLine.Value) ? (byte)0x01 : (byte)0x00;
                data = new byte[] { 
                    (byte)CpuDatabaseBlock.RtuDialupBackupDetails, 
                    0x00, 0x00,
                    fieldData };
            }
            else
            {
                data = new byte[] { 
                    (byte)CpuDatabaseBlock.RtuDialupBackupDetails, 
                    0x00, 0x00 };
            }

            // For example, RTU 300 is stored as 299 (0x012B), giving bytes 0x2B and 0x01 at
            // offsets 1 and 2. Zero or negative numbers leave both bytes at zero and read back as
            // RTU 1.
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
            get {
                // Reads the two little-endian bytes at offset 1 of GetBytes() and adds one to undo
                // the zero-based storage.
                var num = BytePacker.ToUInt16FromLittleEndian(GetBytes(),1);
                return (int)(num) + 1;
            }
        }

        public bool? AlarmOnlyLine
        {
            // A payload shorter than four bytes was built without the flag, so this gives null.
            // Any non-zero flag byte counts as true.
            get { return ((DataLength < 4) ? (bool?)null : (GetMessageByte(3) != 0)); }
        }

        protected override ReadOnlyCollection<string> FieldTags
        {
            get { return new ReadOnlyCollection<string>(tags); }
        }
    }
}
