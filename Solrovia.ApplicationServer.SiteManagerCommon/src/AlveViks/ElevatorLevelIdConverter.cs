/*
 * An Int64 type converter that shows an elevator's level record IDs in a property grid as a
 * drop-down of "LogicalId. ObjectName" labels. GetStandardValues asks the elevator's controller
 * for its level rows and fills the shared label-to-ID dictionary. As a side effect it also writes
 * each row's ID into the matching range property of the Elevator being edited. ConvertTo and
 * ConvertFrom then translate between an ID and its label through that dictionary, so ConvertFrom
 * only knows labels after GetStandardValues has run; ConvertTo refills the dictionary when it
 * meets an unknown positive ID. Caught errors go to the instance's display provider instead of
 * being thrown.
 */
namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Diagnostics.CodeAnalysis;
    using System.Globalization;
    using System.Text;
    using Solrovia.Attributes;
    using Solrovia.Messaging;
    using Solrovia.Serialization;

    /// <summary>
    /// Converts Elevator ID using standard values
    /// </summary>
    public class ElevatorLevelIdConverter : Int64Converter
    {
        /// <summary>
        /// Label-to-ID map shared by every method of this converter instance and kept between
        /// calls. Keys are the built labels, so two rows with the same label make Add throw.
        /// </summary>
        private Dictionary<string, long> list = new Dictionary<string, long>();

        /// <summary>
        /// Indicates wheter this converter supports standard values
        /// </summary>
        /// <param name="context">context</param>
        /// <returns>true if supports, false otherwise</returns>
        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            // Always true, so the grid offers a drop-down instead of a plain number box.
            return true;
        }

        /// <summary>
        /// Gets standard values for this converter
        /// </summary>
        /// <param name="context">context</param>
        /// <returns>standard values</returns>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            // Only an Elevator instance can be queried. A null context or any other instance skips
            // the query and returns whatever the dictionary already holds.
            Elevator deviceSolrovia1082 = null;
            if (context != null)
                deviceSolrovia1082 = context.Instance as Elevator;

            if (deviceSolrovia1082 != null)
                try
                {
                    // Request array in the order the controller reads it: type tag, the elevator's
                    // site ID, then the elevator's own ID.
                    object[] objectData = new object[] { OpenAlveVikType.Elevator, deviceSolrovia1082.SiteId, deviceSolrovia1082.Id };

                    // serialize query request
                    byte[] dataRequest = SerializationUtil.SerializeToByteArrayUsingBinaryFormatter<object[]>(objectData);

                    byte[] serverResponse = deviceSolrovia1082.Controller.GetAlveVikCollectionNode(dataRequest);

                    // desirialize the data
                    DataTable objectList = SerializationUtil.DeserializeFromByteArrayUsingBinaryFormatter<DataTable>(serverResponse).Copy();

                    // Cleared only after a response has been deserialized, so a failed request
                    // leaves the previous entries in place for ConvertTo and ConvertFrom.
                    list.Clear();

                    foreach (DataRow row in objectList.Rows)
                    {
                        // For example, LogicalId 3 and ObjectName "Lobby" give the label "3.
                        // Lobby".
                        StringBuilder name = new StringBuilder();
                        name.Append(row["LogicalId"]);
                        name.Append(". ");
                        name.Append(row["ObjectName"]);

                        // The Id column must hold a boxed long for this cast; any other type
                        // throws InvalidCastException. That exception, or a duplicate label, stops
                        // the loop and leaves the dictionary partly filled.
                        list.Add(name.ToString(), (long)row["Id"]);

                        // ElevatorLevel text is parsed as an enum name. An unknown value throws
                        // after this row is already in the dictionary.
                        ElevatorLevelServiceType levelService =
                            (ElevatorLevelServiceType)Enum.Parse(typeof(ElevatorLevelServiceType), row["ElevatorLevel"].ToString());
                        // Writes each row's ID onto the edited Elevator's property for that range.
                        // A value matching no case is ignored, and a later row for the same range
                        // overwrites an earlier one.
                        switch (levelService)
                        {
                            case ElevatorLevelServiceType.Level1To16:
                                deviceSolrovia1082.Level1To16 = (long)row["Id"];
                                break;
                            case ElevatorLevelServiceType.Level17To32:
                                deviceSolrovia1082.Level17To32 = (long)row["Id"];
                                break;
                            case ElevatorLevelServiceType.Level33To48:
                                deviceSolrovia1082.Level33To48 = (long)row["Id"];
                                break;
                            case ElevatorLevelServiceType.Level49To64:
                                deviceSolrovia1082.Level49To64 = (long)row["Id"];
                                break;
                            case ElevatorLevelServiceType.Level65To80:
                                deviceSolrovia1082.Level65To80 = (long)row["Id"];
                                break;
                            case ElevatorLevelServiceType.Level81To96:
                                deviceSolrovia1082.Level81To96 = (long)row["Id"];
                                break;
                            case ElevatorLevelServiceType.Level97To112:
                                deviceSolrovia1082.Level97To112 = (long)row["Id"];
                                break;
                            case ElevatorLevelServiceType.Level113To128:
                                deviceSolrovia1082.Level113To128 = (long)row["Id"];
                                break;
                        }
                    }
                }
                catch (Exception ex)
                {
                    // With a null context the exception is dropped silently. In either case the
                    // method still returns the current dictionary values.
                    if (context != null)
                    {
                        (context.Instance as IPropertyObject).DisplayProvider.DisplayError(ex);
                    }
                }

            // Returns IDs, not labels; the grid gets the text for each ID through ConvertTo.
            return new StandardValuesCollection(list.Values);
        }

        /// <summary>
        /// Determines whether this converter takes only standardized values
        /// </summary>
        /// <param name="context">context</param>
        /// <returns>true</returns>
        public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
        {
            // True restricts the user to the listed IDs; free values cannot be typed in.
            return true;
        }

        /// <summary>
        /// Determines whether this converter can convert an input value to signed integer
        /// </summary>
        /// <param name="context">context</param>
        /// <param name="destinationType">destinationType</param>
        /// <returns>true if it does, false otherwise</returns>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            bool b = false;
            try
            {
                // A long destination is always accepted; every other type defers to
                // Int64Converter.
                if (destinationType == typeof(long))
                {
                    b = true;
                }
                else
                {
                    b = base.CanConvertTo(context, destinationType);
                }
            }
            catch (Exception ex)
            {
                (context.Instance as IPropertyObject).DisplayProvider.DisplayError(ex);
            }

            // False if an exception was caught.
            return b;
        }

        /// <summary>
        /// Convert from user input to signed integer
        /// </summary>
        /// <param name="context">context</param>
        /// <param name="culture">culture</param>
        /// <param name="value">value</param>
        /// <param name="destinationType">destinationType</param>
        /// <returns>converted value</returns>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public override object ConvertTo(
                    ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            string deviceName = string.Empty;
            try
            {
                // Only long-to-string uses the labels. Every other pair goes through the base
                // conversion, and its result is cast to string; a non-string result throws, is
                // reported, and leaves the empty string.
                if (destinationType == typeof(string) && value is long)
                {
                    // Only a positive ID that is not yet known triggers a server query. Zero or a
                    // negative ID never does, and it yields the empty string unless it is already
                    // in the dictionary.
                    if ((long)value > 0 && !list.ContainsValue((long)value))
                    {
                        GetStandardValues(context);
                    }

                    // Linear search by value; the first matching label wins.
                    foreach (KeyValuePair<string, long> keyValuePair in list)
                    {
                        if (keyValuePair.Value == (long)value)
                        {
                            deviceName = keyValuePair.Key;
                            break;
                        }
                    }
                }
                else
                {
                    deviceName = (string)base.ConvertTo(context, culture, value, destinationType);
                }
            }
            catch (Exception ex)
            {
                if (context != null)
                {
                    (context.Instance as IPropertyObject).DisplayProvider.DisplayError(ex);
                }
            }

            // Empty string when no label matched or an exception was caught.
            return deviceName;
        }

        /// <summary>
        /// Determines whether this converter can convert from a specific type to signed integer
        /// </summary>
        /// <param name="context">context</param>
        /// <param name="sourceType">sourceType</param>
        /// <returns>true if it does, false otherwise</returns>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            bool b = false;
            try
            {
                // Strings are always accepted, so a label picked in the grid can be turned back
                // into its ID.
                if (sourceType == typeof(string))
                {
                    b = true;
                }
                else
                {
                    b = base.CanConvertFrom(context, sourceType);
                }
            }
            catch (Exception ex)
            {
                (context.Instance as IPropertyObject).DisplayProvider.DisplayError(ex);
            }

            return b;
        }

        /// <summary>
        /// Convert from string to signed integer
        /// </summary>
        /// <param name="context">context</param>
        /// <param name="culture">culture</param>
        /// <param name="value">value</param>
        /// <returns>converted value</returns>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            object signInteger = null;

            try
            {
                string objectId = value as string;
                if (objectId != null)
                {
                    // Exact label lookup, with no numeric parsing of the string. An unknown label
                    // throws KeyNotFoundException, which is reported, and null is returned.
                    signInteger = list[objectId];
                }
                else
                {
                    signInteger = base.ConvertFrom(context, culture, value);
                }
            }
            catch (Exception ex)
            {
                if (context != null)
                {
                    (context.Instance as IPropertyObject).DisplayProvider.DisplayError(ex);
                }
            }

            // Null when the lookup or the base conversion failed.
            return signInteger;
        }
    }
}
