/*
 * Holds a temporary alarm user's schedule: start and end times, a duration, a delete-after-use
 * flag, and seven day slots, each a flag paired with a date. Values are set through plain
 * properties. ConvertTimeToUtc turns the dates to UTC in place, while GetPropertiesToSave writes
 * UTC copies into a DataTable through AlveVik.AddPropertyValue and leaves the object unchanged.
 * Clone gives an independent copy, and ToString builds a multi-line summary that skips any time
 * still at its default.
 */
using System;
using System.Data;
using System.Globalization;

namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
    /// <summary>
    /// Marked Serializable so it can travel with the alarm user it belongs to. All members are
    /// value types, so a shallow member-by-member copy, as Clone does, shares no state with the
    /// source.
    /// </summary>
    [Serializable]
    public class TemporaryUserSchedule : ICloneable
    {
        /// <summary>
        /// A new DateTime() is DateTime.MinValue, in year 1. ToString treats year 1 as "not set",
        /// so these defaults mean no start, end or duration has been chosen yet.
        /// </summary>
        private DateTime temporaryStartTime = new DateTime();
        private DateTime temporaryEndTime = new DateTime();
        /// <summary>
        /// The duration is kept as a DateTime, not a TimeSpan. Only its time of day is shown, as
        /// HH:mm:ss, in ToString.
        /// </summary>
        private DateTime temporaryDuration = new DateTime();
        private bool temporaryUserDeleteAfterUse = false;

        /// <summary>
        /// new Boolean() is false, so every day slot starts switched off. Each flag decides whether
        /// the matching TemporaryDayN date appears in ToString.
        /// </summary>
        private bool dayOne = new Boolean();
        private bool dayTwo = new Boolean();
        private bool dayThree = new Boolean();
        private bool dayFour = new Boolean();
        private bool dayFive = new Boolean();
        private bool daySix = new Boolean();
        private bool daySeven = new Boolean();

        public TemporaryUserSchedule()
        {
        }

        /// <summary>
        /// Each schedule property carries the same two RtuConfigurationBlock attributes.
        /// </summary>
        [RtuConfigurationBlock("RA8")]
        [RtuConfigurationBlock("RA11")]
        public DateTime TemporaryStartTime
        {
            get { return temporaryStartTime; }
            set { temporaryStartTime = value; }
        }

        [RtuConfigurationBlock("RA8")]
        [RtuConfigurationBlock("RA11")]
        public DateTime TemporaryEndTime
        {
            get { return temporaryEndTime; }
            set { temporaryEndTime = value; }
        }

        [RtuConfigurationBlock("RA8")]
        [RtuConfigurationBlock("RA11")]
        public DateTime TemporaryDuration
        {
            get { return temporaryDuration; }
            set { temporaryDuration = value; }
        }

        [RtuConfigurationBlock("RA8")]
        [RtuConfigurationBlock("RA11")]
        public bool TemporaryUserDeleteAfterUse
        {
            get { return temporaryUserDeleteAfterUse; }
            set { temporaryUserDeleteAfterUse = value; }
        }

        /// <summary>
        /// DayOne through DaySeven only switch the matching TemporaryDay1 through TemporaryDay7 on
        /// or off; they do not change the stored dates.
        /// </summary>
        [RtuConfigurationBlock("RA8")]
        [RtuConfigurationBlock("RA11")]
        public bool DayOne
        {
            get { return dayOne; }
            set { dayOne = value; }
        }

        [RtuConfigurationBlock("RA8")]
        [RtuConfigurationBlock("RA11")]
        public bool DayTwo
        {
            get { return dayTwo; }
            set { dayTwo = value; }
        }

        [RtuConfigurationBlock("RA8")]
        [RtuConfigurationBlock("RA11")]
        public bool DayThree
        {
            get { return dayThree; }
            set { dayThree = value; }
        }

        [RtuConfigurationBlock("RA8")]
        [RtuConfigurationBlock("RA11")]
        public bool DayFour
        {
            get { return dayFour; }
            set { dayFour = value; }
        }

        [RtuConfigurationBlock("RA8")]
        [RtuConfigurationBlock("RA11")]
        public bool DayFive
        {
            get { return dayFive; }
            set { dayFive = value; }
        }

        [RtuConfigurationBlock("RA8")]
        [RtuConfigurationBlock("RA11")]
        public bool DaySix
        {
            get { return daySix; }
            set { daySix = value; }
        }

        [RtuConfigurationBlock("RA8")]
        [RtuConfigurationBlock("RA11")]
        public bool DaySeven
        {
            get { return daySeven; }
            set { daySeven = value; }
        }
        
        /// <summary>
        /// The seven day dates are auto-properties, so they also start at DateTime.MinValue until
        /// set.
        /// </summary>
        [RtuConfigurationBlock("RA8")]
        [RtuConfigurationBlock("RA11")]
        public DateTime TemporaryDay1 { get; set; }

        [RtuConfigurationBlock("RA8")]
        [RtuConfigurationBlock("RA11")]
        public DateTime TemporaryDay2 { get; set; }

        [RtuConfigurationBlock("RA8")]
        [RtuConfigurationBlock("RA11")]
        public DateTime TemporaryDay3 { get; set; }

        [RtuConfigurationBlock("RA8")]
        [RtuConfigurationBlock("RA11")]
        public DateTime TemporaryDay4 { get; set; }

        [RtuConfigurationBlock("RA8")]
        [RtuConfigurationBlock("RA11")]
        public DateTime TemporaryDay5 { get; set; }

        [RtuConfigurationBlock("RA8")]
        [RtuConfigurationBlock("RA11")]
        public DateTime TemporaryDay6 { get; set; }

        [RtuConfigurationBlock("RA8")]
        [RtuConfigurationBlock("RA11")]
        public DateTime TemporaryDay7 { get; set; }

        /// <summary>
        /// CreatedDateTime has no RtuConfigurationBlock attributes. ConvertTimeToUtc does not touch
        /// it and GetPropertiesToSave does not write it, but Clone copies it.
        /// </summary>
        public DateTime CreatedDateTime { get; set; }

        /// <summary>
        /// Rewrites the start, end and duration times and the seven day dates as UTC, in place.
        /// ToUniversalTime treats Local and Unspecified values as local time and returns a Utc-kind
        /// value unchanged, so a second call makes no further change.
        /// </summary>
        public void ConvertTimeToUtc()
        {
            this.TemporaryStartTime = this.TemporaryStartTime.ToUniversalTime();
            this.TemporaryEndTime = this.TemporaryEndTime.ToUniversalTime();
            this.TemporaryDuration = this.TemporaryDuration.ToUniversalTime();

            this.TemporaryDay1 = this.TemporaryDay1.ToUniversalTime();
            this.TemporaryDay2 = this.TemporaryDay2.ToUniversalTime();
            this.TemporaryDay3 = this.TemporaryDay3.ToUniversalTime();
            this.TemporaryDay4 = this.TemporaryDay4.ToUniversalTime();
            this.TemporaryDay5 = this.TemporaryDay5.ToUniversalTime();
            this.TemporaryDay6 = this.TemporaryDay6.ToUniversalTime();
            this.TemporaryDay7 = this.TemporaryDay7.ToUniversalTime();
        }

        /// <summary>
        /// Builds the copy with an object initializer that sets every public property,
        /// CreatedDateTime included. Any property added later must also be added here, or clones
        /// will lose it.
        /// </summary>
        public object Clone()
        {
            TemporaryUserSchedule temporaryUserSchedule = new TemporaryUserSchedule()
            {
                TemporaryStartTime = this.TemporaryStartTime,
                TemporaryEndTime = this.TemporaryEndTime,
                TemporaryDuration = this.TemporaryDuration,
                DayOne = this.DayOne,
                DayTwo = this.DayTwo,
                DayThree = this.DayThree,
                DayFour = this.DayFour,
                DayFive = this.DayFive,
                DaySix = this.DaySix,
                DaySeven = this.DaySeven,
                TemporaryDay1 = this.TemporaryDay1,
                TemporaryDay2 = this.TemporaryDay2,
                TemporaryDay3 = this.TemporaryDay3,
                TemporaryDay4 = this.TemporaryDay4,
                TemporaryDay5 = this.TemporaryDay5,
                TemporaryDay6 = this.TemporaryDay6,
                TemporaryDay7 = this.TemporaryDay7,
                TemporaryUserDeleteAfterUse = this.TemporaryUserDeleteAfterUse,
                CreatedDateTime = this.CreatedDateTime
            };

            return temporaryUserSchedule;
        }

        /// <summary>
        /// Appends one name/value entry per saved property under propertyPath, using the shared
        /// AlveVik.AddPropertyValue helper. The __ClassName entry goes first, and CreatedDateTime
        /// is not saved.
        /// </summary>
        public void GetPropertiesToSave(string propertyPath, DataTable propertiesToFill)
        {
            // This particular object is not derived from AlveVik,
            // we have to add a __ClassName property explicitly to properties to save for this instance
            AlveVik.AddPropertyValue(propertiesToFill, propertyPath, "__ClassName", this.GetType().FullName);
            // ToUniversalTime is applied to the value being written, not stored back, so the saved
            // rows are UTC while the object keeps its current times.
            AlveVik.AddPropertyValue(propertiesToFill, propertyPath, "TemporaryStartTime", TemporaryStartTime.ToUniversalTime());
            AlveVik.AddPropertyValue(propertiesToFill, propertyPath, "TemporaryEndTime", TemporaryEndTime.ToUniversalTime());
            AlveVik.AddPropertyValue(propertiesToFill, propertyPath, "TemporaryDuration", TemporaryDuration.ToUniversalTime());
            AlveVik.AddPropertyValue(propertiesToFill, propertyPath, "DayOne", this.DayOne);
            AlveVik.AddPropertyValue(propertiesToFill, propertyPath, "DayTwo", this.DayTwo);
            AlveVik.AddPropertyValue(propertiesToFill, propertyPath, "DayThree", this.DayThree);
            AlveVik.AddPropertyValue(propertiesToFill, propertyPath, "DayFour", this.DayFour);
            AlveVik.AddPropertyValue(propertiesToFill, propertyPath, "DayFive", this.DayFive);
            AlveVik.AddPropertyValue(propertiesToFill, propertyPath, "DaySix", this.DaySix);
            AlveVik.AddPropertyValue(propertiesToFill, propertyPath, "DaySeven", this.DaySeven);
            // Day dates are saved as UTC whether or not their DayN flag is set, so a switched-off
            // slot still writes its date, often DateTime.MinValue.
            AlveVik.AddPropertyValue(propertiesToFill, propertyPath, "TemporaryDay1", TemporaryDay1.ToUniversalTime());
            AlveVik.AddPropertyValue(propertiesToFill, propertyPath, "TemporaryDay2", TemporaryDay2.ToUniversalTime());
            AlveVik.AddPropertyValue(propertiesToFill, propertyPath, "TemporaryDay3", TemporaryDay3.ToUniversalTime());
            AlveVik.AddPropertyValue(propertiesToFill, propertyPath, "TemporaryDay4", TemporaryDay4.ToUniversalTime());
            AlveVik.AddPropertyValue(propertiesToFill, propertyPath, "TemporaryDay5", TemporaryDay5.ToUniversalTime());
            AlveVik.AddPropertyValue(propertiesToFill, propertyPath, "TemporaryDay6", TemporaryDay6.ToUniversalTime());
            AlveVik.AddPropertyValue(propertiesToFill, propertyPath, "TemporaryDay7", TemporaryDay7.ToUniversalTime());
            AlveVik.AddPropertyValue(propertiesToFill, propertyPath, "TemporaryUserDeleteAfterUse", this.TemporaryUserDeleteAfterUse);
        }

        /// <summary>
        /// Joins the parts in a fixed order: start, end, duration, delete-after-use, then the
        /// enabled days.
        /// </summary>
        public override string ToString()
        {
            // Only the start part has no leading newline, so a schedule with no start but a set
            // end begins with a line break. Times use the current culture's long time format, and
            // days use the long date format "D". For example, a start of 08:00, no end, a duration
            // of 00:30:00 and only DayOne set gives the start label and time, then the duration
            // label and 00:30:00, then TemporaryDay1 as a long date, each on its own line.
            return (this.TemporaryStartTime.Year > 1 ? Solrovia.ResourceManagement.ResourceManager.GetString("SiteManager_AlarmUserTemporarySetting_lblStartTime") + ": " + this.TemporaryStartTime.ToLongTimeString() : "")
                + (this.TemporaryEndTime.Year > 1 ? Environment.NewLine + Solrovia.ResourceManagement.ResourceManager.GetString("SiteManager_AlarmUserTemporarySetting_lblEndTime") + ": " + this.TemporaryEndTime.ToLongTimeString() : "")
                + (this.TemporaryDuration.Year > 1 ? Environment.NewLine + Solrovia.ResourceManagement.ResourceManager.GetString("SiteManager_AlarmUserTemporarySetting_lblDuration") + ": " + this.TemporaryDuration.ToString("HH:mm:ss", CultureInfo.CurrentCulture) : "")
                + (this.TemporaryUserDeleteAfterUse ? Environment.NewLine + Solrovia.ResourceManagement.ResourceManager.GetString("SiteManager_AlarmUserTemporarySetting_chkDeleteAfterUse") : "")
                + (this.DayOne ? Environment.NewLine + this.TemporaryDay1.ToString("D", CultureInfo.CurrentCulture) : "")
                + (this.DayTwo ? Environment.NewLine + this.TemporaryDay2.ToString("D", CultureInfo.CurrentCulture) : "")
                + (this.DayThree ? Environment.NewLine + this.TemporaryDay3.ToString("D", CultureInfo.CurrentCulture) : "")
                + (this.DayFour ? Environment.NewLine + this.TemporaryDay4.ToString("D", CultureInfo.CurrentCulture) : "")
                + (this.DayFive ? Environment.NewLine + this.TemporaryDay5.ToString("D", CultureInfo.CurrentCulture) : "")
                + (this.DaySix ? Environment.NewLine + this.TemporaryDay6.ToString("D", CultureInfo.CurrentCulture) : "")
                + (this.DaySeven ? Environment.NewLine + this.TemporaryDay7.ToString("D", CultureInfo.CurrentCulture) : "");
        }
    }
}
