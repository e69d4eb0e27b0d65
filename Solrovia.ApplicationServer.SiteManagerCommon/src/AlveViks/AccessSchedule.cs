/*
 * AccessSchedule groups seven AccessHour objects, one per weekday from Sunday to Saturday, each
 * created with the schedule. Setting DisplayProvider pushes the provider down to every day.
 * GetPropertiesToSave writes the schedule's own class name and then lets each day add its rows
 * under a path ending in the day's name. ValidateData checks the days in week order and stops at
 * the first failure, building a localized message that names the day. AccessScheduleConverter
 * presents the schedule as an expandable grid row with no summary text, refuses typed strings,
 * lists child properties through PropertySorter and reports its exceptions through the
 * IPropertyObject DisplayProvider of the context instance.
 */
using System;
using System.Text;
using Solrovia.ResourceManagement;
using Solrovia.Attributes;
using Solrovia.ApplicationServer.Common;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Data;

namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
	[Serializable()]
	[TypeConverter(typeof(AccessScheduleConverter))]
	public class AccessSchedule
	{
		/// <summary>
		/// Sunday information
		/// </summary>
		[LocDisplayName("AccessSchedule_Display_Sunday")]
		[PropertyOrder(1)]
		[LocDescription("AccessSchedule_Description_Sunday")]
		[RtuConfigurationBlock("RA6")]
		public AccessHour Sunday
		{
			get { return _Sunday; }
			set { _Sunday = value; }
		}
		/// <summary>
		/// Each day gets its own AccessHour instance, so editing one day never changes another.
		/// </summary>
		private AccessHour _Sunday = new AccessHour();

		/// <summary>
		/// Monday information
		/// </summary>
		[LocDisplayName("AccessSchedule_Display_Monday")]
		[PropertyOrder(2)]
		[LocDescription("AccessSchedule_Description_Monday")]
		[RtuConfigurationBlock("RA6")]
		public AccessHour Monday
		{
			get { return _Monday; }
			set { _Monday = value; }
		}
		private AccessHour _Monday = new AccessHour();

		/// <summary>
		/// Tuesday information
		/// </summary>
		[LocDisplayName("AccessSchedule_Display_Tuesday")]
		[PropertyOrder(3)]
		[LocDescription("AccessSchedule_Description_Tuesday")]
		[RtuConfigurationBlock("RA6")]
		public AccessHour Tuesday
		{
			get { return _Tuesday; }
			set { _Tuesday = value; }
		}
		private AccessHour _Tuesday = new AccessHour();

		/// <summary>
		/// Wednesday information
		/// </summary>
		[LocDisplayName("AccessSchedule_Display_Wednesday")]
		[PropertyOrder(4)]
		[LocDescription("AccessSchedule_Description_Wednesday")]
		[RtuConfigurationBlock("RA6")]
		public AccessHour Wednesday
		{
			get { return _Wednesday; }
			set { _Wednesday = value; }
		}
		private AccessHour _Wednesday = new AccessHour();

		/// <summary>
		/// Thursday information
		/// </summary>
		[LocDisplayName("AccessSchedule_Display_Thursday")]
		[PropertyOrder(5)]
		[LocDescription("AccessSchedule_Description_Thursday")]
		[RtuConfigurationBlock("RA6")]
		public AccessHour Thursday
		{
			get { return _Thursday; }
			set { _Thursday = value; }
		}
		private AccessHour _Thursday = new AccessHour();

		/// <summary>
		/// Friday information
		/// </summary>
		[LocDisplayName("AccessSchedule_Display_Friday")]
		[PropertyOrder(6)]
		[LocDescription("AccessSchedule_Description_Friday")]
		[RtuConfigurationBlock("RA6")]
		public AccessHour Friday
		{
			get { return _Friday; }
			set { _Friday = value; }
		}
		private AccessHour _Friday = new AccessHour();

		/// <summary>
		/// Saturday information
		/// </summary>
		[LocDisplayName("AccessSchedule_Display_Saturday")]
		[PropertyOrder(7)]
		[LocDescription("AccessSchedule_Description_Saturday")]
		[RtuConfigurationBlock("RA6")]
		public AccessHour Saturday
		{
			get { return _Saturday; }
			set { _Saturday = value; }
		}
		private AccessHour _Saturday = new AccessHour();

		[Browsable(false)]
		public IDisplayError DisplayProvider
		{
			get { return _DisplayProvider; }
			// Only the days assigned at this moment receive the provider. A day replaced later
			// through its setter has no provider until DisplayProvider is set again.
			set
			{
				_DisplayProvider = value;

				Sunday.DisplayProvider = _DisplayProvider;
				Monday.DisplayProvider = _DisplayProvider;
				Tuesday.DisplayProvider = _DisplayProvider;
				Wednesday.DisplayProvider = _DisplayProvider;
				Thursday.DisplayProvider = _DisplayProvider;
				Friday.DisplayProvider = _DisplayProvider;
				Saturday.DisplayProvider = _DisplayProvider;
			}
		}
		/// <summary>
		/// Not serialized, so it must be assigned again after deserialization, and that assignment
		/// also restores the days' providers.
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
		/// Each day's rows sit under the schedule path plus the day name; with a path of
		/// Site.Schedule, Monday writes under Site.Schedule.Monday.
		/// </summary>
		public void GetPropertiesToSave(string propertyPath, DataTable propertiesToFill)
		{
			AlveVik.AddPropertyValue(propertiesToFill, propertyPath, "__ClassName", GetType().FullName);

			Sunday.GetPropertiesToSave(propertyPath + ".Sunday", propertiesToFill);
			Monday.GetPropertiesToSave(propertyPath + ".Monday", propertiesToFill);
			Tuesday.GetPropertiesToSave(propertyPath + ".Tuesday", propertiesToFill);
			Wednesday.GetPropertiesToSave(propertyPath + ".Wednesday", propertiesToFill);
			Thursday.GetPropertiesToSave(propertyPath + ".Thursday", propertiesToFill);
			Friday.GetPropertiesToSave(propertyPath + ".Friday", propertiesToFill);
			Saturday.GetPropertiesToSave(propertyPath + ".Saturday", propertiesToFill);
		}

		/// <summary>
		/// Because of the else-if chain, only the first failing day is reported and later days are
		/// not validated. If Monday and Friday both fail, the message names Monday and
		/// Friday.ValidateData is never called.
		/// </summary>
		public bool ValidateData()
		{
			bool result = true;
			if(!Sunday.ValidateData())
			{
				// The format resource receives the localized day name and that day's own error
				// text as its two arguments.
				ErrorMessage = string.Format(System.Globalization.CultureInfo.CurrentCulture, ResourceManager.GetString("AccessSchedule_FormatMessage_ErrorDay"),
					ResourceManager.GetString("AccessSchedule_Display_Sunday"),
					Sunday.ErrorMessage);

				result = false;
			}
			else if(!Monday.ValidateData())
			{
				ErrorMessage = string.Format(System.Globalization.CultureInfo.CurrentCulture, ResourceManager.GetString("AccessSchedule_FormatMessage_ErrorDay"),
					ResourceManager.GetString("AccessSchedule_Display_Monday"),
					Monday.ErrorMessage);

				result = false;
			}
			else if(!Tuesday.ValidateData())
			{
				ErrorMessage = string.Format(System.Globalization.CultureInfo.CurrentCulture, ResourceManager.GetString("AccessSchedule_FormatMessage_ErrorDay"),
					ResourceManager.GetString("AccessSchedule_Display_Tuesday"),
					Tuesday.ErrorMessage);

				result = false;
			}
			else if(!Wednesday.ValidateData())
			{
				ErrorMessage = string.Format(System.Globalization.CultureInfo.CurrentCulture, ResourceManager.GetString("AccessSchedule_FormatMessage_ErrorDay"),
					ResourceManager.GetString("AccessSchedule_Display_Wednesday"),
					Wednesday.ErrorMessage);

				result = false;
			}
			else if(!Thursday.ValidateData())
			{
				ErrorMessage = string.Format(System.Globalization.CultureInfo.CurrentCulture, ResourceManager.GetString("AccessSchedule_FormatMessage_ErrorDay"),
					ResourceManager.GetString("AccessSchedule_Display_Thursday"),
					Thursday.ErrorMessage);

				result = false;
			}
			else if(!Friday.ValidateData())
			{
				ErrorMessage = string.Format(System.Globalization.CultureInfo.CurrentCulture, ResourceManager.GetString("AccessSchedule_FormatMessage_ErrorDay"),
					ResourceManager.GetString("AccessSchedule_Display_Friday"),
					Friday.ErrorMessage);

				result = false;
			}
			else if(!Saturday.ValidateData())
			{
				ErrorMessage = string.Format(System.Globalization.CultureInfo.CurrentCulture, ResourceManager.GetString("AccessSchedule_FormatMessage_ErrorDay"),
					ResourceManager.GetString("AccessSchedule_Display_Saturday"),
					Saturday.ErrorMessage);

				result = false;
			}

			return result;
		}
	}

	/// <summary>
	/// Type converter that shows an AccessSchedule as an expandable property-grid row whose seven
	/// days are edited as child rows.
	/// </summary>
	public class AccessScheduleConverter : ExpandableObjectConverter
	{
		public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
		{
			bool result = false;

			try
			{
				// Lets the grid treat the expandable row as convertible to its own type.
				if(destinationType == typeof(AccessSchedule))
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
		/// Convert from AccessSchedule type to string type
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
				AccessSchedule testModeIp = value as AccessSchedule;

				// A schedule always shows an empty summary string; the days carry the visible
				// values.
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
				// String input is refused, so the schedule row cannot be typed into and has to be
				// expanded to edit.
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
		/// Convert from a non-string source type to AccessSchedule type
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
		/// Get the sorted properties of an AccessSchedule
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
				// If the PropertySorter call throws, the error is reported and null is returned,
				// so the row shows no children.
				result = (new PropertySorter()).GetProperties(context, value, attributes);
			}
			catch(Exception error)
			{
				(context.Instance as IPropertyObject).DisplayProvider.DisplayError(error);
			}

			return result;
		}
	}
}
