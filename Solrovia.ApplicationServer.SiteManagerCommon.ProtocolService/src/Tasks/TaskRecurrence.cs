/*
 * Describes how a task repeats: a repeat type plus a month, a day, a weekday and a set of day
 * types. The day types are kept twice, as a comma-separated string of names for display and as a
 * list of integer ids for checks and comparison. Setting RepeatType to anything other than
 * DayTypes empties both. ValidateData checks only the field that matches the repeat type and adds
 * one bulleted line to ErrorMessage per failure. Save stores nothing. Equals compares the id lists
 * and the scalar fields.
 */
using System;
using System.CodeDom.Compiler;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Diagnostics.CodeAnalysis;
using System.Text;
using System.Globalization;

using Solrovia.Attributes;
using Solrovia.ResourceManagement;
using Solrovia.ApplicationServer.Common;
using Solrovia.ApplicationServer.Common.Enums;
using Solrovia.ApplicationServer.SiteManagerCommon.TypeConverters;
using Solrovia.Client.Common.UITypeEditors;   

namespace Solrovia.ApplicationServer.SiteManagerCommon.Tasks
{
    /// <summary>
    /// Class to manage task recurrence.
    /// Has a TaskBase attached to the task so can use Task specific properties.
    /// But can operate independently if the TaskBase property is not set.
    /// </summary>
    [Serializable]
    public class TaskRecurrence : IPropertyObject, IEquatable<TaskRecurrence>
    {
        #region --- Members ---

        /// <summary>
        /// Not serialized, so after deserialization the display provider and the checked list box
        /// are null until they are assigned again.
        /// </summary>
        [NonSerialized]
        private IDisplayError displayProvider;

        [NonSerialized]
        private IDisplayCheckedListBox checkedListboxDisplay; 
        #endregion --- Members ---
        /// <summary>
        /// Holds boxed int ids; unlike the two display fields it is serialized, and the DayTypeIds
        /// getter recreates it if it is null.
        /// </summary>
        private ArrayList dayTypeIds;

        private TaskRepeatType repeatType;

        #region --- Construction ---
        /// <summary>
        /// RepeatType is set while dayTypeIds is still null; its setter clears the list through the
        /// DayTypeIds getter, which creates the list first. The list is then replaced by a new
        /// empty one.
        /// </summary>
        public TaskRecurrence(TaskBase task, IDisplayError displayProvider)
        {
            Task            = task;
            DisplayProvider = displayProvider;
            RepeatType      = TaskRepeatType.OnceOnly;  // Default to once only for time
            DayTypes        = String.Empty;
            dayTypeIds      = new ArrayList();
        }

        public TaskRecurrence(TaskBase task,
                              IDisplayError displayProvider,
                              TaskRepeatType repeatType,
                              byte month,
                              byte day,
                              DayOfWeek weekday,
                              DataTable dayTypes) : this(task, displayProvider)
        {
            // RepeatType is set before the rows are read. A non-null table therefore fills both
            // day type fields whatever the repeat type is, because nothing clears them afterwards.
            RepeatType      = repeatType;
            Month           = month;
            Day             = day;
            DayOfWeek       = weekday;
            // With a null table both day type fields stay empty.
            if (dayTypes != null)
            {
                StringBuilder ids = new StringBuilder();
                foreach (DataRow rw in dayTypes.Rows)
                {
                    // Each row needs an int DayTypeId and a string DayTypeName; a DBNull or
                    // another type in either column makes the cast throw InvalidCastException.
                    DayTypeIds.Add((int)rw["DayTypeId"]);
                    ids.Append((string)rw["DayTypeName"] + ",");
                }
                // Drops the trailing comma; for example, names Weekday and Holiday build
                // "Weekday,Holiday," and end up as "Weekday,Holiday". With no rows the length is 0
                // and nothing is removed.
                if (ids.Length > 1)
                {
                    ids.Remove(ids.Length - 1, 1);
                }
                DayTypes = ids.ToString();
            }
        }
        #endregion --- Construction --

