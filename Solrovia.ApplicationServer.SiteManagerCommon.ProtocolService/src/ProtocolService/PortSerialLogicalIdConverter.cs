/*
 * Lets a property grid pick a serial or TCP/IP port of an external connection's protocol service
 * by readable text while the property stores the port's integer Id. GetStandardValues reads the
 * port table chosen by the parent connection's ConnectionType, labels each row with its NodeId and
 * LogicalId, appends the group name found by RetrievePortGroupNames, and returns the Ids.
 * ConvertTo maps an Id to that text, reloading the shared dictionary when the Id is unknown, and
 * ConvertFrom maps the text back, recognizing only text loaded earlier on this instance.
 */
namespace Solrovia.ApplicationServer.SiteManagerCommon.ProtocolService
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Diagnostics.CodeAnalysis;
    using System.Globalization;
    using Solrovia.ApplicationServer.SiteManagerCommon.Interfaces;
    using Solrovia.Emcs.ConfigurationContracts;
    using Solrovia.Emcs.MessageBus;
    using Solrovia.Attributes;
    using Solrovia.ResourceManagement;
    using Solrovia.Serialization;

    /// <summary>
    /// Converter for PortGroupSerialLogicalId
    /// </summary>
    public class PortSerialLogicalIdConverter : Int32Converter
    {
        /// <summary>
        /// Dictionary containing the user defined Id (as a string), and the absolute ID as an int
        /// </summary>
        private Dictionary<string, int> list = new Dictionary<string, int>();

        /// <inheritdoc />
        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            return true;
        }

        /// <inheritdoc />
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "All exceptions handled at this point.")]
        public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            // Only an ExternalConnectionProtocolServiceLink loads ports; for any other instance
            // the current dictionary is returned unchanged.
            var externalConnectionProtocolServiceLink = context.Instance as ExternalConnectionProtocolServiceLink;
            if (externalConnectionProtocolServiceLink != null)
            {
                try
                {
                    byte[] serialPorts = null;
                    // TcpIP connections list TCP/IP ports; every other connection type lists
                    // serial ports.
                    if (externalConnectionProtocolServiceLink.Parent.ConnectionType == PhysicalLayerProtocol.TcpIP)
                        serialPorts = externalConnectionProtocolServiceLink.Parent.Controller.GetTcpIPPorts();
                    else
                        serialPorts = externalConnectionProtocolServiceLink.Parent.Controller.GetSerialPorts();

                    // The controller returns a serialized DataTable; the copy is what the loop
                    // reads.
                    DataTable table = SerializationUtil.DeserializeFromByteArrayUsingBinaryFormatter<DataTable>(serialPorts).Copy();
                    // Group names are fetched once per call, before the loop, keyed by group Id.
                    IDictionary<int, string> portGroupTable = RetrievePortGroupNames(externalConnectionProtocolServiceLink.Parent.Controller);

                    this.list.Clear();
                    // Template with {0} for the NodeId and {1} for the LogicalId, placed after two
                    // localized labels.
                    String displayText = ResourceManager.GetString("ProtocolServiceProperty_Display_ProtocolService") + " {0}, " + ResourceManager.GetString("OpenAlveVikType_Port") + " {1}";
                    foreach (DataRow row in table.Rows)
                    {
                        // Example: NodeId 2 and LogicalId 5 give "<service label> 2, <port label>
                        // 5".
                        var displayIndex = string.Format(CultureInfo.InvariantCulture, displayText, row["NodeId"].ToString(), row["LogicalId"].ToString());
                        var portGroupId = Convert.ToInt32(row["PortGroupId"], CultureInfo.InvariantCulture);
                        // A port whose PortGroupId is not in the map, including 0 or below since
                        // those are never stored, gets no suffix; with group 3 named "North" the
                        // text becomes "... 5 (North)".
                        if (portGroupTable.ContainsKey(portGroupId))
                            displayIndex += " (" + portGroupTable[portGroupId] + ")";
                        // Two ports producing the same text make Add throw; the catch reports it
                        // and keeps the entries added before it.
                        this.list.Add(displayIndex, (int)row["Id"]);
                    }
                }
                catch (Exception ex)
                {
                    ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
                }
            }

            // Return the names of the list. This is used by the property grid for showing a combobox with a list of the user defined Ids.
            return new StandardValuesCollection(this.list.Values);
        }

        /// <summary>
        /// Retrieve the port group persisted on the protocol service.
        /// </summary>
        /// <param name="controller">Protocol service persistence controller</param>
        /// <returns>Collection of port names indexed from the port ID.</returns>
        private static IDictionary<int, string> RetrievePortGroupNames(IProtocolServiceController controller)
        {
            // Maps port group Id to its ObjectName for use as the suffix in GetStandardValues.
            var result = new Dictionary<int, string>();

            // A null controller yields an empty map, so no group names are appended.
            if (controller != null)
            {
                var portGroups = controller.GetPortGroupNumbers();
                DataTable portGroupTable =
                    SerializationUtil.DeserializeFromByteArrayUsingBinaryFormatter<DataTable>(portGroups).Copy();

                foreach (DataRow row in portGroupTable.Rows)
                {
                    var portGroupId = Convert.ToInt32(row["Id"], CultureInfo.InvariantCulture);
                    // Ids of 0 or below are skipped, and a repeated Id keeps the first name seen.
                    if (portGroupId > 0 && !result.ContainsKey(portGroupId))
                    {
                        result.Add(portGroupId, row["ObjectName"].ToString());
                    }
                }
            }

            return result;
        }

        /// <inheritdoc />
        public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
        {
            // The template Id must be in by the list returned by GetStandardValues.
            return true;
        }

        /// <inheritdoc />
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            var result = false;

            try
            {
                // Reports long as a supported target besides what Int32Converter allows.
                if (destinationType == typeof(long))
                {
                    result = true;
                }
                else
                {
                    result = base.CanConvertTo(context, destinationType);
                }
            }
            catch (NotSupportedException ex)
            {
                ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
            }

            return result;
        }

        /// <inheritdoc />
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            object result = string.Empty;

            try
            {
                // Only int-to-string uses the dictionary; other pairs go to Int32Converter.
                if (destinationType == typeof(string) && value is int)
                {
                    // An unknown Id triggers one reload, so a value can be formatted before the
                    // drop-down is opened; a null context skips the reload.
                    if (context != null && !this.list.ContainsValue((int)value))
                    {
                        this.GetStandardValues(context);
                    }

                    // Example: with {"... 5 (North)"→31}, value 31 yields that text; an Id still
                    // absent after the reload keeps the empty string.
                    foreach (KeyValuePair<string, int> pair in this.list)
                    {
                        if (pair.Value == (int)value)
                        {
                            result = pair.Key;
                            break;
                        }
                    }
                }
                else
                {
                    result = base.ConvertTo(context, culture, value, destinationType);
                }
            }
            catch (NotSupportedException ex)
            {
                // With no context the error is dropped and the empty string returned.
                if (context != null)
                {
                    ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
                }
            }

            return result;
        }

        /// <inheritdoc />
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            var result = false;
            try
            {
                if (sourceType == typeof(string))
                {
                    result = true;
                }
                else
                {
                    result = base.CanConvertFrom(context, sourceType);
                }
            }
            catch (NotSupportedException ex)
            {
                ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
            }

            return result;
        }

        /// <inheritdoc />
        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            object result = null;

            try
            {
                var str = value as string;

                // Every string goes to the indexer, so text not in the dictionary throws
                // KeyNotFoundException, which the NotSupportedException handler does not catch;
                // non-string values go to Int32Converter.
                if (str != null)
                {
                    result = this.list[str];
                }
                else
                {
                    result = base.ConvertFrom(context, culture, value);
                }
            }
            catch (NotSupportedException ex)
            {
                // On NotSupportedException from the base, null is returned and reported only when
                // a context exists.
                if (context != null)
                {
                    ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
                }
            }

            return result;
        }
    }
}
