/*
 * Holds one daily window, made of a start time, a stop time and a reader mode, and checks it.
 * Start and Stop are left out of XML serialization; StartDuration and StopDuration carry them
 * instead as XML duration strings through XmlConvert. ValidateData sets ErrorMessage from a
 * resource string when the window is reversed or falls outside 0 to 24 hours.
 */
using Solrovia.ApplicationServer.Common;
using Solrovia.ResourceManagement;
using System;
using System.ComponentModel;
using System.Runtime.Serialization;
using System.Xml;
using System.Xml.Serialization;

namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
    [Serializable]
    public class OpenTimeSchedulePeriod
    {
        [NonSerialized]
        private string errorMessage = string.Empty;

        /// <summary>
        /// A new period runs from 00:00 to 00:00 with mode None, which IsEmpty reports as empty and
        /// ValidateData accepts.
        /// </summary>
        public OpenTimeSchedulePeriod()
        {
            this.Start = new TimeSpan(0, 0, 0);
            this.Stop = new TimeSpan(0, 0, 0);
            this.Mode = ReaderMode.None;
            errorMessage = string.Empty;
        }

        /// <summary>
        /// Restores the empty-string message after deserialization, because the message field is
        /// not serialized.
        /// </summary>
        [OnDeserialized]
        internal void OnDeserializedMethod(StreamingContext context)
        {
            if (errorMessage == null)
                errorMessage = string.Empty;
        }

        [LocDisplayName("TimeSchedule_Display_Start")]
        [MainProperty(true)]
        [LocDescription("TimeSchedule_Description_Start")]
        [PropertyOrder(1)]
        [XmlIgnore]
        public TimeSpan Start
        {
            get;
            set;
        }

        [LocDisplayName("TimeSchedule_Display_Stop")]
        [MainProperty(true)]
        [LocDescription("TimeSchedule_Description_Stop")]
        [PropertyOrder(2)]
        [XmlIgnore]
        public TimeSpan Stop
        {
            get;
            set;
        }

        /// <summary>
        /// For example, a Start of 8 hours 30 minutes reads back as PT8H30M, and setting that
        /// string gives the same TimeSpan again; a string XmlConvert cannot parse makes the setter
        /// throw.
        /// </summary>
        [Browsable(false)]
        public string StartDuration
        {
            get
            {
                return XmlConvert.ToString(Start);
            }
            set
            {
                Start = XmlConvert.ToTimeSpan(value);
            }
        }

        [Browsable(false)]
        public string StopDuration
        {
            get
            {
                return XmlConvert.ToString(Stop);
            }
            set
            {
                Stop = XmlConvert.ToTimeSpan(value);
            }
        }

        [LocDisplayName("TimeSchedule_ReaderMode_Mode")]
        [MainProperty(true)]
        [LocDescription("TimeSchedule_ReaderMode_Mode")]
        [PropertyOrder(2)]
        public ReaderMode Mode
        {
            get;
            set;
        }

        [Browsable(false)]
        public bool IsEmpty
        {
            get
            {
                // Mode is not part of this test, so a period with a mode but zero times is still
                // empty.
                return Start == TimeSpan.Zero && Stop == TimeSpan.Zero;
            }
        }

        [Browsable(false)]
        public string ErrorMessage
        {
            get
            {
                return errorMessage;
            }
            set
            {
                errorMessage = value;
            }
        }

        public bool ValidateData()
        {
            bool valid = true;
            // 24:00 itself is allowed because the checks below use strict comparisons; for
            // example, a Stop of 24:00 passes and 24:01 fails.
            TimeSpan dayEnd = new TimeSpan(24, 0, 0);
            TimeSpan dayStart = new TimeSpan(0, 0, 0);

            // A reversed window does not return at once: the range checks still run, and if Start
            // or Stop is out of range, that message replaces this one. For example, Start 18:00
            // with Stop 09:00 returns false with the start-greater-than-stop message.
            if (Start > Stop)
            {
                ErrorMessage = ResourceManager.GetString("SolroviaTimeSchedule_Error_StartGreaterThanStop");
                valid = false;
            }

            if (Start > dayEnd || Start < dayStart)
            {
                ErrorMessage = ResourceManager.GetString("SolroviaTimeSchedule_Error_StartTime");
                return false;
            }

            if (Stop > dayEnd || Stop < dayStart)
            {
                ErrorMessage = ResourceManager.GetString("SolroviaTimeSchedule_Error_StopTime");
                return false;
            }

            return valid;
        }

        /// <summary>
        /// This is an overload, not an override of object.Equals; it returns false for null and
        /// otherwise needs Start, Stop and Mode all to match.
        /// </summary>
        public bool Equals(OpenTimeSchedulePeriod period)
        {
            bool isEqual = false;

            if (period != null)
            {
                isEqual = Start == period.Start && Stop == period.Stop && Mode == period.Mode;
            }

            return isEqual;
        }
    }
}
