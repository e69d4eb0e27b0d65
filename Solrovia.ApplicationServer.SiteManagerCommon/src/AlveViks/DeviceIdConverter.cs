/*
 * Converts between a device's Int64 Id and a display string of the form "LogicalId. ObjectName
 * (type label)", so a property grid can offer a fixed drop-down of devices from the site of the
 * AlveVik being edited. GetStandardValues asks the AlveVik's Controller for device rows and
 * filters them by the edited object's concrete type. It stores the result in the table and list
 * fields that ConvertTo and ConvertFrom later search. ConvertTo reloads those fields itself when a
 * positive id is missing from list. When a row matches, both conversions copy its ParentId and
 * HardwareType onto an Output, Input, AnalogueInput or Camera instance.
 */
using System;
using System.ComponentModel;
using System.Collections;
using System.Collections.Generic;
using Solrovia.Attributes;
using System.Data;
using System.Globalization;
using Solrovia.Serialization;
using System.Text;
using Solrovia.Messaging;


namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
    /// <summary>
    /// Unhandled value and type combinations fall back to Int64Converter. The fields are instance
    /// state, so they reflect whichever context last loaded values through this converter.
    /// </summary>
    public class DeviceIdConverter : Int64Converter
    {
        /// <summary>
        /// Holds the rows from the last load, with an added TypeName column. ConvertTo selects from
        /// it by Id and ConvertFrom by LogicalId to get ParentId and HardwareType. It stays null
        /// until a load gets past deserialization.
        /// </summary>
        private DataTable table = null;
        /// <summary>
        /// Maps each display string to its device Id. Values supply the standard values and Keys
        /// are the text ConvertTo returns, so two rows with identical display text make Add throw
        /// and stop the load at that row.
        /// </summary>
        private Dictionary<string, Int64> list = new Dictionary<string, Int64>();

        /// <summary>
        /// Returning true makes the grid offer a drop-down built from GetStandardValues.
        /// </summary>
        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            return true;
        }

        /// <summary>
        /// Rebuilds table and list from the server for the edited AlveVik. Any exception is shown
        /// through the instance's DisplayProvider rather than thrown. Whatever list holds at that
        /// point is returned.
        /// </summary>
        public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            AlveVik alveVik = null;
            // With no context, or an instance that is not an AlveVik, nothing is loaded and the
            // previous list contents (empty on first use) are returned.
            if (context != null && context.Instance != null)
                alveVik = context.Instance as AlveVik;
            if (alveVik != null)
            {
                try
                {
                    // The request is a two-element array of object type and site id, sent with
                    // BinaryFormatter; the reply is a BinaryFormatter-serialized DataTable.
                    object[] allData = new object[] { OpenAlveVikType.Device, alveVik.SiteId };
                    byte[] content = alveVik.Controller.GetAlveVikCollectionNodeContentDetail(SerializationUtil.SerializeToByteArrayUsingBinaryFormatter(allData));
                    // Copy() produces a separate table with the same schema and rows, which this
                    // method then extends and filters.
                    table = SerializationUtil.DeserializeFromByteArrayUsingBinaryFormatter<DataTable>(content).Copy();

                    //Add the type name to distinguish
                    if (table != null)
                    {
                        // TypeName records which OpenAlveVikType each row came from. It later
                        // selects the localized label appended to the display text.
                        table.Columns.Add("TypeName", typeof(OpenAlveVikType));
                    }
                    foreach (DataRow row in table.Rows)
                    {
                        row["TypeName"] = OpenAlveVikType.Device;
                    }
                    //For Analog Input.
                    if (context.Instance.GetType() == typeof(AnalogueInput))
                    {
                        //Only keep the devices whose hardware type supports analog inputs.
                        DataTable tableCopy = table.Copy();
                        // The table is emptied and refilled by ImportRow from the copy, keeping
                        // only rows of the three hardware types tested below. For example, of two
                        // devices where only the second has one of those types, only the second
                        // remains.
                        table.Clear();
                        foreach (DataRow row in tableCopy.Rows)
                        {
                            // The label is set on the copy's row before import, so kept rows carry
                            // AnalogInput instead of Device.
                            row["TypeName"] = OpenAlveVikType.AnalogInput;
                            // Enum.Parse throws when the column text is not a HardwareType name.
                            // That happens before list.Clear, so list keeps its previous entries
                            // and the error is shown by the catch.
                            HardwareType hardwareType = (HardwareType)Enum.Parse(typeof(HardwareType), row["HardwareType"].ToString());
                            if (hardwareType == HardwareType.Solrovia1064IO
                                || hardwareType == HardwareType.Solrovia1065
                                || hardwareType == HardwareType.Solrovia1076IO)
                                table.ImportRow(row);
                        }
                    }
                    else if (context.Instance.GetType() == typeof(Camera))
                    {
                        //Mark all devices in this table as camera entries.
                        foreach (DataRow row in table.Rows)
                        {
                            // Camera keeps every device row but relabels it; the removal list
                            // further down narrows it by hardware type.
                            row["TypeName"] = OpenAlveVikType.Camera;
                        }
                    }
                    else
                    {
                        //Add door controllers to the table.
                        DataTable inputDevices = alveVik.Controller.GetInputOutputEnabledDevicesOfOneSite(OpenAlveVikType.DoorController, alveVik.SiteId);
                        // For any other instance type, the device rows stay and door controllers
                        // and keypads of the same site are appended, each labelled with its own
                        // type.
                        inputDevices.Columns.Add("TypeName", typeof(OpenAlveVikType));
                        //Add keypads to the table.
                        DataTable outputDevices;
                        foreach (DataRow row in inputDevices.Rows)
                        {
                            row["TypeName"] = OpenAlveVikType.DoorController;
                            table.ImportRow(row);
                        }

                        outputDevices = alveVik.Controller.GetInputOutputEnabledDevicesOfOneSite(OpenAlveVikType.Keypad, alveVik.SiteId);
                        outputDevices.Columns.Add("TypeName", typeof(OpenAlveVikType));
                        foreach (DataRow row in outputDevices.Rows)
                        {
                            row["TypeName"] = OpenAlveVikType.Keypad;
                            table.ImportRow(row);
                        }
                    }

                    // Commits the row edits so table holds only unchanged current rows before
                    // later conversions read it.
                    table.AcceptChanges();

                    //set the item to dictionary
                    list.Clear();

                    //Check the established device that the hardware type does not support.
                    ArrayList removedHardwareTypes = new ArrayList();
                    // Names are stored as strings because the HardwareType column holds the enum
                    // name as text (ConvertTo casts it to string). For AnalogueInput and any other
                    // type not tested here the list stays empty and no row is excluded.
                    if (context.Instance.GetType() == typeof(Output))
                    {
                        removedHardwareTypes.Add(HardwareType.Solrovia1050I.ToString());
                        removedHardwareTypes.Add(HardwareType.SolroviaInovonics.ToString());
                        removedHardwareTypes.Add(HardwareType.Solrovia1065EC.ToString());
                    }
                    else if (context.Instance.GetType() == typeof(Input))
                    {
                        removedHardwareTypes.Add(HardwareType.Solrovia1050O.ToString());
                        removedHardwareTypes.Add(HardwareType.Solrovia1065EC.ToString());
                        removedHardwareTypes.Add(HardwareType.Solrovia1064Efm.ToString());
                        removedHardwareTypes.Add(HardwareType.Solrovia1065Efm.ToString());
                    }
                    else if (context.Instance.GetType() == typeof(Camera))
                    {
                        removedHardwareTypes.Add(HardwareType.Solrovia1050O.ToString());
                        removedHardwareTypes.Add(HardwareType.Solrovia1050I.ToString());
                        removedHardwareTypes.Add(HardwareType.Solrovia1058.ToString());
                        removedHardwareTypes.Add(HardwareType.Solrovia1061.ToString());
                        removedHardwareTypes.Add(HardwareType.Solrovia1062.ToString());
                        removedHardwareTypes.Add(HardwareType.Solrovia1064Cri.ToString());
                        removedHardwareTypes.Add(HardwareType.Solrovia1064IO.ToString());
                        removedHardwareTypes.Add(HardwareType.Solrovia1065.ToString());
                        removedHardwareTypes.Add(HardwareType.Solrovia1067.ToString());
                        removedHardwareTypes.Add(HardwareType.Solrovia1068.ToString());
                        removedHardwareTypes.Add(HardwareType.Solrovia1076VC.ToString());
                        removedHardwareTypes.Add(HardwareType.Solrovia1076Cri.ToString());
                        removedHardwareTypes.Add(HardwareType.Solrovia1076IO.ToString());
                        removedHardwareTypes.Add(HardwareType.SolroviaInovonics.ToString());
                        removedHardwareTypes.Add(HardwareType.Solrovia1065EC.ToString());
                        removedHardwareTypes.Add(HardwareType.Solrovia1064Efm.ToString());
                        removedHardwareTypes.Add(HardwareType.Solrovia1065Efm.ToString());
                        removedHardwareTypes.Add(HardwareType.Solrovia8203O.ToString());
                        removedHardwareTypes.Add(HardwareType.Solrovia8204I.ToString());
                        removedHardwareTypes.Add(HardwareType.Solrovia8501.ToString());
                        removedHardwareTypes.Add(HardwareType.SolroviaSart.ToString());
                        removedHardwareTypes.Add(HardwareType.SolroviaIris.ToString());
                        removedHardwareTypes.Add(HardwareType.SolroviaSpiderLock.ToString());
                        removedHardwareTypes.Add(HardwareType.Solrovia8601Cri.ToString());
                    }

                    //set the item to dictionary
                    foreach (DataRow row in table.Rows)
                    {
                        // ArrayList.Contains uses Equals, so a row is skipped only when its
                        // HardwareType text equals one of the names exactly; for an Output, a row
                        // whose type is in its three names is left out of list.
                        if (!removedHardwareTypes.Contains(row["HardwareType"]))
                        {
                            // Builds the entry text. For example, LogicalId 12, ObjectName "Gate"
                            // and TypeName Device give "12. Gate (" + the resource string for key
                            // "OpenAlveVikType_Device" + ")". ConvertFrom later reads back the
                            // part before the first '.' as the LogicalId.
                            StringBuilder item = new StringBuilder();
                            item.Append(row["LogicalId"]);
                            item.Append(". ");
                            item.Append(row["ObjectName"]);
                            item.Append(" ");
                            item.Append("("
                                        + ResourceManagement.ResourceManager.GetString("OpenAlveVikType_"
                                                                                + ((OpenAlveVikType)Enum.Parse(typeof(OpenAlveVikType), row["TypeName"].ToString())).ToString()
                                                                                )
                                        + ")");
                            // Id must be stored as Int64 for the unboxing cast to succeed; a
                            // duplicate key throws here.
                            list.Add(item.ToString(), (Int64)row["Id"]);
                        }
                    }
                }
                catch (Exception ex)
                {
                    ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
                }
            }

            // The collection is taken from the shared dictionary, so after a failed load it still
            // returns the entries already added or kept.
            return new StandardValuesCollection(list.Values);
        }

        /// <summary>
        /// Returning true limits the user to the listed devices instead of free text.
        /// </summary>
        public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
        {
            return true;
        }

        /// <summary>
        /// Int64 is reported convertible outright; other types defer to Int64Converter, and on an
        /// exception the error is shown and false is returned.
        /// </summary>
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            bool canConvert = false;
            try
            {
                if (destinationType == typeof(Int64))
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
                ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
            }
            return canConvert;
        }

        /// <summary>
        /// Only Int64 to string is handled here: the id is looked up in list and its key returned,
        /// or an empty string when no entry matches or an error occurs.
        /// </summary>
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            string keyInList = string.Empty;
            try
            {
                if (destinationType == typeof(string) && value is Int64)
                {
                    // A positive id not yet in list triggers a reload for this context. Zero or
                    // negative ids mean no selection and never cause a reload.
                    if ((Int64)value > 0 && !list.ContainsValue((Int64)value))
                    {
                        this.GetStandardValues(context);
                    }
                    foreach (KeyValuePair<string, Int64> keyvalue in list)
                    {
                        if (keyvalue.Value == (Int64)value)
                        {
                            keyInList = keyvalue.Key;
                            // The matching row in table supplies the controller (ParentId) and
                            // hardware type written onto the edited object.
                            if (this.table != null && this.table.Rows.Count > 0)
                            {
                                // The filter is built from the numeric id, e.g. "Id = 42"; only
                                // the first matching row is used.
                                DataRow[] rows = this.table.Select("Id = " + (value == null ? null : value.ToString()));
                                if (rows.Length > 0)
                                {
                                    // ParentId must hold Int64 and HardwareType a string naming an
                                    // enum member, or the casts and parse throw into the catch.
                                    long rtuId = (long)rows[0]["ParentId"];
                                    HardwareType ht = (HardwareType)Enum.Parse(typeof(HardwareType), (string)rows[0]["HardwareType"]);
                                    if (context != null)
                                    {
                                        if (context.Instance.GetType() == typeof(Output))
                                        {
                                            Output obj = (Output)context.Instance;
                                            obj.ControllerId = rtuId;
                                            obj.HardwareType = ht;
                                        }
                                        else if (context.Instance.GetType() == typeof(Input))
                                        {
                                            Input obj = (Input)context.Instance;
                                            obj.ControllerId = rtuId;
                                            obj.HardwareType = ht;
                                        }
                                        else if (context.Instance.GetType() == typeof(AnalogueInput))
                                        {
                                            AnalogueInput obj = (AnalogueInput)context.Instance;
                                            obj.ControllerId = rtuId;
                                            obj.HardwareType = ht;
                                        }
                                        else if (context.Instance.GetType() == typeof(Camera))
                                        {
                                            Camera obj = (Camera)context.Instance;
                                            obj.ControllerId = rtuId;
                                            obj.HardwareType = ht;
                                        }
                                    }
                                }
                            }
                            // Stops at the first entry with the requested id, leaving keyInList
                            // set to its display text.
                            break;
                        }

                        //If no device is selected, the RTU should be set to empty.
                        if ((Int64)value <= 0)
                        {
                            // This reset sits inside the loop, so it runs only when list has
                            // entries that did not match. For value 0 it clears ControllerId to 0
                            // and HardwareType to Unknown, and the returned text stays empty.
                            if (context != null)
                            {
                                if (context.Instance.GetType() == typeof(Output))
                                {
                                    Output obj = (Output)context.Instance;
                                    obj.ControllerId = 0;
                                    obj.HardwareType = HardwareType.Unknown;
                                }
                                else if (context.Instance.GetType() == typeof(Input))
                                {
                                    Input obj = (Input)context.Instance;
                                    obj.ControllerId = 0;
                                    obj.HardwareType = HardwareType.Unknown;
                                }
                                else if (context.Instance.GetType() == typeof(Camera))
                                {
                                    Camera obj = (Camera)context.Instance;
                                    obj.ControllerId = 0;
                                    obj.HardwareType = HardwareType.Unknown;
                                }
                                else if (context.Instance.GetType() == typeof(AnalogueInput))
                                {
                                    AnalogueInput obj = (AnalogueInput)context.Instance;
                                    obj.ControllerId = 0;
                                    obj.HardwareType = HardwareType.Unknown;
                                }
                            }
                        }
                    }
                }
                else
                {
                    // Other combinations, such as Int64 to a non-string type, are delegated to
                    // Int64Converter and the result cast to string.
                    keyInList = (string)base.ConvertTo(context, culture, value, destinationType);
                }
            }
            catch (Exception ex)
            {
                // Errors are shown only when a context exists; the method then returns whatever
                // keyInList held, normally empty.
                if (context != null) 
                {
                    ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
                }
            }
            return keyInList;
        }

        /// <summary>
        /// Strings are accepted so the text chosen in the drop-down can be turned back into an id.
        /// </summary>
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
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
                ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
            }
            return canConvert;
        }

        /// <summary>
        /// Maps a chosen display string back to its device Id and updates the edited object's
        /// controller fields. An empty string returns null, meaning no device.
        /// </summary>
        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            if (context == null)
                throw new ArgumentNullException("context");
            object deviceId = null;
            string v = value as string;
            if (v.Length == 0)
                return deviceId;
            try
            {
                if (v is string)
                {
                    // Controller fields are updated only when table has rows; otherwise just the
                    // Id lookup below runs.
                    if (this.table != null && this.table.Rows.Count > 0)
                    {
                        //Get RTU ID
                        long rtuId = 0;
                        HardwareType hardwareType = HardwareType.Unknown;
                        // The LogicalId is the text before the first '.', e.g. "12. Gate (Device)"
                        // gives "12". Single quotes are doubled because the value sits inside a
                        // quoted DataTable filter literal.
                        string logicalId = v.Substring(0, v.IndexOf('.'));
                        StringBuilder rowFilter = new StringBuilder();
                        rowFilter.Append("LogicalId = '");
                        rowFilter.Append(logicalId.Replace("'", "''"));
                        rowFilter.Append("'");
                        // The first row with that LogicalId supplies ParentId and HardwareType.
                        // With no match, ControllerId 0 and HardwareType Unknown are written
                        // below.
                        DataRow[] rows = this.table.Select(rowFilter.ToString());
                        if (rows.Length > 0)
                        {
                            rtuId = (long)rows[0]["ParentId"];
                            hardwareType = (HardwareType)Enum.Parse(typeof(HardwareType), (string)rows[0]["HardwareType"]);
                        }

                        if (context != null)
                        {
                            if (context.Instance.GetType() == typeof(Output))
                            {
                                Output obj = (Output)context.Instance;
                                obj.ControllerId = rtuId;
                                obj.HardwareType = hardwareType;
                            }
                            else if (context.Instance.GetType() == typeof(Input))
                            {
                                Input obj = (Input)context.Instance;
                                obj.ControllerId = rtuId;
                                obj.HardwareType = hardwareType;
                            }
                            else if (context.Instance.GetType() == typeof(Camera))
                            {
                                Camera obj = (Camera)context.Instance;
                                obj.ControllerId = rtuId;
                                obj.HardwareType = hardwareType;
                            }
                            else if (context.Instance.GetType() == typeof(AnalogueInput))
                            {
                                AnalogueInput obj = (AnalogueInput)context.Instance;
                                obj.ControllerId = rtuId;
                                obj.HardwareType = hardwareType;
                            }
                        }
                    }
                    // The indexer throws when the text is not a key in list. The catch then shows
                    // the error and null is returned.
                    deviceId = list[v];
                }
                else
                {
                    deviceId = base.ConvertFrom(context, culture, value);
                }
            }
            catch (Exception ex)
            {
                if (context != null)
                {
                    ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
                }
            }
            return deviceId;
        }
    }
}
