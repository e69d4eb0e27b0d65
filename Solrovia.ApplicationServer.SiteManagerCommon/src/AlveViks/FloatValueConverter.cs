/*
 * Converts text typed into a property editor to float values and back, using a fixed decimal
 * pattern and the invariant culture on both sides. ConvertFrom parses the text, formats it with
 * the pattern and parses the result again, so the stored float is rounded to the pattern's
 * precision. On a parse failure it shows an info message through the edited instance's
 * DisplayProvider and returns the property's current value instead. ConvertTo formats floats with
 * the same pattern, and errors elsewhere are reported through the same DisplayProvider.
 * FloatSingleDecimalConverter only swaps the pattern for one with a single decimal.
 */
using Solrovia.Attributes;
using System;
using System.ComponentModel;
using System.Globalization;

namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
	public class FloatValueConverter : Int64Converter
	{
		#region Class Members
		/// <summary>
		/// Default pattern with two decimals and at least one integer digit, e.g. 3.14159 becomes
		/// "3.14" and .5 becomes "0.50".
		/// </summary>
		private readonly string format = "#0.00";
		/// <summary>
		/// Set only while the invalid-format message is shown, so a ConvertFrom call made during
		/// that display does not raise the message a second time.
		/// </summary>
		private bool ignoreConvertRequest = false;
		#endregion

		#region Class Constructors/Destructors

		public FloatValueConverter()
		{ }

		public FloatValueConverter(string format)
		{
			this.format = format;
		}
		#endregion
	
		#region Class Methods

		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
		public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
		{
			bool result = false;
			try
			{
				if (sourceType == typeof(string))
				{
					result = true;
				}
				else
				{
					result = base.CanConvertFrom(context, sourceType);
				}
			}
			catch (Exception ex)
			{
				((IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
			}

			return result;
		}

		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
		public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
		{
			bool result = false;
			try
			{
				if (destinationType == typeof(float))
				{
					result = true;
				}
				else
				{
					result = base.CanConvertTo(context, destinationType);
				}
			}
			catch (Exception ex)
			{
				((IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
			}

			return result;
		}

		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
		public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
		{
			string result = string.Empty;

			string text = value as string;
			if (text != null)
			{
				try
				{
					// Round trip through the pattern, e.g. "2.456" parses to 2.456 and formats as
					// "2.46"; an exception leaves result empty.
					result = float.Parse(text, System.Globalization.CultureInfo.InvariantCulture).ToString(format, CultureInfo.InvariantCulture);
				}
				catch (Exception)
				{
					if (!ignoreConvertRequest)
					{
						ignoreConvertRequest = true;
						((IPropertyObject)context.Instance).DisplayProvider.DisplayInfo("Invalid_Format_HourMinute", "MessageBoxInfoCaption");
						ignoreConvertRequest = false;
					}
				}
			}
			// Empty means the text failed to parse or the value was not a string: non-strings go
			// to the base converter, and bad text keeps the property's current value.
			if (result.Length == 0)
			{
				return text == null ? base.ConvertFrom(context, culture, value) : context.PropertyDescriptor.GetValue(context.Instance);
			}
			// Parsing the formatted text gives back the rounded float, e.g. 2.46 rather than
			// 2.456.
			return float.Parse(result, System.Globalization.CultureInfo.InvariantCulture);
		}

		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
		public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
		{
			string result = String.Empty;
			try
			{
				if (destinationType == typeof(string) && value is float)
				{
					result = ((float)value).ToString(format, System.Globalization.CultureInfo.InvariantCulture);
				}
				else
				{
					result = (string)base.ConvertTo(context, culture, value, destinationType);
				}
			}
			catch (Exception ex)
			{
				((IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
				// On failure the current property value is returned, not a string.
				return context.PropertyDescriptor.GetValue(context.Instance);
			}

			return result;
		}		
		#endregion
	}

	public class FloatSingleDecimalConverter : FloatValueConverter
	{
		/// <summary>
		/// One decimal, so 2.46 is shown as "2.5" and ConvertFrom stores 2.5.
		/// </summary>
		public FloatSingleDecimalConverter() : base("#0.0") { }
	}
}
