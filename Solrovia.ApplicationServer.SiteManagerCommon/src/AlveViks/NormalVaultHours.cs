/*
 * Groups seven NormalHourVaultSchedule objects, Sunday to Saturday, into one BranchHourSchedule
 * and passes the base class's shared operations on to each day. Setting DisplayProvider copies one
 * provider into every day object. GetPropertiesToSave writes a class-name row and then has each
 * day write its rows under a dotted sub-path. ValidateData checks the days in week order, stops at
 * the first failure and wraps that day's message into ErrorMessage. The day objects are the shared
 * state: replacing one through its setter changes which instance later saves, validations and
 * provider assignments reach.
 */
using Solrovia.ApplicationServer.Common;
using System;
using System.ComponentModel;
using System.Data;
using System.Globalization;

namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
    [Serializable]
    public class NormalVaultHours : BranchHourSchedule
    {
        /// <summary>
        /// Each day starts with its own new instance, so the day properties are non-null on a fresh
        /// object. The setters accept any value, including null, and DisplayProvider,
        /// GetPropertiesToSave and ValidateData all dereference the days without a check.
        /// </summary>
        NormalHourVaultSchedule sunday = new NormalHourVaultSchedule();
        NormalHourVaultSchedule monday = new NormalHourVaultSchedule();
        NormalHourVaultSchedule tuesday = new NormalHourVaultSchedule();
        NormalHourVaultSchedule wednesday = new NormalHourVaultSchedule();
        NormalHourVaultSchedule thursday = new NormalHourVaultSchedule();
        NormalHourVaultSchedule friday = new NormalHourVaultSchedule();
        NormalHourVaultSchedule saturday = new NormalHourVaultSchedule();

        /// <summary>
        /// Sunday's RTU block starts at 323 with length 8, and each later day starts 8 further on
        /// (Monday 331, Tuesday 339, up to Saturday 371). The seven blocks therefore run back to
        /// back from 323 through 378, and changing one offset or length without the others breaks
        /// that run.
        /// </summary>
        [LocDisplayName("BranchHourSchedule_Display_NormalSunday")]
        [PropertyOrder(1)]
        [MainProperty(true)]
        [LocDescription("BranchHourSchedule_Description_NormalSunday")]
        [RtuConfigurationBlock("RA5", 323, 8)]
        public NormalHourVaultSchedule Sunday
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

        [LocDisplayName("BranchHourSchedule_Display_NormalMonday")]
        [PropertyOrder(2)]
        [MainProperty(true)]
        [LocDescription("BranchHourSchedule_Description_NormalMonday")]
        [RtuConfigurationBlock("RA5", 331, 8)]
        public NormalHourVaultSchedule Monday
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

        [LocDisplayName("BranchHourSchedule_Display_NormalTuesday")]
        [PropertyOrder(3)]
        [MainProperty(true)]
        [LocDescription("BranchHourSchedule_Description_NormalTuesday")]
        [RtuConfigurationBlock("RA5", 339, 8)]
        public NormalHourVaultSchedule Tuesday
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

        [LocDisplayName("BranchHourSchedule_Display_NormalWednesday")]
        [PropertyOrder(4)]
        [MainProperty(true)]
        [LocDescription("BranchHourSchedule_Description_NormalWednesday")]
        [RtuConfigurationBlock("RA5", 347, 8)]
        public NormalHourVaultSchedule Wednesday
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

        [LocDisplayName("BranchHourSchedule_Display_NormalThursday")]
        [PropertyOrder(5)]
        [MainProperty(true)]
        [LocDescription("BranchHourSchedule_Description_NormalThursday")]
        [RtuConfigurationBlock("RA5", 355, 8)]
        public NormalHourVaultSchedule Thursday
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

        [LocDisplayName("BranchHourSchedule_Display_NormalFriday")]
        [PropertyOrder(6)]
        [MainProperty(true)]
        [LocDescription("BranchHourSchedule_Description_NormalFriday")]
        [RtuConfigurationBlock("RA5", 363, 8)]
        public NormalHourVaultSchedule Friday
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

        /// <summary>
        /// Saturday closes the sequence: its block covers 371 to 378, and its PropertyOrder of 7
        /// ends the Sunday-first order 1 to 7 used by the day properties.
        /// </summary>
        [LocDisplayName("BranchHourSchedule_Display_NormalSaturday")]
        [PropertyOrder(7)]
        [MainProperty(true)]
        [LocDescription("BranchHourSchedule_Description_NormalSaturday")]
        [RtuConfigurationBlock("RA5", 371, 8)]
        public NormalHourVaultSchedule Saturday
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
        /// NonSerialized, so a deserialized instance has this field null, and the provider must be
        /// assigned again through DisplayProvider before the day objects have one from here.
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
                // The value is stored first and then copied into each day in Sunday-to-Saturday
                // order. The days receive it only at this moment, so a day object assigned later
                // through its setter keeps whatever provider it already had until DisplayProvider
                // is set again.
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
        /// Serialized with the object, unlike displayProvider. ValidateData writes it only when a
        /// day fails, and a passing run leaves an earlier message in place, so read it right after
        /// ValidateData returns false.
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
        /// Flattens the week into rows of propertiesToFill: first one __ClassName row at
        /// propertyPath, then each day's rows under propertyPath plus the day name. For
        /// propertyPath "Hours" the days write under "Hours.Sunday", "Hours.Monday" and so on up to
        /// "Hours.Saturday", in that order.
        /// </summary>
        public override void GetPropertiesToSave(string propertyPath, DataTable propertiesToFill)
        {
            // GetType() yields the runtime type, so an instance of a derived class records that
            // class's full name rather than NormalVaultHours.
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
        /// Returns true only if all seven days pass. Because this is an else-if chain, each day's
        /// ValidateData runs in week order only until one fails. For example, if Sunday passes and
        /// Monday fails, only those two are checked, ErrorMessage gets Monday's text and Tuesday
        /// through Saturday are never validated.
        /// </summary>
        public override bool ValidateData()
        {
            bool isValid = true;
            if (!this.Sunday.ValidateData())
            {
                // Fills the shared ErrorDay format with two arguments: the localized day name and
                // the day's own ErrorMessage. The name uses the same resource key as the Sunday
                // property's LocDisplayName, so renaming the key means changing both places.
                this.ErrorMessage = string.Format(   CultureInfo.CurrentCulture,
                                                        Solrovia.ResourceManagement.ResourceManager.GetString("BranchHourSchedule_FormatMessage_ErrorDay"),
                                                        Solrovia.ResourceManagement.ResourceManager.GetString("BranchHourSchedule_Display_NormalSunday"),
                                                        this.Sunday.ErrorMessage);
                isValid = false;
            }
            else if (!this.Monday.ValidateData())
            {
                this.ErrorMessage = string.Format(  CultureInfo.CurrentCulture,
                                                        Solrovia.ResourceManagement.ResourceManager.GetString("BranchHourSchedule_FormatMessage_ErrorDay"),
                                                        Solrovia.ResourceManagement.ResourceManager.GetString("BranchHourSchedule_Display_NormalMonday"),
                                                        this.Monday.ErrorMessage);
                isValid = false;
            }
            else if (!this.Tuesday.ValidateData())
            {
                this.ErrorMessage = string.Format(  CultureInfo.CurrentCulture,
                                                        Solrovia.ResourceManagement.ResourceManager.GetString("BranchHourSchedule_FormatMessage_ErrorDay"),
                                                        Solrovia.ResourceManagement.ResourceManager.GetString("BranchHourSchedule_Display_NormalTuesday"),
                                                        this.Tuesday.ErrorMessage);
                isValid = false;
            }
            else if (!this.Wednesday.ValidateData())
            {
                this.ErrorMessage = string.Format(  CultureInfo.CurrentCulture,
                                                        Solrovia.ResourceManagement.ResourceManager.GetString("BranchHourSchedule_FormatMessage_ErrorDay"),
                                                        Solrovia.ResourceManagement.ResourceManager.GetString("BranchHourSchedule_Display_NormalWednesday"),
                                                        this.Wednesday.ErrorMessage);
                isValid = false;
            }
            else if (!this.Thursday.ValidateData())
            {
                this.ErrorMessage = string.Format(  CultureInfo.CurrentCulture,
                                                        Solrovia.ResourceManagement.ResourceManager.GetString("BranchHourSchedule_FormatMessage_ErrorDay"),
                                                        Solrovia.ResourceManagement.ResourceManager.GetString("BranchHourSchedule_Display_NormalThursday"),
                                                        this.Thursday.ErrorMessage);
                isValid = false;
            }
            else if (!this.Friday.ValidateData())
            {
                this.ErrorMessage = string.Format(  CultureInfo.CurrentCulture,
                                                        Solrovia.ResourceManagement.ResourceManager.GetString("BranchHourSchedule_FormatMessage_ErrorDay"),
                                                        Solrovia.ResourceManagement.ResourceManager.GetString("BranchHourSchedule_Display_NormalFriday"),
                                                        this.Friday.ErrorMessage);
                isValid = false;
            }
            else if (!this.Saturday.ValidateData())
            {
                this.ErrorMessage = string.Format(  CultureInfo.CurrentCulture,
                                                        Solrovia.ResourceManagement.ResourceManager.GetString("BranchHourSchedule_FormatMessage_ErrorDay"),
                                                        Solrovia.ResourceManagement.ResourceManager.GetString("BranchHourSchedule_Display_NormalSaturday"),
                                                        this.Saturday.ErrorMessage);
                isValid = false;
            }

            // isValid stays true only when none of the seven branches ran.
            return isValid;
        }
    }
}
