/*
 * Wraps a PSTN card summary status reply as a byte message and decodes it on demand. Both public
 * constructors give the whole message to the base class and then run initialiseStatus, which cuts
 * everything after the 19-byte header into 4-byte PstnCardSummaryStatus entries kept in the status
 * array. The header holds command 4, the card number with a port flag in bit 7, eight line control
 * masks, eight line status masks and an entry count, and each property reads one of those bytes
 * back. GetObjectData saves the decoded header values and status bytes, and the private
 * constructor passes them through the field constructor to rebuild the same message.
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
    public sealed class CpuPstnCardSummaryStatusResponse : CpuUploadDatabaseResponseBase
    {
        /// <summary>
        /// These are the serialization keys, one for each header value plus one for the status
        /// bytes. GetObjectData writes them, and the deserialization constructor reads them in the
        /// order of the field constructor's arguments. A renamed key or a reordered argument breaks
        /// the round trip.
        /// </summary>
        private static string pstnCardNumberTag = "pstnCardNumber";
        private static string cpuPortATag = "cpuPortA";
        private static string line1ControlMaskTag = "line1ControlMask";
        private static string line2ControlMaskTag = "line2ControlMask";
        private static string line3ControlMaskTag = "line3ControlMask";
        private static string line4ControlMaskTag = "line4ControlMask";
        private static string line5ControlMaskTag = "line5ControlMask";
        private static string line6ControlMaskTag = "line6ControlMask";
        private static string line7ControlMaskTag = "line7ControlMask";
        private static string line8ControlMaskTag = "line8ControlMask";
        private static string line1StatusMaskTag = "line1StatusMask";
        private static string line2StatusMaskTag = "line2StatusMask";
        private static string line3StatusMaskTag = "line3StatusMask";
        private static string line4StatusMaskTag = "line4StatusMask";
        private static string line5StatusMaskTag = "line5StatusMask";
        private static string line6StatusMaskTag = "line6StatusMask";
        private static string line7StatusMaskTag = "line7StatusMask";
        private static string line8StatusMaskTag = "line8StatusMask";
        private static string statusDataTag = "statusData";
        private static string[] tags = { "block" };

        /// <summary>
        /// Holds one decoded entry per 4 status bytes. It is never null after construction, because
        /// initialiseStatus assigns it in both the try and the catch.
        /// </summary>
        private PstnCardSummaryStatus[] status;

        /// <summary>
        /// Byte 0 is the command, byte 1 the card, bytes 2 to 9 the control masks, bytes 10 to 17
        /// the status masks and byte 18 the count, so entries start at byte 19.
        /// </summary>
        private const int statusOffset = 19;    // offset for first status entry
        public const int NumberOfEntriesOffset = 18;  // offset for number of entries
        public const int CommandLength = 19;        // length of command (4 bytes) plus 15 data bytes
        public const int EntryLength = 4;

        /// <summary>
        /// Each call wraps the shared static tags array in a new read-only collection, so callers
        /// cannot change the array through it.
        /// </summary>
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
        private CpuPstnCardSummaryStatusResponse(SerializationInfo info, StreamingContext context)
            : this(info.GetInt32(pstnCardNumberTag),
                   info.GetBoolean(cpuPortATag),
                   (PstnLineControlMasks)info.GetInt32(line1ControlMaskTag),
                   (PstnLineControlMasks)info.GetInt32(line2ControlMaskTag),
                   (PstnLineControlMasks)info.GetInt32(line3ControlMaskTag),
                   (PstnLineControlMasks)info.GetInt32(line4ControlMaskTag),
                   (PstnLineControlMasks)info.GetInt32(line5ControlMaskTag),
                   (PstnLineControlMasks)info.GetInt32(line6ControlMaskTag),
                   (PstnLineControlMasks)info.GetInt32(line7ControlMaskTag),
                   (PstnLineControlMasks)info.GetInt32(line8ControlMaskTag),
                   (PstnLineStatusMasks)info.GetInt32(line1StatusMaskTag),
                   (PstnLineStatusMasks)info.GetInt32(line2StatusMaskTag),
                   (PstnLineStatusMasks)info.GetInt32(line3StatusMaskTag),
                   (PstnLineStatusMasks)info.GetInt32(line4StatusMaskTag),
                   (PstnLineStatusMasks)info.GetInt32(line5StatusMaskTag),
                   (PstnLineStatusMasks)info.GetInt32(line6StatusMaskTag),
                   (PstnLineStatusMasks)info.GetInt32(line7StatusMaskTag),
                   (PstnLineStatusMasks)info.GetInt32(line8StatusMaskTag),
                   (byte[])info.GetValue(statusDataTag, typeof(byte[]))
                   )
        {
        }


        /// <summary>
        /// Packs the header in the order the getters read it. Card 5 not on port A gives byte 1 = 5
        /// | 0x80 = 0x85. On port A the byte stays 5, so the number must be under 128 or it would
        /// read as not port A. Each mask is cast to byte, so only its low 8 bits are kept. With 8
        /// status bytes the count byte is 8 / 4 = 2 and the message is 27 bytes long.
        /// </summary>
        public CpuPstnCardSummaryStatusResponse(int pstnNumber,
                                                bool cpuPortA,
                                                PstnLineControlMasks line1ControlMask,
                                                PstnLineControlMasks line2ControlMask,
                                                PstnLineControlMasks line3ControlMask,
                                                PstnLineControlMasks line4ControlMask,
                                                PstnLineControlMasks line5ControlMask,
                                                PstnLineControlMasks line6ControlMask,
                                                PstnLineControlMasks line7ControlMask,
                                                PstnLineControlMasks line8ControlMask,
                                                PstnLineStatusMasks line1StatusMask,
                                                PstnLineStatusMasks line2StatusMask,
                                                PstnLineStatusMasks line3StatusMask,
                                                PstnLineStatusMasks line4StatusMask,
                                                PstnLineStatusMasks line5StatusMask,
                                                PstnLineStatusMasks line6StatusMask,
                                                PstnLineStatusMasks line7StatusMask,
                                                PstnLineStatusMasks line8StatusMask,
                                                byte[] statusData
                                                )
            : base(BytePacker.ByteConcatenate(new byte[][]
                                              { 
                                                  new byte[] {  4,
	                                                            cpuPortA ? (byte)pstnNumber : (byte)((byte)pstnNumber|0x80),
                                                                (byte)line1ControlMask,
                                                                (byte)line2ControlMask,
                                                                (byte)line3ControlMask,
                                                                (byte)line4ControlMask,
                                                                (byte)line5ControlMask,
                                                                (byte)line6ControlMask,
                                                                (byte)line7ControlMask,
                                                                (byte)line8ControlMask,
                                                                (byte)line1StatusMask,
                                                                (byte)line2StatusMask,
                                                                (byte)line3StatusMask,
                                                                (byte)line4StatusMask,
                                                                (byte)line5StatusMask,
                                                                (byte)line6StatusMask,
                                                                (byte)line7StatusMask,
                                                                (byte)line8StatusMask,
                                                                (byte)(statusData.Length / EntryLength),
                                                              },
                                                    statusData
                                              })) 
        
        {
            // Entries are parsed only after the base class holds the bytes, because
            // initialiseStatus reads them back through GetBytes.
            initialiseStatus();
        }
        
        /// <summary>
        /// Takes a message already in wire form. initialiseStatus decodes its entries, and a
        /// message too short to parse gives none.
        /// </summary>
        public CpuPstnCardSummaryStatusResponse(byte[] data)
            : base(data) 
        
        {
            initialiseStatus();
        }

        private void initialiseStatus()
        {
            try
            {
                byte[] responseData = GetBytes();
                // The count is taken from the length, not from byte 18. A 27-byte message gives
                // (27 - 19) / 4 = 2 entries at offsets 19 and 23, and a 29-byte one still gives 2.
                // Lengths from 16 to 18 give 0. Shorter messages give a negative size, and the
                // catch turns that into an empty array.
                int numberOfEntries = (responseData.Length - statusOffset) / 4;
                status = new PstnCardSummaryStatus[numberOfEntries];
                for (int i = 0; i < numberOfEntries; i++)
                    status[i] = new PstnCardSummaryStatus(responseData, i * EntryLength + statusOffset);
            }
            catch
            {
                // Any exception, including one from an entry constructor, drops all entries rather
                // than keeping a partly filled array.
                status = new PstnCardSummaryStatus[0];
            }
        }

        [SecurityPermission(SecurityAction.Demand, SerializationFormatter = true)]
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            if (info == null)
                throw new ArgumentNullException("info");

            // Base fields go first, then the card, the port, the sixteen masks and the status
            // bytes. Masks are stored as int because the deserialization constructor reads them
            // with GetInt32 and casts them back.
            base.GetObjectData(info, context);

            info.AddValue(pstnCardNumberTag, PstnCardNumber);
            info.AddValue(cpuPortATag, CpuPortA);
            info.AddValue(line1ControlMaskTag, (int)Line1ControlMask);
            info.AddValue(line2ControlMaskTag, (int)Line2ControlMask);
            info.AddValue(line3ControlMaskTag, (int)Line3ControlMask);
            info.AddValue(line4ControlMaskTag, (int)Line4ControlMask);
            info.AddValue(line5ControlMaskTag, (int)Line5ControlMask);
            info.AddValue(line6ControlMaskTag, (int)Line6ControlMask);
            info.AddValue(line7ControlMaskTag, (int)Line7ControlMask);
            info.AddValue(line8ControlMaskTag, (int)Line8ControlMask);
            info.AddValue(line1StatusMaskTag, (int)Line1StatusMask);
            info.AddValue(line2StatusMaskTag, (int)Line2StatusMask);
            info.AddValue(line3StatusMaskTag, (int)Line3StatusMask);
            info.AddValue(line4StatusMaskTag, (int)Line4StatusMask);
            info.AddValue(line5StatusMaskTag, (int)Line5StatusMask);
            info.AddValue(line6StatusMaskTag, (int)Line6StatusMask);
            info.AddValue(line7StatusMaskTag, (int)Line7StatusMask);
            info.AddValue(line8StatusMaskTag, (int)Line8StatusMask);
            // Saves the raw entry bytes but not the count byte, because the rebuilt message
            // recomputes the count from their length.
            info.AddValue(statusDataTag, GetRtuStatusData());
        }

        public int PstnCardNumber
        {
            get
            {
                // Bit 7 of byte 1 carries the port flag and is masked off, so 0x85 reads as card
                // 5.
                return BytePacker.GetMaskedData(GetMessageByte(1), 0x7F);
            }
        }

        public bool CpuPortA
        {
            get
            {
                // Port A when bit 7 is clear, the reverse of how the constructor sets the flag.
                return BytePacker.GetMaskedData(GetMessageByte(1), 0x80) == 0;
            }
        }

        public PstnLineControlMasks Line1ControlMask
        {
            get
            {
                return (PstnLineControlMasks)GetMessageByte(2);
            }
        }

        public PstnLineControlMasks Line2ControlMask
        {
            get
            {
                return (PstnLineControlMasks)GetMessageByte(3);
            }
        }

        public PstnLineControlMasks Line3ControlMask
        {
            get
            {
                return (PstnLineControlMasks)GetMessageByte(4);
            }
        }

        public PstnLineControlMasks Line4ControlMask
        {
            get
            {
                return (PstnLineControlMasks)GetMessageByte(5);
            }
        }

        public PstnLineControlMasks Line5ControlMask
        {
            get
            {
                return (PstnLineControlMasks)GetMessageByte(6);
            }
        }

        public PstnLineControlMasks Line6ControlMask
        {
            get
            {
                return (PstnLineControlMasks)GetMessageByte(7);
            }
        }

        public PstnLineControlMasks Line7ControlMask
        {
            get
            {
                return (PstnLineControlMasks)GetMessageByte(8);
            }
        }

        public PstnLineControlMasks Line8ControlMask
        {
            get
            {
                // This is the last control mask byte, and the status masks follow straight after
                // it.
                return (PstnLineControlMasks)GetMessageByte(9);
            }
        }

        public PstnLineStatusMasks Line1StatusMask
        {
            get
            {
                return (PstnLineStatusMasks)GetMessageByte(10);
            }
        }

        public PstnLineStatusMasks Line2StatusMask
        {
            get
            {
                return (PstnLineStatusMasks)GetMessageByte(11);
            }
        }

        public PstnLineStatusMasks Line3StatusMask
        {
            get
            {
                return (PstnLineStatusMasks)GetMessageByte(12);
            }
        }

        public PstnLineStatusMasks Line4StatusMask
        {
            get
            {
                return (PstnLineStatusMasks)GetMessageByte(13);
            }
        }

        public PstnLineStatusMasks Line5StatusMask
        {
            get
            {
                return (PstnLineStatusMasks)GetMessageByte(14);
            }
        }

        public PstnLineStatusMasks Line6StatusMask
        {
            get
            {
                return (PstnLineStatusMasks)GetMessageByte(15);
            }
        }

        public PstnLineStatusMasks Line7StatusMask
        {
            get
            {
                return (PstnLineStatusMasks)GetMessageByte(16);
            }
        }

        public PstnLineStatusMasks Line8StatusMask
        {
            get
            {
                // Byte 17 ends the masks. Byte 18 is the count, which no property reads.
                return (PstnLineStatusMasks)GetMessageByte(17);
            }
        }

        public byte[] GetRtuStatusData()
        {
            byte[] response = GetBytes();
            // Copies every byte from offset 19 to the end, including any tail shorter than an
            // entry. A message under 19 bytes gives a negative length here, and the allocation
            // throws.
            byte[] result = new byte[response.Length - statusOffset];
            Buffer.BlockCopy(response, statusOffset, result, 0, result.Length);

            return result;
        }

        public int NumberOfStatusEntries
        {
            // Counts the parsed entries. This can differ from the count byte when parsing failed
            // or when the data length was not a multiple of 4 at construction.
            get { return status.Length; }
        }

        public PstnCardSummaryStatus GetPstnCardSummaryStatusEntry(int index)
        {
            // An index outside the parsed entries gives null instead of throwing.
            if (index < 0 || index >= status.Length)
                return null;

            return status[index];
        }
    }
}
