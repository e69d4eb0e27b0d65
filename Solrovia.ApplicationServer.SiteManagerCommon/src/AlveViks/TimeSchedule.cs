using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Text;

using Solrovia.ResourceManagement;

namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
    /// <summary>
    /// A type converter for time schedule references, offering a "none" entry.
    /// It has two ways of converting, from the actual property type (the time schedule id)
    /// to a string type, and from a string to the property type (for writing back the property)
    /// </summary>
    public class TimeScheduleWithNoneConverter : GlobalObjectConverter
    {
        #region Fields (1) 

        /// <summary>
        /// Maps each display string ("LogicalId. ObjectName") to its time schedule id. Only
        /// GetStandardValues rebuilds it, so ConvertTo and ConvertFrom know only the entries from
        /// the last rebuild.
        /// </summary>
        private Dictionary<string, long> list = new Dictionary<string, long>();

        #endregion Fields 

        #region Constructors 

        /// <summary>
        /// Initializes a new instance of the <see cref="TimeScheduleWithNoneConverter"/> class.
        /// </summary>
        public TimeScheduleWithNoneConverter()
            : base(Messaging.OpenAlveVikType.TimeSchedule, true)
        {
        }

        #endregion Constructors 

        #region Methods (7) 

        // Public Methods (7) 

        /// <summary>
        /// Gets a value indicating whether the specified context supports standard values.
        /// </summary>
        /// <param name="context">An <see cref="T:System.ComponentModel.ITypeDescriptorContext"/> that provides a format context.</param>
        /// <returns>true if <see cref="M:System.ComponentModel.TypeConverter.GetStandardValues"/> should be called to find a common set of values the object supports; otherwise, false.
        ///   </returns>
        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            // Always true, so the grid offers a drop-down list instead of a plain text box.
            return true;
        }

        /// <summary>
        /// Gets the standard values
        /// </summary>
        /// <param name="context">The context.</param>
        /// <returns>A <see cref="TypeConverter.StandardValuesCollection"/> that contains a standard set of valid values, or null if the data type does not support a standard set of values.</returns>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public override TypeConverter.StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            // The list is rebuilt only when the context instance is a AlveVik. Otherwise the
            // values from the previous call, or an empty collection, are returned.
            AlveVik alveVik = null;

            if (context != null)
            {
                alveVik = context.Instance as AlveVik;
            }

            if (alveVik != null)
            {
                try
                {
                    // The schedules are fetched before Clear. If this call throws, the list keeps
                    // its previous entries.
                    var timeScheduleList = alveVik.Controller.GetAllTimeSchedules();

                    this.list.Clear();
                    SolroviaOpenTimeSchedule solroviaOpenTimeSchedule;

                    // add none  
                    StringBuilder sb2 = new StringBuilder();
                    // The "none" entry uses id 0 and the same "number. text" form as the real
                    // entries, e.g. "0. " followed by the localized none text. It is added first,
                    // before any schedule.
                    sb2.Append("0. ");
                    sb2.Append(ResourceManager.GetString("GlobalObjectConverter_None"));
                    this.list.Add(sb2.ToString(), 0);
                    solroviaOpenTimeSchedule = null;

                    foreach (DataRow dataRow in timeScheduleList.Rows)
                    {
                        // The Id is parsed with the invariant culture to load the full object. A
                        // non-numeric Id throws, and the list then holds only the entries added
                        // before that row.
                        solroviaOpenTimeSchedule = (SolroviaOpenTimeSchedule)alveVik.Controller.GetAlveVik(long.Parse(dataRow["Id"].ToString(), CultureInfo.InvariantCulture));

                        // Only schedules whose hardware type is Any or Reader8001 are offered.
                        // Rows whose object cannot be loaded as a time schedule are skipped.
                        if (solroviaOpenTimeSchedule != null && (solroviaOpenTimeSchedule.TimeScheduleHardwareType == TimeScheduleHardwareType.None || solroviaOpenTimeSchedule.TimeScheduleHardwareType == TimeScheduleHardwareType.Reader8001))
                        {
                            StringBuilder sb = new StringBuilder();
                            // For example, LogicalId 5 and ObjectName "Office" give the key "5.
                            // Office".
                            sb.Append(dataRow["LogicalId"]);
                            sb.Append(". ");
                            sb.Append(dataRow["ObjectName"]);

                            // For a duplicate display string the first id is kept and later
                            // schedules with that text are not offered. The value is unboxed
                            // directly, so the Id column must hold a long.
                            if (!this.list.ContainsKey(sb.ToString()))
                                this.list.Add(sb.ToString(), (long)dataRow["Id"]);
                        }
                    }
                    solroviaOpenTimeSchedule = null;
                }
                catch (Exception ex)
                {
                    // Errors are reported through the instance's display provider. The list is
                    // returned in whatever state it reached.
                    if (context != null)
                    {
                        ((Attributes.IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
                    }
                }
            }

            // The standard values are the ids, not the strings. The grid shows each id through
            // ConvertTo.
            return new TypeConverter.StandardValuesCollection(this.list.Values);
        }

        /// <summary>
        /// Returns whether the collection of standard values returned from
        ///             <see cref="M:System.ComponentModel.TypeConverter.GetStandardValues(System.ComponentModel.ITypeDescriptorContext)"/>
        /// is an exclusive list of possible values, using the specified context.
        /// </summary>
        /// <param name="context">An <see cref="T:System.ComponentModel.ITypeDescriptorContext"/> that provides a format context.</param>
        /// <returns>
        /// true if the <see cref="T:System.Data.DataSet"/> returned from <see cref="M:System.ComponentModel.TypeConverter.GetStandardValues"/> is an exhaustive list of possible values; false if other values are possible.
        /// </returns>
        public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
        {
            // Exclusive, so only ids in the list can be chosen.
            return true;
        }

        /// <summary>
        /// Returns whether this converter can convert an object of the given type to the type of this converter, using the specified context.
        /// </summary>
        /// <param name="context">An <see cref="T:System.ComponentModel.ITypeDescriptorContext"/> that provides a format context.</param>
        /// <param name="destinationType">A <see cref="T:System.Type"/> that represents the type you want to convert to.</param>
        /// <returns>
        /// true if this converter can perform the conversion; otherwise, false.
        /// </returns>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            // A long destination is always accepted. Other types are left to the base converter.
            bool canConvertTo = false;
            try
            {
                if (destinationType == typeof(long))
                {
                    canConvertTo = true;
                }
                else
                {
                    canConvertTo = base.CanConvertTo(context, destinationType);
                }
            }
            catch (Exception ex)
            {
                ((Attributes.IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
            }
            return canConvertTo;
        }

        /// <summary>
        /// Converts the given value object to the specified type, using the specified context and culture information.
        /// </summary>
        /// <param name="context">An <see cref="T:System.ComponentModel.ITypeDescriptorContext"/> that provides a format context.</param>
        /// <param name="culture">A <see cref="T:System.Globalization.CultureInfo"/>. If null is passed, the current culture is assumed.</param>
        /// <param name="value">The <see cref="T:System.Object"/> to convert.</param>
        /// <param name="destinationType">The <see cref="T:System.Type"/> to convert the value parameter to.</param>
        /// <returns>
        /// An <see cref="T:System.Object"/> that represents the converted value.
        /// </returns>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            // An empty string is returned when the id is not in the list or the conversion fails.
            string returnValue = string.Empty;
            try
            {
                if (destinationType == typeof(string) && value is long)
                {
                    // Only an unknown positive id triggers a rebuild. Id 0 finds the "none" text
                    // only if the list was filled before; otherwise it shows as an empty string.
                    if ((long)value > 0 && !this.list.ContainsValue((long)value))
                    {
                        this.GetStandardValues(context);
                    }

                    // Linear search by id. The first matching entry supplies the text.
                    foreach (KeyValuePair<string, long> displayString in this.list)
                    {
                        if (displayString.Value == (long)value)
                        {
                            returnValue = displayString.Key;
                            break;
                        }
                    }
                }
                else
                {
                    returnValue = (string)base.ConvertTo(context, culture, value, destinationType);
                }
            }
            catch (Exception ex)
            {
                if (context != null)
                {
                    ((Attributes.IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
                }
            }

            return returnValue;
        }

        /// <summary>
        /// Returns whether this converter can convert an object of the given type to the type of this converter, using the specified context.
        /// </summary>
        /// <param name="context">An <see cref="T:System.ComponentModel.ITypeDescriptorContext"/> that provides a format context.</param>
        /// <param name="sourceType">A <see cref="T:System.Type"/> that represents the type you want to convert from.</param>
        /// <returns>
        /// true if this converter can perform the conversion; otherwise, false.
        /// </returns>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            bool canConvertFrom = false;
            try
            {
                if (sourceType == typeof(string))
                {
                    canConvertFrom = true;
                }
                else
                {
                    canConvertFrom = base.CanConvertFrom(context, sourceType);
                }
            }
            catch (Exception ex)
            {
                ((Attributes.IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
            }

            return canConvertFrom;
        }

        /// <summary>
        /// Converts the given value to the type of this converter, using the specified context and culture information.
        /// </summary>
        /// <param name="context">An <see cref="T:System.ComponentModel.ITypeDescriptorContext"/> that provides a format context.</param>
        /// <param name="culture">The <see cref="T:System.Globalization.CultureInfo"/> to use as the current culture.</param>
        /// <param name="value">The <see cref="T:System.Object"/> to convert.</param>
        /// <returns>
        /// An <see cref="T:System.Object"/> that represents the converted value.
        /// </returns>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            // A string must match a key from the last rebuild exactly. An unknown string throws
            // KeyNotFoundException, which is reported, and null is returned.
            object returnValue = null;
            try
            {
                string v = value as string;
                if (v != null)
                {
                    returnValue = this.list[v];
                }
                else
                {
                    returnValue = base.ConvertFrom(context, culture, value);
                }
            }
            catch (Exception ex)
            {
                if (context != null)
                {
                    ((Attributes.IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
                }
            }

            return returnValue;
        }

        #endregion Methods 
    }

    /// <summary>
    /// This converter class is used to remove the values true and false for boolean types in the grid 
    /// This gives the effect of a checkbox in the grid 
    /// </summary>    
    public class NoTextBooleanConverter : BooleanConverter
    {
        #region Constructors 

        /// <summary>
        /// Initializes a new instance of the <see cref="NoTextBooleanConverter"/> class.
        /// </summary>
        public NoTextBooleanConverter()
            : base()
        {
        }

        #endregion Constructors 

        #region Methods (5) 

        // Public Methods (5) 

        /// <summary>
        /// Returns a collection of standard values for the data type this validator is designed for.
        /// </summary>
        /// <param name="context">A formatter context. This object can be used to extract additional information about the environment this converter is being invoked from. This may be null, so you should always check.</param>
        /// <returns>
        /// A collection of standard values for the data type this validator is designed for.
        /// </returns>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public override TypeConverter.StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            // A fixed list of true then false that does not depend on the context.
            TypeConverter.StandardValuesCollection returnValue = null;
            try
            {
                List<bool> valuesList = new List<bool>();
                valuesList.Add(true);
                valuesList.Add(false);
                returnValue = new TypeConverter.StandardValuesCollection(valuesList);
            }
            catch (Exception ex)
            {
                ((Attributes.IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
            }

            return returnValue;
        }

        /// <summary>
        /// Gets a value indicating whether this object supports a standard set of values that can be picked from a list using the specified context..
        /// </summary>
        /// <param name="context">The context.</param>
        /// <returns>
        /// true when [get standard values exclusive] [the specified context]; otherwise, false.
        /// </returns>
        public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
        {
            // Exclusive, so only true or false can be chosen.
            return true;
        }

        /// <summary>
        /// Returns whether this converter can convert an object of the given type to the type of this converter, using the specified context.
        /// </summary>
        /// <param name="context">An <see cref="T:System.ComponentModel.ITypeDescriptorContext"/> that provides a format context.</param>
        /// <param name="destinationType">A <see cref="T:System.Type"/> that represents the type you want to convert to.</param>
        /// <returns>
        /// true if this converter can perform the conversion; otherwise, false.
        /// </returns>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            bool canConvertTo = false;
            try
            {
                if (destinationType == typeof(bool))
                {
                    canConvertTo = true;
                }
                else
                {
                    canConvertTo = base.CanConvertTo(context, destinationType);
                }
            }
            catch (Exception ex)
            {
                ((Attributes.IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
            }
            return canConvertTo;
        }

        /// <summary>
        /// Converts the given value object to the specified type, using the specified context and culture information.
        /// </summary>
        /// <param name="context">An <see cref="T:System.ComponentModel.ITypeDescriptorContext"/> that provides a format context.</param>
        /// <param name="culture">A <see cref="T:System.Globalization.CultureInfo"/>. If null is passed, the current culture is assumed.</param>
        /// <param name="value">The <see cref="T:System.Object"/> to convert.</param>
        /// <param name="destinationType">The <see cref="T:System.Type"/> to convert the value parameter to.</param>
        /// <returns>
        /// An <see cref="T:System.Object"/> that represents the converted value.
        /// </returns>
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            // Every value converts to an empty string, so no True/False text is shown beside the
            // checkbox.
            return string.Empty;
        }

        /// <summary>
        /// Returns whether this converter can convert an object of the given type to the type of this converter, using the specified context.
        /// </summary>
        /// <param name="context">An <see cref="T:System.ComponentModel.ITypeDescriptorContext"/> that provides a format context.</param>
        /// <param name="sourceType">A <see cref="T:System.Type"/> that represents the type you want to convert from.</param>
        /// <returns>
        /// true if this converter can perform the conversion; otherwise, false.
        /// </returns>
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            // Always false, so typed text is never converted into a value.
            return false;
        }

        /// <summary>
        /// Converts the given value to the type of this converter, using the specified context and culture information.
        /// </summary>
        /// <param name="context">An <see cref="T:System.ComponentModel.ITypeDescriptorContext"/> that provides a format context.</param>
        /// <param name="culture">The <see cref="T:System.Globalization.CultureInfo"/> to use as the current culture.</param>
        /// <param name="value">The <see cref="T:System.Object"/> to convert.</param>
        /// <returns>
        /// An <see cref="T:System.Object"/> that represents the converted value.
        /// </returns>
        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            // Always null, because conversion from any type is refused above.
            return null;
        }

        #endregion Methods 
    }  



    /// <summary>
    /// This converter class is used to remove the values true and false for boolean types in the grid 
    /// This gives the effect of a checkbox with a string value in the grid 
    /// </summary>
    public class TextBooleanConverter : BooleanConverter
    {
        #region Fields (1) 

        /// <summary>
        /// Maps display text to a bool. Nothing in this class adds entries; callers fill it through
        /// List.
        /// </summary>
        private Dictionary<string, bool> list = new Dictionary<string, bool>();

        #endregion Fields 

        #region Constructors 

        /// <summary>
        /// Initializes a new instance of the <see cref="TextBooleanConverter"/> class.
        /// </summary>
        public TextBooleanConverter()
            : base()
        {
        }

        #endregion Constructors 

        #region Properties (1) 

        /// <summary>
        /// Gets the items in the converter and the associated resource values.
        /// </summary>
        /// <value>The list.</value>
        public Dictionary<string, bool> List
        {
            get
            {
                // Returns the live dictionary. Changes made through it directly affect later
                // conversions.
                return this.list;
            }
        }

        #endregion Properties 

        #region Methods (5) 

        // Public Methods (5) 

        /// <summary>
        /// Gets a value indicating whether this object supports a standard set of values that can be picked from a list using the specified context..
        /// </summary>
        /// <param name="context">The context.</param>
        /// <returns>
        /// true when [get standard values exclusive] [the specified context]; otherwise, false.
        /// </returns>
        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            return true;
        }

        /// <summary>
        /// Returns whether the collection of standard values returned from
        ///             <see cref="M:System.ComponentModel.TypeConverter.GetStandardValues"/> is an exclusive list of possible values, using the specified context.
        /// </summary>
        /// <param name="context">An <see cref="T:System.ComponentModel.ITypeDescriptorContext"/> that provides a format context.</param>
        /// <returns>
        /// true if the <see cref="T:System.Data.DataSet"/> returned from <see cref="M:System.ComponentModel.TypeConverter.GetStandardValues"/> is an exhaustive list of possible values; false if other values are possible.
        /// </returns>
        public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
        {
            return true;
        }

        /// <summary>
        /// Returns whether this converter can convert an object of the given type to the type of this converter, using the specified context.
        /// </summary>
        /// <param name="context">An <see cref="T:System.ComponentModel.ITypeDescriptorContext"/> that provides a format context.</param>
        /// <param name="destinationType">A <see cref="T:System.Type"/> that represents the type you want to convert to.</param>
        /// <returns>
        /// true if this converter can perform the conversion; otherwise, false.
        /// </returns>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            bool canConvertTo = false;
            try
            {
                if (destinationType == typeof(bool))
                {
                    canConvertTo = true;
                }
                else
                {
                    canConvertTo = base.CanConvertTo(context, destinationType);
                }
            }
            catch (Exception ex)
            {
                ((Attributes.IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
            }
            return canConvertTo;
        }

        /// <summary>
        /// Converts the given value object to the specified type, using the specified context and culture information.
        /// </summary>
        /// <param name="context">An <see cref="T:System.ComponentModel.ITypeDescriptorContext"/> that provides a format context.</param>
        /// <param name="culture">A <see cref="T:System.Globalization.CultureInfo"/>. If null is passed, the current culture is assumed.</param>
        /// <param name="value">The <see cref="T:System.Object"/> to convert.</param>
        /// <param name="destinationType">The <see cref="T:System.Type"/> to convert the value parameter to.</param>
        /// <returns>
        /// An <see cref="T:System.Object"/> that represents the converted value.
        /// </returns>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            string returnValue = string.Empty;
            try
            {
                if (destinationType == typeof(string) && value is bool)
                {
                    // With no entries, GetStandardValues gives a derived converter the chance to
                    // fill the list. If the list stays empty, the result is an empty string.
                    if (this.list.Count == 0)
                        this.GetStandardValues(context);

                    // The first key whose value matches is used. If two texts map to true, the one
                    // enumerated first is shown.
                    foreach (KeyValuePair<string, bool> displayString in this.list)
                    {
                        if (displayString.Value == (bool)value)
                        {
                            returnValue = displayString.Key;
                            break;
                        }
                    }

                    //No need to do base.ConvertTo, because this converter will return values of type string
                }
                else
                {
                    // Anything other than a bool converting to a string is left to the base
                    // converter.
                    returnValue = (string)base.ConvertTo(context, culture, value, destinationType);
                }
            }
            catch (Exception ex)
            {
                ((Attributes.IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
            }

            return returnValue;
        }

        /// <summary>
        /// Returns whether this converter can convert an object of the given type to the type of this converter, using the specified context.
        /// </summary>
        /// <param name="context">An <see cref="T:System.ComponentModel.ITypeDescriptorContext"/> that provides a format context.</param>
        /// <param name="sourceType">A <see cref="T:System.Type"/> that represents the type you want to convert from.</param>
        /// <returns>
        /// true if this converter can perform the conversion; otherwise, false.
        /// </returns>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            bool canConvertFrom = false;
            try
            {
                if (sourceType == typeof(string))
                {
                    canConvertFrom = true;
                }
                else
                {
                    canConvertFrom = base.CanConvertFrom(context, sourceType);
                }
            }
            catch (Exception ex)
            {
                ((Attributes.IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
            }

            return canConvertFrom;
        }

        /// <summary>
        /// Converts the given value to the type of this converter, using the specified context and culture information.
        /// </summary>
        /// <param name="context">An <see cref="T:System.ComponentModel.ITypeDescriptorContext"/> that provides a format context.</param>
        /// <param name="culture">The <see cref="T:System.Globalization.CultureInfo"/> to use as the current culture.</param>
        /// <param name="value">The <see cref="T:System.Object"/> to convert.</param>
        /// <returns>
        /// An <see cref="T:System.Object"/> that represents the converted value.
        /// </returns>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            object returnValue = null;
            try
            {
                string v = value as string;
                if (v != null)
                {
                    // The text must match a key in List exactly. Unknown text throws
                    // KeyNotFoundException, which is reported, and null is returned.
                    returnValue = this.list[v];
                }
                else
                {
                    returnValue = base.ConvertFrom(context, culture, value);
                }
            }
            catch (Exception ex)
            {
                ((Attributes.IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
            }

            return returnValue;
        }

        #endregion Methods 
    }        

}
