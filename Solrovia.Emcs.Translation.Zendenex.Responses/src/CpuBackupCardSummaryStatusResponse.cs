/*
 * Wraps a backup card summary status reply as a byte message and decodes it on demand. Both public
 * constructors give the whole message to the base class and then run initialiseStatus, which cuts
 * everything after the 4-byte header into 4-byte BackupCardSummaryStatus entries kept in the
 * status array. The header holds command 5, the card number with a port flag in bit 7, the segment
 * with a last-block flag in bit 7, and an entry count, and the properties mask these bytes back
 * out. GetObjectData saves the decoded header values and status bytes, and the private constructor
 * rebuilds the message from them.
 */
using System;
using System.Collections.ObjectModel;
using System.Runtime.Serialization;
using System.Security.Permissions;

using Solrovia.Emcs.Translation.Zendenex.Events;
using Solrovia.Emcs.Translation.Zendenex.Streaming;
using Solrovia.Emcs.Translation.Encoding;

namespace Solrovia.Emcs.Translation.Zendenex.Responses
{
	[Serializable]
    public sealed class CpuBackupCardSummaryStatusResponse : CpuUploadDatabaseResponseBase
    {
        /// <summary>
        /// These are the serialization keys. GetObjectData writes them and the deserialization
        /// constructor reads them, so a key changed in one place must change in the other.
        /// </summary>
        private static string backupCardNumberTag = "backupCardNumber";
        private static string cpuPortATag = "cpuPortA";
        private static string segmentTag = "segment";
        private static string lastBlockTag = "lastBlock";
        private static string statusDataTag = "statusData";
        private static string[] tags = { "block" };

        /// <summary>
        /// Holds one decoded entry per 4 status bytes. It is never null after construction, because
        /// initialiseStatus assigns it in both the try and the catch.
        /// </summary>
        private BackupCardSummaryStatus[] status;

        /// <summary>
        /// The header is command, card byte, segment byte and count byte, so the first entry starts
        /// at byte 4.
        /// </summary>
        private const int statusOffset = 4;    // offset for first status entry
        public const int NumberOfEntriesOffset = 3;  // offset for number of entries
        public const int CommandLength = 4;        // length of command (4 bytes)
        public const int EntryLength = 4;

        protected override ReadOnlyCollection<string> FieldTags
        {
            get { return new ReadOnlyCollection<string>(tags); }
        }


        /// <summary>
        /// This constuctor is only used for deserilization
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", 
                         "CA2236:CallBaseClassMethodsOnISerializableTypes", 
                         Justification = "The only other way that I can see of setting the internal byte data is by exposing the internal message contents.")]
        private CpuBackupCardSummaryStatusResponse(SerializationInfo info, StreamingContext context)
            : this(info.GetInt32(backupCardNumberTag),
                   info.GetBoolean(cpuPortATag),
                   info.GetInt32(segmentTag),
                   info.GetBoolean(lastBlockTag),
                   (byte[])info.GetValue(statusDataTag, typeof(byte[]))
                   )
        {
        }


        /// <summary>
        /// Builds the message from its fields. For example, card 3 not on port A, segment 2 as the
        /// last block and 8 status bytes give the header 5, 0x83, 0x82, 2. The card and segment
        /// must fit in 7 bits, because the getters mask bit 7 off. The count byte is truncated, so
        /// 10 status bytes still give 2.
        /// </summary>
        public CpuBackupCardSummaryStatusResponse(int backupCardNumber,
                                                  bool cpuPortA,
                                                  int segment,
                                                  bool lastBlock,
                                                  byte[] statusData
                                                 )
            : base(BytePacker.ByteConcatenate(new byte[][]
                                              { 
                                                  new byte[] {  5,
	                                                            cpuPortA ? (byte)backupCardNumber : (byte)((byte)backupCardNumber|0x80),
                                                                lastBlock ? (byte)((byte)segment|0x80) : (byte)segment,
                                                                (byte)(statusData.Length / EntryLength),
                                                              },
                                                    statusData
                                              })) 
        
        {
            initialiseStatus();
        }
        
        public CpuBackupCardSummaryStatusResponse(byte[] data)
            : base(data) 
        
        {
            initialiseStatus();
        }

        private void initialiseStatus()
        {
            try
            {
                byte[] responseData = GetBytes();
                // The count comes from the message length, not from the count byte. A 14-byte
                // message gives (14 - 4) / 4 = 2 entries at offsets 4 and 8, and its 2 spare bytes
                // are left out.
                int numberOfEntries = (responseData.Length - statusOffset) / 4;
                status = new BackupCardSummaryStatus[numberOfEntries];
                for (int i = 0; i < numberOfEntries; i++)
                    status[i] = new BackupCardSummaryStatus(responseData, i * EntryLength + statusOffset);
            }
            catch
            {
                // Any failure while parsing leaves an empty array, so the object is still built
                // and NumberOfStatusEntries reads 0.
                status = new BackupCardSummaryStatus[0];
            }
        }

        [SecurityPermission(SecurityAction.Demand, SerializationFormatter = true)]
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            if (info == null)
                throw new ArgumentNullException("info");

            // The base fields are written first, and the header values and status bytes follow
            // under the keys above.
            base.GetObjectData(info, context);

            info.AddValue(backupCardNumberTag, BackupCardNumber);
            info.AddValue(cpuPortATag, CpuPortA);
            info.AddValue(segmentTag, Segment);
            info.AddValue(lastBlockTag, LastBlock);
            info.AddValue(statusDataTag, GetRtuStatusData());
        }

        public int BackupCardNumber
        {
            get
            {
                // Bit 7 of byte 1 is the port flag, so only the low 7 bits are the card number.
                return BytePacker.GetMaskedData(GetMessageByte(1), 0x7F);
            }
        }

        public bool CpuPortA
        {
            get
            {
                // A clear bit 7 means port A. The constructor sets this bit only when cpuPortA is
                // false.
                return BytePacker.GetMaskedData(GetMessageByte(1), 0x80) == 0;
            }
        }

        public int Segment
        {
            get
            {
                return BytePacker.GetMaskedData(GetMessageByte(2), 0x7F);
            }
        }

        public bool LastBlock
        {
            get
            {
                return BytePacker.GetMaskedData(GetMessageByte(2), 0x80) != 0;
            }
        }

        public byte[] GetRtuStatusData()
        {
            byte[] response = GetBytes();
            // Returns every byte after the header, including any tail shorter than one entry. A
            // message under 4 bytes gives a negative length here, and the allocation throws.
            byte[] result = new byte[response.Length - statusOffset];
            Buffer.BlockCopy(response, statusOffset, result, 0, result.Length);

            return result;
        }

        public int NumberOfStatusEntries
        {
            get { return status.Length; }
        }

        public BackupCardSummaryStatus GetBackupCardSummaryStatusEntry(int index)
        {
            // An index outside the parsed entries gives null rather than an exception.
            if (index < 0 || index >= status.Length)
                return null;

            return status[index];
        }
    }
}
