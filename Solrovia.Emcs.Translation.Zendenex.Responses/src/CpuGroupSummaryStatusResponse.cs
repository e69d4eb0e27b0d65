/*
 * Wraps a group summary status reply as a message whose byte 0 is 0x03, byte 1 the zero-based
 * group number and the rest two-byte status entries. Both public constructors fill the base
 * message bytes and then call initialiseStatus, which splits everything after byte 1 into
 * GroupSummaryStatus objects for index lookup. Serialization saves the one-based group number and
 * the raw entry bytes. The private constructor passes them back through the building constructor,
 * which subtracts one again, so the group byte round-trips.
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
	public sealed class CpuGroupSummaryStatusResponse : CpuUploadDatabaseResponseBase {

		public const int CommandLength = 2;
		public const int EntryLength = 2;

		private GroupSummaryStatus[] status;
		private const int statusOffset = 2;

		private static string statusDataTag = "statusData";
		private static string groupNumberTag = "groupNumber";
		private static string[] tags = new string[] {"block"};
		protected override ReadOnlyCollection<string> FieldTags { get { return new ReadOnlyCollection<string>(tags); } }

		[SuppressMessage("Microsoft.Usage", "CA2236:CallBaseClassMethodsOnISerializableTypes", Justification = "The only other way that I can see of setting the internal byte data is by exposing the internal message contents.")]
		private CpuGroupSummaryStatusResponse(SerializationInfo info, StreamingContext context) : this (
			info.GetInt32(groupNumberTag),
			(byte[])info.GetValue(statusDataTag, typeof(byte[]))
		) {}

		/// <summary>
		/// Group numbers are one-based outside and zero-based in byte 1. Group 5 is stored as 4,
		/// and 0 or any negative number is stored as 0, so it reads back as group 1.
		/// </summary>
		public CpuGroupSummaryStatusResponse(int groupNumber, byte[] statusData) : base(
			BytePacker.ByteConcatenate(
				new byte[] {
					0x03,
					groupNumber > 0 ? (byte)(groupNumber - 1) : (byte)0,
				},
				statusData
			)
		) { initialiseStatus(); }

		public CpuGroupSummaryStatusResponse(byte[] data) : base(data) {
			initialiseStatus();
		}

		private void initialiseStatus() {
			try {
				byte [] data = GetBytes();
				// The count truncates, so a trailing odd byte is dropped: a 7-byte message gives
				// (7 - 2) / 2 = 2 entries, at offsets 2 and 4.
				int numOfEntries = (data.Length - statusOffset)/EntryLength;
				this.status = new GroupSummaryStatus[numOfEntries];
				for (int index = 0; index < numOfEntries; index++) this.status[index] = new GroupSummaryStatus(data, index*EntryLength+statusOffset);
			} catch {
				this.status = new GroupSummaryStatus[0];
			}				
		}

		[SecurityPermission(SecurityAction.Demand, SerializationFormatter=true)]
		public override void GetObjectData(SerializationInfo info, StreamingContext context) { 
			if(info == null) throw new ArgumentNullException("info");
			base.GetObjectData(info, context);
			info.AddValue(groupNumberTag, GroupNumber);
			info.AddValue(statusDataTag, GetRtuStatusData());
		}

		public int GroupNumber { get { return GetMessageByte(1) + 1; }}

		public byte[] GetRtuStatusData() {
			byte[] data = GetBytes();
			byte[] res = new byte[data.Length - statusOffset];
			Buffer.BlockCopy(data, statusOffset, res, 0, res.Length);
			return res;
		}

		public GroupSummaryStatus GetGroupSummaryStatusEntry(int index) {
			// An index outside the parsed entries returns null instead of throwing.
			if (index < 0 || index >= status.Length) return null;
			return status[index];
		}

		public int NumberOfStatusEntries {
			get { return status.Length; }
		}

		public override string ToDebugString() {
			return base.ToDebugString() + ", Group : " + (GroupNumber).ToString();
		}

	}
}
