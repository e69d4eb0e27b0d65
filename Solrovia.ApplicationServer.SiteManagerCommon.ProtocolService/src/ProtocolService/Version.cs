/*
 * Supplies property-grid type converters for serial-port settings (baud rate, parity, data bits,
 * stop bits) and for three receiver enums, each offering a fixed drop-down list of allowed values.
 * Each converter keeps a private dictionary from display text to value. GetStandardValues clears
 * and rebuilds that dictionary. ConvertTo fills it on first use when it is empty and then searches
 * it by value, and ConvertFrom looks text up in it by key. The four serial converters read the
 * edited object as an IPort and offer their lists only when its PhysicalProtocol is Serial.
 * Exceptions caught inside the methods are shown through the edited object's IPropertyObject
 * DisplayProvider rather than rethrown.
 */
using Solrovia.ApplicationServer.SiteManagerCommon.ProtocolService;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Globalization;
using System.IO.Ports;
using System.Windows.Forms;

namespace Solrovia.ApplicationServer.SiteManagerCommon.ProtocolService
{
    /// <summary>
    /// Restricts an integer baud-rate property to a fixed table of rates, shown as
    /// culture-formatted numbers and offered only for serial ports.
    /// </summary>
    public class SerialPortBaudRateConverter : Int32Converter
    {
        /// <summary>
        /// Turns the drop-down on only when the edited object's PhysicalProtocol is Serial; for
        /// every other protocol the grid gets no standard values. The instance is read through an
        /// as-cast to IPort, so the edited object is expected to implement that interface.
        /// </summary>
        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            Solrovia.ApplicationServer.SiteManagerCommon.Interfaces.IPort port = context.Instance as Solrovia.ApplicationServer.SiteManagerCommon.Interfaces.IPort;

            if (port.PhysicalProtocol != Solrovia.Emcs.ConfigurationContracts.PhysicalLayerProtocol.Serial)
                return false;

