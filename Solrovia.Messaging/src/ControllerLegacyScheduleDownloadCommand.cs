/*
 * Exposes a wrapped LegacyScheduleDownloadCommand as a controller command. WrappedType names that
 * type. TimeScheduleId and Schedules hold no values of their own: each access casts MessageBase
 * and reads or writes the wrapped object's member. GetScheduleString reads those same two
 * properties to build a multi-line text listing of the schedule id and each entry's three shift
 * windows. The description, type string and topic follow the same text pattern as the sibling
 * controller commands.
 */
using System;
using Solrovia.Attributes;
using Solrovia.Commands.CommandsCommon.Legacy;
using Solrovia.Messaging.Enums;

namespace Solrovia.Messaging
{
    [Serializable]
    [SimulateMessage]
    [FormatMessageDescriptionAttribute]
    public sealed class ControllerLegacyScheduleDownloadCommand : CommandMessage
    {
        [DoNotLog]
        public override Type WrappedType
        {
            // The accessors below assume MessageBase is of this type; each one casts it and throws
            // InvalidCastException if it is not.
            get { return typeof(LegacyScheduleDownloadCommand); }
        }

        public const string TimeScheduleIdTag = "TimeScheduleId";
        public int TimeScheduleId
        {
            // There is no local backing field, so setting TimeScheduleId changes the wrapped
            // message directly.
            get { return ((LegacyScheduleDownloadCommand)(MessageBase)).TimeScheduleId; }
            set { ((LegacyScheduleDownloadCommand)(MessageBase)).TimeScheduleId = value; }
        }

        public const string SchedulesTag = "Schedules";
        public LegacyTimeScheduleEntry[] Schedules
        {
            get { return ((LegacyScheduleDownloadCommand)(MessageBase)).Schedules; }
            set { ((LegacyScheduleDownloadCommand)(MessageBase)).Schedules = value; }
        }

        /// <summary>
        /// Marked RequiredForLookup and used in description formatting; it always reports Others.
        /// </summary>
        [RequiredForLookup]
        [DescriptionFormatPropertyAttribute()]
        public override OpenSolroviaCommandType CommandType
        {
            get { return OpenSolroviaCommandType.Others; }
        }

        /// <summary>
        /// The Command Type that this object will report.
        /// </summary>
        [DoNotLog]
        public override string CommandTypeString
        {
            get { return GetCommandType(); }
        }

        [DoNotLog]
        public override string DefaultDescription
        {
            get
            {
                System.Text.StringBuilder sb = new System.Text.StringBuilder();
                sb.Append("Command: ");
                sb.Append(GetCommandType());
                if (ObjectType.ToString().Length > 0)
                {
                    sb.Append(" - ");
                    // This Append overload takes the value as an object and appends its ToString
                    // text, the same text the Length check used.
                    sb.Append(ObjectType);
                }
                sb.AppendFormat(" {0} ", ObjectId);
                return sb.ToString();
            }
        }

        protected override void GetTopic(System.Text.StringBuilder builder)
        {
            base.GetTopic(builder);
            builder.Append("className=ControllerLegacyScheduleDownloadCommand");
            builder.Append(';');
        }

        /// <summary>
        /// Returns a formatted schedule string
        /// </summary>
        /// <returns>The schedule as string.</returns>
        public string GetScheduleString()
        {
            // create a string builder to hold the schedule and doing a bit of formatting while we AppendLine
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            // Entries are numbered from 1. For a schedule id 5 with two entries, the output is the
            // "Schedule ID : 5" line, then "Index 1" with its S1, S2 and S3 lines, then "Index 2"
            // with its three lines.
            int i=1;

            // lets loop over all sub schedules and extract the bits of info we need
            sb.AppendLine("Schedule ID : " + TimeScheduleId);
            // If Schedules is empty, only the header line is returned; if it is null, the foreach
            // throws NullReferenceException.
            foreach (LegacyTimeScheduleEntry timeScheduleEntry in Schedules)
            {
                sb.AppendLine("Index " + i++);
                // Each shift line is written as "  S<n> <start> to <end>", with both times in
                // their default ToString form.
                sb.AppendLine("  S1 " + timeScheduleEntry.StartTimeShift1 + " to " + timeScheduleEntry.EndTimeShift1);
                sb.AppendLine("  S2 " + timeScheduleEntry.StartTimeShift2 + " to " + timeScheduleEntry.EndTimeShift2);
                sb.AppendLine("  S3 " + timeScheduleEntry.StartTimeShift3 + " to " + timeScheduleEntry.EndTimeShift3);
            }
            // give back the output
            return sb.ToString();
        }

        /// <summary>
        /// The Command Type that this object will report.
        /// </summary>
        /// <returns></returns>
        private static String GetCommandType()
        {
            return "TransactionProvider_ControllerLegacyScheduleDownloadCommand";
        }
    }
}
