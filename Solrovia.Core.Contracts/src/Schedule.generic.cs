/*
 * Configuration item holding an array of schedule records, with every assignment through Schedules
 * routed to the overridable SetSchedules hook.
 */
using System.Linq;

namespace Solrovia.Core.Contracts
{
    public class Schedule : ConfigurationBase
    {
        private ScheduleRecord[] schedules;

        public Schedule()
        {
        }

        /// <summary>
        /// Copies Id and RevisionId and shares the source's array reference without cloning it. The
        /// field is written directly, so SetSchedules is not called. A null argument throws
        /// NullReferenceException.
        /// </summary>
        public Schedule(Schedule schedule)
        {
            Id = schedule.Id;
            RevisionId = schedule.RevisionId;
            schedules = schedule.Schedules;
        }

        public virtual ScheduleRecord[] Schedules
        {
            get { return schedules; }
            set { SetSchedules(value); }
        }

        protected virtual void SetSchedules(ScheduleRecord[] scheduleRecords)
        {
            schedules = scheduleRecords;
        }

        /// <summary>
        /// Id 5 with two records gives "Id = 5, Data = r1,r2", with each record shown by its
        /// ToString.
        /// </summary>
        public override string ToString()
        {
            // Join is called on Schedules; a null array is shown as empty.
            return string.Format("Id = {0}, Data = {1}", Id, string.Join<ScheduleRecord>(",", Schedules ?? new ScheduleRecord[0]));
        }
    }
}
