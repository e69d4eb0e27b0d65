/*
 * Calendar macro condition that matches a day type and is bound to ConditionType.DayType. Its
 * ObjectIds are tagged as calendar ids while still returning the base list. DayType lists ten
 * allowed values: the seven weekdays plus Normal, WorkDay and NonWorkDay. IsDay both tests and
 * stores a day type.
 */
using System.Collections.Generic;
using Solrovia.Messaging;

namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
    using System;
    using Core.Contracts;

    [Serializable]
    public class CalendarDayCondition : OpenCalendarCondition
    {
        private DayType day;

        public CalendarDayCondition() : this(null)
        {
        }

        public CalendarDayCondition(OpenMacro macro) : base(ConditionType.DayType, macro)
        {
        }

        /// <summary>
        /// The override adds only the calendar attribute and returns the base list unchanged.
        /// </summary>
        [AlveVikType(OpenAlveVikType.Calendars)]
        public override List<long> ObjectIds => base.ObjectIds;

        [AllowedListOfValues(AllowedValues = new object[] { DayType.Monday, DayType.Tuesday, DayType.Wednesday,
                                                            DayType.Thursday, DayType.Friday, DayType.Saturday, DayType.Sunday,
                                                            DayType.Normal, DayType.WorkDay, DayType.NonWorkDay })]
        [ControllerName("Day")]
        public DayType DayType
        {
            get => day;
            set => day = value;
        }

        /// <summary>
        /// The comparison uses the stored day before IsDay sets Selected and overwrites day with
        /// the argument. For example, with day at Monday, IsDay(Friday) returns false and leaves
        /// DayType at Friday.
        /// </summary>
        [DisplayExpression]
        public bool IsDay(DayType dayType)
        {
            var result = day == dayType;
            Selected = nameof(IsDay);
            day = dayType;
            return result;
        }

        public override bool Validate()
        {
            var valid = base.Validate();
            return valid;
        }
    }
}
