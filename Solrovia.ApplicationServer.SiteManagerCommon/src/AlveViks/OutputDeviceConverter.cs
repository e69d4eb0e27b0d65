/*
 * Supplies the PhysicalId choices for an Output in a property grid. GetStandardValues asks the
 * output's Controller for the outputs of the same site on the same parent. It checks whether the
 * parent is a Device, Keypad or DoorController, and fills a dictionary mapping display text to
 * point number for points 1 up to that hardware's MaxOutputPoints. The text for points already
 * held by an output is built from resource formats. ConvertTo turns a point number into its text,
 * rebuilding the dictionary when it was built for another parent or lacks the number, and
 * ConvertFrom maps chosen text back to the number. Exceptions inside the conversion and list
 * methods are caught and passed to the instance's DisplayProvider.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using Solrovia.Attributes;
using Solrovia.ResourceManagement;
using Solrovia.Serialization;
using Solrovia.Messaging;

namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
    public class OutputDeviceConverter : Int32Converter
    {
        #region ITypeDescriptorContext Members

        /// <summary>
        /// Reports that a list is offered unless the instance is an Output with ParentId zero or
        /// less. It answers true for any other instance, and also when a missing context makes the
        /// lookup fail.
        /// </summary>
        public override Boolean GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            Boolean standardValuesSupported = true;

            try
            {
                Output output = context.Instance as Output;

                if (null != output)
                {
                    if (output.ParentId <= 0)
                        standardValuesSupported = false;
                }
            }
            catch (Exception ex)
            {
                if (null != context)
                {
                    ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
                }
            }
            
            return standardValuesSupported;
        }

        /// <summary>
        /// Clears the dictionary and listParentId on every call, so a failure, a missing parent or
        /// an unknown parent type leaves an empty list. For an unknown parent type, listParentId is
        /// still recorded. The helpers add to the cleared dictionary, and ConvertTo and ConvertFrom
        /// read it afterwards.
        /// </summary>
        public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            try
            {
                list.Clear();
                listParentId = null;

                if (context != null && context.Instance is Output)
                {
                    Output output = context.Instance as Output;

                    if (output != null && output.ParentId > 0)
                    {
                        // Get all outputs connected to the chosen device:

                        // New object required to add OpenAlveVikType for Output type:
                        Object[] deviceIds = new Object[] { OpenAlveVikType.Output, output.SiteId, output.ParentId };
                        Byte[] serializedDataTableData = output.Controller.GetAlveViksOfOneSiteConnectedToParticularParentObject(
                            SerializationUtil.SerializeToByteArrayUsingBinaryFormatter(deviceIds));
                        DataTable dataTable = SerializationUtil.DeserializeFromByteArrayUsingBinaryFormatter<DataTable>(
                            serializedDataTableData).Copy();

                        // also get the type of the device, then add to the list of standard values
                        // E.G. if the ParentId points to a Keypad, then only populate the list of
                        // standard values with the physical ids corresponding with the hardware points
                        // of the Keypad, not all output hardware points of an EX1
                        listParentId = output.ParentId;
                        // The parent object is fetched to learn which hardware it is. Each of the
                        // three types has its own helper, and all three fill the dictionary by the
                        // same rules.
                        AlveVik alveVik = output.Controller.GetAlveVik(output.ParentId);
                        if (alveVik is Device)
                        {
                            getDeviceInfo(alveVik as Device, dataTable, output);
                        }
                        else if (alveVik is Keypad)
                        {
                            getKeypadInfo(alveVik as Keypad, dataTable, output);
                        }
                        else if (alveVik is DoorController)
                        {
                            getDoorControllerInfo(alveVik as DoorController, dataTable, output);
                        }                        
                    }
                }
            }
            catch(Exception ex)
            {
                if (null != context)
                {
                    ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
                }
            }            

            // Built from the dictionary's values, so the grid holds point numbers and gets their
            // text from ConvertTo.
            return new StandardValuesCollection(list.Values);
        }

        /// <summary>
        /// Only listed points can be chosen; free text entry is not offered.
        /// </summary>
        public override Boolean GetStandardValuesExclusive(ITypeDescriptorContext context)
        {
            return true;
        }

        #endregion

        #region TypeConverter Members

        /// <summary>
        /// Int32 is accepted directly; every other type, String included, is left to
        /// Int32Converter.
        /// </summary>
        public override Boolean CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            Boolean result = false;

            try
            {
                // Is conversion to Int32 supported?
                if (destinationType == typeof(Int32))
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
        /// For an Int32 converted to String, it returns the dictionary key whose value is that
        /// point; any other request goes to the base converter. An empty string is returned when no
        /// key matches and no fallback is found, or when an exception was caught.
        /// </summary>
        public override Object ConvertTo(ITypeDescriptorContext context, CultureInfo culture,
            Object value, Type destinationType)
        {
            String outputPhysicalId = String.Empty;            
            
            try
            {
                // The only type of conversion supported is from physicalId to string:                                  
                
                // Is conversion to string supported and physicalId is greater than zero?     
                if (destinationType == typeof(String) && value is Int32)                          
                {
                     // Was the list populated for the current parent device of the output?
                     Output currentOutput = context != null ? context.Instance as Output : null;
                     // Object.Equals compares the two boxed Int64 values by value. A null
                     // listParentId never matches, so a list not yet built for a parent is built
                     // here.
                     if (currentOutput != null && !Object.Equals(listParentId, currentOutput.ParentId))
                     {
                         GetStandardValues(context);
                     }

                     // Is list already populated with this physical id
                     if (((Int32)value) > 0 && !list.ContainsValue((Int32)value))                   
                     {
                         // Populate list with physical id(s) connected to parent device of the output:
                         GetStandardValues(context);
                     }
                     
                     // A linear search by value, since the dictionary is keyed by text. The first
                     // matching entry wins.
                     foreach (KeyValuePair<String, Int32> pair in list)
                     {
                         if (pair.Value == (Int32)value)
                         {
                             outputPhysicalId = pair.Key;
                             break;
                         }
                     }

                     // Reached, for example, when the value is 0. It takes the first key met in
                     // enumeration that has no '-' and assigns that point to the output.
                     if (String.IsNullOrEmpty(outputPhysicalId))
                     {
                         if (null != context)
                         {
                             foreach (KeyValuePair<String, Int32> pair in list)
                             {
                                 // Cannot have a "-" in the key if the stored physical id is from the hardware
                                 if (pair.Key.IndexOf('-') < 0)
                                 {
                                     outputPhysicalId = pair.Key;

                                     // Set physical id of output to the first potential useable physical id:
                                     Output output = context.Instance as Output;
                                     // Side effect: merely rendering the value writes PhysicalId
                                     // on the output through its setter.
                                     output.PhysicalId = pair.Value;
                                     break;
                                 }
                             }                             
                         }                                                 
                     }                                         
                }                
                else
                {
                     outputPhysicalId = (String)base.ConvertTo(context, culture, value, destinationType);
                 }
            }
            catch(Exception ex)
            {
                if (null != context)
                {
                    ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
                }
            }            

            return outputPhysicalId;
        }

        /// <summary>
        /// String is accepted so that text chosen from the list can be mapped back; other source
        /// types are left to Int32Converter.
        /// </summary>
        public override Boolean CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            Boolean result = false;

            try
            {
                // Is conversion from string to output physicalId supported?
                if (sourceType == typeof(String))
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

        /// <summary>
        /// Looks the text up as a dictionary key, so only texts from the current list convert. An
        /// unknown text throws KeyNotFoundException, which is caught and shown, and null is
        /// returned. Non-string values go to Int32Converter.
        /// </summary>
        public override Object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, Object value)
        {
            Object convertedValue = null;

            try
            {
                // The logic below is required because the physical id populated into
                // the standard values list  will ouput the physical ids bound to vocabs.
                // When physical id is requested to be updated and saved, the updated object
                // will be sent back with the physical id as a Int32, but value in Int32 is
                // not the physical id, rather it is the Sequenceno column value in DB.
                // The Sequenceno column is a combination of site id and physicalid, e.g. 1001

                // Is source type a string?
                String stringValue = value as String;
                if(stringValue != null)
                {
                    // Get sequence no based on selected physical id
                    convertedValue = list[stringValue];
                }
                else
                {
                    convertedValue = base.ConvertFrom(context, culture, value);
                }
            }            
            catch (Exception ex)
            {
                if (null != context)
                {
                    ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
                }
            }
            
            return convertedValue;
        }

        #endregion

        #region Helper Methods

        /// <summary>
        /// Adds one entry per point, from 1 to the keypad hardware's MaxOutputPoints. A point that
        /// no output holds is keyed by its plain number. A point held by an output gets a formatted
        /// text chosen by the three cases below.
        /// </summary>
        private void getKeypadInfo(Keypad keypad, DataTable table, Output output)
        {
            for (int i = 1; i <= keypad.DeviceHardware.MaxOutputPoints; i++)
            {
                DataRow[] rows = table.Select("PhysicalId = " + i.ToString());

                if (rows.Length > 0)
                {
                    String message;

                    // Case one: another output holds this point and this output also claims it. A
                    // stored output (Id above zero) gets one format with the point. A new output
                    // gets another format that also receives the other output's LogicalId; this
                    // matches UpdateOtherOutputs, which deletes that other output when this one is
                    // new.
                    if (output.Id != (Int64)rows[0]["Id"] && output.PhysicalId == i)
                    {
                        if (output.Id > 0)
                        {
                            message = String.Format(CultureInfo.CurrentCulture,
                                                     ResourceManager.GetString("Output_FormatMessage_PhysicalIdToBeUsed"), i);
                        }
                        else
                        {
                            message = String.Format(CultureInfo.CurrentCulture,
                               ResourceManager.GetString("Output_FormatMessage_PhysicalIdToBeUsedAndDeleteOtherOutput"),
                               i, (Int32)rows[0]["LogicalId"]);
                        }
                    }
                    else if (output.Id == (Int64)rows[0]["Id"] && output.PhysicalId > 0 &&
                        output.PhysicalId != i)
                    {
                        // Get output with old physical id
                        DataRow[] oldPhysIdRows = table.Select("PhysicalId = " + output.PhysicalId.ToString());
                        if (oldPhysIdRows.Length > 0)
                        {
                            message = String.Format(CultureInfo.CurrentCulture,
                                                    ResourceManager.GetString("Output_FormatMessage_PhysicalIdReassigned"),
                                        i, oldPhysIdRows[0]["LogicalId"]);
                        }
                        else
                        {
                            message = i.ToString(CultureInfo.CurrentCulture);
                        }
                    }
                    else
                    {
                        message = String.Format(CultureInfo.CurrentCulture,
                                                ResourceManager.GetString("Output_FormatMessage_PhysicalIdUsed"),
                                        i, rows[0]["LogicalId"]);
                    }

                    // Keys must be unique: a repeated text makes Add throw. GetStandardValues
                    // catches and shows that exception, and the points added before it stay in the
                    // list.
                    list.Add(message, i);
                }
                else
                {
                    // Free points are keyed by their invariant-culture number, which contains no
                    // '-', so ConvertTo's fallback can pick them.
                    list.Add(i.ToString(CultureInfo.InvariantCulture), i);
                }
            }
        }

        /// <summary>
        /// Same rules as getKeypadInfo, with the point count taken from the door controller's
        /// hardware.
        /// </summary>
        private void getDoorControllerInfo(DoorController doorController, DataTable table, Output output)
        {
            for (int i = 1; i <= doorController.DeviceHardware.MaxOutputPoints; i++)
            {
                DataRow[] rows = table.Select("PhysicalId = " + i.ToString());

                if (rows.Length > 0)
                {
                    String message;

                    if (output.Id != (Int64)rows[0]["Id"] && output.PhysicalId == i)
                    {
                        if (output.Id > 0)
                        {
                            message = String.Format(CultureInfo.CurrentCulture,
                                                     ResourceManager.GetString("Output_FormatMessage_PhysicalIdToBeUsed"), i);
                        }
                        else
                        {
                            message = String.Format(CultureInfo.CurrentCulture,
                               ResourceManager.GetString("Output_FormatMessage_PhysicalIdToBeUsedAndDeleteOtherOutput"),
                               i, (Int32)rows[0]["LogicalId"]);
                        }
                    }
                    else if (output.Id == (Int64)rows[0]["Id"] && output.PhysicalId > 0 &&
                        output.PhysicalId != i)
                    {
                        // Get output with old physical id
                        DataRow[] oldPhysIdRows = table.Select("PhysicalId = " + output.PhysicalId.ToString());
                        if (oldPhysIdRows.Length > 0)
                        {
                            message = String.Format(CultureInfo.CurrentCulture,
                                                    ResourceManager.GetString("Output_FormatMessage_PhysicalIdReassigned"),
                                        i, oldPhysIdRows[0]["LogicalId"]);
                        }
                        else
                        {
                            message = i.ToString(CultureInfo.CurrentCulture);
                        }
                    }
                    else
                    {
                        message = String.Format(CultureInfo.CurrentCulture,
                                                ResourceManager.GetString("Output_FormatMessage_PhysicalIdUsed"),
                                        i, rows[0]["LogicalId"]);
                    }

                    list.Add(message, i);
                }
                else
                {
                    list.Add(i.ToString(CultureInfo.InvariantCulture), i);
                }
            }
        }

        /// <summary>
        /// Same rules as getKeypadInfo, applied to a Device. Example: with 4 points and an output
        /// stored only at point 3 that this output does not claim, the keys are "1", "2", the
        /// used-point text for 3, and "4", with values 1 to 4.
        /// </summary>
        private void getDeviceInfo(Device device, DataTable table, Output output)
        {            
            for (int i = 1; i <= device.DeviceHardware.MaxOutputPoints; i++)
            {                
                DataRow[] rows = table.Select("PhysicalId = " + i.ToString());

                if (rows.Length > 0)
                {
                    String message;

                    if (output.Id != (Int64)rows[0]["Id"] && output.PhysicalId == i)
                    {
                        if (output.Id > 0)
                        {
                            message = String.Format(CultureInfo.CurrentCulture,
                                                     ResourceManager.GetString("Output_FormatMessage_PhysicalIdToBeUsed"), i);
                        }
                        else
                        {
                            message = String.Format(CultureInfo.CurrentCulture,
                               ResourceManager.GetString("Output_FormatMessage_PhysicalIdToBeUsedAndDeleteOtherOutput"),
                               i, (Int32)rows[0]["LogicalId"]);
                        }                        
                    }
                    else if(output.Id == (Int64)rows[0]["Id"] && output.PhysicalId > 0 && 
                        output.PhysicalId != i)
                    {
                        // Get output with old physical id
                        DataRow[] oldPhysIdRows = table.Select("PhysicalId = " + output.PhysicalId.ToString());
                        if (oldPhysIdRows.Length > 0)
                        {
                            message = String.Format(CultureInfo.CurrentCulture,
                                                    ResourceManager.GetString("Output_FormatMessage_PhysicalIdReassigned"),
                                        i, oldPhysIdRows[0]["LogicalId"]);
                        }
                        else
                        {
                            message = i.ToString(CultureInfo.CurrentCulture);
                        }
                    }
                    else
                    {
                        message = String.Format(CultureInfo.CurrentCulture,
                                                ResourceManager.GetString("Output_FormatMessage_PhysicalIdUsed"), 
                                        i, rows[0]["LogicalId"]);
                    }

                    list.Add(message, i);
                }
                else
                {
                    list.Add(i.ToString(CultureInfo.InvariantCulture), i);
                }
            }
            
        }

        #endregion       
        
        /// <summary>
        /// Maps display text to point number. GetStandardValues rebuilds it, and ConvertTo and
        /// ConvertFrom read it, so text converts back only while the list it came from is current.
        /// </summary>
        private Dictionary<String, Int32> list = new Dictionary<string, int>();
        /// <summary>
        /// The boxed ParentId the list was last built for. It is null after a reset, and stays null
        /// when the instance had no positive parent.
        /// </summary>
        private Object listParentId;
    }
}
