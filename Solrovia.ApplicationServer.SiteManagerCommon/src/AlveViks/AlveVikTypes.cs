/*
 * Defines serializable collection types for area and controller status items, plus a fixed access
 * schedule that a property grid edits and the configuration store saves. Each schedule property
 * setter stores the new value and, only when it differs from the old one, asks the attached
 * display provider to warn that a common setting changed. Saving writes each property as a row
 * through AlveVik.AddPropertyValue; ServiceAccessHours calls the base first and then adds its own
 * field. FixedAccessScheduleConverter shows a schedule as an expandable, read-only row and reports
 * converter errors through the edited object's display provider instead of throwing them.
 */
using System;
using System.Data;
using System.Globalization;
using System.Xml.Serialization;
using System.ComponentModel;
using System.Security.Cryptography;
using System.Collections.ObjectModel;
using System.Reflection;
using Solrovia.Serialization;
using Solrovia.Emcs.Configuration;
using Solrovia.Cryptography;
using Solrovia.Diagnostics;
using Solrovia.Core.Attributes;

namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
    #region Collections

    /// <summary>
    /// These empty Collection&lt;T&gt; subclasses give each item type a concrete [Serializable]
    /// collection type and add no behaviour beyond Collection&lt;T&gt;.
    /// </summary>
    [Serializable]
    public class AreaEventCollection: Collection<AreaEvent>
    {
    }

    [Serializable]
    public class AreaModeCollection : Collection<AreaMode>
    {
    }

    [Serializable]
    public class ControllerGraphicStatusCollection : Collection<ControllerGraphicStatus>
    {
    }

    [Serializable]
    public class ControllerNetworkStatusCollection : Collection<ControllerNetworkStatus>
    {
    }

    [Serializable]
    public class ControllerPanelStatusCollection : Collection<ControllerPanelStatus>
    {
    }

    #region fixedAccessSchedules
    /// <summary>
    /// A start time, end time, duration and allowed-days string, edited as one expandable group in
    /// the property grid. Each property carries two RtuConfigurationBlock attributes whose offsets
    /// are eight apart (3/11, 5/13, 7/15, 9/17). The TimeSpan properties use a length argument of 2
    /// and the day field uses 1.
    /// </summary>
    [Serializable]
    [TypeConverter(typeof(FixedAccessScheduleConverter))]
    public class FixedAccessSchedule
    {
        /// <summary>
        /// Starts empty, so a schedule that was never validated reports no error.
        /// </summary>
        private string errorMessage = String.Empty;
        /// <summary>
        /// Parsed through DefaultValue(typeof(TimeSpan), ...) into TimeSpan.Zero, so a zero time
        /// counts as the default value for the three time properties.
        /// </summary>
        private const string defaultZeroMinutes = "00:00:00";

        TimeSpan startTime;
        TimeSpan endTime;
        TimeSpan duration;
        string daysAllowed;

        /// <summary>
        /// [NonSerialized] means the provider is null after binary deserialization until the owner
        /// assigns it again; DisplayCommonProperty checks for that null.
        /// </summary>
        [NonSerialized]
        Attributes.IDisplayError displayProvider = null;

        [NonSerialized]
        ApplicationServer.Common.IDisplayCheckedListBox selectionListForDropdown = null;

        [ApplicationServer.Common.LocDisplayName("FixedAccessSchedule_Display_StartTime")]
        [ApplicationServer.Common.LocCategory("FixedAccessSchedule_Category_Miscellaneous",
            ApplicationServer.Common.PropertyViewAttributes.TimeFormattedField, "00:00", ':')]
        [ApplicationServer.Common.PropertyOrder(1)]//The fixed access schedules are not a primitive type and do not show the expand/collapse ability, putting them at the top
        [TypeConverter(typeof(ApplicationServer.Common.HourMinConverter))]
        [DefaultValue(typeof(TimeSpan), defaultZeroMinutes)]
        [CommonProperty]
        [ApplicationServer.Common.LocDescription("FixedAccessSchedule_Description_StartTime")]
        [RtuConfigurationBlock("RA7", 3, 2, CheckOnceOnly = false)]
        [RtuConfigurationBlock("RA7", 11, 2, CheckOnceOnly = false)]
        public TimeSpan StartTime
        {
            get { return this.startTime; }
            set
            {
                // The comparison is made before the assignment because afterwards the two values
                // would always be equal. Setting the same value again, for example while loading,
                // therefore raises no warning.
                bool hasChanged = this.startTime != value;
                this.startTime = value;
                if (hasChanged) DisplayCommonProperty();
            }
        }

        [ApplicationServer.Common.LocDisplayName("FixedAccessSchedule_Display_EndTime")]
        [ApplicationServer.Common.LocCategory("FixedAccessSchedule_Category_Miscellaneous",
            ApplicationServer.Common.PropertyViewAttributes.TimeFormattedField, "00:00", ':')]
        [ApplicationServer.Common.PropertyOrder(2)]
        [TypeConverter(typeof(ApplicationServer.Common.HourMinConverter))]
        [DefaultValue(typeof(TimeSpan), defaultZeroMinutes)]
        [CommonProperty]
        [ApplicationServer.Common.LocDescription("FixedAccessSchedule_Description_EndTime")]
        [RtuConfigurationBlock("RA7", 5, 2, CheckOnceOnly = false)]
        [RtuConfigurationBlock("RA7", 13, 2, CheckOnceOnly = false)]
        public TimeSpan EndTime
        {
            get { return this.endTime; }
            set
            {
                bool hasChanged = this.endTime != value;
                this.endTime = value;
                if (hasChanged) DisplayCommonProperty();
            }
        }

        [ApplicationServer.Common.LocDisplayName("FixedAccessSchedule_Display_Duration")]
        [ApplicationServer.Common.LocCategory("FixedAccessSchedule_Category_Miscellaneous",
            ApplicationServer.Common.PropertyViewAttributes.TimeFormattedField, "00:00", ':')]
        [ApplicationServer.Common.PropertyOrder(3)]
        [TypeConverter(typeof(ApplicationServer.Common.HourMinConverter))]
        [DefaultValue(typeof(TimeSpan), defaultZeroMinutes)]
        [CommonProperty]
        [ApplicationServer.Common.LocDescription("FixedAccessSchedule_Description_Duration")]
        [RtuConfigurationBlock("RA7", 7, 2, CheckOnceOnly = false)]
        [RtuConfigurationBlock("RA7", 15, 2, CheckOnceOnly = false)]
        public TimeSpan Duration
        {
            get { return this.duration; }
            set
            {
                bool hasChanged = this.duration != value;
                this.duration = value;
                if (hasChanged) DisplayCommonProperty();
            }
        }

        [ApplicationServer.Common.LocDisplayName("FixedAccessSchedule_Display_DaysAllowed")]
        [ApplicationServer.Common.LocCategory("FixedAccessSchedule_Category_Miscellaneous")]
        [ApplicationServer.Common.PropertyOrder(4)]
        [Editor(typeof(DaysAllowedEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [TypeConverter(typeof(DaysAllowedConverter))]
        [CommonProperty]
        [ApplicationServer.Common.LocDescription("FixedAccessSchedule_Description_DaysAllowed")]
        [RtuConfigurationBlock("RA7", 9, 1, CheckOnceOnly = false, ValidValues = "Sunday,Tuesday,Friday")]
        [RtuConfigurationBlock("RA7", 17, 1, CheckOnceOnly = false, ValidValues = "Sunday,Tuesday,Friday")]
        public string DaysAllowed
        {
            get { return this.daysAllowed; }
            set
            {
                // String inequality is by value, so assigning an equal string held in a different
                // instance does not count as a change; null to empty does count.
                bool hasChanged = this.daysAllowed != value;
                this.daysAllowed = value;
                if (hasChanged) DisplayCommonProperty();
            }
        }

        [Browsable(false)]
        public Attributes.IDisplayError DisplayProvider
        {
            get { return this.displayProvider; }
            set { this.displayProvider = value; }
        }

        [Browsable(false)]
        public string ErrorMessage
        {
            get { return errorMessage; }
            set { errorMessage = value; }
        }

        [Browsable(false)]
        public ApplicationServer.Common.IDisplayCheckedListBox SelectionListForDropdown
        {
            get { return this.selectionListForDropdown; }
            set { this.selectionListForDropdown = value; }
        }

        /// <summary>
        /// Adds one row per field under propertyPath. TimeSpans are stored as their Ticks count, so
        /// 08:30 is saved as 306,000,000,000.
        /// </summary>
        public virtual void GetPropertiesToSave(string propertyPath, System.Data.DataTable propertiesToFill)
        {
            // GetType() returns the runtime type, so a ServiceAccessHours instance records its own
            // full name rather than the base class name.
            AlveVik.AddPropertyValue(propertiesToFill, propertyPath, "__ClassName", this.GetType().FullName);
            AlveVik.AddPropertyValue(propertiesToFill, propertyPath, "StartTime", StartTime.Ticks);
            AlveVik.AddPropertyValue(propertiesToFill, propertyPath, "EndTime", EndTime.Ticks);
            AlveVik.AddPropertyValue(propertiesToFill, propertyPath, "Duration", Duration.Ticks);
            AlveVik.AddPropertyValue(propertiesToFill, propertyPath, "DaysAllowed", DaysAllowed);
        }

        /// <summary>
        /// Clears any earlier message and always reports the data as valid. Overrides can add
        /// checks and set ErrorMessage.
        /// </summary>
        public virtual bool ValidateData()
        {
            bool valid = true;
            this.ErrorMessage = string.Empty;
            return valid;
        }

        /// <summary>
        /// Passes resource keys rather than text, and does nothing when no provider is attached.
        /// Every property setter reaches this only on a real change.
        /// </summary>
        protected void DisplayCommonProperty()
        {
            if (DisplayProvider != null)
                DisplayProvider.DisplayInfo("Area_Warning_CommonSettings", "Area_Warning_Caption");
        }
    }

    /// <summary>
    /// A fixed access schedule with one extra field that selects which points are isolated. It is
    /// saved after the base fields.
    /// </summary>
    [Serializable]
    public class ServiceAccessHours : FixedAccessSchedule
    {
        string pointsIsolated;

        /// <summary>
        /// This uses a single RtuConfigurationBlock at offset 18, unlike the paired blocks of the
        /// base properties, and its ValidValues list is different from the one on DaysAllowed.
        /// </summary>
        [ApplicationServer.Common.LocDisplayName("FixedAccessSchedule_Display_PointsIsolated")]
        [ApplicationServer.Common.LocCategory("FixedAccessSchedule_Category_Miscellaneous")]
        [ApplicationServer.Common.PropertyOrder(4)]
        [Editor(typeof(PointsIsolatedEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [TypeConverter(typeof(PointsIsolatedConverter))]
        [CommonProperty]
        [ApplicationServer.Common.LocDescription("FixedAccessSchedule_Description_PointsIsolated")]
        [RtuConfigurationBlock("RA7", 18, 1, ValidValues = "Cleaner,All")]
        public string PointsIsolated
        {
            get { return this.pointsIsolated; }
            set
            {
                bool hasChanged = this.pointsIsolated != value;
                this.pointsIsolated = value;
                if (hasChanged) DisplayCommonProperty();
            }
        }

        public override void GetPropertiesToSave(string propertyPath, System.Data.DataTable propertiesToFill)
        {
            // The base call comes first, so the class name and the four shared fields come before
            // PointsIsolated in the table.
            base.GetPropertiesToSave(propertyPath, propertiesToFill);
            AlveVik.AddPropertyValue(propertiesToFill, propertyPath, "PointsIsolated", PointsIsolated);
        }
    }

    /// <summary>
    /// Type converter that lets the property grid expand a schedule into its child properties while
    /// showing an empty summary text. Every override catches exceptions and reports them through
    /// the display provider of context.Instance, then returns its default result.
    /// </summary>
    public class FixedAccessScheduleConverter : ExpandableObjectConverter
    {
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            bool converted = false;
            try
            {
                // Conversion to the schedule type itself is declared supported; any other target
                // falls back to ExpandableObjectConverter.
                if (destinationType == typeof(FixedAccessSchedule))
                {
                    converted = true;
                }
                else
                {
                    converted = base.CanConvertTo(context, destinationType);
                }
            }
            catch (Exception ex)
            {
                ((Attributes.IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
            }
            return converted;
        }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            string scheduleName = String.Empty;
            try
            {
                FixedAccessSchedule schedule = value as FixedAccessSchedule;
                if ((destinationType == typeof(string)) && (schedule != null))
                {
                    // The collapsed row of a schedule shows no text; its values are seen only by
                    // expanding it.
                    scheduleName = "";
                }
                else
                {
                    scheduleName = (string)base.ConvertTo(context, culture, value, destinationType);
                }
            }
            catch (Exception ex)
            {
                ((Attributes.IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
            }
            return scheduleName;
        }

        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            bool converted = false;
            try
            {
                // Returning false for strings stops the grid from accepting typed text for the
                // whole schedule row, so edits go through the child properties.
                if (sourceType == typeof(string))
                {
                    converted = false;
                }
                else
                {
                    converted = base.CanConvertFrom(context, sourceType);
                }
            }
            catch (Exception ex)
            {
                ((Attributes.IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
            }
            return converted;
        }

        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            object converted = null;
            try
            {
                string convertedValue = value as string;
                // For a string input nothing is parsed and null is returned. Other input types go
                // to the base converter.
                if (convertedValue == null)
                {
                    converted = base.ConvertFrom(context, culture, value);
                }
            }
            catch (Exception ex)
            {
                ((Attributes.IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
            }
            return converted;
        }

        /// <summary>
        /// Returning true makes the grid call GetProperties and draw the expand button.
        /// </summary>
        public override bool GetPropertiesSupported(ITypeDescriptorContext context)
        {
            return true;
        }

        public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context,
            object value, Attribute[] attributes)
        {
            PropertyDescriptorCollection props = null;
            try
            {
                // PropertySorter supplies the child descriptors. If it throws, the error is
                // displayed and null is returned, which leaves the row with no child properties.
                props = new ApplicationServer.Common.PropertySorter().GetProperties(context, value,
                    attributes);
            }
            catch (Exception ex)
            {
                ((Attributes.IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
            }
            return props;
        }
    }
    #endregion
    #endregion

}
