/*
 * Converts an integer property to and from display text for a fixed drop-down of the values 0
 * through 15. GetStandardValues rebuilds a shared text-to-number dictionary, which ConvertTo and
 * ConvertFrom both read. ConvertTo builds that dictionary first if it is empty, while ConvertFrom
 * expects it to be built already. Each override catches its own exceptions and returns empty text,
 * null or false; the error is passed to the display provider of the context's instance where one
 * is reached.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using Solrovia.Attributes;
using Solrovia.ResourceManagement;

namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
	public class OutputVocabListConverter : Int32Converter
	{
		/// <summary>
		/// Keys are display text and values are the numbers; the dictionary is cleared and refilled
		/// on each GetStandardValues call, so each index appears once.
		/// </summary>
		private Dictionary<string, int> list = new Dictionary<string, int>();
		private const Int32 FirstItem = 0;
		/// <summary>
		/// Bounds are inclusive, giving sixteen entries.
		/// </summary>
		private const Int32 LastItem = 15;
		
		public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
		{
			return true;
		}

		[SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
		public override TypeConverter.StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
		{
			try
			{
				list.Clear();
				for(Int32 index = FirstItem; index <= LastItem; index++)
				{
					// Index 0 is named from a resource string through FormatObjectName; every
					// other index uses its invariant digits, so 7 shows as "7".
					if (index == 0)
					{
						String voc = ResourceManager.GetString("Output_FormatMessage_NullVocab");
						list.Add(CommonUtilities.FormatObjectName(index, voc), index);
					}
				    else 
						list.Add(index.ToString(CultureInfo.InvariantCulture), index);    
				}
			}
			catch(Exception error)
			{
				// If filling fails partway, the error is shown and whatever entries were added are
				// still returned.
				if (context != null)
				{
					((IPropertyObject) context.Instance).DisplayProvider.DisplayError(error);
				}
			}
			return new TypeConverter.StandardValuesCollection(list.Values);
		}

		public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
		{
			// Exclusive means the grid accepts only the listed values, not free text.
			return true;
		}

		[SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
		public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
		{
			bool convertible = false;
			try
			{
				if (destinationType == typeof(Int32))
	            {
	                convertible = true;
	            }
	            else
	            {
	                convertible = base.CanConvertTo(context, destinationType);
	            }
			}
			catch(Exception error)
			{
				((IPropertyObject) context.Instance).DisplayProvider.DisplayError(error);
			}
			return convertible;
		}

		[SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
		public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
		{
			String text = String.Empty;
			try
			{
				if (destinationType == typeof(String) && value is Int32)
				{
					// Builds the list on first use so a value can be shown before the drop-down is
					// opened.
					if (list.Count == 0)
						GetStandardValues(context);
					// Linear search by value; a number outside 0 to 15 matches no entry and yields
					// empty text.
					foreach (KeyValuePair<string, int> i in list)
					{
						 if (i.Value == (Int32) value)
                        {
                            text = i.Key;
                            break;
                        }
					}
					
				}
				else
				{
					text = (String) base.ConvertTo(context, culture, value, destinationType);	
				}
			}
			catch(Exception error)
			{
				if (context != null)
				{
					((IPropertyObject) context.Instance).DisplayProvider.DisplayError(error);
				}
			}
			return text;
		}

		[SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
		public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
		{
			bool convertable = false;
			try
			{
				if (sourceType == typeof(String))
	            {
                    convertable = true;
	            }
				else
				{
					convertable = base.CanConvertFrom(context, sourceType);
				}
			}
			catch(Exception error)
			{
				((IPropertyObject) context.Instance).DisplayProvider.DisplayError(error);
			}
            return convertable;
        }

        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            object result = null;
            try
            {
                if (value is String text)
                {
                    // Exact, case-sensitive key lookup; unlisted text throws KeyNotFoundException,
                    // which is caught below and leaves the result null.
                    result = list[text];
                }
                else
                {
                    result = base.ConvertFrom(context, culture, value);
                }
            }
            catch (Exception error)
            {
                if (context != null)
                {
                    ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(error);
                }
            }
            return result;
        }
	}
}
