/*
 * Base for time schedule commands. It attaches schedule-specific labels to the inherited object id
 * and reports the time schedule window type.
 */
namespace Solrovia.ApplicationServer.Common.CommandManagement.Commands.TimeSchedules
{
    using System;
    using System.ComponentModel;
    using Solrovia.ApplicationServer.Common.CommandManagement.Enums;

    /// <summary>
    /// Description: Generic serializable time schedule command
    /// </summary>
    [Serializable]
    public class TimeScheduleCommand : AbstractCommand
    {
        /// <summary>
        /// Storage stays in the base, so the value defaults to -1 and shows blank. The shared
        /// category key keeps the id grouped with other commands' ids.
        /// </summary>
        [LocDisplayName("CommandManagement_TimeSchedule_ObjectId_DisplayName")]
        [LocDescription("CommandManagement_TimeSchedule_ObjectId_Description")]
        [LocCategory("CommandManagement_AbstractCommand_ObjectId_Category")]
        public override int ObjectId
        {
            get { return base.ObjectId; }
            set { base.ObjectId = value; }
        }

        [Browsable(false)]
        public override CommandWindowType WndType
        { get { return CommandWindowType.TimeSchedule; } }
    }
}
