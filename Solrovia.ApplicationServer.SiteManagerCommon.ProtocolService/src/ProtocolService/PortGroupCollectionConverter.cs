/*
 * Renders a list of port group ids as one display string for a property grid. When the edited
 * object is an ExternalConnectionProtocolServiceLink, ConvertTo asks its parent's controller for
 * the port groups, builds an id-to-label map and joins the labels of the requested ids. Every
 * other conversion is left to StringConverter. No state is kept between calls, so the port group
 * table is fetched again on each conversion.
 */
namespace Solrovia.ApplicationServer.SiteManagerCommon.ProtocolService
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Diagnostics.CodeAnalysis;
    using System.Globalization;

    using Solrovia.Emcs.MessageBus;
    using Solrovia.Serialization;

    /// <summary>
    /// Converts types between ports and string.
    /// </summary>
    public class PortGroupCollectionConverter : StringConverter
    {
        /// <summary>
        /// Check if the standard value list is exclusive
        /// </summary>
        /// <param name="context">Type descriptor context</param>
        /// <returns>True if the standard value list is exclusive, false otherwise.</returns>
        public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
        {
            return true;
        }

        /// <summary>
        /// Convert Managers to String
        /// </summary>
        /// <param name="context">Type descriptor context</param>
        /// <param name="culture">Culture information.</param>
        /// <param name="value">Input object value</param>
        /// <param name="destinationType">Type to convert</param>
        /// <returns>String</returns>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            // Stays empty when context is null or its Instance is not an
            // ExternalConnectionProtocolServiceLink.
            string retValue = string.Empty;

            try
            {
                if ((destinationType == typeof(string)) && (value is List<int>))
                {
                    if (context != null)
                    {
                        ExternalConnectionProtocolServiceLink protocolServiceLink = context.Instance as ExternalConnectionProtocolServiceLink;

                        if (protocolServiceLink != null)
                        {
                            // The controller returns the table as a byte array, which is
                            // deserialized with BinaryFormatter and copied before its rows are
                            // read.
                            byte[] portGroupList = protocolServiceLink.Parent.Controller.GetPortGroupNumbers();

                            DataTable portGroupRows = SerializationUtil.DeserializeFromByteArrayUsingBinaryFormatter<DataTable>(portGroupList).Copy();

                            System.Collections.Generic.Dictionary<int, string> groupIdMap = new System.Collections.Generic.Dictionary<int, string>();

                            foreach (DataRow row in portGroupRows.Rows)
                            {
                                CompoundId portGroupCompoundId = new CompoundId(row, null, null);

                                // Each label is the row's compound id text, a dot, then
                                // ObjectName. A duplicate Id makes Dictionary.Add throw; the catch
                                // reports it, and the empty string is returned because nothing has
                                // been appended yet.
                                groupIdMap.Add((int)row["Id"], portGroupCompoundId?.ToString() + "." + row["ObjectName"]?.ToString());
                            }

                            List<int> portGroupIds = value as List<int>;

                            // Labels follow the order of the list, and ids missing from the map
                            // are skipped silently. Example: ids [3, 8, 5] with 8 unknown give
                            // label(3) + " , " + label(5).
                            foreach (int id in portGroupIds)
                            {
                                if (groupIdMap.ContainsKey(id))
                                {
                                    if (retValue.Length > 0)
                                    {
                                        retValue += " , ";
                                    }

                                    retValue += groupIdMap[id];
                                }
                            }
                        }
                    }
                }
                else
                {
                    // Other destination types, or values that are not List<int>, go to
                    // StringConverter, and its result is cast to string.
                    retValue = (string)base.ConvertTo(context, culture, value, destinationType);
                }
            }
            catch (Exception ex)
            {
                ((ExternalConnectionProtocolServiceLink)context.Instance).Parent.DisplayProvider.DisplayError(ex);
            }

            return retValue;
        }
    }
}
