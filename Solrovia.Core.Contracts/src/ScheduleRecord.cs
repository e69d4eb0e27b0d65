/*
 * Models a day's schedule as a day type plus a list of start times, each with an integer level.
 * Generic views present those levels as an enum T. The generic classes keep all data in their
 * non-generic bases and convert on each access. ConvertTo rebuilds a plain record or interval as
 * the generic kind, so its intervals can be read through the typed property.
 */
using System;
using System.Linq;
using Solrovia.Serialization.Formatters.Asn1;

namespace Solrovia.Core.Contracts
{
    [Asn1Class(UniversalType.Sequence)]
    public class ScheduleInterval<T> : ScheduleInterval where T : struct, IComparable, IFormattable
    {
        [Asn1Ignore]
        public new T Level
        {
            // Enum.ToObject maps the stored integer back to T, so T must be an enum. A stored 2
            // reads as the T value 2 even if no member is defined for it.
            get { return (T)Enum.ToObject(typeof(T), base.Level); }
            // Convert.ToInt32 stores the enum's numeric value in the base level.
            set { base.Level = Convert.ToInt32(value); }
        }

        internal static ScheduleInterval<T> ConvertTo(ScheduleInterval interval)
        {
            ScheduleInterval<T> x = new ScheduleInterval<T>() {StartTime = interval.StartTime};
            ((ScheduleInterval)x).Level = interval.Level;
            return x;
        }
    }

    [Asn1Class(UniversalType.Sequence)]
    public class ScheduleInterval
    {
        public DateTime StartTime { get; set; }
        public int Level { get; set; }

        public override string ToString()
        {
            // The start time uses the current culture's short time pattern, so level 2 at half
            // past eight may print as "<2 @ 08:30>".
            return $"<{Level} @ {StartTime.ToString("t")}>";
        }
    }

    [Asn1Class(UniversalType.Sequence)]
    public sealed class ScheduleRecord<T> : ScheduleRecord where T : struct, IComparable, IFormattable
    {
        [Asn1Ignore]
        public new ScheduleInterval<T>[] Intervals
        {
            // The as-cast gives null unless the stored array really is a ScheduleInterval<T>[],
            // for example when a plain array was set through the base property. ConvertTo builds a
            // typed array to avoid this.
            get { return base.Intervals as ScheduleInterval<T>[]; }
            set { base.Intervals = value; }
        }

        internal static ScheduleRecord<T> ConvertTo(ScheduleRecord record)
        {
            // A null record gives null and a null Intervals array stays null. Otherwise each
            // interval is copied into a new typed interval.
            if (record == null) return null;
            ScheduleRecord<T> scheduleRecord = new ScheduleRecord<T>();
            scheduleRecord.DayType = record.DayType;
            scheduleRecord.Intervals = record.Intervals == null ? null : record.Intervals.Select(ScheduleInterval<T>.ConvertTo).ToArray();
            return scheduleRecord;
        }
    }

    [Asn1Class(UniversalType.Sequence)]
    public class ScheduleRecord
    {
        public DayType DayType { get; set; }
        public ScheduleInterval[] Intervals { get; set; }

        public override string ToString()
        {
            // A null Intervals array is shown as empty.
            return $"[{DayType} = {string.Join<ScheduleInterval>(",", Intervals ?? new ScheduleInterval[0])}]";
        }
    }
}