            return true;
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public override System.ComponentModel.TypeConverter.StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            // The rebuild runs under a catch of every exception type, which the SuppressMessage
            // attribute above exempts from the CA1031 rule. A failure is shown to the user, and
            // the entries added up to that point are still returned.
            try
            {
                // Allowed baud rates in ascending order. This array is the only source of the
                // drop-down entries and of the text that ConvertTo and ConvertFrom work with.
                int[] values = new int[] { 25, 300, 600, 1200, 2400, 4800, 7200, 9600, 14400, 19200, 28800, 38400, 56000, 57600, 64000, 115200, 128000, 256000 };
                // Clearing first lets repeated calls rebuild the map without Add throwing on a key
                // that is already present.
                list.Clear();
                foreach (int item in values)
                {
                    // Each key is the rate's text in the current culture, and each value is the
                    // rate itself. So 9600 is stored as "9600" mapped to 9600, and the general
                    // format adds no group separators, so 115200 stays "115200".
                    list.Add(item.ToString(CultureInfo.CurrentCulture), item);
                }

            }
            catch (System.Exception ex)
            {
                ((Solrovia.Attributes.IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
            }

            // The collection is built from the map's values, so the grid receives the integers
            // themselves, not their text.
            return new StandardValuesCollection(list.Values);
        }

        /// <summary>
        /// Marks the list as exclusive, so the rate is meant to be picked from the drop-down rather
        /// than typed as any integer.
        /// </summary>
        public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
        {
            return true;
        }

        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            // Starts false so that a caught NotSupportedException leaves the answer as not
            // convertible.
            bool canConvert = false;
            try
            {
                Solrovia.ApplicationServer.SiteManagerCommon.Interfaces.IPort port = context.Instance as Solrovia.ApplicationServer.SiteManagerCommon.Interfaces.IPort;

                // For a non-serial port every destination type, string included, is reported as
                // unsupported.
                if (port.PhysicalProtocol != Solrovia.Emcs.ConfigurationContracts.PhysicalLayerProtocol.Serial)
                {
                    canConvert = false;
                }
                else if (destinationType == typeof(System.Int32))
                {
                    canConvert = true;
                }
                else
                {
                    // Other destinations on a serial port fall back to Int32Converter's own
                    // answer.
                    canConvert = base.CanConvertTo(context, destinationType);
                }

            }
            catch (System.NotSupportedException ex)
            {
                ((Solrovia.Attributes.IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
            }

            return canConvert;
        }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            // Stays String.Empty when the value matches no table entry; for example, 110 is not in
            // the baud table and converts to an empty string.
            string returnValue = String.Empty;

            try
            {
                if (destinationType == typeof(System.String) && value is System.Int32)
                {
                    // ConvertTo can be called before the grid has asked for standard values, so
                    // the map is built here on first use. The collection that GetStandardValues
                    // returns is not needed and is discarded.
                    if (list.Count == 0)
                        this.GetStandardValues(context);

                    // Linear search by value, since the map is keyed by text; with the map filled
                    // from the table, 19200 yields "19200".
                    foreach (KeyValuePair<string, int> entry in list)
                    {
                        if (entry.Value == (int)value)
                        {
                            returnValue = entry.Key;
                            break;
                        }
                    }
                }
                else
                {
                    // Non-string destinations, or values that are not int, are handled by
                    // Int32Converter.
                    returnValue = (string)base.ConvertTo(context, culture, value, destinationType);
                }
            }
            catch (System.NotSupportedException ex)
            {
                ((Solrovia.Attributes.IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
            }

            return returnValue;
        }

        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            bool canConvert = false;

            try
            {
                // Strings are accepted whatever the port's protocol: unlike CanConvertTo, this
                // method never looks at the edited object.
                if (sourceType == typeof(string))
                {
                    canConvert = true;
                }
                else
                {
                    canConvert = base.CanConvertFrom(context, sourceType);
                }
            }
            catch (System.NotSupportedException ex)
            {
                ((Solrovia.Attributes.IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
            }

            return canConvert;
        }

        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            // Starts null, which is what the caller receives when a NotSupportedException is
            // caught.
            object returnValue = null;

            try
            {
                if (value is string)
                {
                    // Text is resolved by an exact, case-sensitive key lookup, so "57600" gives
                    // 57600. The map is filled only by GetStandardValues, either directly or
                    // through ConvertTo's first-use fill, so one of them must have run on this
                    // instance first.
                    returnValue = list[(string)value];
                }
                else
                {
                    // Non-string input goes to Int32Converter unchanged.
                    returnValue = base.ConvertFrom(context, culture, value);
                }
            }
            catch (System.NotSupportedException ex)
            {
                ((Solrovia.Attributes.IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
            }

            return returnValue;
        }

        /// <summary>
        /// Text-to-rate map shared by all the conversion methods of this instance. It starts empty
        /// and is rebuilt on every GetStandardValues call.
        /// </summary>
        private Dictionary<string, int> list = new Dictionary<string, int>();
    }

    /// <summary>
    /// Presents the System.IO.Ports.Parity enum as localized names taken from resource strings, and
    /// limits the property to those members on serial ports.
    /// </summary>
    public class SerialPortParityConverter : EnumConverter
    {
        /// <summary>
        /// The enum type passed in goes to EnumConverter, which handles every conversion this class
        /// forwards to base.
        /// </summary>
        public SerialPortParityConverter(Type type)
            : base(type)
        {

        }

        /// <summary>
        /// Maps each localized parity name to its Parity member. ConvertTo fills it on first use,
        /// and ConvertFrom only reads it.
        /// </summary>
        private Dictionary<string, Parity> list = new Dictionary<string, Parity>();

        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            Solrovia.ApplicationServer.SiteManagerCommon.Interfaces.IPort port = context.Instance as Solrovia.ApplicationServer.SiteManagerCommon.Interfaces.IPort;

            // Same Serial-only gate as the baud-rate converter: the drop-down is offered only for
            // ports whose PhysicalProtocol is Serial.
            if (port.PhysicalProtocol != Solrovia.Emcs.ConfigurationContracts.PhysicalLayerProtocol.Serial)
                return false;

            return true;
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public override System.ComponentModel.TypeConverter.StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            // This local shadows the field of the same name. It stays null if the rebuild throws,
            // and that null is what the method then returns.
            System.ComponentModel.TypeConverter.StandardValuesCollection list = null;

            try
            {
                // this.list is the field; it is cleared so that the resource names can be added
                // again without duplicate-key errors.
                this.list.Clear();
                // Add all values defined by .NET
                foreach (Parity value in Enum.GetValues(typeof(Parity)))
                {
                    // The resource key is the prefix plus the member name, so Parity.Odd looks up
                    // "ProtocolServiceConfig_ComPortParity_Odd". The localized text becomes the
                    // map key, so two members whose resources gave the same text would make Add
                    // throw into the general catch.
                    this.list.Add(Solrovia.ResourceManagement.ResourceManager.GetString("ProtocolServiceConfig_ComPortParity_" + value),
                                value);
                }
                // The collection is created only after every member was added, so a failure part
                // way yields null rather than a partial list, unlike the integer converters.
                list = new StandardValuesCollection(this.list.Values);
            }
            catch (System.Exception ex)
            {
                ((Solrovia.Attributes.IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
            }

            return list;
        }

        /// <summary>
        /// Only the listed parity names are meant to be chosen.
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
                Solrovia.ApplicationServer.SiteManagerCommon.Interfaces.IPort port = context.Instance as Solrovia.ApplicationServer.SiteManagerCommon.Interfaces.IPort;

                // For non-serial ports no destination type is reported as convertible.
                if (port.PhysicalProtocol != Solrovia.Emcs.ConfigurationContracts.PhysicalLayerProtocol.Serial)
                {
                    canConvert = false;
                }
                else if (destinationType == typeof(System.IO.Ports.Parity))
                {
                    // On a serial port, Parity itself is always accepted as a destination.
                    canConvert = true;
                }
                else
                {
                    canConvert = base.CanConvertTo(context, destinationType);
                }
            }
            catch (System.NotSupportedException ex)
            {
                ((Solrovia.Attributes.IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
            }

            return canConvert;
        }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            // Stays String.Empty if the member has no entry in the map.
            string returnValue = String.Empty;

            try
            {
                if (destinationType == typeof(System.String) && value is System.IO.Ports.Parity)
                {
                    // Fills the localized map on first use, so the displayed text comes from the
                    // resource strings and not from EnumConverter's member names.
                    if (list.Count == 0)
                        this.GetStandardValues(context);

                    foreach (KeyValuePair<string, Parity> entry in list)
                    {
                        // Reverse lookup by member: with the resources loaded, Parity.Even yields
                        // whatever text the ProtocolServiceConfig_ComPortParity_Even resource
                        // holds.
                        if (entry.Value == (Parity)value)
                        {
                            returnValue = entry.Key;
                            break;
                        }
                    }
                }
                else
                {
                    // Other destinations, or values that are not Parity, are handled by
                    // EnumConverter.
                    returnValue = (string)base.ConvertTo(context, culture, value, destinationType);
                }
            }
            catch (System.NotSupportedException ex)
            {
                ((Solrovia.Attributes.IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
            }

            return returnValue;
        }

        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            bool canConvert = false;

            try
            {
                if (sourceType == typeof(string))
                {
                    // Strings are accepted for any port; ConvertFrom resolves them through the
                    // localized map.
                    canConvert = true;
                }
                else
                {
                    canConvert = base.CanConvertFrom(context, sourceType);
                }
            }
            catch (System.NotSupportedException ex)
            {
                ((Solrovia.Attributes.IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
            }

            return canConvert;
        }

        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            object returnValue = null;

            try
            {
                if (value is string)
                {
                    // Localized text is turned back into a Parity member by key lookup.
                    // EnumConverter's name parsing is not used for strings, so a plain name like
                    // "Odd" resolves only if it equals the resource text.
                    returnValue = list[(string)value];
                }
                else
                {
                    // Non-string input is left to EnumConverter.
                    returnValue = base.ConvertFrom(context, culture, value);
                }
            }
            catch (System.NotSupportedException ex)
            {
                ((Solrovia.Attributes.IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
            }

            return returnValue;
        }
    }

    /// <summary>
    /// Limits an integer data-bits property to the widths 5 through 8 on serial ports, using the
    /// same text-map scheme as the baud-rate converter.
    /// </summary>
    public class SerialPortDataBitsConverter : Int32Converter
    {
        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            Solrovia.ApplicationServer.SiteManagerCommon.Interfaces.IPort port = context.Instance as Solrovia.ApplicationServer.SiteManagerCommon.Interfaces.IPort;

            // Standard values are offered only when the edited port's PhysicalProtocol is Serial.
            if (port.PhysicalProtocol != Solrovia.Emcs.ConfigurationContracts.PhysicalLayerProtocol.Serial)
                return false;

            return true;
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public override System.ComponentModel.TypeConverter.StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            // Caught exceptions of any type are reported, and the entries collected so far are
            // still returned.
            try
            {
                // The four data-bit widths offered; each is stored under its culture-formatted
                // text, such as "7" for 7.
                int[] values = new int[] { 5, 6, 7, 8 };
                // Cleared before refilling so that repeated calls do not add duplicate keys.
                list.Clear();
                foreach (int item in values)
                {
                    list.Add(item.ToString(CultureInfo.CurrentCulture), item);
                }

            }
            catch (System.Exception ex)
            {
                ((Solrovia.Attributes.IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
            }

            // Returns the map's integer values as the standard-value set, even after a caught
            // exception.
            return new StandardValuesCollection(list.Values);
        }

        public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
        {
            // The property is meant to take only the four listed widths.
            return true;
        }

        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            bool canConvert = false;
            try
            {
                Solrovia.ApplicationServer.SiteManagerCommon.Interfaces.IPort port = context.Instance as Solrovia.ApplicationServer.SiteManagerCommon.Interfaces.IPort;

                // For non-serial ports no destination type, string included, is reported as
                // convertible.
                if (port.PhysicalProtocol != Solrovia.Emcs.ConfigurationContracts.PhysicalLayerProtocol.Serial)
                {
                    canConvert = false;
                }
                else if (destinationType == typeof(System.Int32))
                {
                    canConvert = true;
                }
                else
                {
                    canConvert = base.CanConvertTo(context, destinationType);
                }

            }
            catch (System.NotSupportedException ex)
            {
                ((Solrovia.Attributes.IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
            }

            return canConvert;
        }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            // Stays String.Empty for widths outside 5 to 8, such as 9.
            string returnValue = String.Empty;

            try
            {
                if (destinationType == typeof(System.String) && value is System.Int32)
                {
                    // Builds the map on first use when ConvertTo runs before GetStandardValues.
                    if (list.Count == 0)
                        this.GetStandardValues(context);

                    // Searches the entries by value, so 8 yields "8".
                    foreach (KeyValuePair<string, int> entry in list)
                    {
                        if (entry.Value == (int)value)
                        {
                            returnValue = entry.Key;
                            break;
                        }
                    }
                }
                else
                {
                    // Non-string destinations, or values that are not int, go to Int32Converter.
                    returnValue = (string)base.ConvertTo(context, culture, value, destinationType);
                }
            }
            catch (System.NotSupportedException ex)
            {
                ((Solrovia.Attributes.IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
            }

            return returnValue;
        }

        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            bool canConvert = false;

            try
            {
                // Strings are accepted regardless of the edited object's protocol.
                if (sourceType == typeof(string))
                {
                    canConvert = true;
                }
                else
                {
                    canConvert = base.CanConvertFrom(context, sourceType);
                }
            }
            catch (System.NotSupportedException ex)
            {
                ((Solrovia.Attributes.IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
            }

            return canConvert;
        }

        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            object returnValue = null;

            try
            {
                if (value is string)
                {
                    // "8" resolves to 8. The text must equal a key built by GetStandardValues,
                    // which fills the map directly or through ConvertTo.
                    returnValue = list[(string)value];
                }
                else
                {
                    returnValue = base.ConvertFrom(context, culture, value);
                }
            }
            catch (System.NotSupportedException ex)
            {
                ((Solrovia.Attributes.IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
            }

            return returnValue;
        }

        /// <summary>
        /// Text-to-width map, rebuilt on every GetStandardValues call and read by both conversion
        /// directions.
        /// </summary>
        private Dictionary<string, int> list = new Dictionary<string, int>();
    }

    /// <summary>
    /// Offers the System.IO.Ports.StopBits members for serial ports, keyed by their plain enum
    /// names rather than by resource strings.
    /// </summary>
    public class SerialPortStopBitsConverter : EnumConverter
    {
        public SerialPortStopBitsConverter(Type type)
            : base(type)
        {

        }

        /// <summary>
        /// Maps each StopBits member name to the member. It is empty until GetStandardValues runs,
        /// directly or through ConvertTo.
        /// </summary>
        private Dictionary<string, StopBits> list = new Dictionary<string, StopBits>();

        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            Solrovia.ApplicationServer.SiteManagerCommon.Interfaces.IPort port = context.Instance as Solrovia.ApplicationServer.SiteManagerCommon.Interfaces.IPort;

            // The drop-down is offered only when the edited port's PhysicalProtocol is Serial.
            if (port.PhysicalProtocol != Solrovia.Emcs.ConfigurationContracts.PhysicalLayerProtocol.Serial)
                return false;

            return true;
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public override System.ComponentModel.TypeConverter.StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            // This local shadows the field; it stays null and is returned as null if filling the
            // map throws.
            System.ComponentModel.TypeConverter.StandardValuesCollection list = null;

            try
            {
                // The field is emptied so the names can be added again on a repeated call.
                this.list.Clear();
                // Add all values defined by .NET
                foreach (StopBits value in Enum.GetValues(typeof(StopBits)))
                {
                    // Keys are the member names from ToString, such as "One" and "OnePointFive".
                    // So the display text and the enum names coincide, and every member, None
                    // included, is listed.
                    this.list.Add(value.ToString(), value);
                }
                // Built only after all members were added, so a failure yields null rather than a
                // partial list.
                list = new StandardValuesCollection(this.list.Values);
            }
            catch (System.Exception ex)
            {
                ((Solrovia.Attributes.IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
            }

            return list;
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
                Solrovia.ApplicationServer.SiteManagerCommon.Interfaces.IPort port = context.Instance as Solrovia.ApplicationServer.SiteManagerCommon.Interfaces.IPort;

                // For non-serial ports no destination type is reported as convertible.
                if (port.PhysicalProtocol != Solrovia.Emcs.ConfigurationContracts.PhysicalLayerProtocol.Serial)
                {
                    canConvert = false;
                }
                else if (destinationType == typeof(System.IO.Ports.StopBits))
                {
                    // On a serial port, StopBits itself is always accepted as a destination.
                    canConvert = true;
                }
                else
                {
                    canConvert = base.CanConvertTo(context, destinationType);
                }
            }
            catch (System.NotSupportedException ex)
            {
                ((Solrovia.Attributes.IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
            }

            return canConvert;
        }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            string returnValue = String.Empty;

            try
            {
                if (destinationType == typeof(System.String) && value is System.IO.Ports.StopBits)
                {
                    // Fills the map on first use if the grid has not yet asked for standard
                    // values.
                    if (list.Count == 0)
                        this.GetStandardValues(context);

                    // Reverse lookup by member, so StopBits.Two maps back to "Two" once the map is
                    // filled.
                    foreach (KeyValuePair<string, StopBits> entry in list)
                    {
                        if (entry.Value == (StopBits)value)
                        {
                            returnValue = entry.Key;
                            break;
                        }
                    }
                }
                else
                {
                    // Other destinations, or values that are not StopBits, are handled by
                    // EnumConverter.
                    returnValue = (string)base.ConvertTo(context, culture, value, destinationType);
                }
            }
            catch (System.NotSupportedException ex)
            {
                ((Solrovia.Attributes.IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
            }

            return returnValue;
        }

        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            bool canConvert = false;

            try
            {
                if (sourceType == typeof(string))
                {
                    // Strings are accepted for any port, since ConvertFrom resolves them through
                    // the name map.
                    canConvert = true;
                }
                else
                {
                    canConvert = base.CanConvertFrom(context, sourceType);
                }
            }
            catch (System.NotSupportedException ex)
            {
                ((Solrovia.Attributes.IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
            }

            return canConvert;
        }

        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            object returnValue = null;

            try
            {
                if (value is string)
                {
                    // Because the keys are member names, "OnePointFive" resolves to
                    // StopBits.OnePointFive once the map has been filled.
                    returnValue = list[(string)value];
                }
                else
                {
                    returnValue = base.ConvertFrom(context, culture, value);
                }
            }
            catch (System.NotSupportedException ex)
            {
                ((Solrovia.Attributes.IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
            }

            return returnValue;
        }
    }

    /// <summary>
    /// Offers DigitalReceiverFormat members, except None, as localized names. Unlike the serial
    /// converters, it never looks at the edited object's protocol.
    /// </summary>
    public class DigitalReceiverFormatConverter : EnumConverter
    {
        public DigitalReceiverFormatConverter(Type type)
            : base(type)
        {

        }

        /// <summary>
        /// Maps localized format text to its member; None never appears in it.
        /// </summary>
        private Dictionary<string, DigitalReceiverFormat> list = new Dictionary<string, DigitalReceiverFormat>();

        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            // Standard values are always offered, whatever object is being edited.
            return true;
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public override System.ComponentModel.TypeConverter.StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            // This local shadows the field and is returned as null if filling the map throws.
            System.ComponentModel.TypeConverter.StandardValuesCollection list = null;

            try
            {
                // The field is cleared so that repeated calls can re-add the same localized keys.
                this.list.Clear();
                foreach (DigitalReceiverFormat value in Enum.GetValues(typeof(DigitalReceiverFormat)))
                {
                    // None is left out of the drop-down, so it cannot be picked and has no text in
                    // the map. Every other member is added under the resource named
                    // "DigitalReceiverFormat_" plus its member name.
                    if (value != DigitalReceiverFormat.None)
                        this.list.Add(Solrovia.ResourceManagement.ResourceManager.GetString("DigitalReceiverFormat_" + value),
                                    value);
                }
                // The collection is created only after the loop completes.
                list = new StandardValuesCollection(this.list.Values);
            }
            catch (System.Exception ex)
            {
                ((Solrovia.Attributes.IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
            }

            return list;
        }

        public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
        {
            // Only the listed formats are meant to be chosen; None is not among them.
            return true;
        }

        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            bool canConvert = false;

            try
            {
                // With no protocol check, DigitalReceiverFormat as a destination is always
                // reported as convertible.
                if (destinationType == typeof(DigitalReceiverFormat))
                {
                    canConvert = true;
                }
                else
                {
                    canConvert = base.CanConvertTo(context, destinationType);
                }
            }
            catch (System.NotSupportedException ex)
            {
                ((Solrovia.Attributes.IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
            }

            return canConvert;
        }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            string returnValue = String.Empty;

            try
            {
                if (destinationType == typeof(System.String) && value is DigitalReceiverFormat)
                {
                    // Fills the localized map on first use when ConvertTo runs before
                    // GetStandardValues.
                    if (list.Count == 0)
                        this.GetStandardValues(context);

                    // Since None has no entry, converting DigitalReceiverFormat.None to string
                    // matches nothing and returns String.Empty.
                    foreach (KeyValuePair<string, DigitalReceiverFormat> entry in list)
                    {
                        if (entry.Value == (DigitalReceiverFormat)value)
                        {
                            returnValue = entry.Key;
                            break;
                        }
                    }
                }
                else
                {
                    // Other destinations, or values that are not DigitalReceiverFormat, are left
                    // to EnumConverter.
                    returnValue = (string)base.ConvertTo(context, culture, value, destinationType);
                }
            }
            catch (System.NotSupportedException ex)
            {
                ((Solrovia.Attributes.IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
            }

            return returnValue;
        }

        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            bool canConvert = false;

            try
            {
                if (sourceType == typeof(string))
                {
                    // Strings are always accepted, since ConvertFrom maps them through the
                    // localized text.
                    canConvert = true;
                }
                else
                {
                    canConvert = base.CanConvertFrom(context, sourceType);
                }
            }
            catch (System.NotSupportedException ex)
            {
                ((Solrovia.Attributes.IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
            }

            return canConvert;
        }

        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            object returnValue = null;

            try
            {
                if (value is string)
                {
                    // Only the localized text of a listed member resolves, so there is no text
                    // that yields None.
                    returnValue = list[(string)value];
                }
                else
                {
                    returnValue = base.ConvertFrom(context, culture, value);
                }
            }
            catch (System.NotSupportedException ex)
            {
                ((Solrovia.Attributes.IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
            }

            return returnValue;
        }
    }

    /// <summary>
    /// Offers every RedcarePinEncoding member as localized text, taken from resources named
    /// "DigitalReceiverPinEncoding_" plus the member name.
    /// </summary>
    public class RedcarePinEncodingFormatConverter : EnumConverter
    {
        public RedcarePinEncodingFormatConverter(Type type)
            : base(type)
        {

        }

        /// <summary>
        /// Maps localized pin-encoding text to its member, for both conversion directions.
        /// </summary>
        private Dictionary<string, RedcarePinEncoding> list = new Dictionary<string, RedcarePinEncoding>();

        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            // Standard values are offered for any edited object; there is no protocol gate.
            return true;
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public override System.ComponentModel.TypeConverter.StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            // This local shadows the field and stays null if filling the map throws.
            System.ComponentModel.TypeConverter.StandardValuesCollection list = null;

            try
            {
                // The field is cleared before every member is added again.
                this.list.Clear();
                foreach (RedcarePinEncoding value in Enum.GetValues(typeof(RedcarePinEncoding)))
                {
                    // Unlike the format converter, no member is skipped; each one's resource text
                    // becomes a key.
                    this.list.Add(Solrovia.ResourceManagement.ResourceManager.GetString("DigitalReceiverPinEncoding_" + value),
                                value);
                }
                // The collection is built only after every member has been added.
                list = new StandardValuesCollection(this.list.Values);
            }
            catch (System.Exception ex)
            {
                ((Solrovia.Attributes.IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
            }

            return list;
        }

        public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
        {
            // Only the listed encodings are meant to be chosen.
            return true;
        }

        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            bool canConvert = false;

            try
            {
                // RedcarePinEncoding as a destination is always reported as convertible, whatever
                // object is being edited.
                if (destinationType == typeof(RedcarePinEncoding))
                {
                    canConvert = true;
                }
                else
                {
                    canConvert = base.CanConvertTo(context, destinationType);
                }
            }
            catch (System.NotSupportedException ex)
            {
                ((Solrovia.Attributes.IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
            }

            return canConvert;
        }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            string returnValue = String.Empty;

            try
            {
                if (destinationType == typeof(System.String) && value is RedcarePinEncoding)
                {
                    // Fills the map on first use so that the localized text is available.
                    if (list.Count == 0)
                        this.GetStandardValues(context);

                    // Finds the localized text for the given member by scanning the map's values.
                    foreach (KeyValuePair<string, RedcarePinEncoding> entry in list)
                    {
                        if (entry.Value == (RedcarePinEncoding)value)
                        {
                            returnValue = entry.Key;
                            break;
                        }
                    }
                }
                else
                {
                    // Other destinations, or values that are not RedcarePinEncoding, go to
                    // EnumConverter.
                    returnValue = (string)base.ConvertTo(context, culture, value, destinationType);
                }
            }
            catch (System.NotSupportedException ex)
            {
                ((Solrovia.Attributes.IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
            }

            return returnValue;
        }

        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            bool canConvert = false;

            try
            {
                if (sourceType == typeof(string))
                {
                    // Strings are always accepted, to be resolved through the localized map.
                    canConvert = true;
                }
                else
                {
                    canConvert = base.CanConvertFrom(context, sourceType);
                }
            }
            catch (System.NotSupportedException ex)
            {
                ((Solrovia.Attributes.IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
            }

            return canConvert;
        }

        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            object returnValue = null;

            try
            {
                if (value is string)
                {
                    // Resolves only text that exactly equals one of the localized resource
                    // strings.
                    returnValue = list[(string)value];
                }
                else
                {
                    returnValue = base.ConvertFrom(context, culture, value);
                }
            }
            catch (System.NotSupportedException ex)
            {
                ((Solrovia.Attributes.IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
            }

            return returnValue;
        }
    }

    /// <summary>
    /// Offers every RedcareRadix member as localized text from resources named
    /// "DigitalReceiverRadix_" plus the member name, with the same map-based scheme as the other
    /// enum converters.
    /// </summary>
    public class RedcareRadixFormatConverter : EnumConverter
    {
        public RedcareRadixFormatConverter(Type type)
            : base(type)
        {

        }

        /// <summary>
        /// Maps localized radix text to its member; it is filled by GetStandardValues.
        /// </summary>
        private Dictionary<string, RedcareRadix> list = new Dictionary<string, RedcareRadix>();

        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            // Standard values are offered regardless of the edited object.
            return true;
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public override System.ComponentModel.TypeConverter.StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            // This local shadows the field; it is returned as null when filling the map throws.
            System.ComponentModel.TypeConverter.StandardValuesCollection list = null;

            try
            {
                // Clearing lets the resource strings be re-added on every call.
                this.list.Clear();
                foreach (RedcareRadix value in Enum.GetValues(typeof(RedcareRadix)))
                {
                    // The resource key joins the prefix with the member name as given by its
                    // ToString.
                    this.list.Add(Solrovia.ResourceManagement.ResourceManager.GetString("DigitalReceiverRadix_" + value),
                                value);
                }
                // The collection is created only after every member was added.
                list = new StandardValuesCollection(this.list.Values);
            }
            catch (System.Exception ex)
            {
                ((Solrovia.Attributes.IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
            }

            return list;
        }

        public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
        {
            // Only the listed radix values are meant to be chosen.
            return true;
        }

        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            bool canConvert = false;

            try
            {
                // RedcareRadix as a destination is always reported as convertible.
                if (destinationType == typeof(RedcareRadix))
                {
                    canConvert = true;
                }
                else
                {
                    canConvert = base.CanConvertTo(context, destinationType);
                }
            }
            catch (System.NotSupportedException ex)
            {
                ((Solrovia.Attributes.IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
            }

            return canConvert;
        }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            string returnValue = String.Empty;

            try
            {
                if (destinationType == typeof(System.String) && value is RedcareRadix)
                {
                    // Fills the map on first use when the grid has not yet asked for standard
                    // values.
                    if (list.Count == 0)
                        this.GetStandardValues(context);

                    // Linear search for the entry whose value is the given member.
                    foreach (KeyValuePair<string, RedcareRadix> entry in list)
                    {
                        if (entry.Value == (RedcareRadix)value)
                        {
                            returnValue = entry.Key;
                            break;
                        }
                    }
                }
                else
                {
                    // Other destinations, or values that are not RedcareRadix, are handled by
                    // EnumConverter.
                    returnValue = (string)base.ConvertTo(context, culture, value, destinationType);
                }
            }
            catch (System.NotSupportedException ex)
            {
                ((Solrovia.Attributes.IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
            }

            return returnValue;
        }

        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            bool canConvert = false;

            try
            {
                if (sourceType == typeof(string))
                {
                    // Strings are always accepted for conversion back to a RedcareRadix member.
                    canConvert = true;
                }
                else
                {
                    canConvert = base.CanConvertFrom(context, sourceType);
                }
            }
            catch (System.NotSupportedException ex)
            {
                ((Solrovia.Attributes.IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
            }

            return canConvert;
        }

        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            object returnValue = null;

            try
            {
                if (value is string)
                {
                    // Looks the localized text up as a key, so it must match a resource string
                    // loaded into the map.
                    returnValue = list[(string)value];
                }
                else
                {
                    returnValue = base.ConvertFrom(context, culture, value);
                }
            }
            catch (System.NotSupportedException ex)
            {
                ((Solrovia.Attributes.IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
            }

            // Null when a NotSupportedException was caught.
            return returnValue;
        }
    }
}
