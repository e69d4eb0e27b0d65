using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Globalization;
using System.Windows.Forms;
using Solrovia.ApplicationServer.Common;
using Solrovia.Attributes;
using Solrovia.ResourceManagement;
using Solrovia.Core;
using System.ComponentModel.Design;

namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
    /// <summary>
    /// Holds one temporary vault schedule per weekday. Every method below reaches all seven days
    /// without a null check, so each day must stay non-null.
    /// </summary>
    [Serializable]
    public class TemporaryVaultHours : BranchHourSchedule
    {
        #region Overriden Properties

        /// <summary>
        /// Gets/Sets the Sunday hours
        /// </summary>
        [LocDisplayName("BranchHourSchedule_Display_TemporarySunday")]
        [LocDescription("BranchHourSchedule_Description_TemporarySunday")]
        [PropertyOrder(1)]
        [MainProperty(true)]
        public TemporaryHourVaultSchedule Sunday
        {
            get
            {
                return m_sunday;
            }
            set
            {
                // No null check and no provider hand-off happen here. A null day breaks
                // DisplayProvider, GetPropertiesToSave and ValidateData, all of which dereference
                // every day.
                m_sunday = value;
            }
        }

        /// <summary>
        /// Gets/Sets the Monday hours
        /// </summary>
        [LocDisplayName("BranchHourSchedule_Display_TemporaryMonday")]
        [LocDescription("BranchHourSchedule_Description_TemporaryMonday")]
        [PropertyOrder(2)]
        [MainProperty(true)]
        public TemporaryHourVaultSchedule Monday
        {
            get
            {
                return m_monday;
            }
            set
            {
                m_monday = value;
            }
        }

        /// <summary>
        /// Gets/Sets the Tuesday hours
        /// </summary>
        [LocDisplayName("BranchHourSchedule_Display_TemporaryTuesday")]
        [LocDescription("BranchHourSchedule_Description_TemporaryTuesday")]
        [PropertyOrder(3)]
        [MainProperty(true)]
        public TemporaryHourVaultSchedule Tuesday
        {
            get
            {
                return m_tuesday;
            }
            set
            {
                m_tuesday = value;
            }
        }

        /// <summary>
        /// Gets/Sets the Wednesday hours
        /// </summary>
        [LocDisplayName("BranchHourSchedule_Display_TemporaryWednesday")]
        [LocDescription("BranchHourSchedule_Description_TemporaryWednesday")]
        [PropertyOrder(4)]
        [MainProperty(true)]
        public TemporaryHourVaultSchedule Wednesday
        {
            get
            {
                return m_wednesday;
            }
            set
            {
                m_wednesday = value;
            }
        }

        /// <summary>
        /// Gets/Sets the Thursday hours
        /// </summary>
        [LocDisplayName("BranchHourSchedule_Display_TemporaryThursday")]
        [LocDescription("BranchHourSchedule_Description_TemporaryThursday")]
        [PropertyOrder(5)]
        [MainProperty(true)]
        public TemporaryHourVaultSchedule Thursday
        {
            get
            {
                return m_thursday;
            }
            set
            {
                m_thursday = value;
            }
        }

        /// <summary>
        /// Gets/Sets the Friday hours
        /// </summary>
        [LocDisplayName("BranchHourSchedule_Display_TemporaryFriday")]
        [LocDescription("BranchHourSchedule_Description_TemporaryFriday")]
        [PropertyOrder(6)]
        [MainProperty(true)]
        public TemporaryHourVaultSchedule Friday
        {
            get
            {
                return m_friday;
            }
            set
            {
                m_friday = value;
            }
        }

        /// <summary>
        /// Gets/Sets the Saturday hours
        /// </summary>
        [LocDisplayName("BranchHourSchedule_Display_TemporarySaturday")]
        [LocDescription("BranchHourSchedule_Description_TemporarySaturday")]
        [PropertyOrder(7)]
        [MainProperty(true)]
        public TemporaryHourVaultSchedule Saturday
        {
            get
            {
                return m_saturday;
            }
            set
            {
                m_saturday = value;
            }
        }

        /// <summary>
        /// Interface used for displaying errors
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public override IDisplayError DisplayProvider
        {
            get
            {
                return m_displayProvider;
            }
            set
            {
                // The provider is pushed down to every day so that each day reports its own errors
                // through the same interface. A day assigned later through its setter does not
                // receive it, so set DisplayProvider again after replacing a day.
                m_displayProvider = value;
                // Any null day throws here, before the remaining days get the provider.
                Sunday.DisplayProvider = m_displayProvider;
                Monday.DisplayProvider = m_displayProvider;
                Tuesday.DisplayProvider = m_displayProvider;
                Wednesday.DisplayProvider = m_displayProvider;
                Thursday.DisplayProvider = m_displayProvider;
                Friday.DisplayProvider = m_displayProvider;
                Saturday.DisplayProvider = m_displayProvider;
            }
        }

        /// <summary>
        /// Contains any error message
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public override string ErrorMessage
        {
            get
            {
                return m_errorMessage;
            }
            set
            {
                m_errorMessage = value;
            }
        }
        #endregion Overriden Properties

        #region Overriden Methods

        /// <summary>
        /// Returns the properties that must be persisted
        /// </summary>
        /// <param name="propertyPath">Current path to the property</param>
        /// <param name="propertiesToFill">DataTable to fill with property names and values</param>
        public override void GetPropertiesToSave(string propertyPath, DataTable propertiesToFill)
        {
            // The "__ClassName" row records this concrete type's full name at the current path,
            // ahead of the day rows.
            AddPropertyValue(propertiesToFill, propertyPath, "__ClassName", GetType().FullName);
            
            // Each day writes under a child path built from the current one. For example, a
            // propertyPath of "Branch.Temp" gives "Branch.Temp.Sunday" through
            // "Branch.Temp.Saturday".
            Sunday.GetPropertiesToSave(propertyPath + ".Sunday", propertiesToFill);
            Monday.GetPropertiesToSave(propertyPath + ".Monday", propertiesToFill);
            Tuesday.GetPropertiesToSave(propertyPath + ".Tuesday", propertiesToFill);
            Wednesday.GetPropertiesToSave(propertyPath + ".Wednesday", propertiesToFill);
            Thursday.GetPropertiesToSave(propertyPath + ".Thursday", propertiesToFill);
            Friday.GetPropertiesToSave(propertyPath + ".Friday", propertiesToFill);
            Saturday.GetPropertiesToSave(propertyPath + ".Saturday", propertiesToFill);
        }

        /// <summary>
        /// Validates the state of the data.
        /// </summary>
        public override bool ValidateData()
        {
            // Days are checked in order from Sunday to Saturday, and checking stops at the first
            // failure. Later days are not validated in that call, and only the first failing day
            // ends up in ErrorMessage.
            bool success = true;

            // When every day passes, ErrorMessage is not assigned and keeps whatever text it held
            // before.
            if (!Sunday.ValidateData())
            {
                // The format string takes the localized day name as argument 0 and that day's own
                // error text as argument 1.
                ErrorMessage = string.Format(CultureInfo.CurrentCulture, ResourceManager.GetString("BranchHourSchedule_FormatMessage_ErrorDay"), ResourceManager.GetString("BranchHourSchedule_Display_TemporarySunday"), Sunday.ErrorMessage);
                success = false;
            }
            else if (!Monday.ValidateData())
            {
                ErrorMessage = string.Format(CultureInfo.CurrentCulture, ResourceManager.GetString("BranchHourSchedule_FormatMessage_ErrorDay"), ResourceManager.GetString("BranchHourSchedule_Display_TemporaryMonday"), Monday.ErrorMessage);
                success = false;
            }
            else if (!Tuesday.ValidateData())
            {
                ErrorMessage = string.Format(CultureInfo.CurrentCulture, ResourceManager.GetString("BranchHourSchedule_FormatMessage_ErrorDay"), ResourceManager.GetString("BranchHourSchedule_Display_TemporaryTuesday"), Tuesday.ErrorMessage);
                success = false;
            }
            else if (!Wednesday.ValidateData())
            {
                ErrorMessage = string.Format(CultureInfo.CurrentCulture, ResourceManager.GetString("BranchHourSchedule_FormatMessage_ErrorDay"), ResourceManager.GetString("BranchHourSchedule_Display_TemporaryWednesday"), Wednesday.ErrorMessage);
                success = false;
            }
            else if (!Thursday.ValidateData())
            {
                ErrorMessage = string.Format(CultureInfo.CurrentCulture, ResourceManager.GetString("BranchHourSchedule_FormatMessage_ErrorDay"), ResourceManager.GetString("BranchHourSchedule_Display_TemporaryThursday"), Thursday.ErrorMessage);
                success = false;
            }
            else if (!Friday.ValidateData())
            {
                ErrorMessage = string.Format(CultureInfo.CurrentCulture, ResourceManager.GetString("BranchHourSchedule_FormatMessage_ErrorDay"), ResourceManager.GetString("BranchHourSchedule_Display_TemporaryFriday"), Friday.ErrorMessage);
                success = false;
            }
            else if (!Saturday.ValidateData())
            {
                ErrorMessage = string.Format(CultureInfo.CurrentCulture, ResourceManager.GetString("BranchHourSchedule_FormatMessage_ErrorDay"), ResourceManager.GetString("BranchHourSchedule_Display_TemporarySaturday"), Saturday.ErrorMessage);
                success = false;
            }

            // True only when all seven days passed.
            return success;
        }
        #endregion

        #region Fields

        /// <summary>
        /// Provider that displays errors
        /// </summary>
        [NonSerialized]
        private IDisplayError m_displayProvider;

        /// <summary>
        /// Contains any error from the last action preformed on the object
        /// </summary>
        private string m_errorMessage;

        /// <summary>
        /// Every day starts as its own empty schedule, so a new object is usable straight away. The
        /// days are serialized with the object, but m_displayProvider is marked NonSerialized and
        /// is null after deserialization until it is set again.
        /// </summary>
        private TemporaryHourVaultSchedule m_sunday = new TemporaryHourVaultSchedule();
        private TemporaryHourVaultSchedule m_monday = new TemporaryHourVaultSchedule();
        private TemporaryHourVaultSchedule m_tuesday = new TemporaryHourVaultSchedule();
        private TemporaryHourVaultSchedule m_wednesday = new TemporaryHourVaultSchedule();
        private TemporaryHourVaultSchedule m_thursday = new TemporaryHourVaultSchedule();
        private TemporaryHourVaultSchedule m_friday = new TemporaryHourVaultSchedule();
        private TemporaryHourVaultSchedule m_saturday = new TemporaryHourVaultSchedule();

        #endregion
    }

    #region ExpandableObjectConverters

    /// <summary>
    /// Converter used for showing BranchHourSchedule objects as expandable
    /// items in the property grid.
    /// </summary>
    public class BranchHourScheduleConverter : ExpandableObjectConverter
    {
        #region TypeConverter Overrides

        /// <summary>
        /// Determines if this converter can convert an object in the given 
        /// source type to the native type of the converter.
        /// </summary>
        /// <param name="context">Context</param>
        /// <param name="destinationType">destination type</param>
        /// <returns>bool</returns>
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            bool success = false;

            try
            {
                // A request to convert to BranchHourSchedule itself is always reported as
                // supported; other types defer to ExpandableObjectConverter.
                if (destinationType == typeof(BranchHourSchedule))
                {
                    success = true;
                }
                else
                {
                    success = base.CanConvertTo(context, destinationType);
                }
            }
            catch (Exception ex)
            {
                ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
            }

            // If an exception was shown through the display provider, the method returns false.
            return success;
        }

        /// <summary>
        /// Converts the given value object to the specified destination type.
        /// </summary>
        /// <param name="context">Context</param>
        /// <param name="culture">culture to use</param>
        /// <param name="value">Object to convert</param>
        /// <param name="destinationType">type to convert to</param>
        /// <returns>object</returns>
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            string converted = string.Empty;

            try
            {
                BranchHourSchedule bs = value as BranchHourSchedule;
                // A schedule shows blank text on its own grid row, so its values appear only in
                // the expanded child rows.
                if (destinationType == typeof(string) && bs != null)
                {
                    converted = "";
                }
                else
                {
                    converted = (string)base.ConvertTo(context, culture, value, destinationType);
                }
            }
            catch (Exception ex)
            {
                ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
            }

            // Returns an empty string if the conversion threw.
            return converted;
        }

        /// <summary>
        /// Determines whether this converter can convert an object of the given
        /// type to the native type of the converter.
        /// </summary>
        /// <param name="context">Context</param>
        /// <param name="sourceType">source type</param>
        /// <returns>bool</returns>
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            bool success = false;

            try
            {
                // Text is refused so the schedule row cannot be typed into; editing goes through
                // its child properties.
                if (sourceType == typeof(string))
                {
                    success = false;
                }
                else
                {
                    success = base.CanConvertFrom(context, sourceType);
                }
            }
            catch (Exception ex)
            {
                ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
            }

            return success;
        }

        /// <summary>
        /// Converts the given value to the native type of the converter
        /// </summary>
        /// <param name="context">Context</param>
        /// <param name="culture">culture to use</param>
        /// <param name="value">Value to be converted</param>
        /// <returns>object</returns>
        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            object converted = null;

            try
            {
                string s = value as string;

                // A string value is skipped and the method returns null; only non-string values
                // reach the base converter.
                if (s == null)
                {
                    converted = base.ConvertFrom(context, culture, value);
                }
            }
            catch (Exception ex)
            {
                ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
            }

            return converted;
        }

        /// <summary>
        /// Gets a value indicating whether this converter supports getting properties.
        /// </summary>
        /// <param name="context">Context</param>
        public override bool GetPropertiesSupported(ITypeDescriptorContext context)
        {
            return true;
        }

        /// <summary>
        /// Gets the sorted collection of properties of the value.
        /// </summary>
        /// <param name="context">Context</param>
        /// <param name="value">value </param>
        /// <param name="attributes">attribute array</param>
        public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context, object value, Attribute[] attributes)
        {
            PropertyDescriptorCollection retVal = null;

            try
            {
                // The child rows come from PropertySorter instead of the base converter. If it
                // throws, the error is shown and null is returned.
                PropertySorter sorter = new PropertySorter();
                retVal = sorter.GetProperties(context, value, attributes);
            }
            catch (Exception ex)
            {
                ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
            }

            return retVal;
        }
        #endregion
    }

    /// <summary>
    /// Converter used for showing BranchHour objects as expandable
    /// items in the property grid.
    /// </summary>
    public class BranchHourConverter : ExpandableObjectConverter
    {
        #region TypeConverter Overrides

        /// <summary>
        /// Determines if this converter can convert an object in the given 
        /// source type to the native type of the converter.
        /// </summary>
        /// <param name="context">Context</param>
        /// <param name="destinationType">destination type</param>
        /// <returns>bool</returns>
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            bool success = false;

            try
            {
                // This is the same pattern as the schedule converter, applied to BranchHour.
                if (destinationType == typeof(BranchHour))
                {
                    success = true;
                }
                else
                {
                    success = base.CanConvertTo(context, destinationType);
                }
            }
            catch (Exception ex)
            {
                ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
            }

            return success;
        }

        /// <summary>
        /// Converts the given value object to the specified destination type.
        /// </summary>
        /// <param name="context">Context</param>
        /// <param name="culture">culture to use</param>
        /// <param name="value">Object to convert</param>
        /// <param name="destinationType">type to convert to</param>
        /// <returns>object</returns>
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            string converted = string.Empty;

            try
            {
                BranchHour bs = value as BranchHour;
                // A BranchHour row shows blank text, so its values are read from its expanded
                // child rows.
                if (destinationType == typeof(string) && bs != null)
                {
                    converted = "";
                }
                else
                {
                    converted = (string)base.ConvertTo(context, culture, value, destinationType);
                }
            }
            catch (Exception ex)
            {
                ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
            }

            return converted;
        }

        /// <summary>
        /// Determines whether this converter can convert an object of the given
        /// type to the native type of the converter.
        /// </summary>
        /// <param name="context">Context</param>
        /// <param name="sourceType">source type</param>
        /// <returns>bool</returns>
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            bool success = false;

            try
            {
                // Text is refused, so a BranchHour row is edited only through its child
                // properties.
                if (sourceType == typeof(string))
                {
                    success = false;
                }
                else
                {
                    success = base.CanConvertFrom(context, sourceType);
                }
            }
            catch (Exception ex)
            {
                ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
            }

            return success;
        }

        /// <summary>
        /// Converts the given value to the native type of the converter
        /// </summary>
        /// <param name="context">Context</param>
        /// <param name="culture">culture to use</param>
        /// <param name="value">Value to be converted</param>
        /// <returns>object</returns>
        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            object converted = null;

            try
            {
                string s = value as string;

                // String input yields null; only other values are passed to the base converter.
                if (s == null)
                {
                    converted = base.ConvertFrom(context, culture, value);
                }
            }
            catch (Exception ex)
            {
                ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
            }

            return converted;
        }

        /// <summary>
        /// Gets a value indicating whether this converter supports getting properties.
        /// </summary>
        /// <param name="context">Context</param>
        public override bool GetPropertiesSupported(ITypeDescriptorContext context)
        {
            return true;
        }

        /// <summary>
        /// Gets the sorted collection of properties of the value.
        /// </summary>
        /// <param name="context">Context</param>
        /// <param name="value">value </param>
        /// <param name="attributes">attribute array</param>
        public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context, object value, Attribute[] attributes)
        {
            PropertyDescriptorCollection retVal = null;

            try
            {
                // If PropertySorter throws, the error is shown and null is returned.
                PropertySorter sorter = new PropertySorter();
                retVal = sorter.GetProperties(context, value, attributes);
            }
            catch (Exception ex)
            {
                ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
            }

            return retVal;
        }
        #endregion
    }

    /// <summary>
    /// This is a custom converter used for converting the
    /// Permanent Normal Selection option into strings in the
    /// property grid
    /// </summary>
    public class PermanentNormalSelectionConverter : EnumConverter
    {
        /// <summary>
        /// The enum type is handed to EnumConverter, which handles any conversions not overridden
        /// here.
        /// </summary>
        public PermanentNormalSelectionConverter(Type type)
            : base(type)
        {
        }

        /// <summary>
        /// Gets a value indicating whether this converter GetStandardValues should be called .
        /// </summary>
        /// <param name="context">Context</param>
        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            return true;
        }

        /// <summary>
        /// Gets a return a collection of the standard values.
        /// </summary>
        /// <param name="context">Context</param>
        public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            StandardValuesCollection retVal = null;

            try
            {
                // The list is rebuilt on every call, so the keys always reflect the resource text
                // at the time of the call.
                m_list.Clear();

                // The keys are the localized texts found under
                // "BranchHourSchedule_Enum_PermanentNormalSelection_" plus the enum name, for
                // example the key ending in "_Day" for Day. If two of these texts are equal,
                // Dictionary.Add throws. The error is then shown and the method returns null.
                m_list.Add(ResourceManager.GetString("BranchHourSchedule_Enum_PermanentNormalSelection_" + PermanentNormalSelection.Default.ToString()), PermanentNormalSelection.Default);
                m_list.Add(ResourceManager.GetString("BranchHourSchedule_Enum_PermanentNormalSelection_" + PermanentNormalSelection.Day.ToString()), PermanentNormalSelection.Day);
                m_list.Add(ResourceManager.GetString("BranchHourSchedule_Enum_PermanentNormalSelection_" + PermanentNormalSelection.Night.ToString()), PermanentNormalSelection.Night);

                // The standard values are the enum values, not the texts. The grid gets the text
                // for each value through ConvertTo.
                retVal = new StandardValuesCollection(m_list.Values);
            }
            catch (Exception ex)
            {
                ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
            }

            return retVal;
        }

        /// <summary>
        /// Gets a value indicating whether the list of standard values returned from GetStandardValues is an exclusive list.
        /// </summary>
        /// <param name="context">Context</param>
        public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
        {
            // Exclusive means the grid offers only these three values in a drop-down and rejects
            // free text.
            return true;
        }

        /// <summary>
        /// Determines if this converter can convert an object in the given 
        /// source type to the native type of the converter.
        /// </summary>
        /// <param name="context">Context</param>
        /// <param name="destinationType">destination type</param>
        /// <returns>bool</returns>
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            bool success = false;

            try
            {
                // A request to convert to PermanentNormalSelection itself is always reported as
                // supported.
                if (destinationType == typeof(PermanentNormalSelection))
                {
                    success = true;
                }
                else
                {
                    success = base.CanConvertTo(context, destinationType);
                }
            }
            catch (Exception ex)
            {
                ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
            }

            return success;
        }

        /// <summary>
        /// Converts the given value object to the specified destination type.
        /// </summary>
        /// <param name="context">Context</param>
        /// <param name="culture">culture to use</param>
        /// <param name="value">Object to convert</param>
        /// <param name="destinationType">type to convert to</param>
        /// <returns>object</returns>
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            string converted = string.Empty;

            try
            {
                // Only enum values going to string use the localized list; every other request
                // defers to EnumConverter.
                if (destinationType == typeof(string) && (value is PermanentNormalSelection))
                {
                    // ConvertTo can run before the drop-down was ever opened, so the list is
                    // filled on demand. A value that is still not found after filling leaves the
                    // result as an empty string.
                    if (!m_list.ContainsValue((PermanentNormalSelection)value))
                    {
                        GetStandardValues(context); //ensure that there are some values inside the collection
                    }

                    // The search is a linear reverse lookup from value to text, which is cheap
                    // because the list holds three entries.
                    foreach (KeyValuePair<string, PermanentNormalSelection> item in m_list)
                    {
                        if (item.Value == (PermanentNormalSelection)value)
                        {
                            converted = item.Key;
                            break;
                        }
                    }
                }
                else
                {
                    converted = (string)base.ConvertTo(context, culture, value, destinationType);
                }
            }
            catch (Exception ex)
            {
                ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
            }

            // Returns an empty string when the value has no text or the conversion threw.
            return converted;
        }

        /// <summary>
        /// Determines whether this converter can convert an object of the given
        /// type to the native type of the converter.
        /// </summary>
        /// <param name="context">Context</param>
        /// <param name="sourceType">source type</param>
        /// <returns>bool</returns>
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            bool success = false;

            try
            {
                // Strings are accepted because a drop-down selection comes back as its displayed
                // text.
                if (sourceType == typeof(string))
                {
                    success = true;
                }
                else
                {
                    success = base.CanConvertFrom(context, sourceType);
                }
            }
            catch (Exception ex)
            {
                ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
            }

            return success;
        }

        /// <summary>
        /// Converts the given value to the native type of the converter
        /// </summary>
        /// <param name="context">Context</param>
        /// <param name="culture">culture to use</param>
        /// <param name="value">Value to be converted</param>
        /// <returns>object</returns>
        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            object converted = null;

            try
            {
                string s = value as string;

                // The text must match a key exactly, using the dictionary's default case-sensitive
                // comparison.
                if (s != null)
                {
                    // Text that is not in the list makes the indexer throw KeyNotFoundException.
                    // The error is shown and null is returned. This also happens when the list is
                    // still empty because GetStandardValues has not run yet.
                    converted = m_list[s];
                }
                else
                {
                    // Non-string input, such as an enum value or a number, goes to EnumConverter.
                    converted = base.ConvertFrom(context, culture, value);
                }
            }
            catch (Exception ex)
            {
                ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
            }

            return converted;
        }

        /// <summary>
        /// List to hold the options values
        /// </summary>
        private Dictionary<string, PermanentNormalSelection> m_list = new Dictionary<string, PermanentNormalSelection>();
    }
    #endregion
}
