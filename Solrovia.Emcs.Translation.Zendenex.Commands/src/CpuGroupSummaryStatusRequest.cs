/*
 * Builds and reads the CPU database request for a group's summary status. The payload is two
 * bytes: the block identifier, then the group number stored zero-based.
 */
using System.Collections.ObjectModel;
using System.Runtime.Serialization;
using Solrovia.Emcs.Translation.Zendenex.CommonUse;
using System;

namespace Solrovia.Emcs.Translation.Zendenex.Commands
{
    [Serializable]
    public sealed class CpuGroupSummaryStatusRequest : RequestCpuDatabaseBase
    {
        private readonly static string[] tags =
            new string[] {"block", "groupNo"};

        private CpuGroupSummaryStatusRequest(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        /// <summary>
        /// A one-based group number is stored minus one, so group 5 becomes byte 4. Zero or
        /// negative numbers are stored as 0 and read back as group 1.
        /// </summary>
        public CpuGroupSummaryStatusRequest(int groupNumber)
            : base(new byte[] {
                (byte)CpuDatabaseBlock.GroupSummaryStatus,
                groupNumber > 0 ? (byte)(groupNumber - 1) : (byte)(0)})
        {
        }

        public CpuGroupSummaryStatusRequest(byte[] data)
            : base(data)
        {
        }

        public int GroupNumber
        {
            // A payload with fewer than two bytes has no group byte, so this reports 0 rather than
            // reading past the data.
            get { return DataLength < 2 ? 0 : GetMessageByte(1) + 1; }
        }

        public override string ToDebugString()
        {
            return base.ToDebugString() + ", Group : " + GroupNumber.ToString();
        }

        protected override ReadOnlyCollection<string> FieldTags
        {
            get { return new ReadOnlyCollection<string>(tags); }
        }
    }
}
