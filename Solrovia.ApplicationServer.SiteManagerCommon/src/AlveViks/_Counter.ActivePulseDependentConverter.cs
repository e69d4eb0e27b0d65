namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Diagnostics.CodeAnalysis;
    using System.Drawing.Design;
    using Solrovia.Attributes;
    using Solrovia.ResourceManagement;

    /// <summary>
    /// Provides a type converter to make hardware properties expandable with a
    //// descriptive subproperties.
    /// </summary>
    /// <code>
    /// (string)DisplayProvider.Report.Counter[SampleNum].ActivePulse = "High" | "Low"; 
    /// </code>
    public class ActivePulseDependentConverter : BooleanConverter
    {
        /// <summary>
        /// List of the standard values 
        /// </summary>        
        private Dictionary<string, bool> list = new Dictionary<string, bool>();

        /// <summary>
        /// Gets a value indicating whether the control provides scope of selection for the
        /// property for which this converter is being used
        /// </summary>
        /// <param name="context">An System.ComponentModel.ITypeDescriptorContext that provides
        /// a formatting context</param>
        /// <returns>return true if supported</returns>
        /// TRACKER #7578: introduced CA1031 message supression.
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "See method documentation.")]
        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            bool supported = false;

            try
            {
                Counter counter = context.Instance as Counter;
                if (counter != null)
                {
                    // Same rule as the other counter converters: only a normal pulse counter with
                    // DeviceId above zero.
                    supported = counter.Category == CounterCategory.NormalPulseCounter && counter.DeviceId > 0;
                }

                // Runs as a side effect on every query. The property's checkbox is disabled
                // whenever the counter is not a normal pulse counter on a device, and enabled
                // again once it is.
                TypeConverterUtilities.DisableCheckBox(context.PropertyDescriptor, !supported);
            }
            catch (Exception e)
            {
                (context.Instance as IPropertyObject).DisplayProvider.DisplayError(e);
            }
         
            return supported;
        }

        /// <summary>
        /// Gets a collection of standard values for the data type this validator
        /// is designed for.
        /// </summary>
        /// <param name="context">An System.ComponentModel.ITypeDescriptorContext that provides
        /// a formatting context</param>
        /// <returns>The StandardValuesCollection type have been overriden to do a custom sort</returns>
        /// TRACKER #7578: introduced CA1031 message supression.
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "See method documentation.")]
        public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            StandardValuesCollection values = null;

            try
            {   
                // Cleared first because Add throws on a repeated key. For the same reason the two
                // resource strings must differ.
                this.list.Clear();
                // Low maps to false and High maps to true.
                this.list.Add(ResourceManager.GetString("Counter_Boolean_ActiveLow"), false);
                this.list.Add(ResourceManager.GetString("Counter_Boolean_ActiveHigh"), true);

                values = new StandardValuesCollection(this.list.Values);
            }
            catch (Exception e)
            {
                (context.Instance as IPropertyObject).DisplayProvider.DisplayError(e);
            }

            // Null when building the list failed.
            return values;
        }

        /// <summary>
        /// Gets a value indicating whether the collection of standard values returned from System.ComponentModel.TypeConverter.GetStandardValues(System.ComponentModel.ITypeDescriptorContext)
        /// is an exclusive list of possible values
        /// </summary>
        /// <param name="context">An System.ComponentModel.ITypeDescriptorContext that provides
        /// a formatting context</param>
        /// <returns>Returns dropdown values exclusively</returns>
        public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
        {
            return true;
        }

        /// <summary>
        /// Returns whether this converter can convert an object of the given type to the type of this converter.
        /// </summary>
        /// <param name="context">Formatting context</param>
        /// <param name="destinationType">Type to be converted</param>
        /// <returns>Returns true if convertable else false.</returns>
        /// TRACKER #7570: introduced CA1031 message supression.
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "See method documentation.")]
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            bool canConvert = false;

            try
            {
                // Conversion to bool is reported directly; every other type is decided by
                // BooleanConverter.
                if (destinationType == typeof(bool))
                {
                    canConvert = true;
                }
                else
                {
                    canConvert = base.CanConvertTo(context, destinationType);
                }
            }
            catch (Exception e)
            {
                (context.Instance as IPropertyObject).DisplayProvider.DisplayError(e);
            }

            return canConvert;
        }
        
        /// <summary>
        /// Converts the given value object to the specified type, using the specified context and culture information.
        /// </summary>
        /// <param name="context">Context</param>
        /// <param name="culture">Culture being used</param>
        /// <param name="value">Value type</param>
        /// <param name="destinationType">The destination type</param>
        /// <returns>Returns converted datatype.</returns>
        /// TRACKER #7570: introduced CA1031 message supression.
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "See method documentation.")]
        public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType)
        {
            string returnValue = string.Empty;

            try
            {
                if (destinationType == typeof(string) && value is bool)
                {
                    // Filled lazily once. GetStandardValues always adds both entries, so later
                    // calls reuse them and do not reload the resource text.
                    if (this.list.Count == 0)
                    {
                        this.GetStandardValues(context);
                    }

                    foreach (KeyValuePair<string, bool> item in this.list)
                    {
                        // No match leaves the empty string, e.g. when the list could not be built.
                        if (item.Value == (bool)value)
                        {
                            returnValue = item.Key;
                            break;
                        }
                    }
                }
                else
                {
                    returnValue = (string)base.ConvertTo(context, culture, value, destinationType);
                }
            }
            catch (Exception e)
            {
                (context.Instance as IPropertyObject).DisplayProvider.DisplayError(e);
            }

            return returnValue;
        }

        /// <summary>
        /// Returns whether this converter can convert an object of the given type to the type of this converter.
        /// </summary>
        /// <param name="context">Formatting context</param>
        /// <param name="sourceType">The source type.</param>
        /// <returns>Returns true if convertable else false.</returns>
        /// TRACKER #7570: introduced CA1031 message supression.
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "See method documentation.")]
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            bool canConvert = false;

            try
            {
                if (sourceType == typeof(string))
                {
                    canConvert = true;
                }
                else
                {
                    canConvert = base.CanConvertFrom(context, sourceType);
                }
            }
            catch (Exception e)
            {
                (context.Instance as IPropertyObject).DisplayProvider.DisplayError(e);
            }

            return canConvert;
        }

        /// <summary>
        /// Converts the given object to the type of this converter, using the specified context and culture information.
        /// </summary>
        /// <param name="context">Context</param>
        /// <param name="culture">Culture being used</param>
        /// <param name="value">Value type</param>
        /// <returns>Returns converted object data.</returns>
        /// TRACKER #7570: introduced CA1031 message supression.
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "See method documentation.")]
        public override object ConvertFrom(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value)
        {
            object returnValue = null;
            try
            {
                string sampelType = value as string;
                if (sampelType != null)
                {
                    // Keys are the localized texts and the comparison is case-sensitive. Text in
                    // another language or case, or any text before the list is filled, is not
                    // found; the error is displayed and null is returned.
                    returnValue = this.list[sampelType];
                }
                else
                {
                    returnValue = base.ConvertFrom(context, culture, value);
                }
            }
            catch (Exception e)
            {
                (context.Instance as IPropertyObject).DisplayProvider.DisplayError(e);
            }

            return returnValue;
        }
    }
}
