namespace Solrovia.ApplicationServer.SiteManagerCommon.ProtocolService
{
    using System;
    using System.ComponentModel;
    using System.ComponentModel.Design;
    using System.Data;
    using System.Diagnostics.CodeAnalysis;
    using System.Globalization;
    using System.Text;

    using Solrovia.Emcs.ConfigurationContracts;
    using Solrovia.Attributes;
    using Solrovia.Emcs.Translation.Zendenex.Configuration;
    using Solrovia.Emcs.Translation.Zendenex.CommonUse;

    /// <summary>
    /// Represents a converter that is used to convert a region ID from the object's underlying
    /// native type to another type.
    /// </summary>    
    public class RegionIdConverter : Int32Converter
    {
        /// <summary>
        /// Standard value represents a conversion result. 
        /// </summary>
        private System.Collections.Generic.Dictionary<string, int> list = new System.Collections.Generic.Dictionary<string, int>();

        /// <summary>
        /// Determines if this object supports a standard set of values that can be
        /// picked from a list.
        /// </summary>
        /// <param name="context">An ITypeDescriptorContext that provides a format context.</param>
        /// <returns>
        /// true if <see cref="M:System.ComponentModel.TypeConverter.GetStandardValues"/> should be
        /// called to find a common set of values the object supports; otherwise,
        /// false.
        /// </returns>
        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            // Returning true makes the property grid offer a list of regions rather than a free
            // text box.
            return true;
        }

        /// <summary>
        /// Gets a collection of standard values for the data type this validator is
        /// designed for.
        /// </summary>
        /// <param name="context">An ITypeDescriptorContext that provides a format context.</param>
        /// <returns>A StandardValuesCollection that holds a standard set of valid
        /// values, or a null reference (Nothing in Visual Basic)
        /// if the data type does not support a standard set of values.</returns>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Not critical to application.")]
        public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            // Only a property object with a controller refreshes the list. Otherwise the cached
            // list from an earlier call is returned, which may be empty.
            ProtocolServicePropertyObject protocolService = context.Instance as ProtocolServicePropertyObject;
            if (protocolService is ProtocolServicePropertyObject && protocolService.Controller != null)
            {
                try
                {
                    DataTable regions = protocolService.Controller.GetRegions();
                    if (regions != null)
                    {
                        // The list is cleared before refilling so that it mirrors the current
                        // regions. The cache belongs to this converter instance.
                        list.Clear();
                        foreach (DataRow row in regions.Rows)
                        {
                            StringBuilder regionNameBuilder = new StringBuilder();
                            // A DBNull region name appends as an empty string.
                            regionNameBuilder.Append(row["RegionName"]);
                            // Add throws on a repeated region name. The catch then shows the error
                            // and the rows after it are left out.
                            list.Add(regionNameBuilder.ToString(), (int)row["Id"]);
                        }
                    }
                }
                catch (Exception e)
                {
                    ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(e);
                }
            }

