using System;
using System.ComponentModel;
using System.Data;
using System.Diagnostics.CodeAnalysis;
using Solrovia.Attributes;
using System.Text.RegularExpressions;
using System.Globalization;
using Solrovia.Emcs.MessageBus;
using Solrovia.Serialization;

namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
	/// <summary>
	/// Project Name			:	Solrovia Security Enterprise Management System
	/// Project Description		:	Enterprise level Management System to operate with the Emcs.Server
	/// Platform				:	Win32
	/// Language				:	C#.Net
	/// Class name				:	NumberValidationConverter
	/// Version					:	1.0.0
	/// 
	/// This is the TypeConverter that validates numeric input.
	/// </summary>
	/// 
	public class NumberValidationConverter : Int32Converter
	{
		/// <summary>
		/// this function overrides ConvertTo function to convert a number to its string value
		/// </summary>
		/// <param name="context">ITypeDescriptorContext</param>
		/// <param name="culture">CultureInfo</param>
		/// <param name="value">object</param>
		/// <param name="destinationType">Type</param>
		/// <returns>Object</returns>
		[SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
		public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
		{
			// Any exception inside the try is shown through the instance's DisplayProvider. The
			// method then returns an empty string instead of throwing back to the caller.
			string result = string.Empty;
			try
			{
				// An int going to string is formatted with its own ToString. Every other value or
				// destination type goes to Int32Converter.
				if (destinationType == typeof(string) && value is int)
				{
					result = value.ToString();
				}
				else
				{
					// The base result is cast to string. A destination whose result is not a
					// string throws here and ends as an empty string.
					result = (string)base.ConvertTo(context, culture, value, destinationType);
				}
			}
			catch (Exception exp)
			{
				((IPropertyObject)context.Instance).DisplayProvider.DisplayError(exp);
			}
			return result;

		}

		/// <summary>
		/// this function overrides CanConvertFrom function to check whether inputed value can be converted to number.
		/// </summary>
		/// <param name="context">ITypeDescriptorContext</param>
		/// <param name="sourceType">Type</param>
		/// <returns>bool</returns>
		public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
		{
			// Only text is accepted as a source. Every other type that Int32Converter would take
			// is refused.
			if (sourceType == typeof(string))
				return true;
			else
				return false;
		}

		/// <summary>
		/// this function overrides ConvertFrom function to convert string to number
		/// </summary>
		/// <param name="context">ITypeDescriptorContext</param>
		/// <param name="culture">CultureInfo</param>
		/// <param name="value">object</param>
		/// <returns>label type int32</returns>
		[SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
		public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
		{
			// This stays 0 when parsing throws, or when text is rejected for an instance type not
			// handled below, so 0 is then the returned value.
			int l = 0;
			try
			{
				// A null value throws on GetType, is reported, and gives 0. Non-string values go
				// straight to Int32Converter and skip every check below.
				if (value.GetType() == typeof(string))
				{
					// The pattern accepts one or more ASCII digits and nothing else: no sign,
					// space or separator. "0042" passes as 42, but "-5" and " 42" are rejected.
					// "3000000000" matches, but it is above int.MaxValue, so int.Parse throws
					// OverflowException, which is reported and gives 0.
					Regex rgx = RegexWrapper.CreateRegex(@"^[0-9]+$");
					if (rgx.IsMatch((string)value))
					{
						l = int.Parse((string)value, CultureInfo.InvariantCulture);

						// The duplicate check runs only for a Counter attached to a controller.
						// Every other instance keeps the parsed number.
						if (context.Instance is Counter && ((Counter)context.Instance).Controller != null)
						{
							Counter counter = (Counter)context.Instance;

							// The request is a two-element array holding the counter type and the
							// counter's site id, serialized with BinaryFormatter.
							object[] messageContent = new object[2];
							messageContent[0] = Messaging.OpenAlveVikType.Counter;
							messageContent[1] = counter.SiteId;
							byte[] responseContent
								= ((Counter)context.Instance).Controller.GetAlveVikCollectionNodeContentDetail(
								SerializationUtil.SerializeToByteArrayUsingBinaryFormatter<object[]>(messageContent)
								);

							DataTable alveVikCollection
								= SerializationUtil.DeserializeFromByteArrayUsingBinaryFormatter<DataTable>(responseContent).Copy();

							// This builds a filter such as "LogicalId = 42". Any matching row
							// counts as a duplicate, and the counter's current LogicalId is
							// returned instead, so re-entering the current id gives the same value
							// either way.
							if (alveVikCollection.Select("LogicalId = " + l.ToString()).Length > 0)
							{
								((IPropertyObject)context.Instance).DisplayProvider.DisplayInfo(Solrovia.ResourceManagement.ResourceManager.GetString("Counter_TypeConverter_DuplicatedLogicalId"),
									Solrovia.ResourceManagement.ResourceManager.GetString("Counter_TypeConverter_Error"));

								// restore original value
								l = counter.LogicalId;
							}
						}
					}
					else
					{
						// For a SolroviaAlarmUser, rejected text returns the current value only
						// for UserPin and UserId. Any other property of that type returns 0
						// without a message, and the AlveVik branch is not tried.
						if (context.Instance is SolroviaAlarmUser)
						{
							if (context.PropertyDescriptor != null && context.PropertyDescriptor.Name == "UserPin")
							{
								((IPropertyObject)context.Instance).DisplayProvider.DisplayInfo(Solrovia.ResourceManagement.ResourceManager.GetString("SolroviaAlarmUser_TypeConvert_NumberOnly"),
									Solrovia.ResourceManagement.ResourceManager.GetString("SolroviaAlarmUser_TypeConvert_Error"));
								l = (context.Instance as SolroviaAlarmUser).UserPin;
							}
							else if (context.PropertyDescriptor != null && context.PropertyDescriptor.Name == "UserId")
							{
								((IPropertyObject)context.Instance).DisplayProvider.DisplayInfo(Solrovia.ResourceManagement.ResourceManager.GetString("SolroviaAlarmUser_TypeConvert_UserId_NumberOnly"),
									Solrovia.ResourceManagement.ResourceManager.GetString("SolroviaAlarmUser_TypeConvert_Error"));
								l = (context.Instance as SolroviaAlarmUser).UserId;
							}
						}
						else if (context.Instance is AlveVik)
						{
							((IPropertyObject)context.Instance).DisplayProvider.DisplayInfo(Solrovia.ResourceManagement.ResourceManager.GetString("AlveVik_TypeConvert_IdError"),
								Solrovia.ResourceManagement.ResourceManager.GetString("AlveVik_TypeConvert_Error"));
							l = (context.Instance as AlveVik).LogicalId;
						}
					}

				}
				else
					return base.ConvertFrom(context, culture, value);

			}
			catch (Exception exp)
			{
				((IPropertyObject)context.Instance).DisplayProvider.DisplayError(exp);
			}

			return l;
		}
	}
	///****************************************************************
	/// <summary>
	/// Project Name			:	Solrovia Security Enterprise Management System
	/// Project Description		:	Enterprise level Management System to operate with the Emcs.Server
	/// Platform				:	Win32
	/// Language				:	C#.Net
	/// Class name				:	AlarmUserTypeDependantConverter
	/// Version					:	1.0.0
	/// 
	/// This is the TypeConverter for check boxes that depend on the alarm user type.
	/// </summary>
	/// 
	[SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Dependant")]
	public class AlarmUserTypeDependantConverter : NoTextBooleanConverter
	{
		/// <summary>
		/// GetStandardValuesSupported function
		/// </summary>
		/// <param name="context">ITypeDescriptorContext</param>
		/// <returns>valid or not value</returns>
		[SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
		public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
		{
			bool isValid = false;

			try
			{
				// If the instance is not a SolroviaAlarmUserAreaSetting this gives null and the
				// next line throws. The error is then shown, DisableCheckBox is skipped, and false
				// is returned.
				SolroviaAlarmUserAreaSetting userTemplate = context.Instance as SolroviaAlarmUserAreaSetting;

				if (userTemplate.AlarmUserSettings != null)
				{
					// Only the four staff types on an enabled setting make the check box usable.
					if ((userTemplate.AlarmUserSettings.AlarmUserType == AlarmUserType.StaffType1 ||
						userTemplate.AlarmUserSettings.AlarmUserType == AlarmUserType.StaffType2 ||
						userTemplate.AlarmUserSettings.AlarmUserType == AlarmUserType.StaffType3 ||
						userTemplate.AlarmUserSettings.AlarmUserType == AlarmUserType.StaffType4) && userTemplate.Enabled)
						isValid = true;
				}

				// This runs on every call, so the check box follows the current user type and
				// Enabled flag each time it is queried.
				TypeConverterUtilities.DisableCheckBox(context.PropertyDescriptor, !isValid);
			}
			catch (Exception ex)
			{
				((IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
			}

			return isValid;
		}

		/// <summary>
		/// CanConvertFrom function
		/// </summary>
		/// <param name="context">ITypeDescriptorContext</param>
		/// <param name="sourceType">Type</param>
		/// <returns>returns valid or not</returns>
		public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
		{
			// Editing is allowed exactly when the check box is enabled, whatever the source type.
			// Each call also reapplies the check box state.
			return GetStandardValuesSupported(context);
		}
	}
}
