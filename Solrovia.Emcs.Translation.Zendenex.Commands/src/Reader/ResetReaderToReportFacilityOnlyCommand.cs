/*
 * Builds the access-control command of type ResetReaderToReportFacilityOnly for one reader. It
 * shares the shape of SetReaderToReportFacilityOnlyCommand and differs only in the command type.
 */
using System;
using System.Runtime.Serialization;
using Solrovia.Emcs.Translation.Zendenex.CommonUse;

namespace Solrovia.Emcs.Translation.Zendenex.Commands.Reader
{
    [Serializable]
    public sealed class ResetReaderToReportFacilityOnlyCommand : AccessControlCommand
    {
        ResetReaderToReportFacilityOnlyCommand(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }

        public ResetReaderToReportFacilityOnlyCommand(int readerNumber) : base(AccessControlCommandType.ResetReaderToReportFacilityOnly, readerNumber, 0)
        {
        }

        /// <summary>
        /// Wraps an already encoded message without rebuilding it.
        /// </summary>
        public ResetReaderToReportFacilityOnlyCommand(byte[] data) : base(data)
        {
        }
    }
}