        #region --- Properties ---
        #region --- Visible ---
        [LocCategory("TaskRecurrence_Category_Recurrence")]
        [LocDisplayName("TaskRecurrence_DisplayName_RepeatType")]
        [LocDescription("TaskRecurrence_Description_RepeatType")]
        [PropertyOrder(1)]
        [MainProperty(true)]
        [TypeConverter(typeof(TaskRepeatTypeConverter))]
        [RefreshProperties(RefreshProperties.Repaint)]
        public TaskRepeatType RepeatType
        {
            get { return repeatType; }
            set
            {
                repeatType = value;
                // Keeps the name string and the id list empty for every repeat type except
                // DayTypes.
                if (repeatType != TaskRepeatType.DayTypes)
                {
                    // Clear out day types if repeat type not day types
                    DayTypes = string.Empty;
                    DayTypeIds.Clear();
                }


            }
        }

        [LocCategory("TaskRecurrence_Category_Recurrence")]
        [LocDisplayName("TaskRecurrence_DisplayName_Month")]
        [LocDescription("TaskRecurrence_Description_Month")]
        [PropertyOrder(2)]
        [MainProperty(true)]
        [TypeConverter(typeof(TaskRecurrenceMonthConverter))]
        public byte      Month     { get; set; }


        [LocCategory("TaskRecurrence_Category_Recurrence")]
        [LocDisplayName("TaskRecurrence_DisplayName_Day")]
        [LocDescription("TaskRecurrence_Description_Day")]
        [PropertyOrder(3)]
        [MainProperty(true)]
        [TypeConverter(typeof(TaskRecurrenceDayConverter))]
        public byte      Day       { get; set; }


        [LocCategory("TaskRecurrence_Category_Recurrence")]
        [LocDisplayName("TaskRecurrence_DisplayName_DayOfWeek")]
        [LocDescription("TaskRecurrence_Description_DayOfWeek")]
        [PropertyOrder(4)]
        [MainProperty(true)]
        [TypeConverter(typeof(DayOfWeekConverter))]
        public DayOfWeek DayOfWeek { get; set; }


        [LocCategory("TaskRecurrence_Category_Recurrence")]
        [LocDisplayName("TaskRecurrence_DisplayName_DayTypes")]
        [LocDescription("TaskRecurrence_Description_DayTypes")]
        [PropertyOrder(5)]
        [MainProperty(true)]
        [Editor(typeof(TaskDayTypeCollectionEditor),
        typeof(System.Drawing.Design.UITypeEditor))]
        [TypeConverter(typeof(TaskRecurrenceDayTypesConverter))]
        [RefreshProperties(RefreshProperties.Repaint)]
        [DefaultValue("")]
       
        public string DayTypes { get; set; } 
        #endregion --- Visible ---

        #region --- Hidden ---
        [Browsable(false)]
        public IDisplayCheckedListBox CheckedListBoxDisplay
        {
            get { return checkedListboxDisplay; }
            set { checkedListboxDisplay = value; }
        }

        [Browsable(false)]
        public ArrayList DayTypeIds
        {
            // Lazy creation, so callers always get a list, even for an object deserialized with a
            // null field.
            get
            {
                if (dayTypeIds == null)
                {
                    dayTypeIds = new ArrayList();
                }
                return dayTypeIds;
            }
            internal set { dayTypeIds = value; }
        }

        [Browsable(false)]
        public TaskBase Task { get; set; }

        #endregion --- Hidden ---
        /// <summary>
        /// Leaves out the weekday and the day types; for example, Monthly with Month 3 and Day 15
        /// gives "Monthly (M:3) (D:15)".
        /// </summary>
        public override string ToString()
        {
            return RepeatType.ToString() + " (M:" + Month.ToString(CultureInfo.InvariantCulture) + ") (D:" + Day.ToString(CultureInfo.InvariantCulture) + ")";
        }
        #region --- IPropertyObject Properties ---

        [Browsable(false)]
        public DataTable UserDefined { get; set; }

