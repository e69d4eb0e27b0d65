/*
 * Wraps a NIP upload of accounts to GMS. Byte 0 packs the line with the segment and a
 * more-segments flag, byte 1 is fixed at 1, byte 2 holds the zero-based group number and byte 3
 * the entry count. Account entries start at offset 4 and are either 13 or 4 bytes long, chosen in
 * initialiseAccounts from the total length. Every constructor builds or takes the message bytes
 * and then parses them. Serialization stores the header bytes raw, and the private constructor
 * writes them straight back, skipping the group adjustment of the public builder.
 */
namespace Solrovia.Emcs.Translation.Zendenex.Responses {

	using System;
	using System.Runtime.Serialization;
	using System.Security.Permissions;
	using System.Diagnostics.CodeAnalysis;
	using Solrovia.Emcs.Translation.Encoding;

	[Serializable]
	public sealed class NipUploadAccountsToGmsResponse : NipUploadDatabaseResponseBase {

		public const int NumberOfEntriesOffset = 3;
		public const int CommandLength = 4;
		public const int EntryLengthWithHighLevelId = 13;
		public const int EntryLengthWithoutHighLevelId = 4;

		private NipAccountsToGms[] accounts;
		private const int accountDataOffset = 4;

		private static string groupNumberTag = "groupNumber";
		private static string accountDataTag = "accountData";
		private static string lineTag = "line";
		private static string accountEntriesTag = "accountEntries";

		/// <summary>
		/// groupNumber here is the raw zero-based byte saved by GetObjectData, so it is written
		/// without subtracting one.
		/// </summary>
		[SuppressMessage("Microsoft.Usage", "CA2236:CallBaseClassMethodsOnISerializableTypes", Justification = "The only other way that I can see of setting the internal byte data is by exposing the internal message contents.")]
		private NipUploadAccountsToGmsResponse(SerializationInfo info, StreamingContext context) : base (
			BytePacker.ByteConcatenate(
				new byte[] {
					(byte)info.GetInt32(lineTag),
					1,
					(byte)info.GetInt32(groupNumberTag),
					(byte)info.GetInt32(accountEntriesTag),
				},
				(byte[])info.GetValue(accountDataTag, typeof(byte[]))
			)
		) { initialiseAccounts(); }

		/// <summary>
		/// The segment goes under mask 0xf0 together with line, and 0x08 marks that more segments
		/// follow. Group 3 is stored as 2, while 0 or less becomes 0.
		/// </summary>
		public NipUploadAccountsToGmsResponse(int line, int segment, bool lastSegment, int groupNumber, int accountEntries, byte[] accountData) : base (
			BytePacker.ByteConcatenate(
				new byte[] {
					lastSegment ? BytePacker.SetMaskedData((byte)line, (byte)segment, 0xf0) : (byte)(BytePacker.SetMaskedData((byte)line, (byte)segment, 0xf0)|0x08),
					1,
					groupNumber > 0 ? (byte)(groupNumber - 1) : (byte)0,
					(byte)accountEntries,
				},
				accountData
			)
		) { initialiseAccounts(); }

		public NipUploadAccountsToGmsResponse(byte[] data) : base(data) {
			initialiseAccounts();
		}

		private void initialiseAccounts() {
			try {
				byte [] data = GetBytes();
				// Unlike the other replies, the count comes from byte 3 and the entry size is
				// inferred. With a count of 2, a 30-byte message gives 13-byte entries at offsets
				// 4 and 17; any other length falls back to 4-byte entries at 4 and 8.
				int numOfEntries = data[NumberOfEntriesOffset];
				int lengthOfEntry;
				if (data.Length == 4 + data[NumberOfEntriesOffset] * EntryLengthWithHighLevelId)
					lengthOfEntry = EntryLengthWithHighLevelId;
				else
					lengthOfEntry = EntryLengthWithoutHighLevelId;
				this.accounts = new NipAccountsToGms[numOfEntries];
				for (int index = 0; index < numOfEntries; index++) this.accounts[index] = new NipAccountsToGms(data, index*lengthOfEntry+4, lengthOfEntry == EntryLengthWithHighLevelId);
			} catch {
				// Any exception, such as a message shorter than four bytes, leaves an empty list.
				this.accounts = new NipAccountsToGms[0];
			}				
		}

		[SecurityPermission(SecurityAction.Demand, SerializationFormatter=true)]
		public override void GetObjectData(SerializationInfo info, StreamingContext context) {
			if(info == null) throw new ArgumentNullException("info");
			base.GetObjectData(info, context);
			info.AddValue(lineTag, (int)GetMessageByte(0));
			info.AddValue(groupNumberTag, (int)GetMessageByte(2));
			// The parsed count is saved rather than byte 3, so a message whose entries failed to
			// parse is restored with a count of 0.
			info.AddValue(accountEntriesTag, accounts.Length);
			info.AddValue(accountDataTag, GetRtuAccountData());
		}

		/// <summary>
		/// Adds one to byte 2, turning the stored zero-based value back into a one-based group
		/// number.
		/// </summary>
		public int GroupNumber { get { return GetMessageByte(2) + 1; } }

		public byte[] GetRtuAccountData() {
			byte[] data = GetBytes();
			byte[] res = new byte[data.Length-accountDataOffset];
			Buffer.BlockCopy(data, accountDataOffset, res, 0, res.Length);
			return res;
		}

		public int NumberOfAccountEntries {
			get { return accounts.Length; }
		}

		public NipAccountsToGms GetNipAccountEntry(int index) {
			if (index < 0 || index >= accounts.Length) return null;
			return accounts[index];
		}

	}
}
