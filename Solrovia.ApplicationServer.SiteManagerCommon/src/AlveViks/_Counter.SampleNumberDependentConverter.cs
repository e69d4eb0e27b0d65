namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Diagnostics.CodeAnalysis;
    using Solrovia.Attributes;

    /// <summary>
    /// Gets a SampleNumberDependentConverter - where sample number from 1 to 16.
    /// </summary>
    /// <example>
    /// (string)DisplayProvider.Report.Counter[1] = "1" | "2" | "3" | "4" | "5" | "6" | "7" | "8" | "9" | "10" | "11" | "12" | "13" | "14" | "15" | "16";
    /// </example>
    public class SampleNumberDependentConverter : Int32Converter
    {
        private const int MaxSamples = 16;

        /// <summary>
        /// List of the standard values 
        /// </summary>        
        private Dictionary<string, int> list = new Dictionary<string, int>();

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
                    supported = counter.Category == CounterCategory.NormalPulseCounter && counter.DeviceId > 0;
                }
            }
            catch (Exception e)
            {
                if (context != null)
                {
                    (context.Instance as IPropertyObject).DisplayProvider.DisplayError(e);
                }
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
            try
            {
                this.list.Clear();                
                
                // To get a sample number values from 1 to 16
                for (int i = 1; i <= MaxSamples; i++)
                {
                    this.list.Add(i.ToString(System.Globalization.CultureInfo.InvariantCulture), i);
                }
            }
            catch (Exception e)
            {
                if (context != null)
                {
                    (context.Instance as IPropertyObject).DisplayProvider.DisplayError(e);
                }
            }

            return new StandardValuesCollection(this.list.Values);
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
        /// <param name="destinationType">The destination type</param>
        /// <returns>Returns true if convertable else false</returns>
        /// TRACKER #7570: introduced CA1031 message supression.
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "See method documentation.")]
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            bool canConvert = false;

            try
            {
                if (destinationType == typeof(int))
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
        /// Converts the given value object to the specified type, using the specified context and culture
        /// information.
        /// </summary>
        /// <param name="context">Context</param>
        /// <param name="culture">Culture being used</param>
        /// <param name="value">Value type</param>
        /// <param name="destinationType">The destination type</param>
        /// <returns>Returns converted  datatype</returns>
        /// TRACKER #7570: introduced CA1031 message supression.
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "See method documentation.")]
        public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType)
        {
            string returnValue = string.Empty;

            try
            {
                if (destinationType == typeof(string) && value is int)
                {
                    returnValue = ((int)value).ToString(System.Globalization.CultureInfo.InvariantCulture);
                    foreach (KeyValuePair<string, int> item in this.list)
                    {
                        if (item.Value == (int)value)
                        {
                            returnValue = item.Key;
                            break;
                        }
                    }
                }
                else
                {
                    return base.ConvertTo(context, culture, value, destinationType);
                }
            }
            catch (Exception e)
            {
                if (context != null)
                {
                    (context.Instance as IPropertyObject).DisplayProvider.DisplayError(e);
                }
            }

            return returnValue;
        }

        /// <summary>
        /// Gets a value indicating whether this converter can convert an object of the given type to the type of this converter.
        /// </summary>
        /// <param name="context">An ITypeDescriptorContext that provides a format context</param>
        /// <param name="sourceType">A Type that represents the type you want to convert from</param>
        /// <returns>Returns true if convertable else false</returns>
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            return this.GetStandardValuesSupported(context);
        }

        /// <summary>
        /// Converts the given object to the type of this converter, using the specified context and culture
        /// information.
        /// </summary>
        /// <param name="context">Context</param>
        /// <param name="culture">Culture being used</param>
        /// <param name="value">Value type</param>
        /// <returns>Returns converted object</returns>
        /// TRACKER #7570: introduced CA1031 message supression.
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "See method documentation.")]
        public override object ConvertFrom(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value)
        {
            object returnValue = null;
            try
            {
                string samples = value as string;
                if (samples != null)
                {
                    returnValue = this.list[samples];
                }
                else
                {
                    returnValue = base.ConvertFrom(context, culture, value);
                }
            }
            catch (Exception e)
            {
                if (context != null)
                {
                    (context.Instance as IPropertyObject).DisplayProvider.DisplayError(e);
                }
            }

            return returnValue;
        }
    }
}
