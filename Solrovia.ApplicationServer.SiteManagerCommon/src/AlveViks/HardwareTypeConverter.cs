/*
 * Builds the drop-down of HardwareType choices for a property editor, keyed by localized display
 * names from ResourceManager. GetStandardValues refills the shared list (offered choices) and
 * removedList (choices withheld because a card limit is reached), choosing entries by the exact
 * runtime type of the edited instance. For a Device that is also an AlveVik, it asks the
 * controller for the hardware already used on the site and counts cards to apply per-controller
 * limits. ConvertTo names a value through list, refilling it when needed and falling back to
 * removedList. ConvertFrom maps a name back through list, so it depends on a refill having run
 * first. Exceptions are reported through the instance's DisplayProvider.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Solrovia.Attributes;
using Solrovia.Messaging;
using Solrovia.ResourceManagement;
using Solrovia.Serialization;

namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
	public class HardwareTypeConverter : EnumConverter
	{
		/// <summary>
		/// Display name to value for the choices currently offered. It is shared by every call on
		/// this converter instance and refilled by each GetStandardValues call. A duplicate display
		/// name makes Add throw, which GetStandardValues catches and reports, returning null.
		/// </summary>
		Dictionary<string, HardwareType> list = new Dictionary<string, HardwareType>();
		/// <summary>
		/// Choices withheld because their card limit is reached; ConvertTo still finds a display
		/// name for them here.
		/// </summary>
		Dictionary<string, HardwareType> removedList = new Dictionary<string, HardwareType>();
		/// <summary>
		/// Last value ConvertTo was asked to name; a different value triggers a refill of list.
		/// </summary>
		HardwareType previousHardwareType = HardwareType.Unknown;
		/// <param name="type">The type to convert.</param>
		public HardwareTypeConverter(Type type)
			: base(type)
		{ }

		/// <summary>
		/// A Device instance gets a drop-down only while its Id is zero or negative; any other
		/// instance, or a null context, gets one. CanConvertFrom uses the same rule for strings.
		/// </summary>
		public override bool GetStandardValuesSupported(
			ITypeDescriptorContext context)
		{
			if (context != null && context.Instance is Device)
			{
				Device device = context.Instance as Device;
				return device.Id <= 0;
			}
			return true;
		}

		/// <summary>
		/// The result depends on the instance's exact type, so subclasses of the listed types match
		/// no branch and get an empty collection. A null context throws inside the try and returns
		/// null without reporting.
		/// </summary>
		public override TypeConverter.StandardValuesCollection GetStandardValues(
			ITypeDescriptorContext context)
		{
			TypeConverter.StandardValuesCollection result = null;
			try
			{
				list.Clear();
				removedList.Clear();
				if (context.Instance.GetType() == typeof(Controller))
				{
					list.Add(ResourceManager.GetString("Controller_Enum_Controller_" + HardwareType.Solrovia1057.ToString()), HardwareType.Solrovia1057);
					list.Add(ResourceManager.GetString("Controller_Enum_Controller_" + HardwareType.Solrovia1058.ToString()), HardwareType.Solrovia1058);
					list.Add(ResourceManager.GetString("Controller_Enum_Controller_" + HardwareType.Solrovia8001.ToString()), HardwareType.Solrovia8001);
					list.Add(ResourceManager.GetString("Controller_Enum_Controller_" + HardwareType.Solrovia8002.ToString()), HardwareType.Solrovia8002);
					list.Add(ResourceManager.GetString("Controller_Enum_Controller_" + HardwareType.ThirdPartyAlarmPanel.ToString()), HardwareType.ThirdPartyAlarmPanel);
				}
				else if (context.Instance.GetType() == typeof(Device))
				{
					#region Expansion Cards
					// Expansion-card choices depend on the AlveVik's RtuType and on how many cards
					// the site already uses; other RtuTypes add no cards here.
					AlveVik alveVik = context.Instance as AlveVik;
					if (alveVik != null)
					{
						// Null when the AlveVik has no Controller. The counting calls below then
						// throw, and the catch reports the error.
						DataTable table = usedHardware(alveVik);
						switch (alveVik.RtuType)
						{
							case HardwareType.Solrovia1057:
								// Solrovia1057 allows two legacy 1050 cards in total: with 0 or 1
								// used both types are offered, and with 2 used they move to
								// removedList.
								if (usedLegacyExpansionCard(table) < 2)
								{
									list.Add(ResourceManager.GetString("Device_Enum_IO_" + HardwareType.Solrovia1050O.ToString()), HardwareType.Solrovia1050O);
									list.Add(ResourceManager.GetString("Device_Enum_IO_" + HardwareType.Solrovia1050I.ToString()), HardwareType.Solrovia1050I);
								}
								else
								{
									removedList.Add(ResourceManager.GetString("Device_Enum_IO_" + HardwareType.Solrovia1050O.ToString()), HardwareType.Solrovia1050O);
									removedList.Add(ResourceManager.GetString("Device_Enum_IO_" + HardwareType.Solrovia1050I.ToString()), HardwareType.Solrovia1050I);

									// With a nonzero Id the withheld cards are also added to list,
									// so the types stay selectable even when the limit is reached.
									if (alveVik.Id != 0)
									{
										list.Add(ResourceManager.GetString("Device_Enum_IO_" + HardwareType.Solrovia1050O.ToString()), HardwareType.Solrovia1050O);
										list.Add(ResourceManager.GetString("Device_Enum_IO_" + HardwareType.Solrovia1050I.ToString()), HardwareType.Solrovia1050I);
									}
								}
								break;

							case HardwareType.Solrovia1058:
								// Solrovia1058 allows one legacy 1050 card and, separately, one
								// onboard 1058 entry, each counted against the site's table.
								if (usedLegacyExpansionCard(table) < 1)
								{
									list.Add(ResourceManager.GetString("Device_Enum_IO_" + HardwareType.Solrovia1050O.ToString()), HardwareType.Solrovia1050O);
									list.Add(ResourceManager.GetString("Device_Enum_IO_" + HardwareType.Solrovia1050I.ToString()), HardwareType.Solrovia1050I);
								}
								else
								{
									removedList.Add(ResourceManager.GetString("Device_Enum_IO_" + HardwareType.Solrovia1050O.ToString()), HardwareType.Solrovia1050O);
									removedList.Add(ResourceManager.GetString("Device_Enum_IO_" + HardwareType.Solrovia1050I.ToString()), HardwareType.Solrovia1050I);

									if (alveVik.Id != 0)
									{
										list.Add(ResourceManager.GetString("Device_Enum_IO_" + HardwareType.Solrovia1050O.ToString()), HardwareType.Solrovia1050O);
										list.Add(ResourceManager.GetString("Device_Enum_IO_" + HardwareType.Solrovia1050I.ToString()), HardwareType.Solrovia1050I);
									}
								}

								if (usedOnboard(table) < 1)
								{
									list.Add(ResourceManager.GetString("Device_Enum_IO_" + HardwareType.Solrovia1058.ToString()), HardwareType.Solrovia1058);
								}
								else
								{
									removedList.Add(ResourceManager.GetString("Device_Enum_IO_" + HardwareType.Solrovia1058.ToString()), HardwareType.Solrovia1058);

									if (alveVik.Id != 0)
										list.Add(ResourceManager.GetString("Device_Enum_IO_" + HardwareType.Solrovia1058.ToString()), HardwareType.Solrovia1058);
								}
								break;

							case HardwareType.Solrovia8001:
							case HardwareType.Solrovia8002:
								// The three card types share a limit of six: with 5 of them used
								// all three are offered, and with 6 used they are withheld.
								if (usedExpansionCard(table) < 6)
								{
									list.Add(ResourceManager.GetString("Device_Enum_IO_" + HardwareType.Solrovia8203O.ToString()), HardwareType.Solrovia8203O);
									list.Add(ResourceManager.GetString("Device_Enum_IO_" + HardwareType.Solrovia8204I.ToString()), HardwareType.Solrovia8204I);
									list.Add(ResourceManager.GetString("Device_Enum_IO_" + HardwareType.SolroviaSart.ToString()), HardwareType.SolroviaSart);
								}
								else
								{
									removedList.Add(ResourceManager.GetString("Device_Enum_IO_" + HardwareType.Solrovia8203O.ToString()), HardwareType.Solrovia8203O);
									removedList.Add(ResourceManager.GetString("Device_Enum_IO_" + HardwareType.Solrovia8204I.ToString()), HardwareType.Solrovia8204I);
									removedList.Add(ResourceManager.GetString("Device_Enum_IO_" + HardwareType.SolroviaSart.ToString()), HardwareType.SolroviaSart);

									if (alveVik.Id != 0)
									{
										list.Add(ResourceManager.GetString("Device_Enum_IO_" + HardwareType.Solrovia8203O.ToString()), HardwareType.Solrovia8203O);
										list.Add(ResourceManager.GetString("Device_Enum_IO_" + HardwareType.Solrovia8204I.ToString()), HardwareType.Solrovia8204I);
										list.Add(ResourceManager.GetString("Device_Enum_IO_" + HardwareType.SolroviaSart.ToString()), HardwareType.SolroviaSart);
									}
								}
								break;
						}
					}
					#endregion

					#region Other Devices
					// These types are offered to every Device, whatever the controller or counts.
					list.Add(ResourceManager.GetString("Device_Enum_IO_" + HardwareType.ThirdPartyDevice.ToString()), HardwareType.ThirdPartyDevice);
					list.Add(ResourceManager.GetString("Device_Enum_IO_" + HardwareType.Solrovia1064Cri.ToString()), HardwareType.Solrovia1064Cri);
					list.Add(ResourceManager.GetString("Device_Enum_IO_" + HardwareType.Solrovia1064IO.ToString()), HardwareType.Solrovia1064IO);
					list.Add(ResourceManager.GetString("Device_Enum_IO_" + HardwareType.Solrovia1065.ToString()), HardwareType.Solrovia1065);
					list.Add(ResourceManager.GetString("Device_Enum_IO_" + HardwareType.Solrovia1067.ToString()), HardwareType.Solrovia1067);
					list.Add(ResourceManager.GetString("Device_Enum_IO_" + HardwareType.Solrovia1068.ToString()), HardwareType.Solrovia1068);
					list.Add(ResourceManager.GetString("Device_Enum_IO_" + HardwareType.Solrovia1076Cri.ToString()), HardwareType.Solrovia1076Cri);
					list.Add(ResourceManager.GetString("Device_Enum_IO_" + HardwareType.Solrovia1076IO.ToString()), HardwareType.Solrovia1076IO);
					list.Add(ResourceManager.GetString("Device_Enum_IO_" + HardwareType.SolroviaInovonics.ToString()), HardwareType.SolroviaInovonics);
					list.Add(ResourceManager.GetString("Device_Enum_IO_" + HardwareType.Solrovia1065EC.ToString()), HardwareType.Solrovia1065EC);
					list.Add(ResourceManager.GetString("Device_Enum_IO_" + HardwareType.Solrovia1064Efm.ToString()), HardwareType.Solrovia1064Efm);
					list.Add(ResourceManager.GetString("Device_Enum_IO_" + HardwareType.Solrovia1065Efm.ToString()), HardwareType.Solrovia1065Efm);
					list.Add(ResourceManager.GetString("Device_Enum_IO_" + HardwareType.Solrovia8501.ToString()), HardwareType.Solrovia8501);
					list.Add(ResourceManager.GetString("Device_Enum_IO_" + HardwareType.Solrovia8601Cri.ToString()), HardwareType.Solrovia8601Cri);
					list.Add(ResourceManager.GetString("Device_Enum_IO_" + HardwareType.SolroviaIris.ToString()), HardwareType.SolroviaIris);
					list.Add(ResourceManager.GetString("Device_Enum_IO_" + HardwareType.SolroviaOnSafe.ToString()), HardwareType.SolroviaOnSafe);
					list.Add(ResourceManager.GetString("Device_Enum_IO_" + HardwareType.SolroviaSpiderLock.ToString()), HardwareType.SolroviaSpiderLock);
					#endregion

					// Returns at once with the device-specific ordering, so the alphabetical sort
					// at the end of the method is not applied.
					return new TypeConverter.StandardValuesCollection(sortByKeyForDevice(list).Values);
				}
				else if (context.Instance.GetType() == typeof(Output) ||
						 context.Instance.GetType() == typeof(Input) ||
						 context.Instance.GetType() == typeof(AnalogueInput) ||
						 context.Instance.GetType() == typeof(Camera))
				{
					list.Add(ResourceManager.GetString("Device_Enum_IO_" + HardwareType.Solrovia1050O.ToString()), HardwareType.Solrovia1050O);
					list.Add(ResourceManager.GetString("Device_Enum_IO_" + HardwareType.Solrovia1050I.ToString()), HardwareType.Solrovia1050I);
					list.Add(ResourceManager.GetString("Device_Enum_IO_" + HardwareType.ThirdPartyDevice.ToString()), HardwareType.ThirdPartyDevice);
					list.Add(ResourceManager.GetString("Device_Enum_IO_" + HardwareType.Solrovia1058.ToString()), HardwareType.Solrovia1058);
					list.Add(ResourceManager.GetString("Device_Enum_IO_" + HardwareType.Solrovia8203O.ToString()), HardwareType.Solrovia8203O);
					list.Add(ResourceManager.GetString("Device_Enum_IO_" + HardwareType.Solrovia8204I.ToString()), HardwareType.Solrovia8204I);
					list.Add(ResourceManager.GetString("Device_Enum_IO_" + HardwareType.Solrovia1061.ToString()), HardwareType.Solrovia1061);
					list.Add(ResourceManager.GetString("Device_Enum_IO_" + HardwareType.Solrovia1062.ToString()), HardwareType.Solrovia1062);
					list.Add(ResourceManager.GetString("Device_Enum_IO_" + HardwareType.Solrovia1064Cri.ToString()), HardwareType.Solrovia1064Cri);
					list.Add(ResourceManager.GetString("Device_Enum_IO_" + HardwareType.Solrovia1064IO.ToString()), HardwareType.Solrovia1064IO);
					list.Add(ResourceManager.GetString("Device_Enum_IO_" + HardwareType.Solrovia1065.ToString()), HardwareType.Solrovia1065);
					list.Add(ResourceManager.GetString("Device_Enum_IO_" + HardwareType.Solrovia1067.ToString()), HardwareType.Solrovia1067);
					list.Add(ResourceManager.GetString("Device_Enum_IO_" + HardwareType.Solrovia1068.ToString()), HardwareType.Solrovia1068);
					list.Add(ResourceManager.GetString("Device_Enum_IO_" + HardwareType.Solrovia1076Cri.ToString()), HardwareType.Solrovia1076Cri);
					list.Add(ResourceManager.GetString("Device_Enum_IO_" + HardwareType.Solrovia1076IO.ToString()), HardwareType.Solrovia1076IO);
					list.Add(ResourceManager.GetString("Device_Enum_IO_" + HardwareType.SolroviaInovonics.ToString()), HardwareType.SolroviaInovonics);
					list.Add(ResourceManager.GetString("Device_Enum_IO_" + HardwareType.Solrovia8501.ToString()), HardwareType.Solrovia8501);
					list.Add(ResourceManager.GetString("Device_Enum_IO_" + HardwareType.Solrovia8601Cri.ToString()), HardwareType.Solrovia8601Cri);
					list.Add(ResourceManager.GetString("Device_Enum_IO_" + HardwareType.SolroviaIris.ToString()), HardwareType.SolroviaIris);
					list.Add(ResourceManager.GetString("Device_Enum_IO_" + HardwareType.SolroviaOnSafe.ToString()), HardwareType.SolroviaOnSafe);
					list.Add(ResourceManager.GetString("Device_Enum_IO_" + HardwareType.SolroviaSpiderLock.ToString()), HardwareType.SolroviaSpiderLock);
				}
				else if (context.Instance.GetType() == typeof(Keypad))
				{
					list.Add(ResourceManager.GetString("Device_Enum_IO_" + HardwareType.Solrovia1061.ToString()), HardwareType.Solrovia1061);
					list.Add(ResourceManager.GetString("Device_Enum_IO_" + HardwareType.Solrovia1062.ToString()), HardwareType.Solrovia1062);
				}
				else if (context.Instance.GetType() == typeof(Vault))
				{
					list.Add(ResourceManager.GetString("Device_Enum_IO_" + HardwareType.Solrovia1076VC.ToString()), HardwareType.Solrovia1076VC);
				}
				else if (context.Instance.GetType() == typeof(Counter))
				{
					list.Add(ResourceManager.GetString("Device_Enum_IO_" + HardwareType.ThirdPartyDevice.ToString()), HardwareType.ThirdPartyDevice);
					list.Add(ResourceManager.GetString("Device_Enum_IO_" + HardwareType.Solrovia1064Cri.ToString()), HardwareType.Solrovia1064Cri);
					list.Add(ResourceManager.GetString("Device_Enum_IO_" + HardwareType.Solrovia1064IO.ToString()), HardwareType.Solrovia1064IO);
				}

				// Reached by every branch except Device: entries are ordered alphabetically by
				// display name, and an unmatched type gives an empty collection.
				result = new TypeConverter.StandardValuesCollection(sortByKey(list).Values);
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
		/// Exclusive means only the listed values may be chosen, not free text.
		/// </summary>
		public override bool GetStandardValuesExclusive(
			ITypeDescriptorContext context)
		{
			return true;
		}

		public override bool CanConvertTo(
			ITypeDescriptorContext context,
			Type destinationType)
		{
			bool result = false;
			try
			{
				if (destinationType == typeof(HardwareType))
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

		public override object ConvertTo(
			ITypeDescriptorContext context,
			CultureInfo culture,
			object value,
			Type destinationType)
		{
			string result = string.Empty;
			try
			{
				if (destinationType == typeof(string) && value is HardwareType)
				{
					// Refill list when it is empty or the value differs from the last one;
					// otherwise list is reused as it stands.
					if ((list.Count == 0) || (previousHardwareType != (HardwareType)value))
					{
						previousHardwareType = (HardwareType)value;
						this.GetStandardValues(context);
					}

					foreach (KeyValuePair<string, HardwareType> keyValue in list)
					{
						if (keyValue.Value == (HardwareType)value)
						{
							result = keyValue.Key;

							// Naming an Inovonics value on a Device also fills the hardware's
							// available controller ports once, marked by
							// InovonicsSupportedPortsDefined so later calls skip it.
							if (((HardwareType)value) == HardwareType.SolroviaInovonics && context.Instance is Device)
							{
								Device device = context.Instance as Device;
								if ((device.InovonicsSupportedPortsDefined == false) && (device.DeviceHardware is DeviceSolroviaInovonic))
								{
									((DeviceSolroviaInovonic)device.DeviceHardware).AvailControllerPorts = device.GetInovonicSupportedPorts();
									device.InovonicsSupportedPortsDefined = true;
								}
							}
							
							break;
						}
					}

					// Values withheld by a card limit are named from removedList; a value in
					// neither map yields an empty string.
					if (string.IsNullOrEmpty(result))
					{
						foreach (KeyValuePair<string, HardwareType> keyValue in removedList)
						{
							if (keyValue.Value == (HardwareType)value)
							{
								result = keyValue.Key;
								break;
							}
						}
					}
				}
				else
				{
					// Cast to string; a non-string base result throws and is reported, leaving
					// result empty.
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

		public override bool CanConvertFrom(
			ITypeDescriptorContext context,
			Type sourceType)
		{
			bool result = false;

			try
			{
				if (sourceType == typeof(string))
				{
					// Text is accepted only where GetStandardValuesSupported allows a drop-down,
					// so a Device with a positive Id rejects string input.
					result = this.GetStandardValuesSupported(context);
				}
				else
				{
					result = base.CanConvertFrom(context, sourceType);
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

		public override object ConvertFrom(
			ITypeDescriptorContext context,
			CultureInfo culture,
			object value)
		{
			object result = null;
			try
			{
				string convertFromString = value as string;
				if (convertFromString != null)
				{
					// Text that is not a key in the current list throws KeyNotFoundException,
					// which is reported, and null is returned.
					result = this.list[convertFromString];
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
		/// Sorts the display names alphabetically and then moves the names for Iris, OnSafe, Sart
		/// and SpiderLock that are present to the end, in that fixed order. For example, names {B,
		/// A, Sart, Iris} become A, B, Iris, Sart. A new dictionary is built by adding entries in
		/// that order.
		/// </summary>
		private static Dictionary<string, HardwareType> sortByKeyForDevice(Dictionary<string, HardwareType> typesByName)
		{
			Dictionary<string, HardwareType> sortedList = new Dictionary<string, HardwareType>();
			List<string> names = new List<string>(typesByName.Keys);
			
			List<string> strColection = new List<string>();
			List<string> sortedStrColection = new List<string>();

			strColection.Add(ResourceManager.GetString("Device_Enum_IO_" + HardwareType.SolroviaIris.ToString()));
			strColection.Add(ResourceManager.GetString("Device_Enum_IO_" + HardwareType.SolroviaOnSafe.ToString()));
			strColection.Add(ResourceManager.GetString("Device_Enum_IO_" + HardwareType.SolroviaSart.ToString()));
			strColection.Add(ResourceManager.GetString("Device_Enum_IO_" + HardwareType.SolroviaSpiderLock.ToString()));

			foreach (string str in strColection)
			{
				if (names.Contains(str))
				{
					names.Remove(str);
					sortedStrColection.Add(str);
				}
			}

			// List.Sort with no comparer uses the default string comparer, which depends on the
			// current culture.
			names.Sort();
			names.AddRange(sortedStrColection.AsEnumerable<string>());

			foreach (string item in names)
			{
				sortedList.Add(item, typesByName[item]);
			}

			return sortedList;
		}

		private static Dictionary<string, HardwareType> sortByKey(Dictionary<string, HardwareType> typesByName)
		{
			Dictionary<string, HardwareType> sortedList = new Dictionary<string, HardwareType>();
			List<string> names = new List<string>(typesByName.Keys);
			names.Sort();

			foreach (string item in names)
			{
				sortedList.Add(item, typesByName[item]);
			}

			return sortedList;
		}

		/// <summary>
		/// Sends the pair (OpenAlveVikType.Device, SiteId), serialized with BinaryFormatter, to the
		/// controller and deserializes the reply as a DataTable of the site's hardware. It returns
		/// a copy of that table, or null when the AlveVik has no Controller.
		/// </summary>
		private static DataTable usedHardware(AlveVik alveVik)
		{
			DataTable result = null;
			if (alveVik.Controller != null)
			{
				object[] requestObjects = new object[]{
					OpenAlveVikType.Device,
					alveVik.SiteId};

				byte[] alveVikCollectionNodeContentDetail = alveVik.Controller.GetAlveVikCollectionNodeContentDetail(
					SerializationUtil.SerializeToByteArrayUsingBinaryFormatter<object[]>(requestObjects));

				result = SerializationUtil.DeserializeFromByteArrayUsingBinaryFormatter<DataTable>(alveVikCollectionNodeContentDetail).Copy();
			}
			return result;
		}

		/// <summary>
		/// Counts rows whose HardwareType column holds one of the legacy card names, using the
		/// filter HardwareType IN ('Solrovia1050O','Solrovia1050I'). The table must have that
		/// column, with values stored as enum names.
		/// </summary>
		private static int usedLegacyExpansionCard(DataTable table)
		{
			StringBuilder filterStr = new StringBuilder();
			filterStr.Append("HardwareType IN ('");
			filterStr.Append(HardwareType.Solrovia1050O.ToString() + "','");
			filterStr.Append(HardwareType.Solrovia1050I.ToString() + "')");

			return table.Select(filterStr.ToString()).Length;
		}

		/// <summary>
		/// Counts rows whose HardwareType equals the Solrovia1058 name; the 1058 limit of one is
		/// checked against this count.
		/// </summary>
		private static int usedOnboard(DataTable table)
		{
			StringBuilder filterStr = new StringBuilder();
			filterStr.Append("HardwareType = '");
			filterStr.Append(HardwareType.Solrovia1058.ToString() + "'");

			return table.Select(filterStr.ToString()).Length;
		}

		/// <summary>
		/// Counts the 8203O, 8204I and Sart rows together, so all three share the single limit of
		/// six.
		/// </summary>
		private static int usedExpansionCard(DataTable table)
		{
			StringBuilder filterStr = new StringBuilder();
			filterStr.Append("HardwareType IN ('");
			filterStr.Append(HardwareType.Solrovia8203O.ToString() + "','");
			filterStr.Append(HardwareType.Solrovia8204I.ToString() + "','");
			filterStr.Append(HardwareType.SolroviaSart.ToString() + "')");

			return table.Select(filterStr.ToString()).Length;
		}
	}
}
