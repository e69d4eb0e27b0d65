/*
 * Type converters for editing branch hour schedule settings in a property grid. The two enum
 * converters map localized display text from ResourceManager to enum values through a per-instance
 * dictionary. GetStandardValues rebuilds that dictionary, ConvertTo refills it when a value is
 * missing, and ConvertFrom only reads it. The remaining converters look at the PermanentSelection
 * of the schedule in context.Instance: hour/minute fields accept text only for Default, and the
 * checkbox converters switch their checkbox on or off through
 * TypeConverterUtilities.DisableCheckBox. Each method catches exceptions, hands them to the
 * DisplayProvider of context.Instance as IPropertyObject, and returns its initial value.
 */
using System;
using System.Text;
using System.Drawing.Design;
using System.Xml.Serialization;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Collections.Generic;

using Solrovia.ResourceManagement;
using Solrovia.Attributes;
using Solrovia.Serialization;


namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
	/// <summary>
	/// Converts PermanentNormalNoDayModeSelection to and from localized text, offering exactly
	/// Default, Night and Restricted.
	/// </summary>
	public class PermanentNormalNoDayModeSelectionConverter: EnumConverter
	{
		/// <summary>
		/// Maps display text to enum value. Only GetStandardValues fills it, so a text lookup in
		/// ConvertFrom works only after GetStandardValues, or a ConvertTo that triggered it, has
		/// run on this instance.
		/// </summary>
		private Dictionary<string, PermanentNormalNoDayModeSelection> list = new Dictionary<string,PermanentNormalNoDayModeSelection>();

		public PermanentNormalNoDayModeSelectionConverter(Type type) : base(type)
		{}

		public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
		{
			return true;
		}

		/// <summary>
		/// Clears and rebuilds the list on every call, so the text follows the current resources.
		/// Each resource key is the prefix plus the member name, for example the prefix ending in
		/// "_Night". If two members localize to the same text, Add throws, the error is shown and
		/// null is returned with the list partly filled.
		/// </summary>
		public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
		{
			StandardValuesCollection svc = null;
			try
			{
				list.Clear();
				list.Add(ResourceManager.GetString("BranchHourSchedule_Enum_PermanentNormalNoDayModeSelection_" + PermanentNormalNoDayModeSelection.Default.ToString()), PermanentNormalNoDayModeSelection.Default);
				list.Add(ResourceManager.GetString("BranchHourSchedule_Enum_PermanentNormalNoDayModeSelection_" + PermanentNormalNoDayModeSelection.Night.ToString()), PermanentNormalNoDayModeSelection.Night);
				list.Add(ResourceManager.GetString("BranchHourSchedule_Enum_PermanentNormalNoDayModeSelection_" + PermanentNormalNoDayModeSelection.Restricted.ToString()), PermanentNormalNoDayModeSelection.Restricted);
#pragma warning disable 0618
                svc = new StandardValuesCollection(list.Values);
#pragma warning restore 0618
            }
            catch (Exception ex)
			{
				(context.Instance as IPropertyObject).DisplayProvider.DisplayError( ex );
			}

			return svc;
		}

		/// <summary>
		/// Exclusive means only the listed values can be picked, with no free-typed text.
		/// </summary>
		public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
		{
			return true;
		}

		public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
		{
			bool canConvert = false;

			try
			{
				if (destinationType == typeof(PermanentNormalNoDayModeSelection))
				{
					canConvert = true;
				}
				else
				{
					canConvert = base.CanConvertTo(context, destinationType);
				}
			}
			catch (Exception ex)
			{
				(context.Instance as IPropertyObject).DisplayProvider.DisplayError( ex );
			}

			return canConvert;
		}

		/// <summary>
		/// Reverse lookup by value over the list. If the value is absent, the list is rebuilt once
		/// first. A value that is still absent, such as an undefined numeric enum value, leaves the
		/// result as the empty string.
		/// </summary>
		public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType)
		{
			string cvtString = string.Empty;

			try
			{
				if ((destinationType == typeof(string)) && (value is PermanentNormalNoDayModeSelection))
				{
					if (!list.ContainsValue((PermanentNormalNoDayModeSelection) value))
					{
						GetStandardValues(context);
					}


					foreach(KeyValuePair<string, PermanentNormalNoDayModeSelection> pair in list)
					{
						if (pair.Value == (PermanentNormalNoDayModeSelection) value)
						{
							cvtString = pair.Key;
							break;
						}
					}
				}
				else
				{
					// A non-string result from the base makes this cast throw, and the catch then
					// returns the empty string.
					cvtString = (string) base.ConvertTo(context, culture, value, destinationType);
				}
			}
			catch (Exception ex)
			{
				(context.Instance as IPropertyObject).DisplayProvider.DisplayError( ex );
			}

			return cvtString;
		}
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
			catch (Exception ex)
			{
				(context.Instance as IPropertyObject).DisplayProvider.DisplayError( ex );
			}

			return canConvert;
		}

		/// <summary>
		/// The text must match a key exactly under the default string comparer. Unknown text, or
		/// text arriving before the list was filled, throws KeyNotFoundException, which is shown,
		/// and null is returned.
		/// </summary>
		public override object ConvertFrom(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value)
		{
			object cvtString = null;

			try
			{
				string stringValue = value as string;
				if (stringValue != null)
				{
					// The boxed enum value is stored here despite the variable name.
					cvtString = list[ stringValue ];
				}
				else
				{
					cvtString = base.ConvertFrom(context, culture, value);
				}
			}
			catch(Exception ex)
			{
				(context.Instance as IPropertyObject).DisplayProvider.DisplayError( ex );
			}

			return cvtString;
		}
	}

	/// <summary>
	/// Same pattern as the converter above for PermanentNormalVaultSelection, with the choices
	/// Default, Open and Close and its own resource prefix. Changes to one converter usually belong
	/// in both.
	/// </summary>
	public class PermanentNormalVaultSelectionConverter: EnumConverter
	{
		private Dictionary<string, PermanentNormalVaultSelection> list = new Dictionary<string,PermanentNormalVaultSelection>();

		public PermanentNormalVaultSelectionConverter(Type type) : base(type)
		{}

		public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
		{
			return true;
		}

		public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
		{
			StandardValuesCollection svc = null;
			try
			{
				list.Clear();
				// For example, the key for Open is this prefix followed by "Open".
				list.Add(ResourceManager.GetString("BranchHourSchedule_Enum_PermanentNormalVaultSelection_" + PermanentNormalVaultSelection.Default.ToString()), PermanentNormalVaultSelection.Default);
				list.Add(ResourceManager.GetString("BranchHourSchedule_Enum_PermanentNormalVaultSelection_" + PermanentNormalVaultSelection.Open.ToString()), PermanentNormalVaultSelection.Open);
				list.Add(ResourceManager.GetString("BranchHourSchedule_Enum_PermanentNormalVaultSelection_" + PermanentNormalVaultSelection.Close.ToString()), PermanentNormalVaultSelection.Close);
    #pragma warning disable 0618
                svc = new StandardValuesCollection(list.Values);
    #pragma warning restore 0618
            }
            catch (Exception ex)
			{
				(context.Instance as IPropertyObject).DisplayProvider.DisplayError( ex );
			}

			return svc;
		}

		public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
		{
			return true;
		}

		public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
		{
			bool canConvert = false;

			try
			{
				if (destinationType == typeof(PermanentNormalVaultSelection))
				{
					canConvert = true;
				}
				else
				{
					canConvert = base.CanConvertTo(context, destinationType);
				}
			}
			catch (Exception ex)
			{
				(context.Instance as IPropertyObject).DisplayProvider.DisplayError( ex );
			}

			return canConvert;
		}

		public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType)
		{
			string cvtString = string.Empty;

			try
			{
				if ((destinationType == typeof(string)) && (value is PermanentNormalVaultSelection))
				{
					// Same one-time refresh as in the no-day-mode converter, for values not yet in
					// the list.
					if (!list.ContainsValue((PermanentNormalVaultSelection) value))
					{
						GetStandardValues(context);
					}


					foreach(KeyValuePair<string, PermanentNormalVaultSelection> pair in list)
					{
						if (pair.Value == (PermanentNormalVaultSelection) value)
						{
							cvtString = pair.Key;
							break;
						}
					}
				}
				else
				{
					cvtString = (string) base.ConvertTo(context, culture, value, destinationType);
				}
			}
			catch (Exception ex)
			{
				(context.Instance as IPropertyObject).DisplayProvider.DisplayError( ex );
			}

			return cvtString;
		}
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
			catch (Exception ex)
			{
				(context.Instance as IPropertyObject).DisplayProvider.DisplayError( ex );
			}

			return canConvert;
		}

		public override object ConvertFrom(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value)
		{
			object cvtString = null;

			try
			{
				string stringValue = value as string;
				if (stringValue != null)
				{
					// Throws on text not in the list. The catch then shows the error and returns
					// null.
					cvtString = list[ stringValue ];
				}
				else
				{
					cvtString = base.ConvertFrom(context, culture, value);
				}
			}
			catch(Exception ex)
			{
				(context.Instance as IPropertyObject).DisplayProvider.DisplayError( ex );
			}

			return cvtString;
		}
	}
	
	/// <summary>
	/// Gates text entry for hour/minute fields of a NormalHourSchedule. Text is accepted only when
	/// its PermanentSelection is Default. Any other selection, or an instance of another type,
	/// returns false for strings. Other source types are left to HourMinConverter.
	/// </summary>
	public class NormalHourMinConverter : Solrovia.ApplicationServer.Common.HourMinConverter
	{
		public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
		{
			bool canConvert = false;

			try
			{
				if (sourceType == typeof(string))
				{
					NormalHourSchedule normalHourSchedule = context.Instance as NormalHourSchedule;
					if (normalHourSchedule != null)
					{
						if (normalHourSchedule.PermanentSelection == PermanentNormalSelection.Default)
							canConvert = true;
					}
				}
				else
				{
					canConvert = base.CanConvertFrom(context, sourceType);
				}
			}
			catch (Exception ex)
			{
				(context.Instance as IPropertyObject).DisplayProvider.DisplayError( ex );
			}

			return canConvert;
		}
	}
	
	/// <summary>
	/// Checkbox converter whose enabled state follows the schedule: allowed for Default and Day,
	/// disabled for other selections or when the instance is not a NormalHourSchedule.
	/// </summary>
	public class NormalHourForceEntryDependent : NoTextBooleanConverter
	{
		public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
		{
			bool standardValueSupported = false;

			try
			{
				// The DisableCheckBox call below runs on every query, so each time the grid asks,
				// the checkbox state is re-applied to match the current selection.
				NormalHourSchedule normalHourSchedule = context.Instance as NormalHourSchedule;
				if (normalHourSchedule != null)
				{
					if (normalHourSchedule.PermanentSelection == PermanentNormalSelection.Default || normalHourSchedule.PermanentSelection == PermanentNormalSelection.Day)
						standardValueSupported = true;
				}


				// Passes the negation so the checkbox is disabled exactly when values are not
				// supported.
				TypeConverterUtilities.DisableCheckBox( context.PropertyDescriptor, !standardValueSupported );
			}
			catch (Exception ex)
			{
				(context.Instance as IPropertyObject).DisplayProvider.DisplayError( ex );
			}

			return standardValueSupported;
		}

		/// <summary>
		/// Ignores sourceType and reuses the same rule, so whether the value can be set matches
		/// whether the checkbox is enabled, and the checkbox state is refreshed again.
		/// </summary>
		public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
		{
			return GetStandardValuesSupported(context);
		}
	}
	
	/// <summary>
	/// Same as the force-entry converter, except the allowed selections are Default and Night
	/// instead of Default and Day.
	/// </summary>
	public class NormalHourForceExitDependent : NoTextBooleanConverter
	{
		public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
		{
			bool standardValueSupported = false;

			try
			{
				NormalHourSchedule normalHourSchedule = context.Instance as NormalHourSchedule;
				if (normalHourSchedule != null)
				{
					// For example, Day disables this checkbox, while Default or Night enables it.
					if (normalHourSchedule.PermanentSelection == PermanentNormalSelection.Default || normalHourSchedule.PermanentSelection == PermanentNormalSelection.Night)
						standardValueSupported = true;
				}

				TypeConverterUtilities.DisableCheckBox( context.PropertyDescriptor, !standardValueSupported );
			}
			catch (Exception ex)
			{
				(context.Instance as IPropertyObject).DisplayProvider.DisplayError( ex );
			}

			return standardValueSupported;
		}

		public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
		{
			return GetStandardValuesSupported(context);
		}
	}

	
	/// <summary>
	/// No-day-mode counterpart of NormalHourMinConverter. Text is accepted only when a
	/// NormalHourNoDayModeSchedule has PermanentSelection Default, so Night and Restricted refuse
	/// string input.
	/// </summary>
	public class NormalNoDayModeHourMinConverter : Solrovia.ApplicationServer.Common.HourMinConverter
	{
		public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
		{
			bool canConvert = false;

			try
			{
				if (sourceType == typeof(string))
				{
					NormalHourNoDayModeSchedule normalHourNoDayModeSchedule = context.Instance as NormalHourNoDayModeSchedule;
					if (normalHourNoDayModeSchedule != null)
					{
						if (normalHourNoDayModeSchedule.PermanentSelection == PermanentNormalNoDayModeSelection.Default)
							canConvert = true;
					}
				}
				else
				{
					canConvert = base.CanConvertFrom(context, sourceType);
				}
			}
			catch (Exception ex)
			{
				(context.Instance as IPropertyObject).DisplayProvider.DisplayError( ex );
			}

			return canConvert;
		}
	}
	
	/// <summary>
	/// Force-entry checkbox for no-day-mode schedules. It is enabled for Default or Night, so
	/// Restricted, or an instance of another type, disables it.
	/// </summary>
	public class NormalNoDayModeForceEntryDependent : NoTextBooleanConverter
	{
		public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
		{
			bool standardValueSupported = false;

			try
			{
				NormalHourNoDayModeSchedule normalHourNoDayModeSchedule = context.Instance as NormalHourNoDayModeSchedule;
				if (normalHourNoDayModeSchedule != null)
				{
					if (normalHourNoDayModeSchedule.PermanentSelection == PermanentNormalNoDayModeSelection.Default || normalHourNoDayModeSchedule.PermanentSelection == PermanentNormalNoDayModeSelection.Night)
						standardValueSupported = true;
				}


				// Applied on every query, as in the other checkbox converters, so the checkbox
				// tracks selection changes made elsewhere in the grid.
				TypeConverterUtilities.DisableCheckBox( context.PropertyDescriptor, !standardValueSupported );
			}
			catch (Exception ex)
			{
				(context.Instance as IPropertyObject).DisplayProvider.DisplayError( ex );
			}

			return standardValueSupported;
		}

		/// <summary>
		/// Mirrors GetStandardValuesSupported regardless of sourceType, so a disabled checkbox also
		/// refuses conversion.
		/// </summary>
		public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
		{
			return GetStandardValuesSupported(context);
		}
	}
}
