using System;
using System.Text;
using System.ComponentModel;
using Solrovia.ApplicationServer.SiteManagerCommon.AlveViks;
using Solrovia.ApplicationServer.SiteManagerCommon.Enums;
using Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.ProtocolParameterBlocks;
using System.Globalization;
using System.Diagnostics.CodeAnalysis;
using Solrovia.ResourceManagement;
using System.ComponentModel.Design;
using Solrovia.Attributes;

namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
    /// <summary>
    /// converts the property values to the required property format.
    /// </summary>
    #region EncodingModeConverter
    public class EncodingModeConverter : Int32Converter 
    {
        /// <summary>
        /// returns whether the collection of standard values is an exclusive list.
        /// </summary>
        /// <param name="context">user-specified context information</param>
        /// <returns>true</returns>
        public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
        {
            return true;
        }

        /// <summary>
        /// this method has been called to check whether the conversion is happen properly or not
        /// </summary>
        /// <param name="context">Provides contextual information used to convert values</param>
        /// <param name="destinationType">The target type this converter is asked to convert to</param>
        /// <returns>The result of the check, which is true if the conversion can be made; otherwise, false</returns>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            // The grid asks for int conversion too; everything else is left to Int32Converter.
            bool returnValue = false;
            try
            {
                // Only a NotSupportedException from the base call is caught and reported; any
                // other exception propagates to the caller.
                if (destinationType == typeof(int))
                {
                    returnValue = true;
                }
                else
                {
                    returnValue = base.CanConvertTo(context, destinationType);
                }
            }
            catch (NotSupportedException ex)
            {
                ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
            }
            // False here tells the grid that this destination type is not handled.
            return returnValue;
        }

        /// <summary>
        /// this method has been call automatic and has been used to covert the value one type to another type.
        /// This method has been called implicitly when CanConvertTo return true.
        /// </summary>
        /// <param name="context">Provides contextual information used to convert values.</param>
        /// <param name="culture">A CultureInfo that specifies the culture to use for purposes of conversion.</param>
        ///  <param name="value">The Object to convert. </param>
        /// <param name="destinationType"> The type that this converter is trying to convert the value to.</param>
        /// <returns>The converted object.</returns>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            string returnValue = string.Empty;
            StringBuilder sb = new StringBuilder();
            try
            {
                // Only an int value converted to string gets the mode names; other pairs go
                // through Int32Converter unchanged.
                if (destinationType == typeof(string) && value is int)
                {
                    // Each mode is tested as a bit, so the text lists every set flag in the fixed
                    // order Dcd, Cts, Rts, joined by ", ".
                    if((((int)(value))&(int)EncodingTypeModes.Dcd) != 0)
                    {
                            sb.Append(ResourceManager.GetString("EncodingTypeModes_Enum_" +EncodingTypeModes.Dcd.ToString()));
                    }
                    if((((int)(value))&(int)EncodingTypeModes.Cts) != 0)
                    {
                        // The separator goes in only after a first name, so a single mode has no
                        // leading comma.
                        if (sb.Length > 0)
                            sb.Append(", ");
                        sb.Append(ResourceManager.GetString("EncodingTypeModes_Enum_" + EncodingTypeModes.Cts.ToString()));
                    }
                    if ((((int)(value)) & (int)EncodingTypeModes.Rts) != 0)
                    {
                        if (sb.Length > 0)
                            sb.Append(", ");
                        sb.Append(ResourceManager.GetString("EncodingTypeModes_Enum_" + EncodingTypeModes.Rts.ToString()));
                    }
                    // A value with none of the three bits set yields an empty string, not "0".
                    returnValue = sb.ToString();
                }
                else
                {
                    // If the base conversion throws NotSupportedException, the error is shown and
                    // the empty string is returned.
                    return base.ConvertTo(context, culture, value, destinationType);
                }
            }
            catch (NotSupportedException ex)
            {
                ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
            }
            return returnValue;
        }
    }
    #endregion
}
