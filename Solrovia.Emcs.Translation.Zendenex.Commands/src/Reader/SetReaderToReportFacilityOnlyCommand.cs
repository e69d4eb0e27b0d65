/*
 * Builds the access-control command that sets one reader to report facility only, passing 0 as the
 * remaining base argument. ResetReaderToReportFacilityOnlyCommand has the same shape.
 */
using System;
using System.Runtime.Serialization;
using Solrovia.Emcs.Translation.Zendenex.CommonUse;

namespace Solrovia.Emcs.Translation.Zendenex.Commands.Reader
{
    [Serializable]
    public sealed class SetReaderToReportFacilityOnlyCommand : AccessControlCommand
    {
        SetReaderToReportFacilityOnlyCommand(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }

        public SetReaderToReportFacilityOnlyCommand(int readerNumber) : base(AccessControlCommandType.SetReaderToReportFacilityOnly, readerNumber, 0)
        {
        }

        /// <summary>
        /// Wraps an already encoded message without rebuilding it.
        /// </summary>
        public SetReaderToReportFacilityOnlyCommand(byte[] data) : base(data)
        {
        }
    }
}
