/*
 * Bundles seven TemporaryHourNoDayModeSchedule objects, one per weekday from Sunday to Saturday,
 * and implements the BranchHourSchedule operations by delegating to them. Assigning
 * DisplayProvider hands the same provider to each day. GetPropertiesToSave writes a class-name row
 * and then each day's rows under a day-named sub-path. ValidateData stops at the first invalid day
 * and builds ErrorMessage from that day's name and message. The day properties carry only display
 * and ordering attributes, and the day fields are what every operation here reads.
 */
using Solrovia.ApplicationServer.Common;
using System;
using System.ComponentModel;
using System.Data;
using System.Globalization;

namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
    [Serializable]
    public class TemporaryNoDayModeHours : BranchHourSchedule
    {
        /// <summary>
        /// Each field is created with the object, so day properties are non-null until a setter
        /// stores something else. Storing null makes DisplayProvider, GetPropertiesToSave and
        /// ValidateData throw when they reach that day, since none of them guards against it.
        /// </summary>
        TemporaryHourNoDayModeSchedule sunday = new TemporaryHourNoDayModeSchedule();
        TemporaryHourNoDayModeSchedule monday = new TemporaryHourNoDayModeSchedule();
        TemporaryHourNoDayModeSchedule tuesday = new TemporaryHourNoDayModeSchedule();
        TemporaryHourNoDayModeSchedule wednesday = new TemporaryHourNoDayModeSchedule();
        TemporaryHourNoDayModeSchedule thursday = new TemporaryHourNoDayModeSchedule();
        TemporaryHourNoDayModeSchedule friday = new TemporaryHourNoDayModeSchedule();
        TemporaryHourNoDayModeSchedule saturday = new TemporaryHourNoDayModeSchedule();

        /// <summary>
        /// PropertyOrder numbers the days 1 (Sunday) through 7 (Saturday). The LocDisplayName key
        /// here is looked up again in ValidateData to name the day in error text.
        /// </summary>
        [LocDisplayName("BranchHourSchedule_Display_TemporarySunday")]
        [PropertyOrder(1)]
        [MainProperty(true)]
        [LocDescription("BranchHourSchedule_Description_TemporarySunday")]
        public TemporaryHourNoDayModeSchedule Sunday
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
        public TemporaryHourNoDayModeSchedule Monday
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
        public TemporaryHourNoDayModeSchedule Tuesday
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
        public TemporaryHourNoDayModeSchedule Wednesday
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
        public TemporaryHourNoDayModeSchedule Thursday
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
        public TemporaryHourNoDayModeSchedule Friday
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
        public TemporaryHourNoDayModeSchedule Saturday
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
        /// NonSerialized, so it is null in a deserialized copy. The days get a provider from this
        /// class only when DisplayProvider is set again.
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
                // Stores the value, then copies it into each day from Sunday to Saturday. The copy
                // happens only here, so a day object swapped in later keeps its own provider until
                // this setter runs again.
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
        /// Serialized with the object. ValidateData overwrites it on failure but leaves it
        /// untouched on success, so a stale message can remain after the data becomes valid.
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
        /// Writes a __ClassName row holding the runtime type's full name at propertyPath, then each
        /// day's rows at propertyPath plus ".Sunday", ".Monday" and so on. For propertyPath
        /// "Site.TempHours", Friday's rows go under "Site.TempHours.Friday". Days are added to
        /// propertiesToFill in Sunday-to-Saturday order.
        /// </summary>
        public override void GetPropertiesToSave(string propertyPath, DataTable propertiesToFill)
        {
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
        /// Runs each day's ValidateData from Sunday onward and halts at the first false, so at most
        /// one day's error is reported and days after it are not checked. For example, if only
        /// Saturday fails, all seven are validated and ErrorMessage names Saturday. If Sunday
        /// fails, the other six are never called.
        /// </summary>
        public override bool ValidateData()
        {
            bool isValid = true;
            if (!this.Sunday.ValidateData())
            {
                // Formats the ErrorDay text with the localized day name, using the same key as the
                // property's LocDisplayName, and the failing day's ErrorMessage as its two
                // arguments.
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

            // Still true only when no day failed, meaning all seven branches were skipped.
            return isValid;
        }
    }
}
