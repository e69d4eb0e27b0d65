/*
 * Builds and reads the command that sets which readers report status, what kind of report they
 * send and for how long. ReaderReportingMask collects readers as bits of a 64-bit value. The
 * command places the report type, a timer byte and the eight mask bytes after the two header
 * bytes, and the getters read them back at offsets 2, 3 and 4.
 */
using System;
using System.Collections.ObjectModel;
using System.Runtime.Serialization;
using Solrovia.Emcs.Translation.Encoding;
using Solrovia.Emcs.Translation.Zendenex.CommonUse;

namespace Solrovia.Emcs.Translation.Zendenex.Commands.Reader
{
    [Serializable]
    public sealed class ReaderReportingMask
    {
        ulong reportingMask;

        public void SetAllReaders()
        {
            reportingMask = UInt64.MaxValue;
        }

        public void ResetAllReaders()
        {
            reportingMask = 0x00;
        }

        /// <summary>
        /// Reader n sets bit n-1, so reader 3 adds 0x4 and reader 64 sets the top bit. Numbers
        /// outside 1 to 64 are ignored without error.
        /// </summary>
        public void AddReportingReader(int readerNumber)
        {
            if (readerNumber > 64 || readerNumber <= 0)
            {
                return;
            }

            var mask = (ulong)(1L << (readerNumber - 1));
            reportingMask |= mask;
        }

        public ulong Mask => reportingMask;
    }

    [Serializable]
    public sealed class ModifyReaderStatusReportingCommand : AccessControlCommand
    {
        ModifyReaderStatusReportingCommand(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }

        const byte IndefiniteTime = 0xFF;
        /// <summary>
        /// When no timer is given, the 0xFF value named IndefiniteTime is sent.
        /// </summary>
        public ModifyReaderStatusReportingCommand(ReaderStatusReportType type, ReaderReportingMask mask) :
            this(type, mask, IndefiniteTime)
        { }

        /// <summary>
        /// BitConverter uses the machine byte order, so on little-endian hosts the bits for readers
        /// 1 to 8 go in the first mask byte.
        /// </summary>
        public ModifyReaderStatusReportingCommand(ReaderStatusReportType type, ReaderReportingMask mask, byte timer) : base(
            AccessControlCommandType.ModifyReaderStatusReporting, BytePacker.ByteConcatenate(new[]{ (byte) type, timer }, BitConverter.GetBytes(mask.Mask)))
        {
        }

        public ModifyReaderStatusReportingCommand(byte[] messageData) : base(messageData)
        {
        }

        static string[] tags = { "commandNumber", "commandType", "type", "timer", "mask1", "mask2", "mask3", "mask4", "mask5", "mask6", "mask7", "mask8" };
        protected override ReadOnlyCollection<string> FieldTags => new ReadOnlyCollection<string>(tags);

        public ReaderStatusReportType ReportType => (ReaderStatusReportType)GetMessageByte(2);
        public byte Timer => GetMessageByte(3);
        public ulong Mask => (ulong)BitConverter.ToInt64(GetBytes(), 4);
    }
}
