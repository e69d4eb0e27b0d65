/*
 * Models one communications-processor port as an editable configuration object that is shown in a
 * property grid, saved as property rows, validated and compared. The constructor that takes a port
 * number, site and hardware type stores them first and then runs setDefaultValue, which picks a
 * default name, port type, priority and protocol from the hardware type and physical ID. In the
 * grid, PortTypeConverter limits the port types to those allowed for the current physical ID and
 * hardware type, and PortProtocolConverter limits the protocols to those allowed for the chosen
 * port type. Setting PortType runs initPort, which sets PortProtocolName; that setter creates or
 * keeps the matching PortProtocolSetting object and resets it. The protocol setting object is
 * saved, validated and compared along with the port's own fields.
 */
using Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.CommunicationProtocols;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;
using Solrovia.Emcs.Translation.Zendenex.Configuration;
using Solrovia.ApplicationServer.SiteManagerCommon.Enums;
using Solrovia.Messaging;
using Solrovia.Serialization;
using Solrovia.ApplicationServer.Common;
using Solrovia.Serialization.Formatters;
using Solrovia.Diagnostics;
using Solrovia.Attributes;
using System.Data;
using System.IO;
using System.Diagnostics.CodeAnalysis;
using System.Security.Permissions;


namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
    /// <summary>
    /// Represents an instance of a MB8109 (Communications Processor) hardware port
    /// </summary>
    [Serializable()]
    [DefaultProperty("LogicalId")]
    [TypeConverter(typeof(PropertySorter))]
    public class SolroviaPort : AlveVik
    {
        /// <summary>
        /// Parameterless constructor. It applies no hardware defaults, so the fields keep their
        /// initial values (Disabled, Background, Unused), no protocol setting object exists, and
        /// nothing in this class sets PhysicalId or RtuType.
        /// </summary>
        public SolroviaPort()
            : base(OpenAlveVikType.Port)
        {
            UseCustomPropertyGrid = true;
        }

        /// <summary>
        /// The suppression covers the overridable members this constructor calls, such as the
        /// overridden PhysicalId setter. The order matters: setDefaultValue and the init methods it
        /// calls switch on RtuType and PhysicalId, so both have to be assigned before it runs.
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        public SolroviaPort(int portNo, long siteId, HardwareType rtuType)
            : base(OpenAlveVikType.Port)
        {
            SiteId = siteId;
            UseCustomPropertyGrid = true;

            // PhysicalId has to be set before setDefaultValue, because every hardware-specific
            // default switch keys on it. Left at its default of 0, it would fall into the default
            // branch of those switches.
            PhysicalId = portNo;

            // RtuType chooses which hardware default method runs. A ThirdPartyDevice, or any type
            // that setDefaultValue does not list, keeps the field initial values.
            RtuType = rtuType;

            // Sets the default ObjectName, port type, priority and protocol. Through the
            // PortProtocolName setter it can also create a protocol setting object.
            setDefaultValue();
        }

        /// <summary>
        /// Grid converter for PortType. It maps localized display strings to SolroviaPortType
        /// values, and the list it offers depends on the PhysicalId and RtuType of the port being
        /// edited. GetStandardValues builds the list, and ConvertTo and ConvertFrom both read that
        /// same list to translate between text and enum value.
        /// </summary>
        private class PortTypeConverter : EnumConverter
        {
            /// <summary>
            /// Keyed by the localized display name and holding the enum value. It is state shared
            /// between calls: GetStandardValues refills it, and ConvertFrom reads whatever the most
            /// recent fill left in it. Entries are added with Dictionary.Add, so two values with
            /// the same resource string, or a null resource string, would throw, and the catch
            /// block would then report the error.
            /// </summary>
            private Dictionary<string, SolroviaPortType> list =
                new Dictionary<string, SolroviaPortType>();

            public PortTypeConverter(Type type)
                : base(type)
            {
            }

            /// <summary>
            /// Returns true in every case, so the grid always shows a drop-down for PortType. When
            /// no instance is available, GetStandardValues returns null and the drop-down has no
            /// entries.
            /// </summary>
            public override bool GetStandardValuesSupported(
                ITypeDescriptorContext context)
            {
                return true;
            }

            /// <summary>
            /// Rebuilds list for the port in context.Instance, then wraps list.Values in a
            /// StandardValuesCollection. Any exception is passed to the instance's DisplayProvider,
            /// and the method then returns null, not a partial list. ConvertTo calls this method as
            /// well, so the list stays in step with the port's current PhysicalId and RtuType.
            /// </summary>
            [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
            public override StandardValuesCollection GetStandardValues(
                ITypeDescriptorContext context)
            {
                StandardValuesCollection values = null;
                try
                {
                    // Without a SolroviaPort instance there is no PhysicalId or RtuType to choose
                    // from, so the grid gets no list.
                    if (context == null || context.Instance == null) return null;
                    SolroviaPort port = context.Instance as SolroviaPort;

                    // The dictionary is reused from call to call. Without this clear, the second
                    // call for the same port would Add keys that already exist, throw, and return
                    // null.
                    list.Clear();
                    // The cases below compare RtuType, so the hardware type has to be resolved
                    // before the switch. Otherwise every port would take the non-8001/8002 or
                    // non-1057 branches.
                    if (!port.IsRtuTypeIdentified) port.IdentifyRtuType();
                    // Only physical IDs 1 to 12 have cases. Any other ID leaves list empty, so the
                    // grid receives an empty collection, and ConvertFrom can then match no string.
                    switch (port.PhysicalId)
                    {
                        case 1:
                            // On 8001 and 8002 hardware, port 1 offers the five listed types. On
                            // other hardware it offers only Disabled or Ethernet. For example,
                            // port 1 on a 1057 gives the choices Disabled and Ethernet.
                            if (port.RtuType == HardwareType.Solrovia8001 || port.RtuType == HardwareType.Solrovia8002)
                            {
                                #region Allow IO Expansion, Ethernet, Modem, RS232 and RS485 D9 2-Wire on port 1
                                list.Add(ResourceManagement.ResourceManager.GetString("SolroviaPortType_Enum_" +
                                    SolroviaPortType.IOExpansion.ToString()), SolroviaPortType.IOExpansion);
                                list.Add(ResourceManagement.ResourceManager.GetString("SolroviaPortType_Enum_" +
                                    SolroviaPortType.Ethernet.ToString()), SolroviaPortType.Ethernet);
                                list.Add(ResourceManagement.ResourceManager.GetString("SolroviaPortType_Enum_" +
                                    SolroviaPortType.Modem.ToString()), SolroviaPortType.Modem);
                                list.Add(ResourceManagement.ResourceManager.GetString("SolroviaPortType_Enum_" +
                                    SolroviaPortType.SerialRS232.ToString()), SolroviaPortType.SerialRS232);
                                list.Add(ResourceManagement.ResourceManager.GetString("SolroviaPortType_Enum_" +
                                    SolroviaPortType.DeviceLoopRS485.ToString()), SolroviaPortType.DeviceLoopRS485);
                                #endregion
                            }
                            else
                            {
                                #region Disabled or Ethernet
                                list.Add(ResourceManagement.ResourceManager.GetString("SolroviaPortType_Enum_" +
                                    SolroviaPortType.Disabled.ToString()), SolroviaPortType.Disabled);
                                list.Add(ResourceManagement.ResourceManager.GetString("SolroviaPortType_Enum_" +
                                    SolroviaPortType.Ethernet.ToString()), SolroviaPortType.Ethernet);
                                #endregion
                            }
                            break;
                        case 2:
                            // On 8001 and 8002 hardware, port 2 offers IOExpansion as its single
                            // choice, so the grid cannot pick anything else. Other hardware gets
                            // Disabled or Modem, which matches the Modem default that the 1057 and
                            // 1058 init methods give port 2.
                            if (port.RtuType == HardwareType.Solrovia8001 || port.RtuType == HardwareType.Solrovia8002)
                            {
                                list.Add(ResourceManagement.ResourceManager.GetString("SolroviaPortType_Enum_" +
                                    SolroviaPortType.IOExpansion.ToString()), SolroviaPortType.IOExpansion);
                            }
                            else
                            {
                                #region Disabled or Modem
                                list.Add(ResourceManagement.ResourceManager.GetString("SolroviaPortType_Enum_" +
                                    SolroviaPortType.Disabled.ToString()), SolroviaPortType.Disabled);
                                list.Add(ResourceManagement.ResourceManager.GetString("SolroviaPortType_Enum_" +
                                    SolroviaPortType.Modem.ToString()), SolroviaPortType.Modem);
                                #endregion
                            }
                            break;
                        #region Expansion port 1 if any
                        case 3:
                            // Only the first entry depends on the hardware, and the two Adds after
                            // the if/else always run. Trace: on an 8001, port 3 gives IOExpansion,
                            // Ethernet, SerialRS232 and DeviceLoopRS485; on a 1058 it gives
                            // Disabled, SerialRS232 and DeviceLoopRS485.
                            if (port.RtuType == HardwareType.Solrovia8001 || port.RtuType == HardwareType.Solrovia8002)
                            {
                                #region Allow IO Expansion and Ethernet on port 3
                                list.Add(ResourceManagement.ResourceManager.GetString("SolroviaPortType_Enum_" +
                                    SolroviaPortType.IOExpansion.ToString()), SolroviaPortType.IOExpansion);
                                list.Add(ResourceManagement.ResourceManager.GetString("SolroviaPortType_Enum_" +
                                    SolroviaPortType.Ethernet.ToString()), SolroviaPortType.Ethernet);
                                #endregion
                            }
                            else
                                list.Add(ResourceManagement.ResourceManager.GetString("SolroviaPortType_Enum_" +
                                    SolroviaPortType.Disabled.ToString()), SolroviaPortType.Disabled);
                            list.Add(ResourceManagement.ResourceManager.GetString("SolroviaPortType_Enum_" +
                                SolroviaPortType.SerialRS232.ToString()), SolroviaPortType.SerialRS232);
                            list.Add(ResourceManagement.ResourceManager.GetString("SolroviaPortType_Enum_" +
                                SolroviaPortType.DeviceLoopRS485.ToString()), SolroviaPortType.DeviceLoopRS485);
                            break;

                        case 4:
                            // On 8001 and 8002 hardware, port 4 gets the four listed types. Other
                            // hardware gets only Disabled and SerialRS232, which covers the
                            // SerialRS232 default that the 1057 and 1058 init methods give port 4.
                            if (port.RtuType == HardwareType.Solrovia8001 || port.RtuType == HardwareType.Solrovia8002)
                            {
                                #region Allow IO Expansion, Ethernet, RS232 and RS485 D9 2-Wire on port 4
                                list.Add(ResourceManagement.ResourceManager.GetString("SolroviaPortType_Enum_" +
                                    SolroviaPortType.IOExpansion.ToString()), SolroviaPortType.IOExpansion);
                                list.Add(ResourceManagement.ResourceManager.GetString("SolroviaPortType_Enum_" +
                                    SolroviaPortType.Ethernet.ToString()), SolroviaPortType.Ethernet);
                                list.Add(ResourceManagement.ResourceManager.GetString("SolroviaPortType_Enum_" +
                                    SolroviaPortType.SerialRS232.ToString()), SolroviaPortType.SerialRS232);
                                list.Add(ResourceManagement.ResourceManager.GetString("SolroviaPortType_Enum_" +
                                    SolroviaPortType.DeviceLoopRS485.ToString()), SolroviaPortType.DeviceLoopRS485);
                                #endregion
                            }
                            else
                            {
                                list.Add(ResourceManagement.ResourceManager.GetString("SolroviaPortType_Enum_" +
                                    SolroviaPortType.Disabled.ToString()), SolroviaPortType.Disabled);
                                list.Add(ResourceManagement.ResourceManager.GetString("SolroviaPortType_Enum_" +
                                    SolroviaPortType.SerialRS232.ToString()), SolroviaPortType.SerialRS232);
                            }
                            break;
                        #endregion
                        #region Expansion port 2 if any
                        // Port 6 offers Disabled or SerialRS232 whatever the hardware type is.
                        // RtuType is not checked here.
                        case 6:
                            list.Add(ResourceManagement.ResourceManager.GetString("SolroviaPortType_Enum_" +
                                SolroviaPortType.Disabled.ToString()), SolroviaPortType.Disabled);
                            list.Add(ResourceManagement.ResourceManager.GetString("SolroviaPortType_Enum_" +
                                SolroviaPortType.SerialRS232.ToString()), SolroviaPortType.SerialRS232);
                            break;
                        #endregion
                        #region Expansion port 3 and 4 if any
                        // Ports 5 and 7 share one list, with the same five types on every hardware
                        // type. Disabled is not among them, so such a port cannot be switched off
                        // through the grid.
                        case 5:
                        case 7:
                            list.Add(ResourceManagement.ResourceManager.GetString("SolroviaPortType_Enum_" +
                                SolroviaPortType.IOExpansion.ToString()), SolroviaPortType.IOExpansion);
                            list.Add(ResourceManagement.ResourceManager.GetString("SolroviaPortType_Enum_" +
                                SolroviaPortType.Ethernet.ToString()), SolroviaPortType.Ethernet);
                            list.Add(ResourceManagement.ResourceManager.GetString("SolroviaPortType_Enum_" +
                                SolroviaPortType.Modem.ToString()), SolroviaPortType.Modem);
                            list.Add(ResourceManagement.ResourceManager.GetString("SolroviaPortType_Enum_" +
                                SolroviaPortType.SerialRS232.ToString()), SolroviaPortType.SerialRS232);
                            list.Add(ResourceManagement.ResourceManager.GetString("SolroviaPortType_Enum_" +
                                SolroviaPortType.DeviceLoopRS485.ToString()), SolroviaPortType.DeviceLoopRS485);
                            break;
                        #endregion
                        // Disabled is always offered on port 8. SerialRS232 is added only on a
                        // 1057, so on other hardware the drop-down holds Disabled alone.
                        case 8:
                            list.Add(ResourceManagement.ResourceManager.GetString("SolroviaPortType_Enum_" +
                                SolroviaPortType.Disabled.ToString()), SolroviaPortType.Disabled);
                            if (port.RtuType == HardwareType.Solrovia1057) list.Add(ResourceManagement.ResourceManager.GetString("SolroviaPortType_Enum_" +
                                SolroviaPortType.SerialRS232.ToString()), SolroviaPortType.SerialRS232);
                            break;
                        // On a 1057, port 9 is limited to Disabled or SerialRS232. Every other
                        // hardware type gets the five types, which covers the SerialRS232 default
                        // that the 8001 and 8002 give port 9 and the IOExpansion default the 1058
                        // gives it.
                        case 9:
                            if (port.RtuType == HardwareType.Solrovia1057)
                            {
                                #region Disabled or RS232
                                list.Add(ResourceManagement.ResourceManager.GetString("SolroviaPortType_Enum_" +
                                    SolroviaPortType.Disabled.ToString()), SolroviaPortType.Disabled);
                                list.Add(ResourceManagement.ResourceManager.GetString("SolroviaPortType_Enum_" +
                                    SolroviaPortType.SerialRS232.ToString()), SolroviaPortType.SerialRS232);
                                #endregion
                            }
                            else
                            {
                                #region Allow all
                                list.Add(ResourceManagement.ResourceManager.GetString("SolroviaPortType_Enum_" +
                                    SolroviaPortType.IOExpansion.ToString()), SolroviaPortType.IOExpansion);
                                list.Add(ResourceManagement.ResourceManager.GetString("SolroviaPortType_Enum_" +
                                    SolroviaPortType.Ethernet.ToString()), SolroviaPortType.Ethernet);
                                list.Add(ResourceManagement.ResourceManager.GetString("SolroviaPortType_Enum_" +
                                    SolroviaPortType.Modem.ToString()), SolroviaPortType.Modem);
                                list.Add(ResourceManagement.ResourceManager.GetString("SolroviaPortType_Enum_" +
                                    SolroviaPortType.SerialRS232.ToString()), SolroviaPortType.SerialRS232);
                                list.Add(ResourceManagement.ResourceManager.GetString("SolroviaPortType_Enum_" +
                                    SolroviaPortType.DeviceLoopRS485.ToString()), SolroviaPortType.DeviceLoopRS485);
                                #endregion
                            }
                            break;
                        // Port 10 has three outcomes. A 1057 gets Disabled or DeviceLoopRS485,
                        // matching its RS485 line default. A 1058 gets Disabled or SerialRS232,
                        // matching its diagnostics default. Any other hardware, such as an 8001,
                        // gets the four listed types.
                        case 10:
                            if (port.RtuType == HardwareType.Solrovia1057)
                            {
                                #region Disabled or RS485
                                list.Add(ResourceManagement.ResourceManager.GetString("SolroviaPortType_Enum_" +
                                    SolroviaPortType.Disabled.ToString()), SolroviaPortType.Disabled);
                                list.Add(ResourceManagement.ResourceManager.GetString("SolroviaPortType_Enum_" +
                                    SolroviaPortType.DeviceLoopRS485.ToString()), SolroviaPortType.DeviceLoopRS485);
                                #endregion
                            }
                            else if (port.RtuType == HardwareType.Solrovia1058)
                            {
                                #region Disabled or RS232
                                list.Add(ResourceManagement.ResourceManager.GetString("SolroviaPortType_Enum_" +
                                    SolroviaPortType.Disabled.ToString()), SolroviaPortType.Disabled);
                                list.Add(ResourceManagement.ResourceManager.GetString("SolroviaPortType_Enum_" +
                                    SolroviaPortType.SerialRS232.ToString()), SolroviaPortType.SerialRS232);
                                #endregion
                            }
                            else
                            {
                                #region Allow IO Expansion, Ethernet, RS232 and RS485 D9 2-Wire
                                list.Add(ResourceManagement.ResourceManager.GetString("SolroviaPortType_Enum_" +
                                    SolroviaPortType.IOExpansion.ToString()), SolroviaPortType.IOExpansion);
                                list.Add(ResourceManagement.ResourceManager.GetString("SolroviaPortType_Enum_" +
                                    SolroviaPortType.Ethernet.ToString()), SolroviaPortType.Ethernet);
                                list.Add(ResourceManagement.ResourceManager.GetString("SolroviaPortType_Enum_" +
                                    SolroviaPortType.SerialRS232.ToString()), SolroviaPortType.SerialRS232);
                                list.Add(ResourceManagement.ResourceManager.GetString("SolroviaPortType_Enum_" +
                                    SolroviaPortType.DeviceLoopRS485.ToString()), SolroviaPortType.DeviceLoopRS485);
                                #endregion
                            }
                            break;
                        // On a 1057, port 11 allows Disabled or DeviceLoopRS485. On other hardware
                        // it allows Disabled or Ethernet, which covers the Ethernet default that
                        // the 8001 and 8002 give port 11.
                        case 11:
                            if (port.RtuType == HardwareType.Solrovia1057)
                            {
                                #region Disabled or RS485
                                list.Add(ResourceManagement.ResourceManager.GetString("SolroviaPortType_Enum_" +
                                    SolroviaPortType.Disabled.ToString()), SolroviaPortType.Disabled);
                                list.Add(ResourceManagement.ResourceManager.GetString("SolroviaPortType_Enum_" +
                                    SolroviaPortType.DeviceLoopRS485.ToString()), SolroviaPortType.DeviceLoopRS485);
                                #endregion
                            }
                            else
                            {
                                #region Disabled or Ethernet
                                list.Add(ResourceManagement.ResourceManager.GetString("SolroviaPortType_Enum_" +
                                    SolroviaPortType.Disabled.ToString()), SolroviaPortType.Disabled);
                                list.Add(ResourceManagement.ResourceManager.GetString("SolroviaPortType_Enum_" +
                                    SolroviaPortType.Ethernet.ToString()), SolroviaPortType.Ethernet);
                                #endregion
                            }
                            break;
                        // On a 1057, port 12 is the only ID that offers both serial kinds:
                        // Disabled, DeviceLoopRS485 or SerialRS232. Other hardware gets Disabled
                        // or Ethernet, which matches the 8002's second Ethernet port.
                        case 12:
                            if (port.RtuType == HardwareType.Solrovia1057)
                            {
                                #region Disabled, RS485 or RS232
                                list.Add(ResourceManagement.ResourceManager.GetString("SolroviaPortType_Enum_" +
                                    SolroviaPortType.Disabled.ToString()), SolroviaPortType.Disabled);
                                list.Add(ResourceManagement.ResourceManager.GetString("SolroviaPortType_Enum_" +
                                    SolroviaPortType.DeviceLoopRS485.ToString()), SolroviaPortType.DeviceLoopRS485);
                                list.Add(ResourceManagement.ResourceManager.GetString("SolroviaPortType_Enum_" +
                                    SolroviaPortType.SerialRS232.ToString()), SolroviaPortType.SerialRS232);
                                #endregion
                            }
                            else
                            {
                                #region Disabled or Ethernet
                                list.Add(ResourceManagement.ResourceManager.GetString("SolroviaPortType_Enum_" +
                                    SolroviaPortType.Disabled.ToString()), SolroviaPortType.Disabled);
                                list.Add(ResourceManagement.ResourceManager.GetString("SolroviaPortType_Enum_" +
                                    SolroviaPortType.Ethernet.ToString()), SolroviaPortType.Ethernet);
                                #endregion
                            }
                            break;
                    }
                    // The grid gets only the enum values. The text shown for each one comes back
                    // through ConvertTo, which looks up its key in the same list.
                    values = new StandardValuesCollection(list.Values);
                }
                catch (Exception ex)
                {
                    // The cast assumes the context instance implements IPropertyObject, because
                    // errors are shown through that instance's DisplayProvider. With a null
                    // context the error is dropped and null is returned.
                    if (context != null)
                    {
                        ((IPropertyObject)context.Instance).DisplayProvider.
                            DisplayError(ex);
                    }
                }
                return values;
            }

            /// <summary>
            /// Exclusive means the grid accepts only the listed values, so free text cannot be
            /// typed in for PortType.
            /// </summary>
            public override bool GetStandardValuesExclusive(
                ITypeDescriptorContext context)
            {
                return true;
            }

            /// <summary>
            /// Reports that conversion to SolroviaPortType itself is possible and passes every
            /// other destination to EnumConverter. An exception from the base call is reported
            /// through the instance's DisplayProvider, and false is returned.
            /// </summary>
            [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
            public override bool CanConvertTo(
                ITypeDescriptorContext context, Type destinationType)
            {
                bool canConvert = false;
                try
                {
                    if (destinationType == typeof(SolroviaPortType))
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
                    ((IPropertyObject)context.Instance).DisplayProvider.
                       DisplayError(ex);
                }
                return canConvert;
            }

            /// <summary>
            /// For string output, this method first calls GetStandardValues to rebuild list for the
            /// current instance, then searches for the entry whose value matches and returns its
            /// localized key. Example: a 1057 port 2 set to Modem rebuilds the list {Disabled,
            /// Modem} and returns the Modem resource string. A value that is not in the rebuilt
            /// list leaves the result empty.
            /// </summary>
            [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
            public override object ConvertTo(
                ITypeDescriptorContext context, CultureInfo culture,
                object value, Type destinationType)
            {
                // Stays as string.Empty when no entry matches or an exception is caught, so the
                // grid shows blank text rather than null.
                string result = string.Empty;
                try
                {
                    if (destinationType == typeof(string) && value is SolroviaPortType)
                    {
                        GetStandardValues(context);
                        foreach (var item in list)
                        {
                            if (item.Value == (SolroviaPortType)value)
                            {
                                result = item.Key;
                                break;
                            }
                        }
                    }
                    else
                    {
                        // Non-string destinations go to EnumConverter, and the result is cast to
                        // string. Any exception on that path is caught below.
                        result = (string)base.ConvertTo(context, culture, value, destinationType);
                    }
                }
                catch (Exception ex)
                {
                    if (context != null)
                    {
                        ((IPropertyObject)context.Instance).DisplayProvider.
                            DisplayError(ex);
                    }
                }
                return result;
            }

            /// <summary>
            /// Accepts strings without checking whether the text is in the current list. That check
            /// happens only when ConvertFrom indexes list.
            /// </summary>
            [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
            public override bool CanConvertFrom(ITypeDescriptorContext context,
                Type sourceType)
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
                    ((IPropertyObject)context.Instance).DisplayProvider.
                       DisplayError(ex);
                }
                return canConvert;
            }

            /// <summary>
            /// Translates a display string back into the enum through list, as it was left by the
            /// last GetStandardValues or ConvertTo call. It does not rebuild the list itself, so it
            /// relies on the grid having asked for the standard values or the display text of the
            /// same instance first.
            /// </summary>
            [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
            public override object ConvertFrom(
                ITypeDescriptorContext context,
                CultureInfo culture, object value)
            {
                object result = null;
                try
                {
                    var source = value as string;
                    if (source != null)
                    {
                        // The dictionary indexer throws KeyNotFoundException for text that is not
                        // in the current list. That includes any string when the list is empty.
                        // The catch reports the error and the method returns null.
                        result = list[source];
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
                        ((IPropertyObject)context.Instance).DisplayProvider.
                            DisplayError(ex);
                    }
                }
                return result;
            }
        }

        /// <summary>
        /// Grid converter for PortProtocolName. It offers the protocols allowed for the port's
        /// current PortType, with further limits by RtuType and PhysicalId. The list is rebuilt,
        /// shared and looked up in the same way as in PortTypeConverter.
        /// </summary>
        private class PortProtocolConverter : EnumConverter
        {
            /// <summary>
            /// These IDs are the ports that the 8001 and 8002 init methods name as expansion ports
            /// 1, 2 and 3 (physical IDs 1, 3 and 4). They are compared only together with an 8001
            /// or 8002 RtuType.
            /// </summary>
            private const int Expansion1PhysicalId = 1;
            private const int Expansion2PhysicalId = 3;
            private const int Expansion3PhysicalId = 4;

            /// <summary>
            /// Display name to enum value, filled by GetStandardValues and read by ConvertTo and
            /// ConvertFrom. Its contents belong to whichever instance was processed last.
            /// </summary>
            private Dictionary<string, PortProtocol> list =
                new Dictionary<string, PortProtocol>();

            public PortProtocolConverter(Type type)
                : base(type)
            {
            }

            /// <summary>
            /// Returning false when the protocol is Unused hides the drop-down for ports that are
            /// Disabled or IOExpansion. CanConvertFrom for strings returns this same result, so
            /// typed text is refused in that state. A null context or a null instance gives true.
            /// </summary>
            public override bool GetStandardValuesSupported(
                ITypeDescriptorContext context)
            {
                // The `as` cast yields null if the instance is not a SolroviaPort, and reading
                // PortProtocolName would then throw here, because this method has no catch.
                if (context != null && context.Instance != null && (context.Instance as SolroviaPort).PortProtocolName == PortProtocol.Unused)
                    return false;
                else
                    return true;
            }

            /// <summary>
            /// Rebuilds list from port.PortType, then returns its values, or null when there is no
            /// instance or an exception is caught. Unlike PortTypeConverter, this method does not
            /// call IdentifyRtuType before it reads RtuType.
            /// </summary>
            [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
            public override StandardValuesCollection GetStandardValues(
                ITypeDescriptorContext context)
            {
                StandardValuesCollection values = null;
                try
                {
                    if (context == null || context.Instance == null) return null;
                    SolroviaPort port = context.Instance as SolroviaPort;
                    // Cleared on every call for the same reason as in PortTypeConverter: Add would
                    // throw on keys left over from the previous build.
                    list.Clear();
                    // The choice is driven by PortType, which the PortType grid entry sets first.
                    // The RefreshProperties.All attribute on PortType makes the grid ask for this
                    // list again after a type change.
                    switch (port.PortType)
                    {
                        case SolroviaPortType.Ethernet:
                            // On 8001 and 8002 hardware, Ethernet on expansion ports 1, 3 or 4
                            // offers UdpTcpOverPppProtocol only. Every other Ethernet port gets
                            // both IP and PPP. Example: 8002 port 11 offers both, and 8001 port 3
                            // offers PPP alone.
                            if ((port.RtuType == HardwareType.Solrovia8001 || port.RtuType == HardwareType.Solrovia8002) &&
                                (port.PhysicalId == Expansion1PhysicalId || port.PhysicalId == Expansion2PhysicalId || port.PhysicalId == Expansion3PhysicalId))
                                list.Add(ResourceManagement.ResourceManager.GetString("PortProtocol_Enum_" + PortProtocol.UdpTcpOverPppProtocol.ToString()),
                                    PortProtocol.UdpTcpOverPppProtocol);
                            else
                            {
                                list.Add(ResourceManagement.ResourceManager.GetString("PortProtocol_Enum_" + PortProtocol.UdpTcpOverIPProtocol.ToString()),
                                    PortProtocol.UdpTcpOverIPProtocol);
                                list.Add(ResourceManagement.ResourceManager.GetString("PortProtocol_Enum_" + PortProtocol.UdpTcpOverPppProtocol.ToString()),
                                    PortProtocol.UdpTcpOverPppProtocol);
                            }
                            break;
                        // A modem port offers only the dial-up protocol, which is the protocol
                        // initPort assigns when the type becomes Modem.
                        case SolroviaPortType.Modem:
                            list.Add(ResourceManagement.ResourceManager.GetString("PortProtocol_Enum_" + PortProtocol.RtuDialupProtocol.ToString()),
                                PortProtocol.RtuDialupProtocol);
                            break;
                        // DeviceLoopProtocol is always offered. On 8001 and 8002 hardware Aperio
                        // is added, and Likon is added only when the port is also one of the
                        // expansion IDs 1, 3 or 4. Example: 8001 port 10 offers DeviceLoop and
                        // Aperio, while 8001 port 4 offers DeviceLoop, Aperio and Likon.
                        case SolroviaPortType.DeviceLoopRS485:
                            list.Add(ResourceManagement.ResourceManager.GetString("PortProtocol_Enum_" + PortProtocol.DeviceLoopProtocol.ToString()),
                                PortProtocol.DeviceLoopProtocol);
                            if (port.RtuType == HardwareType.Solrovia8001 || port.RtuType == HardwareType.Solrovia8002)
                            {
                                #region Device Comms Protocol not supported on Expansion1
                                list.Add(ResourceManagement.ResourceManager.GetString("PortProtocol_Enum_" + PortProtocol.AperioOverSerialProtocol.ToString()),
                                    PortProtocol.AperioOverSerialProtocol);
                                if (port.PhysicalId == Expansion1PhysicalId || port.PhysicalId == Expansion2PhysicalId || port.PhysicalId == Expansion3PhysicalId)
                                    list.Add(ResourceManagement.ResourceManager.GetString("PortProtocol_Enum_" + PortProtocol.LikonOverSerialProtocol.ToString()),
                                        PortProtocol.LikonOverSerialProtocol);
                                #endregion
                            }
                            break;
                        // RS232 ports share one fixed list whatever the hardware or port ID. The
                        // list includes EpcpOverSerialProtocol, which initPort assigns by default,
                        // and the dial-up and PPP protocols, which are also offered on modem and
                        // Ethernet ports.
                        case SolroviaPortType.SerialRS232:
                            list.Add(ResourceManagement.ResourceManager.GetString("PortProtocol_Enum_" + PortProtocol.PcpOverSerialProtocol.ToString()),
                                PortProtocol.PcpOverSerialProtocol);
                            list.Add(ResourceManagement.ResourceManager.GetString("PortProtocol_Enum_" + PortProtocol.EpcpOverSerialProtocol.ToString()),
                                PortProtocol.EpcpOverSerialProtocol);
                            list.Add(ResourceManagement.ResourceManager.GetString("PortProtocol_Enum_" + PortProtocol.GeneralCommsOverSerialProtocol.ToString()),
                                PortProtocol.GeneralCommsOverSerialProtocol);
                            list.Add(ResourceManagement.ResourceManager.GetString("PortProtocol_Enum_" + PortProtocol.InovonicsProtocol.ToString()),
                                PortProtocol.InovonicsProtocol);
                            list.Add(ResourceManagement.ResourceManager.GetString("PortProtocol_Enum_" + PortProtocol.RtuDialupProtocol.ToString()),
                                PortProtocol.RtuDialupProtocol);
                            list.Add(ResourceManagement.ResourceManager.GetString("PortProtocol_Enum_" + PortProtocol.UdpTcpOverPppProtocol.ToString()),
                                PortProtocol.UdpTcpOverPppProtocol);
                            list.Add(ResourceManagement.ResourceManager.GetString("PortProtocol_Enum_" + PortProtocol.ModbusOverSerialProtocol.ToString()),
                                PortProtocol.ModbusOverSerialProtocol);
                            list.Add(ResourceManagement.ResourceManager.GetString("PortProtocol_Enum_" + PortProtocol.ElevatorInterfaceOverSerialProtocol.ToString()),
                                PortProtocol.ElevatorInterfaceOverSerialProtocol);
                            list.Add(ResourceManagement.ResourceManager.GetString("PortProtocol_Enum_" + PortProtocol.TimeconAccessOverSerialProtocol.ToString()),
                                PortProtocol.TimeconAccessOverSerialProtocol);
                            list.Add(ResourceManagement.ResourceManager.GetString("PortProtocol_Enum_" + PortProtocol.PrinterOverSerialProtocol.ToString()),
                                PortProtocol.PrinterOverSerialProtocol);
                            list.Add(ResourceManagement.ResourceManager.GetString("PortProtocol_Enum_" + PortProtocol.PagerOverSerialProtocol.ToString()),
                                PortProtocol.PagerOverSerialProtocol);
                            list.Add(ResourceManagement.ResourceManager.GetString("PortProtocol_Enum_" + PortProtocol.GentOverSerialProtocol.ToString()),
                                PortProtocol.GentOverSerialProtocol);
                            list.Add(ResourceManagement.ResourceManager.GetString("PortProtocol_Enum_" + PortProtocol.VelveroOverSerialProtocol.ToString()),
                                PortProtocol.VelveroOverSerialProtocol);
                            list.Add(ResourceManagement.ResourceManager.GetString("PortProtocol_Enum_" + PortProtocol.DvrOverSerialProtocol.ToString()),
                                PortProtocol.DvrOverSerialProtocol);
                            list.Add(ResourceManagement.ResourceManager.GetString("PortProtocol_Enum_" + PortProtocol.WyrelessAccessOverSerialProtocol.ToString()),
                                PortProtocol.WyrelessAccessOverSerialProtocol);
                            list.Add(ResourceManagement.ResourceManager.GetString("PortProtocol_Enum_" + PortProtocol.GeneralCarrierOverSerialProtocol.ToString()),
                                PortProtocol.GeneralCarrierOverSerialProtocol);
                            list.Add(ResourceManagement.ResourceManager.GetString("PortProtocol_Enum_" + PortProtocol.IrisOverSerialProtocol.ToString()),
                                PortProtocol.IrisOverSerialProtocol);
                            break;
                        // Disabled, IOExpansion and any other port type offer only Unused. This
                        // matches initPort, which forces Unused for those types, and it makes
                        // GetStandardValuesSupported return false.
                        case SolroviaPortType.Disabled:
                        case SolroviaPortType.IOExpansion:
                        default:
                            list.Add(ResourceManagement.ResourceManager.GetString("PortProtocol_Enum_" + PortProtocol.Unused.ToString()),
                                PortProtocol.Unused);
                            break;
                    }
                    values = new StandardValuesCollection(list.Values);
                }
                catch (Exception ex)
                {
                    if (context != null)
                    {
                        ((IPropertyObject)context.Instance).DisplayProvider.
                            DisplayError(ex);
                    }
                }
                return values;
            }

            /// <summary>
            /// Restricts the grid to the listed protocols, so values outside the current port
            /// type's list cannot be entered as text.
            /// </summary>
            public override bool GetStandardValuesExclusive(
                ITypeDescriptorContext context)
            {
                return true;
            }

            /// <summary>
            /// Same logic as the port-type converter: conversion to PortProtocol is claimed, and
            /// everything else is decided by EnumConverter.
            /// </summary>
            [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
            public override bool CanConvertTo(
                ITypeDescriptorContext context, Type destinationType)
            {
                bool canConvert = false;
                try
                {
                    if (destinationType == typeof(PortProtocol))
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
                    ((IPropertyObject)context.Instance).DisplayProvider.
                       DisplayError(ex);
                }
                return canConvert;
            }

            /// <summary>
            /// Rebuilds list for the current instance, then returns the localized key of the entry
            /// whose value equals value. A protocol absent from the rebuilt list, such as
            /// UdpTcpOver105XProtocol, which no case above adds, is shown as string.Empty.
            /// </summary>
            [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
            public override object ConvertTo(
                ITypeDescriptorContext context, CultureInfo culture,
                object value, Type destinationType)
            {
                string result = string.Empty;
                try
                {
                    if (destinationType == typeof(string) && value is PortProtocol)
                    {
                        GetStandardValues(context);
                        foreach (var item in list)
                        {
                            if (item.Value == (PortProtocol)value)
                            {
                                result = item.Key;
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
                    if (context != null)
                    {
                        ((IPropertyObject)context.Instance).DisplayProvider.
                            DisplayError(ex);
                    }
                }
                return result;
            }

            [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
            public override bool CanConvertFrom(ITypeDescriptorContext context,
                Type sourceType)
            {
                bool canConvert = false;
                try
                {
                    if (sourceType == typeof(string))
                    {
                        // String input is accepted only while a drop-down is offered, so a port
                        // whose protocol is Unused refuses text conversion, and its protocol entry
                        // cannot be edited through text.
                        canConvert = GetStandardValuesSupported(context);
                    }
                    else
                    {
                        canConvert = base.CanConvertFrom(context, sourceType);
                    }
                }
                catch (Exception ex)
                {
                    ((IPropertyObject)context.Instance).DisplayProvider.
                       DisplayError(ex);
                }
                return canConvert;
            }

            /// <summary>
            /// Looks the string up in list as the previous GetStandardValues or ConvertTo call left
            /// it. Text that is not there throws inside the try, is reported, and gives null.
            /// </summary>
            [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
            public override object ConvertFrom(
                ITypeDescriptorContext context,
                CultureInfo culture, object value)
            {
                object result = null;
                try
                {
                    var source = value as string;
                    if (source != null)
                    {
                        result = list[source];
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
                        ((IPropertyObject)context.Instance).DisplayProvider.
                            DisplayError(ex);
                    }
                }
                return result;
            }
        }

        /// <summary>
        /// Converter for RouteTo. It passes the Port object type to BaseDatabaseIdConverter and
        /// adds no behaviour of its own.
        /// </summary>
        private class PortIdConverter : BaseDatabaseIdConverter
        {
            public PortIdConverter()
                : base(OpenAlveVikType.Port, true)
            {

            }
        }


        #region Fields

        /// <summary>
        /// -1 is the marker for "not yet captured". The first assignment to ControllerPortGroupId
        /// copies the value held before it, and later assignments leave this field alone.
        /// </summary>
        private int originalControllerPortGroupId = -1;
        /// <summary>
        /// Current port group; 0 until it is assigned.
        /// </summary>
        private int controllerPortGroupId;
        /// <summary>
        /// The initial values Disabled, Background and Unused are what a port built with the
        /// parameterless constructor keeps. The 1058 init method also leaves them for the physical
        /// IDs it does not list.
        /// </summary>
        private SolroviaPortType portType = SolroviaPortType.Disabled;
        private PortPriority portPriority = PortPriority.Background;
        private PortProtocol portProtocolName = PortProtocol.Unused;
        /// <summary>
        /// Backing field for PortProtocolSetting. The PortProtocolName setter creates or replaces
        /// it, or sets it to null for protocols that have no setting class.
        /// </summary>
        private SolroviaDefinedProtocol portProtocolSetting;

        #endregion


        #region Properties

        /// <summary>
        /// Overridden only to attach grid attributes. The get and set pass straight to the base
        /// member. ReadOnly keeps the grid from editing the ID, which the constructor sets.
        /// </summary>
        [ReadOnly(true)]
        [LocDisplayName("SolroviaPort_Display_PhysicalId")]
        [LocCategory("AlveVik_Category_Identification", 1)]
        [PropertyOrder(5)]
        [MainProperty(true)]
        [DefaultValue(0)]
        [LocDescription("SolroviaPort_Description_PhysicalId")]
        public override int PhysicalId
        {
            get
            {
                return base.PhysicalId;
            }
            set
            {
                base.PhysicalId = value;
            }
        }

        /// <summary>
        /// Group assignment shown through ControllerPortGroupIdConverter. The setter records the
        /// first pre-change value so OriginalControllerPortGroupId can report the group the port
        /// started with.
        /// </summary>
        [LocDisplayName("SolroviaPort_Display_PortGroup")]
        [LocCategory("AlveVik_Category_Identification", 1)]
        [PropertyOrder(6)]
        [MainProperty(true)]
        [TypeConverter(typeof(ControllerPortGroupIdConverter))]
        [LocDescription("SolroviaPort_Description_PortGroup")]
        public int ControllerPortGroupId
        {
            get { return controllerPortGroupId; }
            set
            {
                // Trace: the field starts at 0. Setting it to 5 stores original = 0 and current =
                // 5. Setting it to 7 next leaves original at 0. The guard tests only for -1, so a
                // value captured as -1 would be captured again on the next set.
                if (originalControllerPortGroupId == -1)
                {
                    originalControllerPortGroupId = controllerPortGroupId;
                }
                controllerPortGroupId = value;
            }
        }

        /// <summary>
        /// Hidden from the grid and read-only. It returns -1 until ControllerPortGroupId has been
        /// set at least once, and after that the value held before the first set.
        /// </summary>
        [Browsable(false)]
        public int OriginalControllerPortGroupId
        {
            get { return originalControllerPortGroupId; }
        }

        /// <summary>
        /// Changing the type resets the protocol through initPort, and with it the protocol
        /// settings. RefreshProperties.All makes the grid reload every property, so
        /// PortProtocolName and its drop-down reflect the new type.
        /// </summary>
        [LocDisplayName("SolroviaPort_Display_PortType")]
        [LocCategory("SolroviaPort_Category_Settings", 2)]
        [MainProperty(true)]
        [PropertyOrder(3)]
        [TypeConverter(typeof(PortTypeConverter))]
        [RefreshProperties(RefreshProperties.All)]
        [LocDescription("SolroviaPort_Description_PortType")]
        [RtuConfigurationBlock("RN*", 00, 64, SkipLengthCheck=true, RangeOfValidEnums="Ethernet, Modem, SerialRS232, DeviceLoopRS485")]
        public SolroviaPortType PortType
        {
            get
            {
                return portType;
            }
            set
            {
                // The field must hold the new type before initPort runs, because initPort switches
                // on PortType.
                portType = value;
                // Runs on every assignment, including assigning the same type again. That reruns
                // the PortProtocolName setter and resets the setting object through
                // DefaultSetting.
                initPort();
            }
        }

        /// <summary>
        /// A plain stored value with no side effects. Besides the grid, initPort writes it for
        /// Disabled and IOExpansion, and the hardware init methods write the backing field
        /// directly.
        /// </summary>
        [LocDisplayName("SolroviaPort_Display_PortPriority")]
        [LocCategory("SolroviaPort_Category_Settings", 2)]
        [MainProperty(true)]
        [PropertyOrder(4)]
        [RefreshProperties(RefreshProperties.All)]
        [LocDescription("SolroviaPort_Description_PortPriority")]
        [RtuConfigurationBlock("RN14")]
        [RtuConfigurationBlock("RN*", 00,01)]
        public PortPriority PortPriority
        {
            get { return portPriority; }
            set
            {
                portPriority = value;
            }
        }

        /// <summary>
        /// Selecting a protocol makes sure PortProtocolSetting holds an object of the matching
        /// class, then resets it and hands it the port's drop-down source and display provider.
        /// Protocols without a case below leave no setting object.
        /// </summary>
        [LocDisplayName("SolroviaPort_Display_PortProtocolName")]
        [LocCategory("SolroviaPort_Category_Settings", 2)]
        [MainProperty(true)]
        [PropertyOrder(5)]
        [TypeConverter(typeof(PortProtocolConverter))]
        [RefreshProperties(RefreshProperties.All)]
        [LocDescription("SolroviaPort_Description_PortProtocolName")]
        [RtuConfigurationBlock("RN*", 00, 64, SkipLengthCheck = true, RangeOfValidEnums="UdpTcpOverIPProtocol,UdpTcpOverPppProtocol,RtuDialupProtocol,InovonicsProtocol,GeneralCommsOverSerialProtocol,DeviceLoopProtocol,PcpOverSerialProtocol, EpcpOverSerialProtocol")]
        public PortProtocol PortProtocolName
        {
            get { return portProtocolName; }
            set
            {
                // The field is stored before the switch, so the protocol name is updated even if
                // creating the setting object later throws.
                portProtocolName = value;
                switch (portProtocolName)
                {
                    case PortProtocol.DeviceLoopProtocol:
                        // Each case uses the same rule: an existing setting object is kept only
                        // when its exact runtime type matches. A null or different type is
                        // replaced with a new instance. Because of the exact type test, a subclass
                        // instance would also be replaced.
                        if (PortProtocolSetting == null ||
                            PortProtocolSetting.GetType() != typeof(DeviceLoopProtocol))
                            PortProtocolSetting = new DeviceLoopProtocol();
                        break;
                    case PortProtocol.EpcpOverSerialProtocol:
                        if (PortProtocolSetting == null ||
                            PortProtocolSetting.GetType() != typeof(EpcpOverSerialProtocol))
                            PortProtocolSetting = new EpcpOverSerialProtocol();
                        break;
                    case PortProtocol.GeneralCommsOverSerialProtocol:
                        if (PortProtocolSetting == null ||
                            PortProtocolSetting.GetType() != typeof(GeneralCommsOverSerialProtocol))
                            PortProtocolSetting = new GeneralCommsOverSerialProtocol();
                        break;
                    case PortProtocol.InovonicsProtocol:
                        if (PortProtocolSetting == null ||
                            PortProtocolSetting.GetType() != typeof(InovonicsProtocol))
                            PortProtocolSetting = new InovonicsProtocol();
                        break;
                    case PortProtocol.PcpOverSerialProtocol:
                        if (PortProtocolSetting == null ||
                            PortProtocolSetting.GetType() != typeof(PcpOverSerialProtocol))
                            PortProtocolSetting = new PcpOverSerialProtocol();
                        break;
                    case PortProtocol.RtuDialupProtocol:
                        // Controller and Port are attached only when a new RtuDialupProtocol is
                        // created. An object that is kept gets them again from the
                        // PortProtocolSetting getter, which rewires them on each read.
                        if (PortProtocolSetting == null ||
                            PortProtocolSetting.GetType() != typeof(RtuDialupProtocol))
                        {
                            PortProtocolSetting = new RtuDialupProtocol();
                            // Controller can be null here, for example during the constructor's
                            // defaults, and the assignment is then skipped. The getter later
                            // copies Controller on every read.
                            if (this.Controller != null)
                                PortProtocolSetting.Controller = this.Controller;
                            RtuDialupProtocol rdp = PortProtocolSetting as RtuDialupProtocol;
                            if (rdp != null)
                                rdp.Port = this;
                        }
                        break;
                    case PortProtocol.PrinterOverSerialProtocol:
                        if (PortProtocolSetting == null ||
                            PortProtocolSetting.GetType() != typeof(PrinterOverSerialProtocol))
                            PortProtocolSetting = new PrinterOverSerialProtocol();
                        break;
                    case PortProtocol.PagerOverSerialProtocol:
                        if (PortProtocolSetting == null ||
                            PortProtocolSetting.GetType() != typeof(PagerOverSerialProtocol))
                            PortProtocolSetting = new PagerOverSerialProtocol();
                        break;
                    case PortProtocol.GentOverSerialProtocol:
                        if (PortProtocolSetting == null ||
                            PortProtocolSetting.GetType() != typeof(GentOverSerialProtocol))
                            PortProtocolSetting = new GentOverSerialProtocol();
                        break;
                    case PortProtocol.GeneralCarrierOverSerialProtocol:
                        if (PortProtocolSetting == null ||
                            PortProtocolSetting.GetType() != typeof(GeneralCarrierOverSerialProtocol))
                            PortProtocolSetting = new GeneralCarrierOverSerialProtocol();
                        break;
                    case PortProtocol.ElevatorInterfaceOverSerialProtocol:
                        if (PortProtocolSetting == null ||
                            PortProtocolSetting.GetType() != typeof(ElevatorInterfaceOverSerialProtocol))
                            PortProtocolSetting = new ElevatorInterfaceOverSerialProtocol();
                        break;
                    case PortProtocol.VelveroOverSerialProtocol:
                        if (PortProtocolSetting == null ||
                            PortProtocolSetting.GetType() != typeof(VelveroOverSerialProtocol))
                            PortProtocolSetting = new VelveroOverSerialProtocol();
                        break;
                    case PortProtocol.DvrOverSerialProtocol:
                        if (PortProtocolSetting == null ||
                            PortProtocolSetting.GetType() != typeof(DvrOverSerialProtocol))
                            PortProtocolSetting = new DvrOverSerialProtocol();
                        break;
                    case PortProtocol.ModbusOverSerialProtocol:
                        if (PortProtocolSetting == null ||
                            PortProtocolSetting.GetType() != typeof(ModbusOverSerialProtocol))
                            PortProtocolSetting = new ModbusOverSerialProtocol();
                        break;
                    case PortProtocol.WyrelessAccessOverSerialProtocol:
                        if (PortProtocolSetting == null ||
                            PortProtocolSetting.GetType() != typeof(WyrelessAccessOverSerialProtocol))
                            PortProtocolSetting = new WyrelessAccessOverSerialProtocol();
                        break;
                    case PortProtocol.TimeconAccessOverSerialProtocol:
                        if (PortProtocolSetting == null ||
                            PortProtocolSetting.GetType() != typeof(TimeconAccessOverSerialProtocol))
                            PortProtocolSetting = new TimeconAccessOverSerialProtocol();
                        break;
                    case PortProtocol.IrisOverSerialProtocol:
                        if (PortProtocolSetting == null ||
                            PortProtocolSetting.GetType() != typeof(IrisOverSerialProtocol))
                            PortProtocolSetting = new IrisOverSerialProtocol();
                        break;
                    case PortProtocol.AperioOverSerialProtocol:
                        if (PortProtocolSetting == null ||
                            PortProtocolSetting.GetType() != typeof(AperioOverSerialProtocol))
                            PortProtocolSetting = new AperioOverSerialProtocol();
                        break;
                    case PortProtocol.LikonOverSerialProtocol:
                        if (PortProtocolSetting == null ||
                            PortProtocolSetting.GetType() != typeof(LikonOverSerialProtocol))
                            PortProtocolSetting = new LikonOverSerialProtocol();
                        break;
                    // initPort selects this protocol for Ethernet on ports other than 1 and 11. No
                    // Port or Controller is attached to it here, and the getter does not rewire
                    // this type.
                    case PortProtocol.UdpTcpOver105XProtocol:
                        if (PortProtocolSetting == null ||
                            PortProtocolSetting.GetType() != typeof(UdpTcpOver105XProtocol))
                            PortProtocolSetting = new UdpTcpOver105XProtocol();
                        break;
                    case PortProtocol.UdpTcpOverIPProtocol:
                        // The IP protocol receives only Port, both here and in the getter, and
                        // never Controller.
                        if (PortProtocolSetting == null ||
                            PortProtocolSetting.GetType() != typeof(UdpTcpOverIPProtocol))
                        {
                            PortProtocolSetting = new UdpTcpOverIPProtocol();
                            UdpTcpOverIPProtocol utopp = PortProtocolSetting as UdpTcpOverIPProtocol;
                            if (utopp != null)
                                utopp.Port = this;
                        }
                        break;
                    case PortProtocol.UdpTcpOverPppProtocol:
                        // The PPP protocol receives Controller when one exists, and Port. The
                        // getter rewires both on each read as well.
                        if (PortProtocolSetting == null ||
                            PortProtocolSetting.GetType() != typeof(UdpTcpOverPppProtocol))
                        {
                            PortProtocolSetting = new UdpTcpOverPppProtocol();
                            if (this.Controller != null)
                                portProtocolSetting.Controller = this.Controller;
                            UdpTcpOverPppProtocol utoppp = PortProtocolSetting as UdpTcpOverPppProtocol;
                            if (utoppp != null)
                                utoppp.Port = this;
                        }
                        break;
                    // Unused, and any PortProtocol value without a case here, clear the setting
                    // object, so PortProtocolSetting is saved, validated and compared as null.
                    default:
                        PortProtocolSetting = null;
                        break;
                }

                // This block runs after every non-null outcome, including when an existing object
                // of the right type was kept. Reassigning the same protocol therefore still calls
                // DefaultSetting and copies the current drop-down source and display provider.
                if (PortProtocolSetting != null)
                {
                    PortProtocolSetting.DefaultSetting(); // Make sure if new protocol/functiontype is loaded, the backing strings are reset!
                    PortProtocolSetting.SelectionListForDropDown = SelectionListForDropDown;
                    PortProtocolSetting.DisplayProvider = DisplayProvider;
                }
            }
        }

        /// <summary>
        /// Holds the database ID of another port, chosen through PortIdConverter. This class does
        /// not check whether the ID exists.
        /// </summary>
        [LocDisplayName("SolroviaPort_Display_RouteTo")]
        [LocCategory("SolroviaPort_Category_Settings", 2)]
        [MainProperty(false)]
        [PropertyOrder(6)]
        [TypeConverter(typeof(PortIdConverter))]
        [LocDescription("SolroviaPort_Description_RouteTo")]
        [RtuConfigurationBlock("RN14")]
        [ReferencingObject(ReferencingObjectType = OpenAlveVikType.Port)]
        public long RouteTo
        { get; set; }

        /// <summary>
        /// The getter rewires the parent links of three protocol types on every read. Code that
        /// reads the setting sees this port and its current Controller even when the object was
        /// created before a controller existed or was assigned directly through the setter.
        /// </summary>
        [LocDisplayName("SolroviaPort_Display_PortProtocolSetting")]
        [LocCategory("SolroviaPort_Category_Settings", 2)]
        [MainProperty(true)]
        [PropertyOrder(7)]
        [LocDescription("SolroviaPort_Description_PortProtocolSetting")]
        [RtuConfigurationBlock("RN*")] // This means that the complete object referenced here, down the protocol tree, need to be returned
        [RtuConfigurationBlock("RN16")]
        [RtuConfigurationBlock("RN17")]
        public SolroviaDefinedProtocol PortProtocolSetting
        {
            get
            {
                if (portProtocolSetting != null)
                {
                    // The test uses exact GetType equality, not `is`, so subclasses of these
                    // protocol classes are returned without being rewired.
                    if (portProtocolSetting.GetType() == typeof(RtuDialupProtocol))
                    {
                        RtuDialupProtocol rdp = portProtocolSetting as RtuDialupProtocol;
                        if (rdp != null)
                        {
                            // Controller is copied even when it is null, so a port without a
                            // controller leaves the dial-up object with a null Controller.
                            rdp.Controller = this.Controller;
                            rdp.Port = this;
                        }
                    }
                    else if (portProtocolSetting.GetType() == typeof(UdpTcpOverPppProtocol))
                    {
                        UdpTcpOverPppProtocol utoppp = portProtocolSetting as UdpTcpOverPppProtocol;
                        if (utoppp != null)
                        {
                            utoppp.Controller = this.Controller;
                            utoppp.Port = this;
                        }
                    }
                    else if (portProtocolSetting.GetType() == typeof(UdpTcpOverIPProtocol))
                    {
                        UdpTcpOverIPProtocol utopp = portProtocolSetting as UdpTcpOverIPProtocol;
                        if (utopp != null)
                        {
                            utopp.Port = this;
                        }
                    }
                }
                return portProtocolSetting;
            }
            // Direct assignment with no wiring, reset or check that the object matches
            // PortProtocolName. Links are restored only by the getter, and only for the three
            // types it handles.
            set
            {
                portProtocolSetting = value;
            }
        }

        /// <summary>
        /// Ports carry no areas. Whatever value is assigned, the setter stores string.Empty in the
        /// base, and the property is hidden from the grid.
        /// </summary>
        [Browsable(false)]
        public override string Areas
        {
            get
            {
                return base.Areas;
            }
            set
            {
                base.Areas = string.Empty;
            }
        }

        #endregion


        #region Private Methods

        /// <summary>
        /// Maps the newly chosen PortType to its default protocol by assigning PortProtocolName.
        /// That assignment runs the protocol setter, so every type change ends with a fresh, reset
        /// setting object or with none.
        /// </summary>
        private void initPort()
        {
            switch (PortType)
            {
                case SolroviaPortType.DeviceLoopRS485:
                    PortProtocolName = PortProtocol.DeviceLoopProtocol;
                    break;
                case SolroviaPortType.Ethernet:
                    // Example: Ethernet selected on port 1 or 11 gives UdpTcpOverIPProtocol.
                    // Selected on port 12 of an 8002, it gives UdpTcpOver105XProtocol, although
                    // that port's hardware default is UdpTcpOverIPProtocol.
                    PortProtocolName = (PhysicalId == 1 || PhysicalId == 11) ? // Onboard ethernet port or Expansion 1, Ethernet port
                        PortProtocol.UdpTcpOverIPProtocol : PortProtocol.UdpTcpOver105XProtocol;
                    break;
                case SolroviaPortType.Modem:
                    PortProtocolName = PortProtocol.RtuDialupProtocol;
                    break;
                case SolroviaPortType.SerialRS232:
                    // Every RS232 port starts on EpcpOverSerialProtocol, whichever port ID or
                    // hardware it is.
                    PortProtocolName = PortProtocol.EpcpOverSerialProtocol;
                    break;
                // These two types also return the priority to Background. The other types keep
                // whatever priority was set before.
                case SolroviaPortType.Disabled:
                case SolroviaPortType.IOExpansion:
                    PortProtocolName = PortProtocol.Unused;
                    PortPriority = PortPriority.Background;
                    break;
                // Any port type not listed falls back to Unused without touching the priority.
                default:
                    PortProtocolName = PortProtocol.Unused;
                    break;
            }
        }

        /// <summary>
        /// Routes to the default method for the hardware type. ThirdPartyDevice and any unlisted
        /// type change nothing, so the name, type, priority and protocol stay at their initial
        /// values.
        /// </summary>
        private void setDefaultValue()
        {
            // Assign default display description and values...
            switch (RtuType)
            {
                #region Solrovia 1057
                case HardwareType.Solrovia1057:
                    initDefaultPortSettingsForSolrovia1057();
                    break;
                #endregion
                #region Solrovia 1058
                case HardwareType.Solrovia1058:
                    initDefaultPortSettingsForSolrovia1058();
                    break;
                #endregion
                #region Solrovia 8001
                case HardwareType.Solrovia8001:
                    initDefaultPortSettingsForSolrovia8001();
                    break;
                #endregion
                #region Solrovia 8002
                case HardwareType.Solrovia8002:
                    initDefaultPortSettingsForSolrovia8002();
                    break;
                #endregion
                #region Outbound port
                case HardwareType.ThirdPartyDevice:
                    break;
                #endregion
            }
        }

        /// <summary>
        /// Defaults for 1057 hardware, physical IDs 1 to 12. In every branch, the port type and
        /// priority are written to their fields directly, so initPort does not run, and the
        /// protocol is then set through the property so that its setting object is built.
        /// </summary>
        private void initDefaultPortSettingsForSolrovia1057()
        {
            // Assign default display description and values...
            switch (PhysicalId)
            {
                #region On board ethernet
                case 1:
                    ObjectName = ResourceManagement.ResourceManager.GetString("DefaultPortNameConstants_OnboardEthernetPort");
                    // The field is written directly. Going through PortType would call initPort
                    // and pick a protocol from PhysicalId; here the explicit PortProtocolName
                    // below decides instead.
                    portType = SolroviaPortType.Ethernet;
                    portPriority = PortPriority.Standard;
                    PortProtocolName = PortProtocol.UdpTcpOverIPProtocol;
                    break;
                #endregion
                #region Expansion 1 = Internal modem (Internal modem is concidered on port 2 only for S/W purposes)
                case 2:
                    ObjectName = ResourceManagement.ResourceManager.GetString("DefaultPortNameConstants_InternalModemPort");
                    portType = SolroviaPortType.Modem;
                    portPriority = PortPriority.HighPerformance;
                    PortProtocolName = PortProtocol.RtuDialupProtocol;
                    break;
                #endregion
            #region Expansion 0
                #region D9 RAP port
                case 3:
                    ObjectName = ResourceManagement.ResourceManager.GetString("DefaultPortNameConstants_D9RapPort");
                    portType = SolroviaPortType.SerialRS232;
                    portPriority = PortPriority.Background;
                    PortProtocolName = PortProtocol.EpcpOverSerialProtocol;
                    break;
                #endregion
            #endregion
            #region Expansion 1
                #region D25 RS232 Sync port
                case 4:
                    ObjectName = ResourceManagement.ResourceManager.GetString("DefaultPortNameConstants_SpareD25SyncPort");
                    portType = SolroviaPortType.SerialRS232;
                    portPriority = PortPriority.Background;
                    PortProtocolName = PortProtocol.EpcpOverSerialProtocol;
                    break;
                #endregion
            #endregion
            #region Expansion 3
                #region Mezzenine card - input/output
                case 5:
                    ObjectName = ResourceManagement.ResourceManager.GetString("DefaultPortNameConstants_Mezz1Port");
                    portType = SolroviaPortType.IOExpansion;
                    portPriority = PortPriority.Background;
                    PortProtocolName = PortProtocol.Unused;
                    break;
                #endregion
            #endregion
            #region Expansion 2
                #region D25 port
                case 6:
                    ObjectName = ResourceManagement.ResourceManager.GetString("DefaultPortNameConstants_D25NetworkPort");
                    portType = SolroviaPortType.SerialRS232;
                    portPriority = PortPriority.Background;
                    PortProtocolName = PortProtocol.EpcpOverSerialProtocol;
                    break;
                #endregion
            #endregion
            #region Expansion 2, third port
                #region Mezzenine card - Analog, Pc Control, Gent Pager and X-On/X-Off
                case 7:
                    ObjectName = ResourceManagement.ResourceManager.GetString("DefaultPortNameConstants_Mezz2Port");
                    portType = SolroviaPortType.IOExpansion;
                    portPriority = PortPriority.Background;
                    PortProtocolName = PortProtocol.Unused;
                    break;
                #endregion
            #endregion
            #region Diagnostics port
                #region Diagnostics port
                case 8:
                    ObjectName = ResourceManagement.ResourceManager.GetString("DefaultPortNameConstants_DiagPort");
                    portType = SolroviaPortType.SerialRS232;
                    portPriority = PortPriority.Background;
                    PortProtocolName = PortProtocol.EpcpOverSerialProtocol;
                    break;
                #endregion
            #endregion
            #region MA port (I0)
                #region Spare D9 async port
                case 9:
                    ObjectName = ResourceManagement.ResourceManager.GetString("DefaultPortNameConstants_SpareD9Async");
                    portType = SolroviaPortType.SerialRS232;
                    portPriority = PortPriority.Background;
                    PortProtocolName = PortProtocol.EpcpOverSerialProtocol;
                    break;
                #endregion
            #endregion
            #region MA loop (RS485) ports
                case 10:
                    #region RS485 Line 1
                    ObjectName = ResourceManagement.ResourceManager.GetString("DefaultPortNameConstants_RS485Port1Port");
                    portType = SolroviaPortType.DeviceLoopRS485;
                    portPriority = PortPriority.Background;
                    PortProtocolName = PortProtocol.DeviceLoopProtocol;
                    break;
                    #endregion
                case 11:
                    #region RS485 Line 2
                    ObjectName = ResourceManagement.ResourceManager.GetString("DefaultPortNameConstants_RS485Port2Port");
                    portType = SolroviaPortType.DeviceLoopRS485;
                    portPriority = PortPriority.Background;
                    PortProtocolName = PortProtocol.DeviceLoopProtocol;
                    break;
                    #endregion
                case 12:
                    #region RS485 Line3
                    ObjectName = ResourceManagement.ResourceManager.GetString("DefaultPortNameConstants_RS485Port3Port");
                    portType = SolroviaPortType.DeviceLoopRS485;
                    portPriority = PortPriority.Background;
                    PortProtocolName = PortProtocol.DeviceLoopProtocol;
                    break;
                #endregion
            #endregion
                // Unlisted IDs get the unknown-port name and the Unused protocol. The type and
                // priority keep their initial values, Disabled and Background.
                default:
                    ObjectName = ResourceManagement.ResourceManager.GetString("DefaultPortNameConstants_UnknownPort");
                    PortProtocolName = PortProtocol.Unused;
                    break;
            }
        }

        /// <summary>
        /// Defaults for 1058 hardware, covering physical IDs 1 to 4, 9 and 10 only. There is no
        /// default branch, so any other ID keeps its previous ObjectName together with Disabled,
        /// Background and Unused, and no protocol setting object is created.
        /// </summary>
        private void initDefaultPortSettingsForSolrovia1058()
        {
            // Assign default display description and values...
            switch (PhysicalId)
            {
                #region On board ethernet
                case 1:
                    ObjectName = ResourceManagement.ResourceManager.GetString("DefaultPortNameConstants_OnboardEthernetPort");
                    portType = SolroviaPortType.Ethernet;
                    portPriority = PortPriority.Standard;
                    PortProtocolName = PortProtocol.UdpTcpOverIPProtocol;
                    break;
                #endregion
                #region Expansion 1 = Internal modem
                case 2:
                    ObjectName = ResourceManagement.ResourceManager.GetString("DefaultPortNameConstants_InternalModemPort");
                    portType = SolroviaPortType.Modem;
                    portPriority = PortPriority.HighPerformance;
                    PortProtocolName = PortProtocol.RtuDialupProtocol;
                    break;
                #endregion
            #region Expansion 0
                #region D9 RAP port
                case 3:
                    ObjectName = ResourceManagement.ResourceManager.GetString("DefaultPortNameConstants_D9RapPort");
                    // On the 1058, port 3 defaults to an RS485 device loop, not to the RS232 type
                    // the 1057 gives the same ID.
                    portType = SolroviaPortType.DeviceLoopRS485;
                    portPriority = PortPriority.Background;
                    PortProtocolName = PortProtocol.DeviceLoopProtocol;
                    break;
                #endregion
            #endregion
            #region Expansion 1
                #region D25 port
                case 4:
                    ObjectName = ResourceManagement.ResourceManager.GetString("DefaultPortNameConstants_SpareD25SyncPort");
                    portType = SolroviaPortType.SerialRS232;
                    portPriority = PortPriority.Background;
                    PortProtocolName = PortProtocol.EpcpOverSerialProtocol;
                    break;
                #endregion
            #endregion
            #region Expansion 3 = Mezz
                #region Mezzenine Card - Alarms for Ethernet module, door control and Input/Output comms
                case 9:
                    ObjectName = ResourceManagement.ResourceManager.GetString("DefaultPortNameConstants_MezzPort");
                    portType = SolroviaPortType.IOExpansion;
                    portPriority = PortPriority.Background;
                    PortProtocolName = PortProtocol.Unused;
                    break;
                #endregion
            #endregion
            #region Diagnostics port
                #region Diagnostics port
                case 10:
                    ObjectName = ResourceManagement.ResourceManager.GetString("DefaultPortNameConstants_DiagPort");
                    portType = SolroviaPortType.SerialRS232;
                    portPriority = PortPriority.Background;
                    PortProtocolName = PortProtocol.EpcpOverSerialProtocol;
                    break;
                #endregion
            #endregion
            }
        }

        /// <summary>
        /// Defaults for 8001 hardware. IDs 1, 3 and 4 are expansion ports set to IOExpansion, 9 is
        /// RS232, 10 is RS485 and 11 is Ethernet. Every other ID, including 12, falls into the
        /// IOExpansion default branch.
        /// </summary>
        private void initDefaultPortSettingsForSolrovia8001()
        {
            // Assign default display description and values...
            switch (PhysicalId)
            {
                #region Expansion 1
                case 1:
                    ObjectName = ResourceManagement.ResourceManager.GetString("DefaultPortNameConstants_Expansion1Port");
                    portType = SolroviaPortType.IOExpansion;
                    portPriority = PortPriority.Background;
                    PortProtocolName = PortProtocol.Unused;
                    break;
                #endregion
                #region Expansion 2
                case 3:
                    ObjectName = ResourceManagement.ResourceManager.GetString("DefaultPortNameConstants_Expansion2Port");
                    portType = SolroviaPortType.IOExpansion;
                    portPriority = PortPriority.Background;
                    PortProtocolName = PortProtocol.Unused;
                    break;
                #endregion
                #region Expansion 3
                case 4:
                    ObjectName = ResourceManagement.ResourceManager.GetString("DefaultPortNameConstants_Expansion3Port");
                    portType = SolroviaPortType.IOExpansion;
                    portPriority = PortPriority.Background;
                    PortProtocolName = PortProtocol.Unused;
                    break;
                #endregion
                #region RS232 Port
                case 9:
                    ObjectName = ResourceManagement.ResourceManager.GetString("DefaultPortNameConstants_RS232Port");
                    portType = SolroviaPortType.SerialRS232;
                    portPriority = PortPriority.Background;
                    PortProtocolName = PortProtocol.EpcpOverSerialProtocol;
                    break;
                #endregion
                #region RS485 Port
                case 10:
                    ObjectName = ResourceManagement.ResourceManager.GetString("DefaultPortNameConstants_RS485Port");
                    portType = SolroviaPortType.DeviceLoopRS485;
                    portPriority = PortPriority.Background;
                    PortProtocolName = PortProtocol.DeviceLoopProtocol;
                    break;
                #endregion
                #region Ethernet
                case 11:
                    // Port 11 cannot be used by any application
                    ObjectName = ResourceManagement.ResourceManager.GetString("DefaultPortNameConstants_Ethernet1Port");
                    portType = SolroviaPortType.Ethernet;
                    portPriority = PortPriority.Standard;
                    PortProtocolName = PortProtocol.UdpTcpOverIPProtocol;
                    break;
                #endregion
                #region Not inuse
                // Any other ID, for example 2 or 12, is named as an IO expansion port with the
                // Unused protocol and no setting object.
                default:
                    ObjectName = ResourceManagement.ResourceManager.GetString("DefaultPortNameConstants_IOExpansionPort");
                    portType = SolroviaPortType.IOExpansion;
                    portPriority = PortPriority.Background;
                    PortProtocolName = PortProtocol.Unused;
                    break;
                #endregion
            }
        }

        /// <summary>
        /// Same mapping as the 8001 method, except that ID 12 is a second Ethernet port with
        /// UdpTcpOverIPProtocol and does not fall into the IOExpansion default.
        /// </summary>
        private void initDefaultPortSettingsForSolrovia8002()
        {
            // Assign default display description and values...
            switch (PhysicalId)
            {
                #region Expansion 1
                case 1:
                    ObjectName = ResourceManagement.ResourceManager.GetString("DefaultPortNameConstants_Expansion1Port");
                    portType = SolroviaPortType.IOExpansion;
                    portPriority = PortPriority.Background;
                    PortProtocolName = PortProtocol.Unused;
                    break;
                #endregion
                #region Expansion 2
                case 3:
                    ObjectName = ResourceManagement.ResourceManager.GetString("DefaultPortNameConstants_Expansion2Port");
                    portType = SolroviaPortType.IOExpansion;
                    portPriority = PortPriority.Background;
                    PortProtocolName = PortProtocol.Unused;
                    break;
                #endregion
                #region Expansion 3
                case 4:
                    ObjectName = ResourceManagement.ResourceManager.GetString("DefaultPortNameConstants_Expansion3Port");
                    portType = SolroviaPortType.IOExpansion;
                    portPriority = PortPriority.Background;
                    PortProtocolName = PortProtocol.Unused;
                    break;
                #endregion
                #region RS232 Port
                case 9:
                    ObjectName = ResourceManagement.ResourceManager.GetString("DefaultPortNameConstants_RS232Port");
                    portType = SolroviaPortType.SerialRS232;
                    portPriority = PortPriority.Background;
                    PortProtocolName = PortProtocol.EpcpOverSerialProtocol;
                    break;
                #endregion
                #region RS485 Port
                case 10:
                    ObjectName = ResourceManagement.ResourceManager.GetString("DefaultPortNameConstants_RS485Port");
                    portType = SolroviaPortType.DeviceLoopRS485;
                    portPriority = PortPriority.Background;
                    PortProtocolName = PortProtocol.DeviceLoopProtocol;
                    break;
                #endregion
                #region Ethernet 1
                case 11:
                    // Port 11 cannot be used by any application
                    ObjectName = ResourceManagement.ResourceManager.GetString("DefaultPortNameConstants_Ethernet1Port");
                    portType = SolroviaPortType.Ethernet;
                    portPriority = PortPriority.Standard;
                    PortProtocolName = PortProtocol.UdpTcpOverIPProtocol;
                    break;
                #endregion
                #region Ethernet 2
                case 12:
                    ObjectName = ResourceManagement.ResourceManager.GetString("DefaultPortNameConstants_Ethernet2Port");
                    portType = SolroviaPortType.Ethernet;
                    portPriority = PortPriority.Standard;
                    PortProtocolName = PortProtocol.UdpTcpOverIPProtocol;
                    break;
                #endregion
                #region Not inuse
                default:
                    ObjectName = ResourceManagement.ResourceManager.GetString("DefaultPortNameConstants_IOExpansionPort");
                    portType = SolroviaPortType.IOExpansion;
                    portPriority = PortPriority.Background;
                    PortProtocolName = PortProtocol.Unused;
                    break;
                #endregion
            }
        }

        #endregion


        #region Overriden base methods

        /// <summary>
        /// Appends this port's saved values to propertiesToFill as rows. First comes the optional
        /// class-name row, then the base rows, the port's own fields with enums written as their
        /// names, the protocol setting's rows under the "PortProtocolSetting" prefix, RouteTo, and
        /// last the custom properties. A null table throws before any row is added.
        /// </summary>
        public override void GetPropertiesToSave(DataTable propertiesToFill, bool addClassProperty)
        {
            if (propertiesToFill == null)
            {
                throw new ArgumentNullException("propertiesToFill");
            }

            // Start with the properties that identifies the Alvevik and the class...
            if (addClassProperty) AddPropertyValue(propertiesToFill, string.Empty, "__ClassName", GetType().FullName); // The full class name
            
            //recal back to AlveVik because Base Class contains the SiteId and User Tags/Areas
            base.GetPropertiesToSave(propertiesToFill, false);

            // Enum values are stored through ToString, so they are written as names, not numbers,
            // which ties the saved data to the enum member names.
            AddPropertyValue(propertiesToFill, string.Empty, "ControllerPortGroupId", ControllerPortGroupId);
            AddPropertyValue(propertiesToFill, string.Empty, "PortType", PortType.ToString());
            AddPropertyValue(propertiesToFill, string.Empty, "PortPriority", PortPriority.ToString());
            AddPropertyValue(propertiesToFill, string.Empty, "PortProtocolName", PortProtocolName.ToString());
            // When there is no protocol setting object, no PortProtocolSetting rows are written.
            // Reading the property here also rewires the dial-up, PPP or IP object to this port
            // before it writes its rows.
            if (PortProtocolSetting != null) PortProtocolSetting.GetPropertiesToSave("PortProtocolSetting", propertiesToFill);
            AddPropertyValue(propertiesToFill, string.Empty, "RouteTo", RouteTo);

            GetCustomPropertiesToSave(propertiesToFill);
        }

        /// <summary>
        /// Returns save parameters for the port node. The name is always "Port", the ID is
        /// LogicalId, the parent is ParentId, and the node type, node ID and region are null.
        /// </summary>
        public override void GetAlveVikSaveParameters(out long alveVikId, out string nodeType,
            out long? nodeId, out string name, out long? idOfParent, out int id,
            out int? regionId)
        {
            alveVikId = Id;
            nodeType = null;
            nodeId = null;
            name = "Port";
            idOfParent = ParentId;
            id = LogicalId;
            regionId = null;
        }

        /// <summary>
        /// Checks the IDs in a fixed order and then the protocol settings, and stops at the first
        /// failure, so ErrorMessage holds one reason only. Example: LogicalId 0 together with
        /// SiteId 0 reports only the missing logical ID. A port without a protocol setting object
        /// passes the last check.
        /// </summary>
        public override bool ValidateData()
        {
            bool isValid = true;
            // Cleared first, so a successful validation does not keep a message left over from an
            // earlier failed run.
            ErrorMessage = string.Empty;
            if(LogicalId <= 0)
            {
                ErrorMessage = ResourceManagement.ResourceManager.GetString("Device_Error_NoLogicalId");
                isValid = false;
            }
            else if(SiteId <= 0)
            {
                ErrorMessage = ResourceManagement.ResourceManager.GetString("Device_Error_NoSiteId");
                // This branch returns at once instead of setting isValid. The result is the same
                // false, because the later branches are else-ifs and cannot run anyway.
                return false;
            }
            else if (ParentId <= 0)
            {
                ErrorMessage = ResourceManagement.ResourceManager.GetString("Device_Error_NoController");
                isValid = false;
            }
            else if(PortProtocolSetting != null && !PortProtocolSetting.ValidateData())
            {
                ErrorMessage = PortProtocolSetting.ErrorMessage;
                isValid = false;
            }
            return isValid;
        }

        /// <summary>
        /// Returns true only when other is a SolroviaPort, the base comparison holds, the five port
        /// fields match, and the protocol settings are both null or save to identical XML. A null
        /// other, or one of a different type, gives false.
        /// </summary>
        public override bool Equals(AlveVik other)
        {
            bool value = false;
            if (other != null)
            {
                SolroviaPort otherPort = other as SolroviaPort;
                if (otherPort != null)
                {
                    value = base.Equals(other) && 
                            otherPort.PortType == PortType && 
                            otherPort.PortPriority == PortPriority && 
                            otherPort.PortProtocolName == PortProtocolName && 
                            otherPort.ControllerPortGroupId == ControllerPortGroupId &&
                            otherPort.RouteTo == RouteTo;

                    // Both settings null: the result is the field comparison alone.
                    if (otherPort.PortProtocolSetting == null && PortProtocolSetting == null) return value;

                    // Both present: each setting writes its rows into a fresh DataTable with the
                    // same table name and invariant locale, and the two XML texts are compared. If
                    // only one side has a setting, the ports are unequal whatever their other
                    // fields are.
                    if(otherPort.PortProtocolSetting != null && PortProtocolSetting != null)
                    {
                        DataTable propToSave = new DataTable("PortProtocolSetting");
                        // Using the invariant culture for both tables and both writers keeps
                        // culture-dependent formatting from making equal settings give different
                        // XML.
                        propToSave.Locale = System.Globalization.CultureInfo.InvariantCulture;
                        otherPort.PortProtocolSetting.GetPropertiesToSave("PortProtocolSetting", propToSave);
                        TextWriter writer = new StringWriter(CultureInfo.InvariantCulture);
                        propToSave.WriteXml(writer);

                        DataTable propToSave1 = new DataTable("PortProtocolSetting");
                        propToSave1.Locale = System.Globalization.CultureInfo.InvariantCulture;
                        PortProtocolSetting.GetPropertiesToSave("PortProtocolSetting", propToSave1);

                        TextWriter writer1 = new StringWriter(CultureInfo.InvariantCulture);
                        propToSave1.WriteXml(writer1);

                        // The XML check is ANDed with the earlier field result, so a mismatch in
                        // any port field still gives false even when the settings match.
                        value = value && writer.ToString().CompareTo(writer1.ToString()) == 0;
                    }
                    else
                        value = false;
                }
            }
            // Reached with false for a null other or a non-SolroviaPort, and otherwise with the
            // combined comparison result.
            return value;
        }
        #endregion
    }
}
