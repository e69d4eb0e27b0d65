/*
 * Serves as both the base class and the fallback type for CPU database requests. The first payload
 * byte selects the database block. GetCommandType maps that byte to the concrete request class
 * that decodes the remaining bytes. Subclasses add their own fields after the block byte and
 * replace FieldTags with their longer lists.
 */
using System;
using System.Collections.ObjectModel;
using System.Runtime.Serialization;
using Solrovia.Emcs.Translation.Zendenex.CommonUse;

namespace Solrovia.Emcs.Translation.Zendenex.Commands
{
    [Serializable]
    public class RequestCpuDatabaseBase : ZendenexMessageBase
    {
        private readonly static string[] tags =
            new string[] {"block"};

        protected RequestCpuDatabaseBase(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        public RequestCpuDatabaseBase(byte[] data)
            : base(data)
        {
        }

        public CpuDatabaseBlock Block
        {
            get { return ((CpuDatabaseBlock) GetMessageByte(0)); }
        }

        public override ZendenexFunctionCode FunctionCode
        {
            get { return ZendenexFunctionCode.CpuDatabase; }
        }

        /// <summary>
        /// Null data throws ArgumentNullException and an empty array throws
        /// ArgumentOutOfRangeException, because offset 0 must exist. A block that is not listed
        /// returns this class itself, which can be created from the raw bytes through its public
        /// constructor.
        /// </summary>
        public static Type GetCommandType(byte[] data)
        {
            if (data == null)
                throw new ArgumentNullException("data");
            if (data.Length < 1)
                throw new ArgumentOutOfRangeException("data");

            var type = ((CpuDatabaseBlock)data[0]);
            switch (type)
            {
                case CpuDatabaseBlock.GroupSummaryStatus:
                    return typeof(CpuGroupSummaryStatusRequest);

                case CpuDatabaseBlock.RtuDialupBackupDetails:
                    return typeof(CpuRtuDialupBackupDetailsRequest);

                case CpuDatabaseBlock.RtuFullDetails:
                    return typeof(CpuRtuFullDetailsRequest);

                default: return typeof(RequestCpuDatabaseBase);
            }
        }

        public override string ToDebugString()
        {
            // Subclasses such as the group summary request append their own fields after this
            // text.
            return base.ToDebugString() + ", Block : " + Block.ToString();
        }

        protected override ReadOnlyCollection<string> FieldTags
        {
            get { return new ReadOnlyCollection<string>(tags); }
        }
    }
}
