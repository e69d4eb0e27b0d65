/*
 * Holds one TemporaryHourSchedule per weekday, Sunday to Saturday, behind the BranchHourSchedule
 * members. DisplayProvider passes its value down to all seven days when set. GetPropertiesToSave
 * emits this object's class name and then each day's rows under the path suffixed with the day
 * name. ValidateData walks the days from Sunday and reports only the first failing day through
 * ErrorMessage. The seven day fields are the only state the three operations share, so swapping a
 * day through its setter changes what each of them sees afterwards.
 */
using Solrovia.ApplicationServer.Common;
using System;
using System.ComponentModel;
using System.Data;
using System.Globalization;

namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
    [Serializable]
    public class TemporaryHours : BranchHourSchedule
    {
        /// <summary>
        /// Fresh instances mean a newly built object has no null days. A setter can still store
        /// null, and every method below then throws on that day, because none of them checks for
        /// it.
        /// </summary>
        TemporaryHourSchedule sunday = new TemporaryHourSchedule();
        TemporaryHourSchedule monday = new TemporaryHourSchedule();
        TemporaryHourSchedule tuesday = new TemporaryHourSchedule();
        TemporaryHourSchedule wednesday = new TemporaryHourSchedule();
        TemporaryHourSchedule thursday = new TemporaryHourSchedule();
        TemporaryHourSchedule friday = new TemporaryHourSchedule();
        TemporaryHourSchedule saturday = new TemporaryHourSchedule();

        /// <summary>
        /// Here RtuConfigurationBlock carries only the block name "RA5", without the offset and
        /// length arguments. PropertyOrder runs 1 to 7 from Sunday to Saturday across the day
        /// properties.
        /// </summary>
        [LocDisplayName("BranchHourSchedule_Display_TemporarySunday")]
        [PropertyOrder(1)]
        [MainProperty(true)]
        [LocDescription("BranchHourSchedule_Description_TemporarySunday")]
        [RtuConfigurationBlock("RA5")]
        public TemporaryHourSchedule Sunday
        {
            get
            {
                return this.sunday;
            }
            set
            {
                this.sunday = value;
            }
        }

        [LocDisplayName("BranchHourSchedule_Display_TemporaryMonday")]
        [PropertyOrder(2)]
        [MainProperty(true)]
        [LocDescription("BranchHourSchedule_Description_TemporaryMonday")]
        [RtuConfigurationBlock("RA5")]
        public TemporaryHourSchedule Monday
        {
            get
            {
                return this.monday;
            }
            set
            {
                this.monday = value;
            }
        }

        [LocDisplayName("BranchHourSchedule_Display_TemporaryTuesday")]
        [PropertyOrder(3)]
        [MainProperty(true)]
        [LocDescription("BranchHourSchedule_Description_TemporaryTuesday")]
        [RtuConfigurationBlock("RA5")]
        public TemporaryHourSchedule Tuesday
        {
            get
            {
                return this.tuesday;
            }
            set
            {
                this.tuesday = value;
            }
        }

        [LocDisplayName("BranchHourSchedule_Display_TemporaryWednesday")]
        [PropertyOrder(4)]
        [MainProperty(true)]
        [LocDescription("BranchHourSchedule_Description_TemporaryWednesday")]
        [RtuConfigurationBlock("RA5")]
        public TemporaryHourSchedule Wednesday
        {
            get
            {
                return this.wednesday;
            }
            set
            {
                this.wednesday = value;
            }
        }

        [LocDisplayName("BranchHourSchedule_Display_TemporaryThursday")]
        [PropertyOrder(5)]
        [MainProperty(true)]
        [LocDescription("BranchHourSchedule_Description_TemporaryThursday")]
        [RtuConfigurationBlock("RA5")]
        public TemporaryHourSchedule Thursday
        {
            get
            {
                return this.thursday;
            }
            set
            {
                this.thursday = value;
            }
        }

        [LocDisplayName("BranchHourSchedule_Display_TemporaryFriday")]
        [PropertyOrder(6)]
        [MainProperty(true)]
        [LocDescription("BranchHourSchedule_Description_TemporaryFriday")]
        [RtuConfigurationBlock("RA5")]
        public TemporaryHourSchedule Friday
        {
            get
            {
                return this.friday;
            }
            set
            {
                this.friday = value;
            }
        }

        [LocDisplayName("BranchHourSchedule_Display_TemporarySaturday")]
        [PropertyOrder(7)]
        [MainProperty(true)]
        [LocDescription("BranchHourSchedule_Description_TemporarySaturday")]
        [RtuConfigurationBlock("RA5")]
        public TemporaryHourSchedule Saturday
        {
            get
            {
                return this.saturday;
            }
            set
            {
                this.saturday = value;
            }
        }

        /// <summary>
        /// Excluded from serialization, so after deserialization it is null and the day objects
        /// receive nothing from this class until DisplayProvider is assigned again.
        /// </summary>
        [NonSerialized]
        Solrovia.Attributes.IDisplayError displayProvider;
        [Browsable(false)]
        public override Solrovia.Attributes.IDisplayError DisplayProvider
        {
            get
            {
                return this.displayProvider;
            }
            set
            {
                // The field is stored before being copied down, so the getter and all seven days
                // hold the same reference once the setter finishes. A day replaced afterwards does
                // not receive it automatically.
                this.displayProvider = value;
                this.Sunday.DisplayProvider = this.displayProvider;
                this.Monday.DisplayProvider = this.displayProvider;
                this.Tuesday.DisplayProvider = this.displayProvider;
                this.Wednesday.DisplayProvider = this.displayProvider;
                this.Thursday.DisplayProvider = this.displayProvider;
                this.Friday.DisplayProvider = this.displayProvider;
                this.Saturday.DisplayProvider = this.displayProvider;
            }
        }

        /// <summary>
        /// Kept across serialization. Only a failing ValidateData writes it, and a later passing
        /// run does not clear it, so the text is reliable only directly after a false result.
        /// </summary>
        string errorMessage;
        [Browsable(false)]
        public override string ErrorMessage
        {
            get
            {
                return this.errorMessage;
            }
            set
            {
                this.errorMessage = value;
            }
        }
        /// <summary>
        /// Adds a __ClassName row for this object at propertyPath, then lets each day add its own
        /// rows one level deeper. With propertyPath "Branch.Temp", Sunday writes under
        /// "Branch.Temp.Sunday" and Saturday under "Branch.Temp.Saturday". Rows reach the table in
        /// that Sunday-first order.
        /// </summary>
        public override void GetPropertiesToSave(string propertyPath, DataTable propertiesToFill)
        {
            // GetType().FullName is evaluated at run time, so a subclass would store its own name
            // here.
            AddPropertyValue(propertiesToFill, propertyPath, "__ClassName", GetType().FullName);
            this.Sunday.GetPropertiesToSave(propertyPath + ".Sunday", propertiesToFill);
            this.Monday.GetPropertiesToSave(propertyPath + ".Monday", propertiesToFill);
            this.Tuesday.GetPropertiesToSave(propertyPath + ".Tuesday", propertiesToFill);
            this.Wednesday.GetPropertiesToSave(propertyPath + ".Wednesday", propertiesToFill);
            this.Thursday.GetPropertiesToSave(propertyPath + ".Thursday", propertiesToFill);
            this.Friday.GetPropertiesToSave(propertyPath + ".Friday", propertiesToFill);
            this.Saturday.GetPropertiesToSave(propertyPath + ".Saturday", propertiesToFill);
        }

        /// <summary>
        /// Checks days in week order and stops at the first one whose ValidateData returns false,
        /// leaving later days unchecked. For example, if Sunday, Monday and Tuesday pass and
        /// Wednesday fails, four days are validated, ErrorMessage describes Wednesday, and Thursday
        /// to Saturday are skipped even if they are also invalid.
        /// </summary>
        public override bool ValidateData()
        {
            bool isValid = true;
            if (!this.Sunday.ValidateData())
            {
                // Two arguments go into the ErrorDay format: the localized day name, taken with
                // the same key as this day's LocDisplayName, and the day's own ErrorMessage. The
                // day's message must be set by its failing ValidateData for the result to carry
                // detail.
                this.ErrorMessage = string.Format(  CultureInfo.CurrentCulture,
                                                        Solrovia.ResourceManagement.ResourceManager.GetString("BranchHourSchedule_FormatMessage_ErrorDay"),
                                                        Solrovia.ResourceManagement.ResourceManager.GetString("BranchHourSchedule_Display_TemporarySunday"),
                                                        this.Sunday.ErrorMessage);
                isValid = false;
            }
            else if (!this.Monday.ValidateData())
            {
                this.ErrorMessage = string.Format(  CultureInfo.CurrentCulture,
                                                        Solrovia.ResourceManagement.ResourceManager.GetString("BranchHourSchedule_FormatMessage_ErrorDay"),
                                                        Solrovia.ResourceManagement.ResourceManager.GetString("BranchHourSchedule_Display_TemporaryMonday"),
                                                        this.Monday.ErrorMessage);
                isValid = false;
            }
            else if (!this.Tuesday.ValidateData())
            {
                this.ErrorMessage = string.Format(  CultureInfo.CurrentCulture,
                                                        Solrovia.ResourceManagement.ResourceManager.GetString("BranchHourSchedule_FormatMessage_ErrorDay"),
                                                        Solrovia.ResourceManagement.ResourceManager.GetString("BranchHourSchedule_Display_TemporaryTuesday"),
                                                        this.Tuesday.ErrorMessage);
                isValid = false;
            }
            else if (!this.Wednesday.ValidateData())
            {
                this.ErrorMessage = string.Format(  CultureInfo.CurrentCulture,
                                                        Solrovia.ResourceManagement.ResourceManager.GetString("BranchHourSchedule_FormatMessage_ErrorDay"),
                                                        Solrovia.ResourceManagement.ResourceManager.GetString("BranchHourSchedule_Display_TemporaryWednesday"),
                                                        this.Wednesday.ErrorMessage);
                isValid = false;
            }
            else if (!this.Thursday.ValidateData())
            {
                this.ErrorMessage = string.Format(  CultureInfo.CurrentCulture,
                                                        Solrovia.ResourceManagement.ResourceManager.GetString("BranchHourSchedule_FormatMessage_ErrorDay"),
                                                        Solrovia.ResourceManagement.ResourceManager.GetString("BranchHourSchedule_Display_TemporaryThursday"),
                                                        this.Thursday.ErrorMessage);
                isValid = false;
            }
            else if (!this.Friday.ValidateData())
            {
                this.ErrorMessage = string.Format(  CultureInfo.CurrentCulture,
                                                        Solrovia.ResourceManagement.ResourceManager.GetString("BranchHourSchedule_FormatMessage_ErrorDay"),
                                                        Solrovia.ResourceManagement.ResourceManager.GetString("BranchHourSchedule_Display_TemporaryFriday"),
                                                        this.Friday.ErrorMessage);
                isValid = false;
            }
            else if (!this.Saturday.ValidateData())
            {
                this.ErrorMessage = string.Format(  CultureInfo.CurrentCulture,
                                                        Solrovia.ResourceManagement.ResourceManager.GetString("BranchHourSchedule_FormatMessage_ErrorDay"),
                                                        Solrovia.ResourceManagement.ResourceManager.GetString("BranchHourSchedule_Display_TemporarySaturday"),
                                                        this.Saturday.ErrorMessage);
                isValid = false;
            }

            // true means every branch was passed over, so all seven days validated.
            return isValid;
        }
    }
}
