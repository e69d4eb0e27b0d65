/*
 * AccessHour holds one day's access window: an on/off flag plus start, end and duration times,
 * each tagged with property-grid display metadata and RtuConfigurationBlock mappings.
 * GetPropertiesToSave writes the class name, the flag and the three times as tick counts into a
 * DataTable through AlveVik.AddPropertyValue. ValidateData rejects an activated day whose three
 * times are all zero, leaving a localized text in ErrorMessage. Three converters support grid
 * editing: AccessActivationConverter shows the flag as localized Off/On labels and maps them back,
 * AccessHourConverter makes the object an expandable row with empty summary text, and
 * AccessHourMinConverter accepts typed times only while the day is activated. Each converter
 * catches its own exceptions, hands them to the DisplayProvider of the context instance and
 * returns its default result.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Solrovia.ResourceManagement;
using Solrovia.Attributes;
using System.ComponentModel;
using Solrovia.ApplicationServer.Common;
using System.ComponentModel.Design;
using System.Data;

namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
	[Serializable()]
	[TypeConverter(typeof(AccessHourConverter))]
	public class AccessHour
	{
		#region Define class

        /// <summary>
        /// Used as the BinaryBlockLength of both configuration block attributes on Activation, so
        /// the two declarations always agree.
        /// </summary>
        protected const Int32 DayBinaryBlockLength = 8;
		/// <summary>
		/// Must be a constant because it appears inside the DefaultValue attributes; it also seeds
		/// the three time fields, and it parses to a zero TimeSpan.
		/// </summary>
		private const string defaultZeroMinutes = "00:00:00";

		/// <summary>
		/// Activation on or off
		/// </summary>
		[LocDisplayName("AccessSchedule_Display_Activation")]
		[LocCategory("AccessSchedule_Category_Miscellaneous")]
		[PropertyOrder(1)]
		[TypeConverter(typeof(AccessActivationConverter))]
		[RefreshProperties(RefreshProperties.All)]
		[LocDescription("AccessSchedule_Description_Activation")]
        [RtuConfigurationBlock("RA6", 195, 1, BinaryBlockLength = DayBinaryBlockLength, CheckOnceOnly = false, CheckRelevantBytesOnly = true)]
        [RtuConfigurationBlock("RA6", 251, 1, BinaryBlockLength = DayBinaryBlockLength, CheckOnceOnly = false, CheckRelevantBytesOnly = true)]
		public bool Activation
		{
			get { return _Activation; }
			set { _Activation = value; }
		}
		private bool _Activation = false;

		/// <summary>
		/// Start Time On
		/// </summary>
		[LocDisplayName("AccessSchedule_Display_StartTime")]
		[LocCategory("AccessSchedule_Category_Miscellaneous", PropertyViewAttributes.TimeFormattedField, "00:00", ':')]
		[PropertyOrder(2)]
		[DefaultValue(typeof(TimeSpan), defaultZeroMinutes)]
		[TypeConverter(typeof(AccessHourMinConverter))]
		[LocDescription("AccessSchedule_Description_StartTime")]
        [RtuConfigurationBlock("RA6", 3, 509)]
		public TimeSpan StartTime
		{
			get { return _StartTime; }
			set { _StartTime = value; }
		}
		/// <summary>
		/// Starting at zero matches the DefaultValue attribute, so a property grid treats an
		/// untouched time as the default value.
		/// </summary>
		private TimeSpan _StartTime = TimeSpan.Parse(defaultZeroMinutes);

		/// <summary>
		/// End Time Off
		/// </summary>
		[LocDisplayName("AccessSchedule_Display_EndTime")]
		[LocCategory("AccessSchedule_Category_Miscellaneous", PropertyViewAttributes.TimeFormattedField, "00:00", ':')]
		[PropertyOrder(3)]
		[DefaultValue(typeof(TimeSpan), defaultZeroMinutes)]
		[TypeConverter(typeof(AccessHourMinConverter))]
		[LocDescription("AccessSchedule_Description_EndTime")]
        [RtuConfigurationBlock("RA6", 5, 509)]
		public TimeSpan EndTime
		{
			get { return _EndTime; }
			set { _EndTime = value; }
		}
		private TimeSpan _EndTime = TimeSpan.Parse(defaultZeroMinutes);

		/// <summary>
		/// Duration
		/// </summary>
		[LocDisplayName("AccessSchedule_Display_Duration")]
		[LocCategory("AccessSchedule_Category_Miscellaneous", PropertyViewAttributes.TimeFormattedField, "00:00", ':')]
		[PropertyOrder(4)]
		[DefaultValue(typeof(TimeSpan), defaultZeroMinutes)]
		[TypeConverter(typeof(AccessHourMinConverter))]
		[LocDescription("AccessSchedule_Description_Duration")]
        [RtuConfigurationBlock("RA6", 7, 509)]
		public TimeSpan Duration
		{
			get { return _Duration; }
			set { _Duration = value; }
		}
		private TimeSpan _Duration = TimeSpan.Parse(defaultZeroMinutes);

		[Browsable(false)]
		public IDisplayError DisplayProvider
		{
			get { return _DisplayProvider; }
			set { _DisplayProvider = value; }
		}
		/// <summary>
		/// Excluded from serialization, so after deserialization the provider is null until it is
		/// assigned again.
		/// </summary>
		[NonSerialized()]
		private IDisplayError _DisplayProvider;

		[Browsable(false)]
		public string ErrorMessage
		{
			get { return _ErrorMessage; }
			set { _ErrorMessage = value; }
		}
		private string _ErrorMessage = string.Empty;

		/// <summary>
		/// Each value is added as a row under propertyPath, with the full type name first. Times
		/// are stored as ticks of 100 nanoseconds, so a start of 08:30 is saved as 306,000,000,000.
		/// </summary>
		public void GetPropertiesToSave(string propertyPath, DataTable propertiesToFill)
		{
			AlveVik.AddPropertyValue(propertiesToFill, propertyPath, "__ClassName", this.GetType().FullName);

			AlveVik.AddPropertyValue(propertiesToFill, propertyPath, "Activation", (bool)this.Activation);
			AlveVik.AddPropertyValue(propertiesToFill, propertyPath, "StartTime", (long)this.StartTime.Ticks);
			AlveVik.AddPropertyValue(propertiesToFill, propertyPath, "EndTime", (long)this.EndTime.Ticks);
			AlveVik.AddPropertyValue(propertiesToFill, propertyPath, "Duration", (long)this.Duration.Ticks);

		}

		/// <summary>
		/// An inactive day is always valid, whatever its times.
		/// </summary>
		public bool ValidateData()
		{
			bool result = true;
			// Cleared first so that a message from an earlier failed check does not survive a
			// passing check.
			ErrorMessage = string.Empty;

			if(this.Activation == true)
			{
				// The check fails only when all three values are exactly zero; any single non-zero
				// value, such as a Duration of 01:00 or even 30 seconds (0.5 minutes), lets the
				// day pass.
				if((this.StartTime.TotalMinutes == 0) && (this.EndTime.TotalMinutes == 0) && (this.Duration.TotalMinutes == 0))
				{
					ErrorMessage = ResourceManager.GetString("AccessSchedule_Error_NoScheduleSet");
					result = false;
				}
			}

			return result;
		}
		#endregion
	}

	/// <summary>
	/// Converter class for the activation flag of an AccessHour
	/// </summary>
	public class AccessActivationConverter : BooleanConverter
	{
		/// <summary>
		/// Returning true makes the grid offer a drop-down of the values from GetStandardValues.
		/// </summary>
		public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
		{
			return true;
		}

		/// <summary>
		/// Maps each localized label to its flag value. It is rebuilt by GetStandardValues and then
		/// read by ConvertTo and ConvertFrom, so those two depend on it having been filled.
		/// </summary>
		private Dictionary<string, bool> list = new Dictionary<string, bool>();
		public override TypeConverter.StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
		{
			TypeConverter.StandardValuesCollection result = null;

			try
			{
				// Cleared before refilling so that repeated calls do not add duplicate keys. If
				// both resources return the same text, the second Add throws, the error is
				// reported and null is returned.
				list.Clear();
				list.Add(ResourceManager.GetString("AccessSchedule_Boolean_Off"), false);
				list.Add(ResourceManager.GetString("AccessSchedule_Boolean_On"), true);

				// The standard values are the bool values themselves; ConvertTo later turns each
				// one into its label for display.
				result = new System.ComponentModel.TypeConverter.StandardValuesCollection(list.Values);
			}
			catch(Exception error)
			{
				(context.Instance as AccessHour).DisplayProvider.DisplayError(error);
			}

			return result;
		}

		/// <summary>
		/// Exclusive means the user can pick only from the drop-down and cannot type free text.
		/// </summary>
		public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
		{
			return true;
		}

		public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
		{
			bool result = false;

			try
			{
				if(destinationType == typeof(bool))
				{
					result = true;
				}
				else
				{
					result = base.CanConvertTo(context, destinationType);
				}
			}
			catch(Exception error)
			{
				(context.Instance as AccessHour).DisplayProvider.DisplayError(error);
			}

			return result;
		}

		public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType)
		{
			string result = string.Empty;

			try
			{
				if((destinationType == typeof(string)) && (value is bool))
				{
					// The list is empty if this runs before the drop-down was ever built, so it is
					// filled on demand.
					if(!list.ContainsValue((bool)value))
					{
						// Init list
						GetStandardValues(context);
					}

					// The first label whose value matches is returned; if none matches, the result
					// stays an empty string.
					foreach(KeyValuePair<string, bool> pair in list)
					{
						if(pair.Value == (bool)value)
						{
							result = pair.Key;
							break;
						}
					}
				}
				else
				{
					// Every other conversion is handed to BooleanConverter.
					result = (string)base.ConvertTo(context, culture, value, destinationType);
				}
			}
			catch(Exception error)
			{
				(context.Instance as AccessHour).DisplayProvider.DisplayError(error);
			}

			return result;
		}

		public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
		{
			bool result = false;

			try
			{
				if(sourceType == typeof(string))
				{
					result = true;
				}
				else
				{
					result = base.CanConvertFrom(context, sourceType);
				}
			}
			catch(Exception error)
			{
				(context.Instance as AccessHour).DisplayProvider.DisplayError(error);
			}

			return result;
		}

		public override object ConvertFrom(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value)
		{
			object result = null;

			try
			{
				string stringValue = value as string;

				if(stringValue != null)
				{
					// Maps a label back to its flag. An unknown label, or a list that was never
					// filled, throws KeyNotFoundException; the error is reported and null is
					// returned.
					result = list[stringValue];
				}
				else
				{
					result = base.ConvertFrom(context, culture, value);
				}
			}
			catch(Exception error)
			{
				(context.Instance as AccessHour).DisplayProvider.DisplayError(error);
			}

			return result;
		}
	}


	/// <summary>
	/// Converter class for AccessHour type
	/// </summary>
	public class AccessHourConverter : ExpandableObjectConverter
	{
		public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
		{
			bool result = false;

			try
			{
				// Lets the grid treat the expandable row as convertible to its own type.
				if(destinationType == typeof(AccessHour))
				{
					result = true;
				}
				else
				{
					result = base.CanConvertTo(context, destinationType);
				}
			}
			catch(Exception error)
			{
				(context.Instance as IPropertyObject).DisplayProvider.DisplayError(error);
			}

			return result;
		}
		/// <summary>
		/// Convert from AccessHour type to string type
		/// </summary>
		/// <param name="context">Type descriptor context</param>
		/// <param name="culture">Culture information target conversion</param>
		/// <param name="value">Source value</param>
		/// <param name="destinationType">Destination type of conversion</param>
		/// <returns>Destination object</returns>
		public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType)
		{
			string result = string.Empty;

			try
			{
				AccessHour testModeIp = value as AccessHour;

				// The parent row shows no summary text; the values are edited in the child rows
				// instead.
				if((destinationType == typeof(string)) && (testModeIp != null))
				{
					result = "";
				}
				else
				{
					result = (string)base.ConvertTo(context, culture, value, destinationType);
				}
			}
			catch(Exception error)
			{
				(context.Instance as IPropertyObject).DisplayProvider.DisplayError(error);
			}

			return result;
		}


		public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
		{
			bool result = false;

			try
			{
				// String input is refused, so the parent row cannot be typed into.
				if(sourceType == typeof(string))
				{
					result = false;
				}
				else
				{
					result = base.CanConvertFrom(context, sourceType);
				}
			}
			catch(Exception error)
			{
				(context.Instance as IPropertyObject).DisplayProvider.DisplayError(error);
			}

			return result;
		}

		/// <summary>
		/// Convert from a non-string source type to AccessHour type
		/// </summary>
		/// <param name="context">Type descriptor context</param>
		/// <param name="culture">Culture information target conversion</param>
		/// <param name="value">Source value</param>
		/// <returns>Destination object</returns>
		public override object ConvertFrom(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value)
		{
			object result = null;

			try
			{
				string testMode = value as string;

				// A string yields null; any other input goes to the base converter.
				if(testMode == null)
				{
					result = base.ConvertFrom(context, culture, value);
				}
			}
			catch(Exception error)
			{
				(context.Instance as IPropertyObject).DisplayProvider.DisplayError(error);
			}

			return result;
		}

		public override bool GetPropertiesSupported(ITypeDescriptorContext context)
		{
			return true;
		}

		/// <summary>
		/// Get the sorted properties of an AccessHour
		/// </summary>
		/// <param name="context">Type descriptor context</param>
		/// <param name="value">Source value</param>
		/// <param name="attributes">Attribute for filtering out properties</param>
		/// <returns>PropertyDescriptorCollection contain the requested properties</returns>
		public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context, object value, Attribute[] attributes)
		{
			PropertyDescriptorCollection result = null;

			try
			{
				// Supplies the child rows through PropertySorter; if that throws, the error is
				// reported and null is returned.
				result = (new PropertySorter()).GetProperties(context, value, attributes);
			}
			catch(Exception error)
			{
				(context.Instance as IPropertyObject).DisplayProvider.DisplayError(error);
			}

			return result;
		}
	}


    /// <summary>
    /// Converter class for AccessSchedule time
    /// </summary>
    public class AccessHourMinConverter : HourMinConverter
    {
        /// <summary>
        /// Typed time text is accepted only when the edited object is an AccessHour whose
        /// Activation is on, so the times of an inactive day cannot be entered. The
        /// RefreshProperties.All attribute on Activation makes the grid re-read the properties
        /// after the flag changes.
        /// </summary>
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            bool result = false;
            try
            {
                if(sourceType == typeof(string))
                {
                    AccessHour accessHour = context.Instance as AccessHour;
                    if(accessHour != null)
                    {
                        if(accessHour.Activation)
                            result = true;
                    }
                }
                else
                {
                    result = base.CanConvertFrom(context, sourceType);
                }
            }
            catch(Exception error)
            {
                (context.Instance as IPropertyObject).DisplayProvider.DisplayError(error);
            }
            return result;
        }

    }
}