        [Browsable(false)]
        public bool SortByImportance { get; set; }

        [Browsable(false)]
        public IDisplayError DisplayProvider
        {
            get { return displayProvider; }
            set { displayProvider = value; }
        }

        [Browsable(false)]
        public string ErrorMessage { get; set; }
        #region --- Version ---
        /// <summary>
        /// Plain storage; nothing in this class changes it.
        /// </summary>
        private int version;

        [Browsable(false)]
        public int Version { get { return version; } set { version = value; } }

        #endregion --- Version ---

        [Browsable(false)]
        public bool UseCustomPropertyGrid { get; set; }

        #endregion --- IPropertyObject ---

        #endregion --- Properties ---

        #region --- Methods ---

        #region --- IPropertyObject Methods ---


        /// <summary>
        /// Persists nothing and always reports success.
        /// </summary>
        public bool Save()
        {
            bool savedOk = true;
            return savedOk;
        }

        /// <summary>
        /// Each failing check appends ErrorBullet, a localized message and a newline. The data is
        /// valid only if ErrorMessage is still empty at the end. For example, Monthly with Month 0
        /// adds one line built from Error_Range with the Month display name, "1", "12" and "0".
        /// </summary>
        public bool ValidateData()
        {
            bool dataValid = true;
            ErrorMessage = String.Empty;

            if (RepeatType == TaskRepeatType.Monthly && (Month < 1 || Month > 12))
            {
                ErrorMessage += TaskBase.ErrorBullet +
                    String.Format(CultureInfo.InvariantCulture,
                    ResourceManager.GetString("Error_Range"),
                        ResourceManager.GetString("TaskRecurrence_DisplayName_Month"),
                        "1",
                        "12",
                        Month.ToString(CultureInfo.InvariantCulture)) +
                    Environment.NewLine;
            }

            // A plain 1 to 31 range that does not look at Month.
            if (RepeatType == TaskRepeatType.DayOfMonth && (Day < 1 || Day > 31))
            {
                ErrorMessage += TaskBase.ErrorBullet +
                    String.Format(CultureInfo.InvariantCulture,
                    ResourceManager.GetString("Error_Range"),
                        ResourceManager.GetString("TaskRecurrence_DisplayName_Day"),
                        "1",
                        "31",
                        Day.ToString(CultureInfo.InvariantCulture)) +
                    Environment.NewLine;
            }

            // Needs at least one id in the list; the DayTypes name string is not checked.
            if (RepeatType == TaskRepeatType.DayTypes && dayTypeIds.Count == 0)
            {
                ErrorMessage += TaskBase.ErrorBullet + 
                    ResourceManager.GetString("Task_Error_NoDayTypes") +
                    Environment.NewLine;
            }

            dataValid = (ErrorMessage.Length == 0);


            return dataValid;
        }

        /// <summary>
        /// Per-property validation accepts every change.
        /// </summary>
        public bool ValidateData(string propName, object newValue)
        {
            return true;
        }

        #endregion --- IPropertyObject Methods ---


        #region --- IEquatable<TaskRecurrence> Methods ---

        /// <summary>
        /// Compares id lists by count and membership, ignoring order. It then compares the scalar
        /// fields, ErrorMessage included, so two recurrences that differ only in their last
        /// validation message are not equal. DayTypes and Task are not compared.
        /// </summary>
        public bool Equals(TaskRecurrence other)
        {
            if (DayTypeIds.Count != other.DayTypeIds.Count)
            {
                return false;
            }
            // Unboxes each element as int, so the list must hold only ints.
            foreach (int id in DayTypeIds)
            {
                if (!other.DayTypeIds.Contains(id))
                {
                    return false;
                }
            }

            return  this.Day == other.Day &&
                    this.DayOfWeek == other.DayOfWeek &&
                    this.ErrorMessage == other.ErrorMessage &&
                    this.Month == other.Month &&
                    this.RepeatType == other.RepeatType;
        }

        #endregion --- IEquatable<TaskRecurrence> Methods ---
        #endregion --- Methods ---
    }
}
