/*
 * Typed schedule that converts each record assigned to it with ScheduleRecord<T>.ConvertTo, then
 * reads the records back through a hiding Schedules property that casts the stored array.
 */
using System;
using System.Linq;
using Solrovia.Serialization.Formatters.Asn1;

namespace Solrovia.Core.Contracts
{
    [Asn1Class(UniversalType.Sequence)]
    public abstract class Schedule<T> : Schedule where T : struct, IComparable, IFormattable
    {
        [Asn1Ignore]
        public new ScheduleRecord<T>[] Schedules
        {
            // The cast succeeds only if the stored array is a ScheduleRecord<T>[] at runtime;
            // otherwise it throws InvalidCastException.
            get { return (ScheduleRecord<T>[])base.Schedules; }
            set { base.Schedules = value; }
        }

        /// <summary>
        /// The base Schedules setter calls this override, so assignments through either property
        /// are converted. A null array is stored as null.
        /// </summary>
        protected override void SetSchedules(ScheduleRecord[] scheduleRecords)
        {
            if (scheduleRecords == null)
            {
                base.SetSchedules(null);
            }
            else
            {
                var schedules = scheduleRecords.Select(ScheduleRecord<T>.ConvertTo).ToArray();

                base.SetSchedules(schedules);
            }
        }
    }
}
