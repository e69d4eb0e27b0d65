/*
 * Lets a LegacyReader's door controller be picked by name while the property keeps a 64-bit
 * database id. GetStandardValues asks the reader's controller for the site's door controllers and
 * rebuilds the shared name-to-id dictionary. ConvertTo and ConvertFrom translate through that
 * dictionary, and ConvertTo reloads it when an id is missing. A current door controller whose
 * LogicalId the site no longer returns gets a placeholder mapped to -1. Errors are reported
 * through the instance's display provider rather than thrown.
 */
using Solrovia.Messaging;
using Solrovia.Serialization;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Globalization;
using Solrovia.Attributes;
using System.Diagnostics.CodeAnalysis;
using Solrovia.ApplicationServer.Common;
using System.Text;


namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
    public class DoorControllerIdConverter : Int64Converter
    {
        /// <summary>
        /// Maps display name to database id. It is filled by GetStandardValues and read by both
        /// conversions, so its contents are whatever the last load left.
        /// </summary>
        private Dictionary<string, long> list = new Dictionary<string, long>();

        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            return true;
        }
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            StandardValuesCollection result = null;
            try
            {
                LegacyReader parent = null;
                if (context != null)
                    parent = context.Instance as LegacyReader;

                if (parent != null)
                {
                    // The request is the serialized pair of object type and the reader's site id.
                    // The reply is a serialized DataTable whose Id, LogicalId and ObjectName
                    // columns are read below.
                    object[] parameters = new object[] { OpenAlveVikType.DoorController, parent.SiteId };
                    byte[] buf = parent.Controller.GetAlveVikCollectionNodeContentDetail(
                        SerializationUtil.SerializeToByteArrayUsingBinaryFormatter(parameters));
                    DataTable doorControllers = SerializationUtil.DeserializeFromByteArrayUsingBinaryFormatter<DataTable>(buf).Copy();
                    // Cleared only after the reply is read, so a failed request leaves the old
                    // entries. Two rows that format to the same name make Add throw, and the error
                    // is reported with a null result.
                    list.Clear();
                    foreach (DataRow dr in doorControllers.Rows)
                    {
                        string logicalIdObjectName = CommonUtilities.FormatObjectName((int)dr["LogicalId"], (string)dr["ObjectName"]);
                        list.Add(logicalIdObjectName, (long)dr["Id"]);
                    }

                    // Example: the reader points at a door controller with LogicalId 5, but no row
                    // has LogicalId 5. Its formatted name is then added with id -1, so the current
                    // choice stays listed. A LogicalId of 0 adds nothing.
                    if (parent.DoorController.LogicalId != 0)
                    {
                        DataRow[] drLogicalIdFix = doorControllers.Select("LogicalId = " + parent.DoorController.LogicalId.ToString());
                        if (drLogicalIdFix.Length == 0)
                        {
                            string logicalIdObjectName = CommonUtilities.FormatObjectName(parent.DoorController.LogicalId, parent.DoorController.ObjectName);
                            list.Add(logicalIdObjectName, -1);
                        }
                    }
                }
                // With no LegacyReader instance the dictionary is not reloaded, and its current
                // values are returned.
                result = new StandardValuesCollection(list.Values);
            }
            catch (Exception ex)
            {
                (context.Instance as IPropertyObject).DisplayProvider.DisplayError(ex);
            }
            return result;
        }
        public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
        {
            return true;
        }
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            bool result = false;
            try
            {
                if (destinationType == typeof(long))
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
                (context.Instance as IPropertyObject).DisplayProvider.DisplayError(ex);
            }
            return result;
        }
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            string result = String.Empty;
            try
            {
                if (destinationType == typeof(string) && ((value) is long))
                {
                    // An id above 0 that is not listed triggers a reload, used here only to refill
                    // the dictionary. The ids 0 and -1 are looked up as they are.
                    if (((long)value) > 0 && !list.ContainsValue((long)value))
                    {
                        GetStandardValues(context);
                    }
                    // Linear search by value; the first matching name wins.
                    foreach (KeyValuePair<string, long> item in list)
                    {
                        if (item.Value == ((long)value))
                        {
                            result = item.Key;
                            break;
                        }
                    }

                    // Example: an id of 0, or an id not found at the reader's site even after the
                    // reload, finds no name. The reader's ParentId is then reset to 0 and an empty
                    // string is returned.
                    if (String.IsNullOrEmpty(result) && context != null)
                    {
                        LegacyReader parent = context.Instance as LegacyReader;
                        parent.ParentId = 0;
                    }
                }
                else
                {
                    result = (string)base.ConvertTo(context, culture, value, destinationType);
                }
            }
            catch (Exception ex)
            {
                (context.Instance as IPropertyObject).DisplayProvider.DisplayError(ex);
            }
            return result;
        }
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            bool result = false;
            try
            {
                // Text is accepted so that names chosen from the list can be turned back into ids
                // by ConvertFrom.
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
                (context.Instance as IPropertyObject).DisplayProvider.DisplayError(ex);
            }
            return result;
        }
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            object result = null;
            try
            {
                string v = value as string;
                if ((v) != null)
                {
                    // An unknown name gets one chance to match the reader's current door
                    // controller, written as LogicalId, a period, a space and ObjectName, and
                    // mapped to -1. For example, LogicalId 7 named Main gives the key 7. Main.
                    if (!list.ContainsKey(v))
                    {
                        LegacyReader parent = context != null ? context.Instance as LegacyReader : null;
                        if (parent != null)
                        {
                            //Fix LogicalId mismatch
                            if (parent.DoorController.LogicalId != 0)
                            {
                                StringBuilder sb = new StringBuilder();
                                sb.Append(parent.DoorController.LogicalId);
                                sb.Append(". ");
                                sb.Append(parent.DoorController.ObjectName);
                                list.Add(sb.ToString(), -1);
                            }
                        }
                    }

                    // A name that is still missing throws KeyNotFoundException, which is caught
                    // and reported, and null is returned.
                    result = list[v];
                }
                else
                {
                    result = base.ConvertFrom(context, culture, value);
                }
            }
            catch (Exception ex)
            {
                (context.Instance as IPropertyObject).DisplayProvider.DisplayError(ex);
            }
            return result;
        }
    }
}
