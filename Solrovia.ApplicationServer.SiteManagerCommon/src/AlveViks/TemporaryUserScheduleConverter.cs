using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using Solrovia.ApplicationServer.Common;
using Solrovia.Attributes;
using Solrovia.Serialization;

namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
	/// <summary>
	/// Project Name			:	Solrovia Security Enterprise Management System
	/// Project Description		:	Enterprise level Management System to operate with the Emcs.Server
	/// Platform				:	Win32
	/// Language				:	C#.Net
	/// Class name				:	TemporaryUserScheduleConverter
	/// Version					:	1.0.0
	/// 
	/// This is the TypeConverter for TemporaryUserSchedule.
	/// </summary>
	/// 
	public class TemporaryUserScheduleConverter : ExpandableObjectConverter
	{
		/// <summary>
		/// this function overrides CanConvertTo function to check whether the value can be converted to the destination type
		/// </summary>
		/// <param name="context">ITypeDescriptionContext</param>
		/// <param name="destinationType">Type</param>
		/// <returns>bool</returns>
		[SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
		public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
		{
			// Any exception leaves false, so the conversion is reported as unsupported.
			bool isCounter = false;

			try
			{
				// Conversion to its own type is always allowed. Other destinations follow
				// ExpandableObjectConverter.
				if (destinationType == typeof(TemporaryUserSchedule))
					isCounter = true;
				else
					isCounter = base.CanConvertTo(context, destinationType);
			}
			catch (Exception ex)
			{
				// Without a context the error is dropped silently.
				if (context != null)
					((IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
			}

			return isCounter;
		}

		/// <summary>
		/// this function overrides ConvertTo function to covert the TemporaryUserSchedule to string type.
		/// </summary>
		/// <param name="value">Object</param>
		/// <param name="culture">CultureInfo</param>	
		/// <param name="context">ITypeDescriptorContext</param>
		/// <param name="destinationType">Type</param>
		/// <returns>object</returns>
		[SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
		public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
		{
			string convertedValue = string.Empty;
			try
			{
				// The collapsed row shows no text. The schedule appears only as expanded child
				// properties.
				if (destinationType == typeof(string) && value is TemporaryUserSchedule)
				{
					convertedValue = "";
				}
				else
				{
					// A base result that is not a string throws on this cast and ends as an empty
					// string.
					convertedValue = (string)base.ConvertTo(context, culture, value, destinationType);
				}
			}
			catch (Exception ex)
			{
				if (context != null)
					((IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
			}

			return convertedValue;
		}

		/// <summary>
		/// this function overrides CanConvertFrom function to check whether the alarm user is a temporary user
		/// </summary>
		/// <param name="context">ITypeDescriptionContext</param>
		/// <param name="sourceType">Type</param>
		/// <returns>bool</returns>
		[SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
		public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
		{
			bool isValid = false;

			try
			{
				SolroviaAlarmUser alarmUser = context.Instance as SolroviaAlarmUser;
				// Only temporary users accept a value, and never from text. An instance that is
				// not a SolroviaAlarmUser gives null, and the exception is reported and returns
				// false.
				isValid = alarmUser.IsTemporaryUser && sourceType != typeof(string);
			}
			catch (Exception ex)
			{
				if (context != null)
					((IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
			}

			return isValid;
		}

		/// <summary>
		/// this function overrides ConvertFrom function to covert a non-string value to emcs object
		/// </summary>
		/// <param name="context">ITypeDescriptionContext</param>
		/// <param name="culture">CultureInfo</param>
		/// <param name="value">Object</param>
		/// <returns>object</returns>
		[SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
		public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
		{
			object emcsObject = null;
			try
			{
				// Text always gives null. Other values go to the base converter, and a failure
				// there is reported and also gives null.
				if (value as string == null)
					emcsObject = base.ConvertFrom(context, culture, value);
			}
			catch (Exception ex)
			{
				if (context != null)
					((IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
			}

			return emcsObject;
		}

		/// <summary>
		/// this function overrides GetPropertiesSupported function to get the Properties supported for TemporaryUserSchedule object
		/// </summary>
		/// <param name="context">ITypeDescriptionContext</param>
		/// <returns>bool</returns>
		public override bool GetPropertiesSupported(ITypeDescriptorContext context)
		{
			// Always expandable, whatever the context.
			return true;
		}

		/// <summary>
		/// this function overrides GetProperties function to return PropertyDescriptorCollection collection for TemporaryUserSchedule
		/// </summary>
		/// <param name="context">ITypeDescriptionContext</param>
		/// <param name="value">Object</param>
		/// <param name="attributes">Attribute[]</param>
		/// <returns>PropertyDescriptorCollection</returns>
		[SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
		public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context, object value, Attribute[] attributes)
		{
			PropertyDescriptorCollection pdc = null;
			try
			{
				// If building the list fails, pdc stays null and null is returned.
				PropertySorter ps = new PropertySorter();
				
                pdc = ps.GetProperties(context, value, attributes);
                
			}
			catch (Exception ex)
			{
				if (context != null)
					((IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
			}
			return pdc;
		}
	}
}
