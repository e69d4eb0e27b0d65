/*
 * Provides property-grid conversion for door controller configuration. DoorControllerTypeConverter
 * turns DoorControllerType values into localized display strings and back, offering Aperio and
 * Likon only when the controller's RTU is a Solrovia8001 or 8002. Four settings classes hold just
 * an address and report zero input and output points. Two converters answer CanConvertFrom
 * according to the controller's InterfaceType. In the converter methods that do work, exceptions
 * are caught and passed to the context instance's DisplayProvider.DisplayError, and the method
 * returns its default result instead. CODE_ANALYSIS is defined so the SuppressMessage attributes,
 * which are conditional on that symbol, are kept.
 */
#define CODE_ANALYSIS
using System;
using System.Collections.Generic;
using System.Text;
using System.ComponentModel;
using System.Globalization;
using System.Diagnostics.CodeAnalysis;
using Solrovia.ApplicationServer.Common;
using System.Data;
using Solrovia.ResourceManagement;
using Solrovia.Attributes;
using Solrovia.ApplicationServer.SiteManagerCommon.AlveViks;

namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
	/// <summary>
	/// Converts DoorControllerType through a map that GetStandardValues builds from resource
	/// strings; ConvertTo and ConvertFrom read the same map, so their results depend on the
	/// instance it was last built for.
	/// </summary>
	public class DoorControllerTypeConverter : EnumConverter
	{
		/// <summary>
		/// Maps each localized display string to its enum value; one map per converter instance,
		/// cleared and refilled on every GetStandardValues call. Keys must be distinct: two equal
		/// resource strings make Add throw, which is caught and leaves no standard values.
		/// </summary>
		Dictionary<string, DoorControllerType> list = new Dictionary<string, DoorControllerType>();
		public DoorControllerTypeConverter(Type type)
            : base(type) { }

        /// <summary>
        /// Returning true makes the grid offer a drop-down of the values from GetStandardValues.
        /// </summary>
        public override bool GetStandardValuesSupported(ITypeDescriptorContext context) { return true; }

        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            // Stays null if any step below throws, so a failure yields no standard values rather
            // than a partial list.
            StandardValuesCollection sv = null;
            try
            {
                // The contents depend on the current instance's RtuType, and re-adding an existing
                // key would throw, so the map must be emptied first.
                list.Clear();
                // The resource key is the prefix plus the member name, for example
                // "DoorController_Enum_DoorControllerType_Timecon"; the localized text becomes the
                // map key.
                list.Add(ResourceManager.GetString("DoorController_Enum_DoorControllerType_"
                    + DoorControllerType.Unknown.ToString()), DoorControllerType.Unknown);
                list.Add(ResourceManager.GetString("DoorController_Enum_DoorControllerType_"
                    + DoorControllerType.Solrovia1061.ToString()), DoorControllerType.Solrovia1061);
                list.Add(ResourceManager.GetString("DoorController_Enum_DoorControllerType_"
                    + DoorControllerType.Solrovia1062Cri.ToString()), DoorControllerType.Solrovia1062Cri);
                list.Add(ResourceManager.GetString("DoorController_Enum_DoorControllerType_"
                    + DoorControllerType.Solrovia1062Keypad.ToString()), DoorControllerType.Solrovia1062Keypad);
                list.Add(ResourceManager.GetString("DoorController_Enum_DoorControllerType_"
                    + DoorControllerType.Solrovia1064Cri.ToString()), DoorControllerType.Solrovia1064Cri);
                list.Add(ResourceManager.GetString("DoorController_Enum_DoorControllerType_"
                    + DoorControllerType.Solrovia1067Cri.ToString()), DoorControllerType.Solrovia1067Cri);
                list.Add(ResourceManager.GetString("DoorController_Enum_DoorControllerType_"
                    + DoorControllerType.Solrovia1076Cri.ToString()), DoorControllerType.Solrovia1076Cri);
                list.Add(ResourceManager.GetString("DoorController_Enum_DoorControllerType_"
                    + DoorControllerType.Solrovia8601Cri.ToString()), DoorControllerType.Solrovia8601Cri);
                list.Add(ResourceManager.GetString("DoorController_Enum_DoorControllerType_"
                    + DoorControllerType.Wyreless.ToString()), DoorControllerType.Wyreless);
                list.Add(ResourceManager.GetString("DoorController_Enum_DoorControllerType_"
                    + DoorControllerType.Timecon.ToString()), DoorControllerType.Timecon);
                // Aperio is offered only when the RTU is a Solrovia8001 or 8002. On other hardware
                // the value cannot be chosen from the list.
                if ((context.Instance as DoorController).RtuType == HardwareType.Solrovia8001
                 || (context.Instance as DoorController).RtuType == HardwareType.Solrovia8002)
                {
                    list.Add(ResourceManager.GetString("DoorController_Enum_DoorControllerType_"
                        + DoorControllerType.Aperio.ToString()), DoorControllerType.Aperio);
                }
                list.Add(ResourceManager.GetString("DoorController_Enum_DoorControllerType_"
                    + DoorControllerType.VirtualDoor.ToString()), DoorControllerType.VirtualDoor);
                list.Add(ResourceManager.GetString("DoorController_Enum_DoorControllerType_"
                    + DoorControllerType.AlarmAreas.ToString()), DoorControllerType.AlarmAreas);
                list.Add(ResourceManager.GetString("DoorController_Enum_DoorControllerType_"
                    + DoorControllerType.EyelockAccess.ToString()), DoorControllerType.EyelockAccess);
                // Likon follows the same RTU rule as Aperio. If context.Instance is not a
                // DoorController, the cast gives null, reading RtuType throws, and the catch
                // leaves sv null.
                if ((context.Instance as DoorController).RtuType == HardwareType.Solrovia8001
                 || (context.Instance as DoorController).RtuType == HardwareType.Solrovia8002)
                {
                    list.Add(ResourceManager.GetString("DoorController_Enum_DoorControllerType_"
                        + DoorControllerType.Likon.ToString()), DoorControllerType.Likon);
                }
                list.Add(ResourceManager.GetString("DoorController_Enum_DoorControllerType_"
                    + DoorControllerType.Solrovia8501.ToString()), DoorControllerType.Solrovia8501);
                // The collection holds enum values, not strings; the grid gets their display text
                // through ConvertTo.
                sv = new StandardValuesCollection(list.Values);
            }
            catch (Exception ex)
            {
                ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
            }
            return sv;
        }

        public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
        {
            // True limits the user to the listed values; free text that is not in the map is not
            // accepted.
            return true;
        }

        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            bool result = false;
            try
            {
                // DoorControllerType is accepted as a target here; every other target type is left
                // to EnumConverter.
                if (destinationType == typeof(DoorControllerType))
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

        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
			// Starting from the empty string means a caught error, or a value with no entry in the
			// map, returns "" rather than null.
			string result = string.Empty;
            try
            {
                if (destinationType == typeof(string) && value is DoorControllerType)
                {
                    // Fills the map on first use, and rebuilds it for the current instance when
                    // the value is missing from it.
                    if (list.Count == 0 || !list.ContainsValue((DoorControllerType)value)) GetStandardValues(context);
                    // Linear search by value. Worked case: Aperio on an RTU other than
                    // Solrovia8001 or 8002 is missing, the rebuild above still leaves it out, the
                    // loop finds nothing and the result is "".
                    foreach (KeyValuePair<string, DoorControllerType> pair in list)
                    {
                        if (pair.Value == (DoorControllerType)value)
                        {
                            result = pair.Key;
                            // Values in the map are distinct by construction, so the first match
                            // is the only one.
                            break;
                        }
                    }
                }
                else
                {
                    result = (string)base.ConvertTo(context, culture, value, destinationType);
                }
            }
            catch (Exception ex)
            {
                ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
            }
            return result;
        }

        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            bool result = false;
            try
            {
                // Any string source is reported convertible here; whether the text is known is
                // only found out in ConvertFrom.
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

        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            object result = null;
            try
            {
                string stringValue = value as string;
                if (stringValue != null)
                {
                    // Looks the text up in the map built by an earlier GetStandardValues or
                    // ConvertTo. Text not among the keys, or a map never filled, makes the indexer
                    // throw KeyNotFoundException, which is caught, and null is returned.
                    result = list[stringValue];
                }
                else
                {
                    // Non-string input goes to EnumConverter unchanged.
                    result = base.ConvertFrom(context, culture, value);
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
    /// Hardware settings made of a single address; the point counts are fixed at zero and hidden
    /// from the grid.
    /// </summary>
    [Serializable()]
    public class WyrelessSettings : DeviceHardware
    {
        /// <summary>
        /// Left at 0 when the parameterless constructor is used.
        /// </summary>
        private int address;

        public WyrelessSettings()
        {
        }

        public WyrelessSettings(int address)
        {
            this.address = address;
        }

        [Browsable(false)]
        public override int MaxInputPoints
        {
            // No inputs are reported for this device kind.
            get { return 0; }
            // Assignments are ignored, so the count stays 0 whatever a caller or deserializer
            // sets.
            set { }
        }

        [Browsable(false)]
        public override int MaxOutputPoints
        {
            get { return 0; }
            set { }
        }

        /// <summary>
        /// Unlike the other three settings classes, which use "RC0" with no further arguments, this
        /// block is given extra arguments and CheckRelevantBytesOnly; its PropertyOrder of 4
        /// matches AlarmAreasSettings.
        /// </summary>
        [LocDisplayName("Device_Display_Address")]
        [PropertyOrder(4)]
        [MainProperty(true)]
        [LocDescription("Device_Description_Address")]
        [RtuConfigurationBlock("RA0", 52, 2, CheckRelevantBytesOnly = true)]
        public virtual int Address
        {
            get { return address; }
            set
            {
                address = value;
            }
        }

        /// <summary>
        /// Writes the runtime type's full name, so a subclass records its own name, then the
        /// address.
        /// </summary>
        public override void GetPropertiesToSave(string propertyPath, DataTable propertiesToFill)
        {
            AlveVik.AddPropertyValue(propertiesToFill, propertyPath, "__ClassName", GetType().FullName);
            AlveVik.AddPropertyValue(propertiesToFill, propertyPath, "Address", Address);
        }
    }

    /// <summary>
    /// Same shape as WyrelessSettings; it differs only in the attributes on Address.
    /// </summary>
    [Serializable()]
    public class VirtualDoorSettings : DeviceHardware
    {
        private int address;

        public VirtualDoorSettings()
        {
        }

        public VirtualDoorSettings(int address)
        {
            this.address = address;
        }

        [Browsable(false)]
        public override int MaxInputPoints
        {
            get { return 0; }
            set { }
        }

        [Browsable(false)]
        public override int MaxOutputPoints
        {
            get { return 0; }
            set { }
        }

        /// <summary>
        /// PropertyOrder 1 and an "RC0" block with no other arguments, as in EyelockAccessSettings.
        /// </summary>
        [LocDisplayName("Device_Display_Address")]
        [PropertyOrder(1)]
        [MainProperty(true)]
        [LocDescription("Device_Description_Address")]
		[RtuConfigurationBlock("RC0")]
        public virtual int Address
        {
            get { return address; }
            set
            {
                address = value;
            }
        }

        public override void GetPropertiesToSave(string propertyPath, DataTable propertiesToFill)
        {
            AlveVik.AddPropertyValue(propertiesToFill, propertyPath, "__ClassName", GetType().FullName);
            AlveVik.AddPropertyValue(propertiesToFill, propertyPath, "Address", Address);
        }
    }

    /// <summary>
    /// Same shape as the other address-only settings classes.
    /// </summary>
    [Serializable()]
    public class AlarmAreasSettings : DeviceHardware
    {
        private int address;

        public AlarmAreasSettings()
        {
        }

        public AlarmAreasSettings(int address)
        {
            this.address = address;
        }

        [Browsable(false)]
        public override int MaxInputPoints
        {
            get { return 0; }
            set { }
        }

        [Browsable(false)]
        public override int MaxOutputPoints
        {
            get { return 0; }
            set { }
        }

        /// <summary>
        /// PropertyOrder 4 as in WyrelessSettings, but with the plain "RC0" block.
        /// </summary>
        [LocDisplayName("Device_Display_Address")]
        [PropertyOrder(4)]
        [MainProperty(true)]
        [LocDescription("Device_Description_Address")]
        [RtuConfigurationBlock("RC0")]
        public virtual int Address
        {
            get { return address; }
            set
            {
                address = value;
            }
        }

        public override void GetPropertiesToSave(string propertyPath, DataTable propertiesToFill)
        {
            AlveVik.AddPropertyValue(propertiesToFill, propertyPath, "__ClassName", GetType().FullName);
            AlveVik.AddPropertyValue(propertiesToFill, propertyPath, "Address", Address);
        }
    }

    /// <summary>
    /// Same shape as the other address-only settings classes.
    /// </summary>
    [Serializable()]
    public class EyelockAccessSettings : DeviceHardware
    {
        private int address;

        public EyelockAccessSettings()
        {
        }

        public EyelockAccessSettings(int address)
        {
            this.address = address;
        }

        [Browsable(false)]
        public override int MaxInputPoints
        {
            get { return 0; }
            set { }
        }

        [Browsable(false)]
        public override int MaxOutputPoints
        {
            get { return 0; }
            set { }
        }

        [LocDisplayName("Device_Display_Address")]
        [PropertyOrder(1)]
        [MainProperty(true)]
        [LocDescription("Device_Description_Address")]
        [RtuConfigurationBlock("RC0")]
        public virtual int Address
        {
            get { return address; }
            set
            {
                address = value;
            }
        }

        /// <summary>
        /// Saved the same way as the other settings classes: the class name first, then Address.
        /// </summary>
        public override void GetPropertiesToSave(string propertyPath, DataTable propertiesToFill)
        {
            AlveVik.AddPropertyValue(propertiesToFill, propertyPath, "__ClassName", GetType().FullName);
            AlveVik.AddPropertyValue(propertiesToFill, propertyPath, "Address", Address);
        }
    }

	/// <summary>
	/// Int32Converter whose CanConvertFrom ignores the source type and answers from the owning
	/// controller's InterfaceType; base.CanConvertFrom is not consulted.
	/// </summary>
	public class DoorControllerAddressDependent : Int32Converter
	{
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
		{
			// Starts true, so a context instance that is not a DoorController keeps every source
			// type convertible.
			bool result = true;
			try
			{
				DoorController dc = context.Instance as DoorController;
				if (dc != null)
                {
					// Timecon is the only interface type that turns conversion off, for every
					// source type.
					if (dc.InterfaceType == DoorControllerType.Timecon) result = false;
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
	/// Unicode string converter with the opposite default to DoorControllerAddressDependent:
	/// conversion is refused unless the controller has the one matching type.
	/// </summary>
	public class ShortNameDependent : UnicodeStringConverter
	{
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
		{
			// Starts false, so a non-DoorController instance, or a controller of any other type,
			// gets false.
			bool result = false;
            try
            {
                DoorController dc = context.Instance as DoorController;
                // Only Solrovia1062Cri controllers accept conversion, from any source type.
                if (dc != null && dc.InterfaceType == DoorControllerType.Solrovia1062Cri)
                    result = true;
            }
            catch (Exception ex)
            {
                ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
            }
            return result;
		}
	}
}
