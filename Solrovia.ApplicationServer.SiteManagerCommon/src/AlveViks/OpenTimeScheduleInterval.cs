/*
 * Holds one weekly opening pattern: a period for each weekday from Sunday to Saturday and for five
 * holiday slots, twelve in all. The constructor creates every period empty. IsEmpty and
 * ValidateData both walk those twelve periods, so each must be non-null when they are called.
 * ValidateData stops at the first period that fails and copies that period's message into
 * ErrorMessage. ErrorMessage is kept out of serialization and reset to an empty string after
 * deserialization.
 */
using Solrovia.ApplicationServer.Common;
using System;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
    [Serializable]
    public class OpenTimeScheduleInterval
    {
        /// <summary>
        /// Not serialized, and formatter deserialization skips field initializers, so a freshly
        /// deserialized object starts with null here until OnDeserializedMethod replaces it.
        /// </summary>
        [NonSerialized]
        private string errorMessage = string.Empty;

        /// <summary>
        /// Gives every period its own new instance with zero start and stop, so a new interval
        /// counts as empty by IsEmpty and passes ValidateData.
        /// </summary>
        public OpenTimeScheduleInterval()
        {
            this.Sunday = new OpenTimeSchedulePeriod();
            this.Monday = new OpenTimeSchedulePeriod();
            this.Tuesday = new OpenTimeSchedulePeriod();
            this.Wednesday = new OpenTimeSchedulePeriod();
            this.Thursday = new OpenTimeSchedulePeriod();
            this.Friday = new OpenTimeSchedulePeriod();
            this.Saturday = new OpenTimeSchedulePeriod();
            this.HolidayOne = new OpenTimeSchedulePeriod();
            this.HolidayTwo = new OpenTimeSchedulePeriod();
            this.HolidayThree = new OpenTimeSchedulePeriod();
            this.HolidayFour = new OpenTimeSchedulePeriod();
            this.HolidayFive = new OpenTimeSchedulePeriod();
        }

        /// <summary>
        /// Runs after the formatter has filled the object and puts back the empty-string default
        /// that the non-serialized message field lost.
        /// </summary>
        [OnDeserialized]
        internal void OnDeserializedMethod(StreamingContext context)
        {
            if (errorMessage == null)
                errorMessage = string.Empty;
        }

        /// <summary>
        /// The PropertyOrder values number the twelve periods 1 to 12, with Sunday first and
        /// HolidayFive last.
        /// </summary>
        [LocDisplayName("TimeSchedule8003_Display_Sunday")]
        [MainProperty(true)]
        [LocDescription("TimeSchedule8003_Description_Sunday")]
        [PropertyOrder(1)]
        public OpenTimeSchedulePeriod Sunday
        {
            get;
            set;
        }

        [LocDisplayName("TimeSchedule8003_Display_Monday")]
        [MainProperty(true)]
        [LocDescription("TimeSchedule8003_Description_Monday")]
        [PropertyOrder(2)]
        public OpenTimeSchedulePeriod Monday
        {
            get;
            set;
        }

        [LocDisplayName("TimeSchedule8003_Display_Tuesday")]
        [MainProperty(true)]
        [LocDescription("TimeSchedule8003_Description_Tuesday")]
        [PropertyOrder(3)]
        public OpenTimeSchedulePeriod Tuesday
        {
            get;
            set;
        }

        [LocDisplayName("TimeSchedule8003_Display_Wednesday")]
        [MainProperty(true)]
        [LocDescription("TimeSchedule8003_Description_Wednesday")]
        [PropertyOrder(4)]
        public OpenTimeSchedulePeriod Wednesday
        {
            get;
            set;
        }

        [LocDisplayName("TimeSchedule8003_Display_Thursday")]
        [MainProperty(true)]
        [LocDescription("TimeSchedule8003_Description_Thursday")]
        [PropertyOrder(5)]
        public OpenTimeSchedulePeriod Thursday
        {
            get;
            set;
        }

        [LocDisplayName("TimeSchedule8003_Display_Friday")]
        [MainProperty(true)]
        [LocDescription("TimeSchedule8003_Description_Friday")]
        [PropertyOrder(6)]
        public OpenTimeSchedulePeriod Friday
        {
            get;
            set;
        }

        [LocDisplayName("TimeSchedule8003_Display_Saturday")]
        [MainProperty(true)]
        [LocDescription("TimeSchedule8003_Description_Saturday")]
        [PropertyOrder(7)]
        public OpenTimeSchedulePeriod Saturday
        {
            get;
            set;
        }

        /// <summary>
        /// The five holiday slots follow the seven weekdays and are checked, tested for emptiness
        /// and validated exactly like a weekday in this class.
        /// </summary>
        [LocDisplayName("TimeSchedule8003_Display_HolidayOne")]
        [MainProperty(true)]
        [LocDescription("TimeSchedule8003_Description_HolidayOne")]
        [PropertyOrder(8)]
        public OpenTimeSchedulePeriod HolidayOne
        {
            get;
            set;
        }

        [LocDisplayName("TimeSchedule8003_Display_HolidayTwo")]
        [MainProperty(true)]
        [LocDescription("TimeSchedule8003_Description_HolidayTwo")]
        [PropertyOrder(9)]
        public OpenTimeSchedulePeriod HolidayTwo
        {
            get;
            set;
        }

        [LocDisplayName("TimeSchedule8003_Display_HolidayThree")]
        [MainProperty(true)]
        [LocDescription("TimeSchedule8003_Description_HolidayThree")]
        [PropertyOrder(10)]
        public OpenTimeSchedulePeriod HolidayThree
        {
            get;
            set;
        }

        [LocDisplayName("TimeSchedule8003_Display_HolidayFour")]
        [MainProperty(true)]
        [LocDescription("TimeSchedule8003_Description_HolidayFour")]
        [PropertyOrder(11)]
        public OpenTimeSchedulePeriod HolidayFour
        {
            get;
            set;
        }

        [LocDisplayName("TimeSchedule8003_Display_HolidayFive")]
        [MainProperty(true)]
        [LocDescription("TimeSchedule8003_Description_HolidayFive")]
        [PropertyOrder(12)]
        public OpenTimeSchedulePeriod HolidayFive
        {
            get;
            set;
        }

        /// <summary>
        /// Hidden from property browsing. It holds the message of the last failed check and is not
        /// cleared when a later validation succeeds.
        /// </summary>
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

        /// <summary>
        /// True only when all twelve periods have zero start and zero stop. Reader mode is not
        /// looked at, so a period with a mode but no times still counts as empty.
        /// </summary>
        [Browsable(false)]
        public bool IsEmpty
        {
            get
            {
                return Sunday.IsEmpty && Monday.IsEmpty && Tuesday.IsEmpty && Wednesday.IsEmpty &&
                    Thursday.IsEmpty && Friday.IsEmpty && Saturday.IsEmpty && HolidayOne.IsEmpty &&
                    HolidayTwo.IsEmpty && HolidayThree.IsEmpty && HolidayFour.IsEmpty && HolidayFive.IsEmpty;
            }
        }

        public bool ValidateData()
        {
            // Checked in this order, Sunday first, so when several periods are bad the first one's
            // message is reported; for example, a bad Tuesday and a bad HolidayOne report
            // Tuesday's.
            OpenTimeSchedulePeriod[] periods =
            {
                Sunday, Monday, Tuesday, Wednesday, Thursday, Friday, Saturday,
                HolidayOne, HolidayTwo, HolidayThree, HolidayFour, HolidayFive
            };

            foreach (OpenTimeSchedulePeriod period in periods)
            {
                if (!period.ValidateData())
                {
                    // Copies the failing period's message so the caller can read it from this
                    // interval without knowing which period failed.
                    this.ErrorMessage = period.ErrorMessage;
                    return false;
                }
            }

            return true;
        }
    }
}
