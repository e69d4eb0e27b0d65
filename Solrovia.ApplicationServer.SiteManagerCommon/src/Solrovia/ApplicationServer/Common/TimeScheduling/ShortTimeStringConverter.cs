using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Diagnostics.CodeAnalysis;
using Solrovia.Attributes;

namespace Solrovia.ApplicationServer.Common.TimeScheduling
{
	/// <summary>
	/// Type converter for the property grid that displays DateTime values as short time strings.
	/// </summary>
	public class ShortTimeStringConverter : DateTimeConverter
	{
		/// <summary>
		/// Allow selections only from the standard values.
		/// </summary>
		/// <param name="context"></param>
		/// <returns></returns>
		public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
		{
			return true;
		}

		/// <summary>
		/// Returns whether this converter can convert the object to the specified type.
		/// </summary>
		/// <param name="context"></param>
		/// <param name="destinationType"></param>
		/// <returns></returns>
		[SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
		public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
		{
			// Errors are reported through the edited object's display provider instead of being
			// thrown, so the grid only sees false. The instance must implement IPropertyObject.
			bool returnValue = false;

			try
			{
				if (destinationType == typeof(DateTime))
				{
					returnValue = true;
				}
				else
				{
					returnValue = base.CanConvertTo(context, destinationType);
				}
			}
			catch (Exception exc)
			{
                IPropertyObject currentObject = (IPropertyObject)context.Instance;
				currentObject.DisplayProvider.DisplayError(exc);
			}
			return returnValue;
		}

		/// <summary>
		/// Can convert back to string from DateTime
		/// </summary>
		/// <param name="context"></param>
		/// <param name="culture"></param>
		/// <param name="value"></param>
		/// <param name="destinationType"></param>
		/// <returns></returns>
		[SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
		public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType)
		{
			// Stays empty when conversion fails, so the grid shows a blank cell instead of an
			// exception.
			string returnValue = string.Empty;

			try
			{
				if ((destinationType == typeof(string)) && (value is DateTime))
				{
					// The date part and the seconds are dropped, and the current culture's short
					// time pattern is used. For example, 1901-01-01 23:59:59 shows as "11:59 PM"
					// under en-US.
					returnValue = ((DateTime)value).ToShortTimeString();
				}
				else
				{
					returnValue = (string)base.ConvertTo(context, culture, value, destinationType);
				}
			}
			catch (Exception exc)
			{
                // Without a context there is no object to report to, and the error is dropped
                // silently.
                if (context != null)
                {
                    IPropertyObject currentObject = (IPropertyObject)context.Instance;
                    currentObject.DisplayProvider.DisplayError(exc);
                }
			}
			return returnValue;
		}

		/// <summary>
		/// Using the standard converter in DateTime with only two different methods explicitly
		/// </summary>
		/// <param name="context"></param>
		/// <param name="sourceType"></param>
		/// <returns></returns>
		[SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
		public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
		{
			bool returnValue = false;
			try
			{
				if (sourceType == typeof(string))
				{
					returnValue = true;
				}
				else
				{
					returnValue = base.CanConvertFrom(context, sourceType);
				}
			}
			catch (Exception exc)
			{
                IPropertyObject currentObject = (IPropertyObject)context.Instance;
				currentObject.DisplayProvider.DisplayError(exc);
			}
			return returnValue;
		}

		/// <summary>
		/// Converts from string back to an actual DateTime object... 
		/// </summary>
		/// <param name="context"></param>
		/// <param name="culture"></param>
		/// <param name="value"></param>
		/// <returns></returns>
		[SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
		public override object ConvertFrom(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value)
		{
			// If parsing fails, the property's current value is kept when known, else null.
			object returnValue = null;
			try
			{

				string str = value as string;

				if (str != null)
				{
                    // A time-only string is given the current date, not the 1901 date that the
                    // default interval times carry.
                    returnValue = Convert.ToDateTime(str, culture);
				}
				else
				{
					returnValue = base.ConvertFrom(context, culture, value);
				}
			}
			catch (Exception exc)
			{
                if (context != null)
                {
                    IPropertyObject currentObject = (IPropertyObject)context.Instance;
                    currentObject.DisplayProvider.DisplayError(exc);
                    if (context.PropertyDescriptor != null)
                    {
                        returnValue = context.PropertyDescriptor.GetValue(context.Instance);
                    }
                }
			}
			return returnValue;
		}

	}
}
