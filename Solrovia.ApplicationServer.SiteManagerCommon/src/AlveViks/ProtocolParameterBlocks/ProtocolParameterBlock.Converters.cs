using System;
using System.Globalization;
using Solrovia.ApplicationServer.SiteManagerCommon.AlveViks;
using Solrovia.ApplicationServer.Common;

using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using Solrovia.ResourceManagement;
using System.Drawing.Design;
using Solrovia.Attributes;

namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.ProtocolParameterBlocks
{
	#region ProtocolParameterBlockConverter CLASS
	/// <summary>
	/// ProtocolParameterBlockConverter is a class to provide the custom converter to convert ProtocolParameterBlock to string
	/// </summary>
	public class ProtocolParameterBlockConverter : ExpandableObjectConverter
	{
		#region public overrides bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
		/// <summary>
		/// CanConvertTo by check the destination type
		/// </summary>
		/// <param name="context">context</param>
		/// <param name="destinationType">The destination type</param>
		/// <returns>bool</returns>
		[SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
		public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
		{
			bool retValue = false;
			// Each override in this class reports exceptions through the IPropertyObject behind
			// context.Instance, then returns its default value. Here the default is false.
			try
			{
			    // Reports true for the block type itself. Other targets follow
			    // ExpandableObjectConverter.
			    if (destinationType == typeof (ProtocolParameterBlock))
			    {
			        retValue = true;
			    }
			    else
			    {
			        retValue = base.CanConvertTo(context, destinationType);
			    }
			}
            catch (Exception e)
            {
                ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(e);
            }

			return retValue;
		}
		#endregion

		#region public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
		/// <summary>
		/// Convert to the destination type - string. If value is a ProtocolParameterBlock,
		/// return an empty string; otherwise use the base conversion.
		/// </summary>
		/// <param name="context">context</param>
		/// <param name="culture">culture</param>
		/// <param name="value">value</param>
		/// <param name="destinationType">the destination type</param>
		/// <returns>string</returns>
		[SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
		public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
		{
			string retValue = string.Empty;
			try
			{
			    ProtocolParameterBlock paramObj = value as ProtocolParameterBlock;

			    // A block shows an empty string in its collapsed grid row, and its values appear
			    // only as expanded child rows. After an exception an empty string is also
			    // returned.
			    if (destinationType == typeof(string) && paramObj != null)
			    {
			        retValue = "";
			    }
			    else
			    {
			        retValue = (string)base.ConvertTo(context, culture, value, destinationType);
			    }
			}
			catch (Exception e)
			{
				((IPropertyObject)context.Instance).DisplayProvider.DisplayError(e);
			}

			return retValue;
		}
		#endregion

		#region public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
		/// <summary>
		/// Check the source type; a string cannot be converted
		/// </summary>
		/// <param name="context">context</param>
		/// <param name="sourceType">Source type</param>
		/// <returns>bool</returns>
		[SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
		public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
		{
			bool retValue = false;
			try
			{
			    // Refusing strings keeps the collapsed row from being typed into, so values are
			    // edited only through the child rows.
			    if (sourceType == typeof (string))
			    {
			        retValue = false;
			    }
			    else
			    {
			        retValue = base.CanConvertFrom(context, sourceType);
			    }
			}
			catch (Exception e)
			{
				((IPropertyObject)context.Instance).DisplayProvider.DisplayError(e);
			}
			return retValue;
		}
		#endregion

		#region public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
		/// <summary>
		/// Convert a non-string value with the base conversion; a string yields null
		/// </summary>
		/// <param name="context">context</param>
		/// <param name="culture">culture</param>
		/// <param name="value">value</param>
		/// <returns>object</returns>
		[SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
		public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
		{
			object retValue = null;
			try
			{
			    string s = value as string;
			    // A string input leaves retValue null, so typed text never produces a block.
			    if (s == null)
			    {
			        retValue = base.ConvertFrom(context, culture, value);
			    }
			}
			catch (Exception e)
			{
				((IPropertyObject)context.Instance).DisplayProvider.DisplayError(e);
			}

			return retValue;
		}
		#endregion

		#region public override bool GetPropertiesSupported(ITypeDescriptorContext context)
		/// <summary>
		/// GetPropertiesSupported
		/// </summary>
		/// <param name="context">An ITypeDescriptorContext that provides a format context.</param>
		/// <returns>Returns true to indicate that GetProperties should be called to obtain the properties of this object. Returns false if the object does not support properties.</returns>
		public override bool GetPropertiesSupported(ITypeDescriptorContext context)
		{
			return true;
		}
		#endregion

		#region public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context, object value, Attribute[] attributes)
		/// <summary>
		/// GetProperties
		/// </summary>
		/// <param name="context">An ITypeDescriptorContext that provides a format context.</param>
		/// <param name="value">An Object that specifies the type of array for which to get properties.</param>
		/// <param name="attributes">An array of type Attribute that is used as a filter.</param>
		/// <returns>Returns a PropertyDescriptorCollection with the properties that are exposed for this data type, or null if there are no properties.</returns>
		[SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
		public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context, object value, Attribute[] attributes)
		{
			PropertyDescriptorCollection propCollection = null;
			// Child rows come from PropertySorter. If it throws, the error is shown and null is
			// returned, leaving no child rows.
			try
			{
			    //collect the descriptor collection
			    propCollection = new PropertySorter().GetProperties(context, value, attributes);
			}
			catch (Exception e)
			{
				((IPropertyObject)context.Instance).DisplayProvider.DisplayError(e);
			}

			return propCollection;
		}
		#endregion
	}
	#endregion

    #region internal class EnableDialbackDependentHourMinSecConverter
    /// <summary>
    /// Allows text entry for this hour and minute value only while the owning DialbackParameter has
    /// EnableDialback set. Any other instance, or dial-back switched off, gives false.
    /// </summary>
    internal class EnableDialbackDependentHourMinSecConverter : HourMinConverter
    {
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            bool retValue = false;
            try
            {
                DialbackParameter dialbackParam = context.Instance as DialbackParameter;
                if (dialbackParam != null)
                {
                    retValue = dialbackParam.EnableDialback;
                }
            }
            catch (Exception e)
            {
                ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(e);
            }
            return retValue;
        }
    }
    #endregion

    #region internal class EnableDialbackDependentBoolConverter
    /// <summary>
    /// Boolean checkbox that responds only while the owning DialbackParameter has EnableDialback
    /// set.
    /// </summary>
    internal class EnableDialbackDependentBoolConverter : NoTextBooleanConverter
    {
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            bool retValue = false;
            try
            {
                DialbackParameter dialbackParam = context.Instance as DialbackParameter;
                if (dialbackParam != null)
                {
                    retValue = dialbackParam.EnableDialback;
                }
                // This runs on every call as a side effect. The checkbox is disabled whenever the
                // result is false, so it follows EnableDialback each time the grid asks again.
                TypeConverterUtilities.DisableCheckBox(context.PropertyDescriptor, !retValue);
            }
            catch (Exception e)
            {
                ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(e);
            }

            return retValue;
        }

        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            // Delegates so that typed input follows the same dial-back rule and also refreshes the
            // checkbox state.
            return GetStandardValuesSupported(context);
        }
    }
    #endregion
}
