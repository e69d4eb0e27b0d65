using System;
using System.Collections.Generic;
using System.Text;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using Solrovia.ApplicationServer.SiteManagerCommon.Configuration;
using System.Globalization;
using Solrovia.Configuration;
using System.DirectoryServices.AccountManagement;
using Solrovia.ResourceManagement;
using Solrovia.ApplicationServer.SiteManagerCommon.AlveViks;
using System.Data;
using Solrovia.Messaging;
using Solrovia.Attributes;

namespace Solrovia.ApplicationServer.SiteManagerCommon.TypeConverters
{
    /// <summary>
    /// ContextTypeConverter.
    /// </summary>
    public class ContextTypeConverter : EnumConverter
    {
        /// <summary>
        /// stores the ComboboxText and the ContextType pairs.
        /// </summary>
        Dictionary<string, ContextType> list = new Dictionary<string, ContextType>();

        /// <summary>
        /// initializes a new instance of the <see cref="ContextTypeConverter"/> class.
        /// </summary>
        /// <param name="type">Type.</param>
        public ContextTypeConverter(Type type)
            : base(type)
        {
        }

        /// <summary>
        /// Gets a value indicating whether this object supports a standard set of values that can be picked from a list.
        /// </summary>
        /// <param name="context">ITypeDescriptorContext.</param>
        /// <returns>true if GetStandardValues should be called to find a common set of values the object supports; otherwise, false.</returns>
        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            // The drop-down list is offered only when the edited object is
            // ApplicationServerSettingsData in Active authentication mode. Any other instance type
            // or mode gets no list.
            ApplicationServerSettingsData ApplicationSettings = context.Instance as ApplicationServerSettingsData;
            if (ApplicationSettings != null)
            {
                if (ApplicationSettings.SolroviaSecurityAuthenticationMode == AuthenticationMode.Active)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Gets a collection of standard values for the data type this validator is designed for.
        /// </summary>
        /// <param name="context">ITypeDescriptorContext.</param>
        /// <returns>the standard values collection.</returns>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            // Stays null if building the map fails. The catch reports the error through
            // context.Instance, which must then implement IPropertyObject.
            StandardValuesCollection collection = null;
            try
            {
                // The map is rebuilt on every call, so a changed resource text replaces its old
                // key instead of adding a second one.
                list.Clear();
                //add the context combobox text values
                foreach (ContextType item in Enum.GetValues(typeof(ContextType)))
                {
                    // Each key is the localized text stored under
                    // "ApplicationServerConfiguration_ContextType_" plus the member name. If two
                    // members share a text, Add throws, the catch reports it, and the map is left
                    // partly filled.
                    list.Add(Solrovia.ResourceManagement.ResourceManager.GetString(
                       "ApplicationServerConfiguration_ContextType_" + item.ToString()), item);
                }

                // The list holds enum values, not texts. ConvertTo turns each value back into its
                // display text.
                collection = new StandardValuesCollection(list.Values);
            }
            catch (Exception e)
            {
                ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(e);
            }
            return collection;
        }

        /// <summary>
        /// Gets a value indicating whether the list of standard values returned from GetStandardValues is an exclusive list.
        /// </summary>
        /// <param name="context">ITypeDescriptorContext.</param>
        /// <returns>true if the StandardValuesCollection returned from GetStandardValues is an exhaustive list of possible values; otherwise, false.</returns>
        public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
        {
            // Only listed values may be chosen. Free text is not taken as a new value.
            return true;
        }

        /// <summary>
        /// Gets a value indicating whether this converter can convert the object to the specified type.
        /// </summary>
        /// <param name="context">ITypeDescriptorContext.</param>
        /// <param name="destinationType">Type.</param>
        /// <returns>true if this converter can perform the conversion; otherwise, false.</returns>
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            bool canConvert = false;
            try
            {
                //now Check if object is ContextType
                if (destinationType == typeof(ContextType))
                {
                    canConvert = true;
                }
                else
                {
                    canConvert = base.CanConvertTo(context, destinationType);
                }
            }
            catch (NotSupportedException e)
            {
                ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(e);
            }
            return canConvert;
        }

        /// <summary>
        /// Converts the ContextType object to the specified destination type.
        /// </summary>
        /// <param name="context">ITypeDescriptorContext.</param>
        /// <param name="culture">CultureInfo.</param>
        /// <param name="value">Object.</param>
        /// <param name="destinationType">Type.</param>
        /// <returns>The ContextType as a converted object.</returns>
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            // Starts empty, so a value with no matching text is shown as blank.
            string convertedValue = string.Empty;
            try
            {
                //Check if ContextType is being converted to a string               
                if (destinationType == typeof(string)
                    && value is ContextType)
                {
                    // ConvertTo can run before the list has been requested, so the map is filled
                    // on first use.
                    if (list.Count == 0)
                        GetStandardValues(context);

                    // This is a linear search by value. If there is no entry, or the fill failed,
                    // the result stays the empty string.
                    foreach (KeyValuePair<string, ContextType> pair in list)
                    {
                        if (pair.Value == (ContextType)value)
                        {
                            convertedValue = pair.Key;
                            break;
                        }
                    }
                }
                else
                {
                    // Every other value and destination pair goes to EnumConverter. Only
                    // NotSupportedException is caught; other exceptions reach the caller.
                    convertedValue = (string)base.ConvertTo(context, culture, value, destinationType);
                }
            }
            catch (NotSupportedException e)
            {
                ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(e);
            }
            return convertedValue;
        }

        /// <summary>
        /// Checks whether the ContextType object can be converted from the source type.
        /// </summary>
        /// <param name="context">ITypeDescriptorContext.</param>
        /// <param name="sourceType">Type.</param>
        /// <returns>a value indicating whether can convert from.</returns>
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            bool canConvert = false;
            try
            {
                // Text is accepted only in Active mode. In any other mode, or for another instance
                // type, the property cannot be set from text.
                if (sourceType == typeof(string))
                {
                    ApplicationServerSettingsData ApplicationSettings = context.Instance as ApplicationServerSettingsData;
                    if (ApplicationSettings != null)
                    {
                        if (ApplicationSettings.SolroviaSecurityAuthenticationMode == AuthenticationMode.Active)
                            canConvert = true;
                    }
                }
                else
                {
                    // Non-string sources keep EnumConverter's answer whatever the mode.
                    canConvert = base.CanConvertFrom(context, sourceType);
                }
            }
            catch (NotSupportedException e)
            {
                ((IPropertyObject)context.Instance).DisplayProvider.DisplayError((e));
            }
            return canConvert;
        }

        /// <summary>
        /// Converts to the ContextType object from a specified value.
        /// </summary>
        /// <param name="context">ITypeDescriptorContext.</param>
        /// <param name="culture">CultureInfo.</param>
        /// <param name="value">Object.</param>
        /// <returns>the converted object as ContextType.</returns>
        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            object convertedValue = null;
            try
            {
                // The lookup uses the exact display text, so the text must be a key from the last
                // GetStandardValues call. An unknown text, or an empty map, raises
                // KeyNotFoundException, which is not caught here.
                if (value as string != null)
                {
                    convertedValue = list[(string)value];
                }
                else
                {
                    // Non-string input, such as an enum value, goes to EnumConverter.
                    convertedValue = base.ConvertFrom(context, culture, value);
                }
            }
            catch (NotSupportedException e)
            {
                ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(e);
            }
            return convertedValue;
        }
    }
}
