/*
 * Describes one stored time schedule: a list of intervals plus settings that GetPropertiesToSave
 * writes out. The constructor picks the list's starting size from the increment step and hardware
 * type. The interval list is saved and loaded as XML through TimeScheduleCollectionXml, and
 * loading replaces whatever the constructor built. ValidateData checks each interval and, for
 * Controller8003 hardware, also checks that reader modes are set consistently. Equals compares two
 * schedules by hardware type and then by a set of intervals and periods that depends on that type.
 */
using Solrovia.ApplicationServer.Common;
using Solrovia.ResourceManagement;
using System;
using System.ComponentModel;
using System.Data;
using System.Xml.Serialization;

namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
    [Serializable]
    [DefaultProperty("ObjectName")]
    [TypeConverter(typeof(PropertySorter))]
    public class SolroviaOpenTimeSchedule : AlveVik
	{
		/// <summary>
		/// Backing list for TimeScheduleCollection. Both the collection getter and the XML getter
		/// allow it to be null.
		/// </summary>
		private OpenTimeScheduleCollection timeScheduleCollection;
		/// <summary>
		/// Defaults to ten-minute steps with no hardware type, which by the switch below gives
		/// three empty intervals.
		/// </summary>
		public SolroviaOpenTimeSchedule()
			: this(IncrementalStep.TenMinutes, TimeScheduleHardwareType.None)
		{
		}

		/// <summary>
		/// Interval counts by case: TenMinutes gives 3 and FiveMinutes gives 2. OneMinute gives 3
		/// for Area8001, 5 for Controller8003 and none for any other hardware type. Any other step
		/// gives an empty list.
		/// </summary>
		public SolroviaOpenTimeSchedule(IncrementalStep incrementalStep, TimeScheduleHardwareType timeScheduleHardwareType)
			: base(Messaging.OpenAlveVikType.SolroviaTimeSchedule)
		{
			this.Increments = incrementalStep;

			timeScheduleCollection = new OpenTimeScheduleCollection();
            // Must be set before the switch, because the OneMinute case reads it to choose the
            // count.
            this.TimeScheduleHardwareType = timeScheduleHardwareType;
            switch (this.Increments)
			{
				case IncrementalStep.TenMinutes:
					this.timeScheduleCollection.Add(new OpenTimeScheduleInterval());
					this.timeScheduleCollection.Add(new OpenTimeScheduleInterval());
					this.timeScheduleCollection.Add(new OpenTimeScheduleInterval());
					break;
				case IncrementalStep.FiveMinutes:
					this.timeScheduleCollection.Add(new OpenTimeScheduleInterval());
					this.timeScheduleCollection.Add(new OpenTimeScheduleInterval());
					break;
				case IncrementalStep.OneMinute:
					if (this.TimeScheduleHardwareType == TimeScheduleHardwareType.Area8001)
					{
						this.timeScheduleCollection.Add(new OpenTimeScheduleInterval());
						this.timeScheduleCollection.Add(new OpenTimeScheduleInterval());
						this.timeScheduleCollection.Add(new OpenTimeScheduleInterval());
					}
					else if (this.TimeScheduleHardwareType == TimeScheduleHardwareType.Controller8003)
					{
						this.timeScheduleCollection.Add(new OpenTimeScheduleInterval());
						this.timeScheduleCollection.Add(new OpenTimeScheduleInterval());
						this.timeScheduleCollection.Add(new OpenTimeScheduleInterval());
						this.timeScheduleCollection.Add(new OpenTimeScheduleInterval());
						this.timeScheduleCollection.Add(new OpenTimeScheduleInterval());
					}
					break;
			}
		}

		[LocDisplayName("TimeSchedule_Display_TimeScheduleCollection")]
		[LocCategory("TimeSchedule_Category_TimeScheduleCollection")]
		[MainProperty(true)]
		[LocDescription("TimeSchedule_Description_TimeScheduleCollection")]
		[PropertyOrder(1)]
		public OpenTimeScheduleCollection TimeScheduleCollection
		{
			// Never returns null: a missing list is replaced by an empty one and kept, so changes
			// made through the returned object stay on this schedule.
			get
			{
				if (timeScheduleCollection == null)
					timeScheduleCollection = new OpenTimeScheduleCollection();

				return timeScheduleCollection;
			}
		}

		/// <summary>
		/// GetPropertiesToSave uses this to persist the intervals. A null list or one with zero
		/// intervals reads as an empty string, and a null or empty string sets an empty list, so an
		/// empty schedule round-trips to zero intervals rather than to the constructor's default
		/// count.
		/// </summary>
		[Browsable(false)]
		public string TimeScheduleCollectionXml
		{
			get
			{
				string returned;

				if (timeScheduleCollection == null || timeScheduleCollection.Count == 0)
				{
					returned = string.Empty;
				}
				else
				{
					returned = timeScheduleCollection.ToXml();
				}

				return returned;
			}
			set
			{
				if (string.IsNullOrEmpty(value))
				{
					timeScheduleCollection = new OpenTimeScheduleCollection();
				}
				else
				{
					// Replaces the list outright, so the interval count now comes from the XML,
					// not from Increments or TimeScheduleHardwareType.
					timeScheduleCollection = OpenTimeScheduleCollection.FromXml(value);
				}
			}
		}

		/// <summary>
		/// Changing Increments after construction does not add or remove intervals; only the
		/// constructor uses it to size the list.
		/// </summary>
		[LocDisplayName("TimeSchedule_Display_Increments")]
		[LocCategory("TimeSchedule_Category_General")]
		[MainProperty(true)]
		[LocDescription("TimeSchedule_Description_Increments")]
		[PropertyOrder(2)]
		public IncrementalStep Increments
		{
			get;
			set;
		}

		/// <summary>
		/// Only GetPropertiesToSave reads this setting in this class; validation and comparison
		/// ignore it.
		/// </summary>
		[LocDisplayName("OpenTimeSchedule_Display_Increments")]
		[LocCategory("OpenTimeSchedule_Category_General")]
		[MainProperty(true)]
		[LocDescription("OpenTimeSchedule_Description_Increments")]
		[PropertyOrder(2)]
		public OpenTimeScheduleType TimeScheduleType
        {
			get;
			set;
		}

		/// <summary>
		/// ValidateData and Equals also read this, so changing it after construction changes which
		/// rules apply without resizing the list.
		/// </summary>
		[LocDisplayName("OpenTimeSchedule_Display_TimeScheduleHardwareType")]
		[LocCategory("OpenTimeSchedule_Category_General")]
		[MainProperty(true)]
		[LocDescription("OpenTimeSchedule_Description_TimeScheduleHardwareType")]
		[PropertyOrder(2)]
		public TimeScheduleHardwareType TimeScheduleHardwareType
		{
			get;
			set;
		}

        /// <summary>
        /// Fills the property table in a fixed order: class name, base properties, the three enum
        /// settings by name, then the intervals as XML. The class name row is written here whatever
        /// addClassProperty is, and false is passed to the base. A null table throws before
        /// anything is added.
        /// </summary>
        public override void GetPropertiesToSave(DataTable propertiesToFill, bool addClassProperty)
        {
            if (propertiesToFill == null)
                throw new ArgumentNullException("propertiesToFill");

            AddPropertyValue(propertiesToFill, string.Empty, "__ClassName", this.GetType().FullName);
            base.GetPropertiesToSave(propertiesToFill, false);
            // Enums are stored as their names; for example, IncrementalStep.TenMinutes is stored
            // as TenMinutes.
            AddPropertyValue(propertiesToFill, string.Empty, "Increments", Increments.ToString());
            AddPropertyValue(propertiesToFill, string.Empty, "TimeScheduleType", TimeScheduleType.ToString());
            AddPropertyValue(propertiesToFill, string.Empty, "TimeScheduleHardwareType", TimeScheduleHardwareType.ToString());
            // An empty interval list is saved as an empty string, which reloads as an empty list.
            AddPropertyValue(propertiesToFill, string.Empty, "TimeScheduleCollectionXml", this.TimeScheduleCollectionXml);
        }

        /// <summary>
        /// Returns fixed values except for the two ids: node type "None", node id 0 rather than
        /// null, name "TimeSchedule", and no parent or region. alveVikId comes from Id and id comes
        /// from LogicalId.
        /// </summary>
        public override void GetAlveVikSaveParameters(out long alveVikId, out string nodeType, out long? nodeId, out string name, out long? idOfParent, out int id, out int? regionId)
        {
            alveVikId = this.Id;
            nodeType = "None";
            nodeId = 0;
            name = "TimeSchedule";
            idOfParent = null;
            id = this.LogicalId;
            regionId = null;
        }

        /// <summary>
        /// Returns true for an empty list. Intervals are checked in list order and the first
        /// failure ends the loop, so ErrorMessage names only that one problem. On success,
        /// ErrorMessage is left as it was.
        /// </summary>
        public override bool ValidateData()
		{
            bool data = true;

            // Reads through the property, so a null list counts as empty instead of throwing.
            foreach (OpenTimeScheduleInterval interval in TimeScheduleCollection)
            {
                if (!interval.ValidateData())
                {
                    // The interval has already copied its failing period's message, so this passes
                    // the same text up to the schedule.
                    this.ErrorMessage = interval.ErrorMessage;
                    data = false;
                    break;
                }

                // The reader mode rule applies only to Controller8003; other hardware types get
                // the time checks above and nothing more.
                if (this.TimeScheduleHardwareType == TimeScheduleHardwareType.Controller8003)
                {
                    // The rule applies once any of the twelve periods has a mode: every period
                    // must then be either empty or have a mode of its own. For example, Monday
                    // 08:00–16:00 with a mode plus Tuesday 09:00–17:00 with mode None fails
                    // because of Tuesday. If no period has a mode, times alone are accepted.
                    if (interval.Monday.Mode != ReaderMode.None
                        || interval.Tuesday.Mode != ReaderMode.None
                        || interval.Wednesday.Mode != ReaderMode.None
                        || interval.Thursday.Mode != ReaderMode.None
                        || interval.Friday.Mode != ReaderMode.None
                        || interval.Saturday.Mode != ReaderMode.None
                        || interval.Sunday.Mode != ReaderMode.None
                        || interval.HolidayOne.Mode != ReaderMode.None
                        || interval.HolidayTwo.Mode != ReaderMode.None
                        || interval.HolidayThree.Mode != ReaderMode.None
                        || interval.HolidayFour.Mode != ReaderMode.None
                        || interval.HolidayFive.Mode != ReaderMode.None)
                    {
                        //At least one should be not zero
                        if (!(ValidatePeriod(interval.Monday)
                            && ValidatePeriod(interval.Tuesday)
                            && ValidatePeriod(interval.Wednesday)
                            && ValidatePeriod(interval.Thursday)
                            && ValidatePeriod(interval.Friday)
                            && ValidatePeriod(interval.Saturday)
                            && ValidatePeriod(interval.Sunday)
                            && ValidatePeriod(interval.HolidayOne)
                            && ValidatePeriod(interval.HolidayTwo)
                            && ValidatePeriod(interval.HolidayThree)
                            && ValidatePeriod(interval.HolidayFour)
                            && ValidatePeriod(interval.HolidayFive)))
                        {
                            // One shared message covers any reader mode failure and does not say
                            // which period caused it.
                            ErrorMessage = ResourceManager.GetString("SiteManager_OpenTimeSchedule_ReaderModeError");
                            data = false;
                            break;
                        }
                    }
                }
            }

			return data;
		}

		/// <summary>
		/// True when the period runs from 00:00 to 00:00, whatever its mode, or when its mode is
		/// not None. Only a period with times but no mode fails; for example, 08:00 to 12:00 with
		/// mode None returns false.
		/// </summary>
		private static bool ValidatePeriod(OpenTimeSchedulePeriod period)
		{
			bool valid = false;

			if (period.Start == TimeSpan.Zero && period.Stop == TimeSpan.Zero)
			{
				//Both are zero
				valid = true;
			}
			else
                if ((period.Start != TimeSpan.Zero || period.Stop != TimeSpan.Zero) && period.Mode != ReaderMode.None)
			{
				//At least one is not zero and a mode is set
				valid = true;
			}

			return valid;
		}

        /// <summary>
        /// False for null, for a different AlveVik type, and for a different hardware type. Only
        /// the hardware type and the periods are compared; Increments and TimeScheduleType are not.
        /// Period equality means Start, Stop and Mode all match.
        /// </summary>
        public override bool Equals(AlveVik other)
        {
            bool isEqual = false;

            if (other != null)
            {
                SolroviaOpenTimeSchedule pot = other as SolroviaOpenTimeSchedule;
                if (pot != null)
                {
                    // Schedules with different hardware types are never equal, even when all their
                    // periods match.
                    if (this.TimeScheduleHardwareType != pot.TimeScheduleHardwareType)
                    {
                        //Must be of the same type
                        return isEqual;
                    }

                    // No hardware type: intervals 0 to 2 are compared, Sunday to Saturday plus
                    // holidays one to three. Interval 2 is compared only when both sides have it;
                    // if only one side has it, the schedules differ.
                    if (this.TimeScheduleHardwareType == TimeScheduleHardwareType.None)
                    {
                        // Both lists must hold at least two intervals here, because indexes 0 and
                        // 1 are read without a count check.
                        isEqual = this.TimeScheduleCollection[0].Monday.Equals(pot.TimeScheduleCollection[0].Monday) &&
                            this.TimeScheduleCollection[0].Tuesday.Equals(pot.TimeScheduleCollection[0].Tuesday) &&
                            this.TimeScheduleCollection[0].Wednesday.Equals(pot.TimeScheduleCollection[0].Wednesday) &&
                            this.TimeScheduleCollection[0].Thursday.Equals(pot.TimeScheduleCollection[0].Thursday) &&
                            this.TimeScheduleCollection[0].Friday.Equals(pot.TimeScheduleCollection[0].Friday) &&
                            this.TimeScheduleCollection[0].Saturday.Equals(pot.TimeScheduleCollection[0].Saturday) &&
                            this.TimeScheduleCollection[0].Sunday.Equals(pot.TimeScheduleCollection[0].Sunday) &&
                            this.TimeScheduleCollection[0].HolidayOne.Equals(pot.TimeScheduleCollection[0].HolidayOne) &&
                            this.TimeScheduleCollection[0].HolidayTwo.Equals(pot.TimeScheduleCollection[0].HolidayTwo) &&
                            this.TimeScheduleCollection[0].HolidayThree.Equals(pot.TimeScheduleCollection[0].HolidayThree) &&
                            this.TimeScheduleCollection[1].Monday.Equals(pot.TimeScheduleCollection[1].Monday) &&
                            this.TimeScheduleCollection[1].Tuesday.Equals(pot.TimeScheduleCollection[1].Tuesday) &&
                            this.TimeScheduleCollection[1].Wednesday.Equals(pot.TimeScheduleCollection[1].Wednesday) &&
                            this.TimeScheduleCollection[1].Thursday.Equals(pot.TimeScheduleCollection[1].Thursday) &&
                            this.TimeScheduleCollection[1].Friday.Equals(pot.TimeScheduleCollection[1].Friday) &&
                            this.TimeScheduleCollection[1].Saturday.Equals(pot.TimeScheduleCollection[1].Saturday) &&
                            this.TimeScheduleCollection[1].Sunday.Equals(pot.TimeScheduleCollection[1].Sunday) &&
                            this.TimeScheduleCollection[1].HolidayOne.Equals(pot.TimeScheduleCollection[1].HolidayOne) &&
                            this.TimeScheduleCollection[1].HolidayTwo.Equals(pot.TimeScheduleCollection[1].HolidayTwo) &&
                            this.TimeScheduleCollection[1].HolidayThree.Equals(pot.TimeScheduleCollection[1].HolidayThree) &&
                            ((this.TimeScheduleCollection.Count < 3 && pot.TimeScheduleCollection.Count < 3) ||
                            (this.TimeScheduleCollection.Count > 2 && pot.TimeScheduleCollection.Count > 2 &&
                            this.TimeScheduleCollection[2].Monday.Equals(pot.TimeScheduleCollection[2].Monday) &&
                            this.TimeScheduleCollection[2].Tuesday.Equals(pot.TimeScheduleCollection[2].Tuesday) &&
                            this.TimeScheduleCollection[2].Wednesday.Equals(pot.TimeScheduleCollection[2].Wednesday) &&
                            this.TimeScheduleCollection[2].Thursday.Equals(pot.TimeScheduleCollection[2].Thursday) &&
                            this.TimeScheduleCollection[2].Friday.Equals(pot.TimeScheduleCollection[2].Friday) &&
                            this.TimeScheduleCollection[2].Saturday.Equals(pot.TimeScheduleCollection[2].Saturday) &&
                            this.TimeScheduleCollection[2].Sunday.Equals(pot.TimeScheduleCollection[2].Sunday) &&
                            this.TimeScheduleCollection[2].HolidayOne.Equals(pot.TimeScheduleCollection[2].HolidayOne) &&
                            this.TimeScheduleCollection[2].HolidayTwo.Equals(pot.TimeScheduleCollection[2].HolidayTwo) &&
                            this.TimeScheduleCollection[2].HolidayThree.Equals(pot.TimeScheduleCollection[2].HolidayThree)));
                    }
                    else
                        if (this.TimeScheduleHardwareType == TimeScheduleHardwareType.Reader8001)
                    {
                        // Reader8001 compares only intervals 0 and 1, covering weekdays plus
                        // holidays one to three. A third or later interval, and holidays four and
                        // five, do not affect the result. Both lists need at least two intervals.
                        isEqual = this.TimeScheduleCollection[0].Monday.Equals(pot.TimeScheduleCollection[0].Monday) &&
                           this.TimeScheduleCollection[0].Tuesday.Equals(pot.TimeScheduleCollection[0].Tuesday) &&
                           this.TimeScheduleCollection[0].Wednesday.Equals(pot.TimeScheduleCollection[0].Wednesday) &&
                           this.TimeScheduleCollection[0].Thursday.Equals(pot.TimeScheduleCollection[0].Thursday) &&
                           this.TimeScheduleCollection[0].Friday.Equals(pot.TimeScheduleCollection[0].Friday) &&
                           this.TimeScheduleCollection[0].Saturday.Equals(pot.TimeScheduleCollection[0].Saturday) &&
                           this.TimeScheduleCollection[0].Sunday.Equals(pot.TimeScheduleCollection[0].Sunday) &&
                           this.TimeScheduleCollection[0].HolidayOne.Equals(pot.TimeScheduleCollection[0].HolidayOne) &&
                           this.TimeScheduleCollection[0].HolidayTwo.Equals(pot.TimeScheduleCollection[0].HolidayTwo) &&
                           this.TimeScheduleCollection[0].HolidayThree.Equals(pot.TimeScheduleCollection[0].HolidayThree) &&
                           this.TimeScheduleCollection[1].Monday.Equals(pot.TimeScheduleCollection[1].Monday) &&
                           this.TimeScheduleCollection[1].Tuesday.Equals(pot.TimeScheduleCollection[1].Tuesday) &&
                           this.TimeScheduleCollection[1].Wednesday.Equals(pot.TimeScheduleCollection[1].Wednesday) &&
                           this.TimeScheduleCollection[1].Thursday.Equals(pot.TimeScheduleCollection[1].Thursday) &&
                           this.TimeScheduleCollection[1].Friday.Equals(pot.TimeScheduleCollection[1].Friday) &&
                           this.TimeScheduleCollection[1].Saturday.Equals(pot.TimeScheduleCollection[1].Saturday) &&
                           this.TimeScheduleCollection[1].Sunday.Equals(pot.TimeScheduleCollection[1].Sunday) &&
                           this.TimeScheduleCollection[1].HolidayOne.Equals(pot.TimeScheduleCollection[1].HolidayOne) &&
                           this.TimeScheduleCollection[1].HolidayTwo.Equals(pot.TimeScheduleCollection[1].HolidayTwo) &&
                           this.TimeScheduleCollection[1].HolidayThree.Equals(pot.TimeScheduleCollection[1].HolidayThree);

                    }
                    else
                        if (this.TimeScheduleHardwareType == TimeScheduleHardwareType.Area8001)
                    {
                        // Area8001 compares intervals 0 to 2 but only the weekdays and HolidayOne,
                        // so holidays two to five are ignored. Both lists need at least three
                        // intervals, which the constructor gives with OneMinute steps.
                        isEqual = this.TimeScheduleCollection[0].Monday.Equals(pot.TimeScheduleCollection[0].Monday) &&
                            this.TimeScheduleCollection[0].Tuesday.Equals(pot.TimeScheduleCollection[0].Tuesday) &&
                            this.TimeScheduleCollection[0].Wednesday.Equals(pot.TimeScheduleCollection[0].Wednesday) &&
                            this.TimeScheduleCollection[0].Thursday.Equals(pot.TimeScheduleCollection[0].Thursday) &&
                            this.TimeScheduleCollection[0].Friday.Equals(pot.TimeScheduleCollection[0].Friday) &&
                            this.TimeScheduleCollection[0].Saturday.Equals(pot.TimeScheduleCollection[0].Saturday) &&
                            this.TimeScheduleCollection[0].Sunday.Equals(pot.TimeScheduleCollection[0].Sunday) &&
                            this.TimeScheduleCollection[0].HolidayOne.Equals(pot.TimeScheduleCollection[0].HolidayOne) &&
                            this.TimeScheduleCollection[1].Monday.Equals(pot.TimeScheduleCollection[1].Monday) &&
                            this.TimeScheduleCollection[1].Tuesday.Equals(pot.TimeScheduleCollection[1].Tuesday) &&
                            this.TimeScheduleCollection[1].Wednesday.Equals(pot.TimeScheduleCollection[1].Wednesday) &&
                            this.TimeScheduleCollection[1].Thursday.Equals(pot.TimeScheduleCollection[1].Thursday) &&
                            this.TimeScheduleCollection[1].Friday.Equals(pot.TimeScheduleCollection[1].Friday) &&
                            this.TimeScheduleCollection[1].Saturday.Equals(pot.TimeScheduleCollection[1].Saturday) &&
                            this.TimeScheduleCollection[1].Sunday.Equals(pot.TimeScheduleCollection[1].Sunday) &&
                            this.TimeScheduleCollection[1].HolidayOne.Equals(pot.TimeScheduleCollection[1].HolidayOne) &&
                            this.TimeScheduleCollection[2].Monday.Equals(pot.TimeScheduleCollection[2].Monday) &&
                            this.TimeScheduleCollection[2].Tuesday.Equals(pot.TimeScheduleCollection[2].Tuesday) &&
                            this.TimeScheduleCollection[2].Wednesday.Equals(pot.TimeScheduleCollection[2].Wednesday) &&
                            this.TimeScheduleCollection[2].Thursday.Equals(pot.TimeScheduleCollection[2].Thursday) &&
                            this.TimeScheduleCollection[2].Friday.Equals(pot.TimeScheduleCollection[2].Friday) &&
                            this.TimeScheduleCollection[2].Saturday.Equals(pot.TimeScheduleCollection[2].Saturday) &&
                            this.TimeScheduleCollection[2].Sunday.Equals(pot.TimeScheduleCollection[2].Sunday) &&
                            this.TimeScheduleCollection[2].HolidayOne.Equals(pot.TimeScheduleCollection[2].HolidayOne);
                    }
                    else
                        if (this.TimeScheduleHardwareType == TimeScheduleHardwareType.Controller8003)
                    {
                        // Compares every interval of this schedule, all twelve periods of each,
                        // with the interval at the same index in the other schedule. The loop
                        // count comes from this side only, so the other list must be at least as
                        // long, and any extra intervals on the other side are not looked at.
                        bool equals = true;

                        for (int i = 0; i < this.TimeScheduleCollection.Count; i++)
                        {
                            // Combining &= with && keeps the result false once any interval
                            // differs, even though later intervals are still compared.
                            equals &=
                                this.TimeScheduleCollection[i].Monday.Equals(pot.TimeScheduleCollection[i].Monday) &&
                                this.TimeScheduleCollection[i].Tuesday.Equals(pot.TimeScheduleCollection[i].Tuesday) &&
                                this.TimeScheduleCollection[i].Wednesday.Equals(pot.TimeScheduleCollection[i].Wednesday) &&
                                this.TimeScheduleCollection[i].Thursday.Equals(pot.TimeScheduleCollection[i].Thursday) &&
                                this.TimeScheduleCollection[i].Friday.Equals(pot.TimeScheduleCollection[i].Friday) &&
                                this.TimeScheduleCollection[i].Saturday.Equals(pot.TimeScheduleCollection[i].Saturday) &&
                                this.TimeScheduleCollection[i].Sunday.Equals(pot.TimeScheduleCollection[i].Sunday) &&
                                this.TimeScheduleCollection[i].HolidayOne.Equals(pot.TimeScheduleCollection[i].HolidayOne) &&
                                this.TimeScheduleCollection[i].HolidayTwo.Equals(pot.TimeScheduleCollection[i].HolidayTwo) &&
                                this.TimeScheduleCollection[i].HolidayThree.Equals(pot.TimeScheduleCollection[i].HolidayThree) &&
                                this.TimeScheduleCollection[i].HolidayFour.Equals(pot.TimeScheduleCollection[i].HolidayFour) &&
                                this.TimeScheduleCollection[i].HolidayFive.Equals(pot.TimeScheduleCollection[i].HolidayFive);
                        }

                        isEqual = equals;
                    }
                }
            }

            // Also false when both hardware types match but are none of the four handled above.
            return isEqual;
        }
    }
}