            // The standard values are the region ids, not the names. The grid turns each id into
            // text through ConvertTo.
            return new StandardValuesCollection(list.Values);
        }

        /// <summary>Determines whether the list of standard values returned by
        /// <see cref="M:System.ComponentModel.TypeConverter.GetStandardValues"/>
        /// is an exclusive list of possible values, using the
        /// specified context.</summary>
        /// <param name="context">An ITypeDescriptorContext that provides a format context.</param>
        /// <returns>
        /// 	<b>true</b> if the <see cref="T:System.ComponentModel.TypeConverter.StandardValuesCollection"/> returned from
        /// <see cref="M:System.ComponentModel.TypeConverter.GetStandardValues"/> is an
        /// exhaustive list of possible values; <b>false</b> if other
        /// values are possible.
        /// </returns>
        public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
        {
            // An exclusive list means the user can only pick a listed region and cannot type one
            // in.
            return true;
        }

        /// <summary>
        /// Returns a value indicating whether this converter can convert an object
        /// in the given source type to a string, 
        /// using the specified context.
        /// </summary>
        /// <param name="context">An ITypeDescriptorContext that provides a format context.</param>
        /// <param name="sourceType">A Type that represents the type you wish to convert from.</param>
        /// <returns>Returns a value indicating whether the converter can convert from the
        /// source type.</returns>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Not critical to application.")]
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            bool canConvert = false;
            try
            {
                // ASSUME: We can convert from a string
                if (sourceType == typeof(string))
                {
                    // Strings are accepted because the grid hands back the chosen region name as
                    // text.
                    canConvert = true;
                }
                else
                {
                    canConvert = base.CanConvertFrom(context, sourceType);
                }
            }
            catch (Exception e)
            {
                ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(e);
            }

            return canConvert;
        }

        /// <summary>
        /// Converts the given object to an object in the current representation 
        /// of this converter's class, which is string. This method is called by 
        /// the System.ComponentModel.TypeDescriptor.GetConverter method.
        /// </summary>
        /// <param name="context">An ITypeDescriptorContext that provides a format context.</param>
        /// <param name="culture">
        /// A CultureInfo that specifies the culture to represent the number to be
        /// converted.
        /// </param>
        /// <param name="value">The String to convert to an object.</param>
        /// <returns>
        /// An object that wraps the converted value.
        /// </returns>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Not critical to application.")]
        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            object result = null;
            try
            {
                // ensure the dictionary is filled out
                GetStandardValues(context);
                // The list is refreshed before the lookup, so a newly added region can be found.
                string keyName = value as string;
                if (keyName != null)
                {
                    // An unknown name throws KeyNotFoundException. The catch then shows the error
                    // and null is returned.
                    result = list[keyName];
                }
                else
                {          
                    // Non-string values fall back to the normal Int32 conversion.
                    result = base.ConvertFrom(context, culture, value);
                }
            }
            catch (Exception e)
            {
                ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(e);
            }

            return result;
        }

        /// <summary>
        /// Gets a value indicating whether this converter can convert an object 
        /// to the given destination type, 
        /// using the specified context.
        /// </summary>
        /// <param name="context">An ITypeDescriptorContext that provides a format context.</param>
        /// <param name="destinationType">A Type that represents the type you wish to convert to.</param>
        /// <returns>Returns a value indicating whether the converter can convert to the
        /// destination type.</returns>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Not critical to application.")]
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            bool canConvert = false;
            try
            {
                // ASSUME: We can convert to a long
                if (destinationType == typeof(long)) 
                {
                    // Long is reported as convertible, but ConvertTo passes it on to the base
                    // converter.
                    canConvert = true;
                }
                else 
                {
                    canConvert = base.CanConvertTo(context, destinationType);
                }
            }
            catch (Exception e)
            {
                ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(e);
            }

            return canConvert;
        }

        /// <summary>
        /// Converts the given object to the destination type, 
        /// using the arguments, by performing the conversion. 
        /// </summary>
        /// <param name="context">An ITypeDescriptorContext that provides a format context.</param>
        /// <param name="culture">
        /// A CultureInfo that specifies the culture to represent the number to be converted. 
        /// </param>
        /// <param name="value">The Int32 to convert.</param>
        /// <param name="destinationType">
        /// A Type that represents the type you wish to convert to. 
        /// </param>
        /// <returns>
        /// An Object that wraps the converted value which is the region name for a region Id.
        /// </returns>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Not critical to application.")]
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            // An id that matches no region is shown as an empty string, and so is any failed
            // conversion.
            object returnValue = string.Empty;
            try
            {
                if (destinationType == typeof(string) && value is int)
                {
                    // ensure the dictionary is filled out
                    if (list.Count == 0 && context != null)
                    {
                        GetStandardValues(context);
                    }

                    // This is a linear search by id. If two names share an id, the first one in
                    // enumeration order wins.
                    foreach (System.Collections.Generic.KeyValuePair<string, int> regionDetails in list)
                    {
                        if (regionDetails.Value == ((int)value))
                        {
                            returnValue = regionDetails.Key;
                            break;
                        }
                    }
                }
                else 
                {
                    // Other destination types, and non-int values, go to Int32Converter.
                    returnValue = base.ConvertTo(context, culture, value, destinationType);
                }
            }
            catch (Exception e)
            {
                // Without a context there is no display provider, so the error is dropped and the
                // empty string is returned.
                if (context != null)
                {
                    ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(e);
                }
            }

            return returnValue;
        }
    }
}
