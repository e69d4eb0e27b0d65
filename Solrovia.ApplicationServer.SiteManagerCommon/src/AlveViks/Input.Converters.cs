/*
 * Type converters that decide when an Input's properties can be edited in a property grid, and
 * what choices each one offers. Most of them read the grid's edited object as an Input and enable
 * or disable editing based on that Input's self-test type, its EnableGroups flag, its controller's
 * reporting protocol or its chosen Contact ID code. ContactIdCodeConverter builds a per-category
 * dictionary that maps localized display names to ContactId values, and it uses that dictionary
 * both to show a code and to parse a picked name back. Some checks also reset a dependent value on
 * the Input when the field does not apply. Exceptions are caught and shown through the instance's
 * DisplayProvider, and the method then returns its default result.
 */
using log4net;
using Solrovia.Attributes;
using Solrovia.Configuration;
using Solrovia.Emcs.Configuration;
using Solrovia.Emcs.Translation.Zendenex;
using Solrovia.Emcs.Translation.Zendenex.Configuration;
using Solrovia.ResourceManagement;
using Solrovia.Serialization;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Security.Cryptography;
using System.Text;
namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
	/// <summary>
	/// Allows editing unless the instance is an Input whose SelfTestType is something other than
	/// SelfTestOnDay.
	/// </summary>
	public class SelfTestOnDayDependent : Int32Converter
	{
		public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
		{
			// Starts as true, so an instance that is not an Input stays editable.
			bool result = true;
			try
			{
				Input input = context.Instance as Input;
				if (input != null)
				{
					if (!(input.SelfTestType == TestType.SelfTestOnDay))
					{
						result = false;
					}
				}
			}
			catch (Exception ex)
			{
				((IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
			}
			return result;
		}
	}
	/// <summary>
	/// Offers OutputIdConverter's drop-down and accepts input only while the Input's SelfTestType
	/// is SelfTestUsingOutput.
	/// </summary>
	public class SelfTestUsingOutputDependent : OutputIdConverter
	{
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
		public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
		{
			// Starts as false, so an instance that is not an Input gets no drop-down, while
			// CanConvertFrom below starts as true for the same case.
			bool result = false;
			try
			{
				Input input = context.Instance as Input;
				if (input != null)
				{
					if (input.SelfTestType == TestType.SelfTestUsingOutput)
					{
						result = true;
					}
				}
			}
			catch (Exception ex)
			{
				((IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
			}
			return result;
		}
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
		public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
		{
			bool result = true;
			try
			{
				Input input = context.Instance as Input;
				if (input != null)
				{
					if (!(input.SelfTestType == TestType.SelfTestUsingOutput))
					{
						result = false;
					}
				}
			}
			catch (Exception ex)
			{
				((IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
			}
			return result;
		}
	}
	/// <summary>
	/// Allows the value to be edited only while the Input has EnableGroups set. Instances that are
	/// not an Input stay editable.
	/// </summary>
	public class EnableGroupsDependent : Int32Converter
	{
		public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
		{
			bool result = true;
			try
			{
				Input input = context.Instance as Input;
				if (input != null)
				{
					if (!input.EnableGroups)
					{
						result = false;
					}
				}
			}
			catch (Exception ex)
			{
				((IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
			}
			return result;
		}
	}
	/// <summary>
	/// Shows an Input's ContactIdCode as a localized name picked from a list that depends on the
	/// Input's InputCategory. The list is offered only when the Input's controller reports in the
	/// ContactId protocol and groups are off.
	/// </summary>
	public class ContactIdCodeConverter : EnumConverter
	{
		/// <summary>
		/// Maps display name to code. GetStandardValues rebuilds it, and ConvertTo and ConvertFrom
		/// both read it, so ConvertFrom only recognises names from the latest build.
		/// </summary>
		private Dictionary<string, ContactId> list = new Dictionary<string, ContactId>();
		/// <summary>
		/// The category that the list and the Input's ContactIdCode were last matched to in
		/// ConvertTo. It starts at MainCategory's default value.
		/// </summary>
		private MainCategory currentCategory;
		public ContactIdCodeConverter(Type type)
			: base(type)
		{
		}
		/// <summary>
		/// The drop-down appears only for an Input with ParentId above zero, groups disabled and a
		/// ContactId-protocol controller. Any other such Input has its ContactIdCode reset to
		/// Undefined as a side effect of this query.
		/// </summary>
		public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
		{
			bool result = false;
			try
			{
				Input input = context.Instance as Input;
				if (input != null && input.ParentId > 0L)
				{
					// The controller is looked up by ControllerId and cast. If the object is of
					// another type, the cast throws, the error is displayed and the result stays
					// false.
					Controller controller = (Controller)input.Controller.GetAlveVik(input.ControllerId);
					if (!input.EnableGroups && controller.ThirdPartyReportingProtocol == ThirdPartyReportingProtocol.ContactId)
					{
						result = true;
					}
					else
					{
						input.ContactIdCode = ContactId.Undefined;
					}
				}
			}
			catch (Exception ex)
			{
				((IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
			}
			return result;
		}
		/// <summary>
		/// Clears the shared list and refills it for the Input's category. For an instance that is
		/// not an Input, it returns an empty collection.
		/// </summary>
		public override TypeConverter.StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
		{
			try
			{
				list.Clear();
				Input input = context.Instance as Input;
				if (input != null)
				{
					setContactIdList(list, input.InputCategory);
				}
			}
			catch (Exception ex)
			{
				if (context != null)
				{
					((IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
				}
			}
			return new TypeConverter.StandardValuesCollection(list.Values);
		}
		/// <summary>
		/// Only values from the list can be chosen. Free text is not accepted.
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
				if (destinationType == typeof(ContactId))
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
		/// <summary>
		/// Turns a ContactId into its display name by reverse lookup in the list. Before that, it
		/// rebuilds the list and, if needed, moves the Input onto a code that is valid for its
		/// current category.
		/// </summary>
		public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
		{
			string result = string.Empty;
			try
			{
				if (destinationType == typeof(string) && value is ContactId)
				{
					Input input = null;
					if (context != null)
						input = (context.Instance as Input);
					// Rebuilds the list when it has never been filled or when the Input's category
					// differs from the one last matched.
					if (list.Count == 0 || (input != null && input.InputCategory != currentCategory))
						GetStandardValues(context);
					if (input != null && input.InputCategory != currentCategory)
					{
						// The foreach below is the body of this if, so the code changes only when
						// it is missing from the new list. Example: an Input moved from FIRE to
						// TMPR with code Smoke gets a list of Undefined, Tamper, DoNotSend and
						// UserDefined. Smoke is absent, so the first value the dictionary
						// enumerates is taken and written back to ContactIdCode.
						if (!list.ContainsValue((ContactId)value))
						foreach (ContactId firstCode in list.Values)
						{
							value = firstCode;
							input.ContactIdCode = firstCode;
							break;
						}
						// Updated even when the value was already valid, so one category change is
						// handled only once.
						currentCategory = input.InputCategory;
					}
					// Linear search for the name whose code matches. If nothing matches, the
					// result stays an empty string.
					foreach (KeyValuePair<string, ContactId> pair in list)
					{
						if (pair.Value == (ContactId)value)
						{
							result = pair.Key;
							break;
						}
					}
				}
				else
				{
					// Other destination types and non-ContactId values go to EnumConverter's
					// conversion.
					result = (string)base.ConvertTo(context, culture, value, destinationType);
				}
			}
			catch (Exception ex)
			{
				if (context != null)
				{
					((IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
				}
			}
			return result;
		}
		/// <summary>
		/// Accepts strings under the same conditions as GetStandardValuesSupported, but does not
		/// reset ContactIdCode. Other source types follow EnumConverter.
		/// </summary>
		public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
		{
			bool result = false;
			try
			{
				if (sourceType == typeof(string))
				{
					Input input = context.Instance as Input;
					if (input != null && input.ParentId > 0L)
					{
						Controller controller = (Controller)input.Controller.GetAlveVik(input.ControllerId);
						if (!input.EnableGroups && controller.ThirdPartyReportingProtocol == ThirdPartyReportingProtocol.ContactId)
						{
							result = true;
						}
					}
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
		/// <summary>
		/// A string is looked up by the indexer in the cached list. An unknown name throws
		/// KeyNotFoundException, which is displayed, and null is returned.
		/// </summary>
		public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
		{
			object result = null;
			try
			{
				string text = value as string;
				if (text != null)
				{
					result = this.list[text];
				}
				else
				{
					result = base.ConvertFrom(context, culture, value);
				}
			}
			catch (Exception ex)
			{
				if (context != null)
				{
					((IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
				}
			}
			return result;
		}
		/// <summary>
		/// Fills the dictionary with the codes allowed for a category. Each key is the resource
		/// string for "Input_Enum_ContactID_" plus the enum name. Because keys must be unique, two
		/// codes with the same display text would make Add throw partway through.
		/// </summary>
		private static void setContactIdList(IDictionary listOfStrings, MainCategory category)
		{
			switch (category)
			{
			// Most categories start with Undefined and then add their own codes. USR_1, USR_2 and
			// HOLD get only InternalUsedOnly. A category not named in the switch gets only the two
			// entries added after it.
			case MainCategory.BUR:
				listOfStrings.Add(ResourceManager.GetString("Input_Enum_ContactID_" + ContactId.Undefined.ToString()), ContactId.Undefined);
				listOfStrings.Add(ResourceManager.GetString("Input_Enum_ContactID_" + ContactId.Burglar.ToString()), ContactId.Burglar);
				listOfStrings.Add(ResourceManager.GetString("Input_Enum_ContactID_" + ContactId.GeneralAlarm.ToString()), ContactId.GeneralAlarm);
				listOfStrings.Add(ResourceManager.GetString("Input_Enum_ContactID_" + ContactId.Medical.ToString()), ContactId.Medical);
				listOfStrings.Add(ResourceManager.GetString("Input_Enum_ContactID_" + ContactId.Panic.ToString()), ContactId.Panic);
				listOfStrings.Add(ResourceManager.GetString("Input_Enum_ContactID_" + ContactId.Duress.ToString()), ContactId.Duress);
				listOfStrings.Add(ResourceManager.GetString("Input_Enum_ContactID_" + ContactId.SilentBurglar.ToString()), ContactId.SilentBurglar);
				break;
			case MainCategory.TMPR:
				listOfStrings.Add(ResourceManager.GetString("Input_Enum_ContactID_" + ContactId.Undefined.ToString()), ContactId.Undefined);
				listOfStrings.Add(ResourceManager.GetString("Input_Enum_ContactID_" + ContactId.Tamper.ToString()), ContactId.Tamper);
				break;
			case MainCategory.INT:
				listOfStrings.Add(ResourceManager.GetString("Input_Enum_ContactID_" + ContactId.Undefined.ToString()), ContactId.Undefined);
				listOfStrings.Add(ResourceManager.GetString("Input_Enum_ContactID_" + ContactId.Interior.ToString()), ContactId.Interior);
				break;
			case MainCategory.EXF:
			case MainCategory.EXF_BYP:
				listOfStrings.Add(ResourceManager.GetString("Input_Enum_ContactID_" + ContactId.Undefined.ToString()), ContactId.Undefined);
				listOfStrings.Add(ResourceManager.GetString("Input_Enum_ContactID_" + ContactId.Perimeter.ToString()), ContactId.Perimeter);
				break;
			case MainCategory.ENV:
				listOfStrings.Add(ResourceManager.GetString("Input_Enum_ContactID_" + ContactId.Undefined.ToString()), ContactId.Undefined);
				listOfStrings.Add(ResourceManager.GetString("Input_Enum_ContactID_" + ContactId.TwentyFourHourNonBurglar.ToString()), ContactId.TwentyFourHourNonBurglar);
				listOfStrings.Add(ResourceManager.GetString("Input_Enum_ContactID_" + ContactId.GasDetected.ToString()), ContactId.GasDetected);
				listOfStrings.Add(ResourceManager.GetString("Input_Enum_ContactID_" + ContactId.Refrigeration.ToString()), ContactId.Refrigeration);
				listOfStrings.Add(ResourceManager.GetString("Input_Enum_ContactID_" + ContactId.LossOfHeat.ToString()), ContactId.LossOfHeat);
				listOfStrings.Add(ResourceManager.GetString("Input_Enum_ContactID_" + ContactId.WaterLeak.ToString()), ContactId.WaterLeak);
				listOfStrings.Add(ResourceManager.GetString("Input_Enum_ContactID_" + ContactId.LowBottleGasLevel.ToString()), ContactId.LowBottleGasLevel);
				listOfStrings.Add(ResourceManager.GetString("Input_Enum_ContactID_" + ContactId.HighTemperature.ToString()), ContactId.HighTemperature);
				listOfStrings.Add(ResourceManager.GetString("Input_Enum_ContactID_" + ContactId.LowTemperature.ToString()), ContactId.LowTemperature);
				listOfStrings.Add(ResourceManager.GetString("Input_Enum_ContactID_" + ContactId.LossOfAirflow.ToString()), ContactId.LossOfAirflow);
				listOfStrings.Add(ResourceManager.GetString("Input_Enum_ContactID_" + ContactId.CarbonMonoxideDetected.ToString()), ContactId.CarbonMonoxideDetected);
				listOfStrings.Add(ResourceManager.GetString("Input_Enum_ContactID_" + ContactId.TankLevel.ToString()), ContactId.TankLevel);
				break;
			case MainCategory.USR_1:
			case MainCategory.USR_2:
			case MainCategory.HOLD:
				listOfStrings.Add(ResourceManager.GetString("Input_Enum_ContactID_" + ContactId.InternalUsedOnly.ToString()), ContactId.InternalUsedOnly);
				break;
			case MainCategory.RPDR:
				listOfStrings.Add(ResourceManager.GetString("Input_Enum_ContactID_" + ContactId.Undefined.ToString()), ContactId.Undefined);
				listOfStrings.Add(ResourceManager.GetString("Input_Enum_ContactID_" + ContactId.Burglar.ToString()), ContactId.Burglar);
				listOfStrings.Add(ResourceManager.GetString("Input_Enum_ContactID_" + ContactId.Interior.ToString()), ContactId.Interior);
				break;
			case MainCategory.ACC:
			case MainCategory.ACCENTRY:
				listOfStrings.Add(ResourceManager.GetString("Input_Enum_ContactID_" + ContactId.Undefined.ToString()), ContactId.Undefined);
				listOfStrings.Add(ResourceManager.GetString("Input_Enum_ContactID_" + ContactId.Interior.ToString()), ContactId.Interior);
				break;
			case MainCategory.KEYSW:
				listOfStrings.Add(ResourceManager.GetString("Input_Enum_ContactID_" + ContactId.Undefined.ToString()), ContactId.Undefined);
				listOfStrings.Add(ResourceManager.GetString("Input_Enum_ContactID_" + ContactId.KeySwitchOpenClosed.ToString()), ContactId.KeySwitchOpenClosed);
				break;
			case MainCategory.FIRE:
				listOfStrings.Add(ResourceManager.GetString("Input_Enum_ContactID_" + ContactId.Undefined.ToString()), ContactId.Undefined);
				listOfStrings.Add(ResourceManager.GetString("Input_Enum_ContactID_" + ContactId.FireAlarm.ToString()), ContactId.FireAlarm);
				listOfStrings.Add(ResourceManager.GetString("Input_Enum_ContactID_" + ContactId.Smoke.ToString()), ContactId.Smoke);
				listOfStrings.Add(ResourceManager.GetString("Input_Enum_ContactID_" + ContactId.Combustion.ToString()), ContactId.Combustion);
				listOfStrings.Add(ResourceManager.GetString("Input_Enum_ContactID_" + ContactId.WaterFlow.ToString()), ContactId.WaterFlow);
				listOfStrings.Add(ResourceManager.GetString("Input_Enum_ContactID_" + ContactId.Heat.ToString()), ContactId.Heat);
				listOfStrings.Add(ResourceManager.GetString("Input_Enum_ContactID_" + ContactId.PullStation.ToString()), ContactId.PullStation);
				listOfStrings.Add(ResourceManager.GetString("Input_Enum_ContactID_" + ContactId.AirDuct.ToString()), ContactId.AirDuct);
				listOfStrings.Add(ResourceManager.GetString("Input_Enum_ContactID_" + ContactId.Flame.ToString()), ContactId.Flame);
				listOfStrings.Add(ResourceManager.GetString("Input_Enum_ContactID_" + ContactId.NearFire.ToString()), ContactId.NearFire);
				listOfStrings.Add(ResourceManager.GetString("Input_Enum_ContactID_" + ContactId.SupervisoryAlarm.ToString()), ContactId.SupervisoryAlarm);
				listOfStrings.Add(ResourceManager.GetString("Input_Enum_ContactID_" + ContactId.LowWater.ToString()), ContactId.LowWater);
				listOfStrings.Add(ResourceManager.GetString("Input_Enum_ContactID_" + ContactId.LowCarbonDioxide.ToString()), ContactId.LowCarbonDioxide);
				listOfStrings.Add(ResourceManager.GetString("Input_Enum_ContactID_" + ContactId.GateValveSensor.ToString()), ContactId.GateValveSensor);
				listOfStrings.Add(ResourceManager.GetString("Input_Enum_ContactID_" + ContactId.LowWaterLevel.ToString()), ContactId.LowWaterLevel);
				listOfStrings.Add(ResourceManager.GetString("Input_Enum_ContactID_" + ContactId.PumpActive.ToString()), ContactId.PumpActive);
				listOfStrings.Add(ResourceManager.GetString("Input_Enum_ContactID_" + ContactId.PumpFailure.ToString()), ContactId.PumpFailure);
				listOfStrings.Add(ResourceManager.GetString("Input_Enum_ContactID_" + ContactId.FireLoopTrouble.ToString()), ContactId.FireLoopTrouble);
				break;
			case MainCategory.PANIC:
				listOfStrings.Add(ResourceManager.GetString("Input_Enum_ContactID_" + ContactId.Undefined.ToString()), ContactId.Undefined);
				listOfStrings.Add(ResourceManager.GetString("Input_Enum_ContactID_" + ContactId.Silent.ToString()), ContactId.Silent);
				break;
			case MainCategory.ENTRY_EXIT:
				listOfStrings.Add(ResourceManager.GetString("Input_Enum_ContactID_" + ContactId.Undefined.ToString()), ContactId.Undefined);
				listOfStrings.Add(ResourceManager.GetString("Input_Enum_ContactID_" + ContactId.Interior.ToString()), ContactId.Interior);
				break;
			}
			// Added for every category after the switch, so DoNotSend and UserDefined are always
			// available. UserDefined is what unlocks ContactIdEventCode in the converter below.
			listOfStrings.Add(ResourceManager.GetString("Input_Enum_ContactID_" + ContactId.DoNotSend.ToString()), ContactId.DoNotSend);
			listOfStrings.Add(ResourceManager.GetString("Input_Enum_ContactID_" + ContactId.UserDefined.ToString()), ContactId.UserDefined);
		}
	}
	/// <summary>
	/// Lets ContactIdEventCode be edited only when groups are disabled and ContactIdCode is
	/// UserDefined. Instances that are not an Input are never editable here.
	/// </summary>
	public class ContactIdEventCodeConverter : Int32Converter
	{
		public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
		{
			bool result = false;
			try
			{
				Input input = context.Instance as Input;
				if (input != null)
				{
					if (!input.EnableGroups && input.ContactIdCode == ContactId.UserDefined)
					{
						result = true;
					}
					else
					{
						// Resets the event code to zero each time the check fails, so a stale
						// custom code does not remain once the Input leaves UserDefined or enables
						// groups.
						input.ContactIdEventCode = 0;
					}
				}
			}
			catch (Exception ex)
			{
				((IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
			}
			return result;
		}
	}
}
