/*
 * Wraps a NIP card summary status reply as four header bytes followed by five-byte status entries.
 * Byte 0 is 0x02. Byte 1 holds the card number, with bit 7 set when the reply is not for CPU port
 * A. Byte 2 holds the segment, with bit 7 set on the last block, and byte 3 holds the entry count.
 * Both public constructors fill the base message and then call initialiseStatus to parse the
 * entries into NipCardSummaryStatus objects. Serialization saves the decoded header values plus
 * the entry bytes, and the private constructor encodes them again through the building
 * constructor.
 */
namespace Solrovia.Emcs.Translation.Zendenex.Responses {
	using System;
	using System.ComponentModel.DataAnnotations;
	using System.Collections.ObjectModel;
	using System.Runtime.Serialization;
	using System.Security.Permissions;
	using System.Diagnostics.CodeAnalysis;
	using Solrovia.Emcs.Translation.Encoding;

	[Serializable]
	public sealed class CpuNipCardSummaryStatusResponse : CpuUploadDatabaseResponseBase {

		public const int NumberOfEntriesOffset = 3;
		public const int CommandLength = 4;
		public const int EntryLength = 5;

		private NipCardSummaryStatus[] status;
		private const int statusOffset = 4;

		private static string nipCardNumberTag = "nipCardNumber";
		private static string cpuPortATag = "cpuPortA";
		private static string segmentTag = "segment";
		private static string lastBlockTag = "lastBlock";
		private static string statusDataTag = "statusData";
		private static string[] tags = new string[] {"block"};
		protected override ReadOnlyCollection<string> FieldTags { get { return new ReadOnlyCollection<string>(tags); } }

		[SuppressMessage("Microsoft.Usage", "CA2236:CallBaseClassMethodsOnISerializableTypes", Justification = "The only other way that I can see of setting the internal byte data is by exposing the internal message contents.")]
		private CpuNipCardSummaryStatusResponse(SerializationInfo info, StreamingContext context) : this (
			info.GetInt32(nipCardNumberTag),
			info.GetBoolean(cpuPortATag),
			info.GetInt32(segmentTag),
			info.GetBoolean(lastBlockTag),
			(byte[])info.GetValue(statusDataTag, typeof(byte[]))
		) {}

		/// <summary>
		/// nipCard and segment each share their byte with a flag in bit 7, so only values 0 to 127
		/// come back unchanged. The count byte is statusData.Length / 5, so 12 bytes of status data
		/// record 2 entries.
		/// </summary>
		public CpuNipCardSummaryStatusResponse(int nipCard, bool cpuPortA, int segment, bool lastBlock, byte[] statusData) : base(
			BytePacker.ByteConcatenate(
				new byte[] {
					0x02,
					cpuPortA ? (byte)nipCard : (byte)((byte)nipCard | 0x80),
					lastBlock ? (byte)((byte)segment|0x80) : (byte)segment,
					(byte)(statusData.Length / 5),
				},
				statusData
			)
		) { initialiseStatus(); }

		public CpuNipCardSummaryStatusResponse(byte[] data) : base(data) {
			initialiseStatus();
		}

		private void initialiseStatus() {
			try {
				byte [] data = GetBytes();
				// Parsing takes the entry count from the message length, not from byte 3. A
				// 14-byte message gives (14 - 4) / 5 = 2 entries at offsets 4 and 9, and leftover
				// bytes are ignored.
				int numOfEntries = (data.Length - statusOffset)/EntryLength;
				this.status = new NipCardSummaryStatus[numOfEntries];
				for (int index = 0; index < numOfEntries; index++) this.status[index] = new NipCardSummaryStatus(data, index*EntryLength+statusOffset);
			} catch {
				// A failure while parsing leaves an empty entry list instead of propagating out of
				// the constructor.
				this.status = new NipCardSummaryStatus[0];
			}				
		}

		[SecurityPermission(SecurityAction.Demand, SerializationFormatter=true)]
		public override void GetObjectData(SerializationInfo info, StreamingContext context) { 
			if(info == null) throw new ArgumentNullException("info");
			base.GetObjectData(info, context);
			info.AddValue(nipCardNumberTag, NipCardNumber);
			info.AddValue(cpuPortATag, CpuPortA);
			info.AddValue(segmentTag, Segment);
			info.AddValue(lastBlockTag, LastBlock);
			info.AddValue(statusDataTag, GetRtuStatusData());
		}

		/// <summary>
		/// NumberOfEntriesOffset - 2 and - 1 address header bytes 1 and 2. Masks 0x7f and 0x80
		/// separate each value from its flag, so a byte built as 0x83 for card 3 off port A reads
		/// back as card 3 with CpuPortA false.
		/// </summary>
		public int NipCardNumber { get { return BytePacker.GetMaskedData(GetMessageByte(NumberOfEntriesOffset-2), (byte)0x7f); }}
		public bool CpuPortA { get { return BytePacker.GetMaskedData(GetMessageByte(NumberOfEntriesOffset-2), 0x80) == 0; }}
		public int Segment { get { return BytePacker.GetMaskedData(GetMessageByte(NumberOfEntriesOffset-1), (byte)0x7f); }}
		public bool LastBlock { get { return BytePacker.GetMaskedData(GetMessageByte(NumberOfEntriesOffset-1), 0x80) != 0; }}

		public byte[] GetRtuStatusData() {
			byte[] data = GetBytes();
			byte[] res = new byte[data.Length - statusOffset];
			Buffer.BlockCopy(data, statusOffset, res, 0, res.Length);
			return res;
		}

		public int NumberOfStatusEntries {
			get { return status.Length; }
		}

		public NipCardSummaryStatus GetNipCardSummaryStatusEntry(int index) {
			// An index outside the parsed entries yields null.
			if (index < 0 || index >= status.Length) return null;
			return status[index];
		}

	}
}
