/*
 * Wraps a NIP reply that lists active RTUs with graphic status. Byte 0 is a line byte carrying the
 * segment and a more-segments flag, byte 1 is fixed at 4, and byte 2 is the entry count. Four-byte
 * account entries follow from offset 3. The segment constructor encodes the line byte and passes
 * it to the private line constructor, which builds the message. The raw-bytes constructor takes a
 * received message as it is, and all paths end in initialiseAccounts.
 */
namespace Solrovia.Emcs.Translation.Zendenex.Responses {

	using System;
	using System.Runtime.Serialization;
	using System.Security.Permissions;
	using System.Diagnostics.CodeAnalysis;
	using Solrovia.Emcs.Translation.Encoding;

	[Serializable]
	public sealed class NipListActiveRtusWithGraphicStatusResponse : NipUploadDatabaseResponseBase {

		public const int NumberOfEntriesOffset = 2;
		public const int CommandLength = 3;
		public const int EntryLength = 4;

		private NipActiveRtus[] accounts;
		private const int accountDataOffset = 3;

		private static string accountDataTag = "accountData";
		private static string lineTag = "line";

		/// <summary>
		/// The saved line value is narrowed back to a byte and handed to the private line
		/// constructor, so the restored header byte matches the one GetObjectData saved.
		/// </summary>
		[SuppressMessage("Microsoft.Usage", "CA2236:CallBaseClassMethodsOnISerializableTypes", Justification = "The only other way that I can see of setting the internal byte data is by exposing the internal message contents.")]
		private NipListActiveRtusWithGraphicStatusResponse(SerializationInfo info, StreamingContext context) : this (
			(int) (byte) info.GetInt32(lineTag),
			(byte[])info.GetValue(accountDataTag, typeof(byte[]))
		) {}

		/// <summary>
		/// The segment is placed under mask 0xf0, and bit 0x08 is set only when lastSegment is
		/// false.
		/// </summary>
		public NipListActiveRtusWithGraphicStatusResponse(int segment, bool lastSegment, byte[] accountData) : this (
			lastSegment ? BytePacker.SetMaskedData((byte)0, (byte)segment, 0xf0) : (byte)(BytePacker.SetMaskedData((byte)0, (byte)segment, 0xf0)|0x08),
			accountData
		) {}

		/// <summary>
		/// The count byte truncates, but all bytes are appended: 10 bytes of account data record 2
		/// entries, and the last 2 bytes are still carried.
		/// </summary>
		private NipListActiveRtusWithGraphicStatusResponse(int line, byte[] accountData) : base (
			BytePacker.ByteConcatenate(
				new byte[] {
					(byte)line,
					4,
					(byte)(accountData.Length / 4),
				},
				accountData
			)
		) { initialiseAccounts(); }

		public NipListActiveRtusWithGraphicStatusResponse(byte[] data) : base(data) {
			initialiseAccounts();
		}

		private void initialiseAccounts() {
			try {
				byte [] data = GetBytes();
				// Parsing counts entries from the length and ignores byte 2: a 13-byte message
				// yields (13 - 3) / 4 = 2 entries, at offsets 3 and 7.
				int numOfEntries = (data.Length - accountDataOffset)/EntryLength;
				this.accounts = new NipActiveRtus[numOfEntries];
				for (int index = 0; index < numOfEntries; index++) this.accounts[index] = new NipActiveRtus(data, index*EntryLength+accountDataOffset);
			} catch {
				// Any parse failure leaves an empty list rather than throwing from the
				// constructor.
				this.accounts = new NipActiveRtus[0];
			}				
		}

		[SecurityPermission(SecurityAction.Demand, SerializationFormatter=true)]
		public override void GetObjectData(SerializationInfo info, StreamingContext context) {
			if(info == null) throw new ArgumentNullException("info");
			base.GetObjectData(info, context);
			info.AddValue(lineTag, (int)GetMessageByte(0));
			info.AddValue(accountDataTag, GetRtuAccountData());
		}

		public byte[] GetRtuAccountData() {
			byte[] data = GetBytes();
			byte[] res = new byte[data.Length-accountDataOffset];
			Buffer.BlockCopy(data, accountDataOffset, res, 0, res.Length);
			return res;
		}
		
		public int NumberOfAccountEntries {
			get { return accounts.Length; }
		}

		public NipActiveRtus GetNipActiveRtuEntry(int index) {
			// Returns null for an index outside the parsed list.
			if (index < 0 || index >= accounts.Length) return null;
			return accounts[index];
		}

	}
}
