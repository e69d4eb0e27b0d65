/*
 * Converts an Input's physical input number to and from a display label, and supplies the
 * drop-down of input points on its parent Keypad, DoorController or Device. GetStandardValues
 * fetches the inputs and analogue inputs under the same site and parent through binary-serialized
 * controller calls. A helper then fills the shared list field with one label per point, from 1 to
 * the parent's MaxInputPoints. ConvertTo and ConvertFrom read that field, and ConvertTo refills it
 * when its value is missing, so ConvertFrom only knows labels from the latest fill. Exceptions are
 * caught and reported through the instance's DisplayProvider.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Globalization;
using Solrovia.Attributes;
using Solrovia.Messaging;
using Solrovia.ResourceManagement;
using Solrovia.Serialization;
using System.Collections.Generic;

namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
    /// <summary>
    /// Class is used to convert integer value to string value and vice versa for input device property.
    /// </summary>
    public class InputDeviceConverter : Int32Converter
    {
        /// <summary>
        /// Holds the list of enum options.
        /// </summary>
        private Dictionary<string, int> list = new Dictionary<string, int>();

        /// <summary>
        /// Gets if will show editor button.
        /// </summary>
        /// <param name="context">Defines the context.</param>
        /// <returns>true or false.</returns>
        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            // Starts as true, so an instance that is not an Input still gets the drop-down button.
            bool returnValue = true;
            try
            {
                Input input = context.Instance as Input;
                if (input != null)
                {
                    // An Input whose ParentId is zero or negative has no parent hardware to list
                    // points for, and GetStandardValues would give it an empty list, so the button
                    // is hidden instead.
                    if (!(input.ParentId > 0))
                        returnValue = false;
                }
            }
            catch (Exception ex)
            {
                // With a null context the cast above has already thrown, and the error is dropped
                // because there is no instance to report it through; true is still returned.
                if (context != null)
                {
                    ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
                }
            }

            return returnValue;
        }

        /// <summary>
        /// Gets the Editor collection.
        /// </summary>
        /// <param name="context">Defines the context.</param>
        /// <returns>Returns the standard values collection.</returns>
        public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            try
            {
                // Emptied on every call because the helpers add keys with Dictionary.Add, and
                // labels left from an earlier Input or parent would otherwise stay in the
                // drop-down or collide with new keys.
                list.Clear();

                if (context != null && context.Instance is Input)
                {
                    Input input = context.Instance as Input;
                    // Only an Input attached to a parent (ParentId above zero) gets entries;
                    // otherwise the list stays empty and an empty collection is returned.
                    if (input != null && input.ParentId > 0)
                    {
                        // Get other child of site and parent
                        object[] dataArray = new object[] { OpenAlveVikType.Input, input.SiteId, input.ParentId };
                        // The request is an object array holding the type to look for, the site id
                        // and the parent id, sent as a binary-serialized byte array. The reply is
                        // a binary-serialized DataTable whose rows the helpers read by their
                        // PhysicalId, Id and LogicalId columns.
                        byte[] b = input.Controller.GetAlveViksOfOneSiteConnectedToParticularParentObject(SerializationUtil.SerializeToByteArrayUsingBinaryFormatter<object[]>(dataArray));
                        // Copy() gives the helpers their own table to run Select on.
                        DataTable dataTable = SerializationUtil.DeserializeFromByteArrayUsingBinaryFormatter<DataTable>(b).Copy();

                        // Get parent Info
                        AlveVik parent = input.Controller.GetAlveVik(input.ParentId);

                        // Get sites and parents of analogue input
                        dataArray = new object[] { OpenAlveVikType.AnalogueInput, input.SiteId, input.ParentId };
                        // Analogue inputs on the same parent are fetched with the same call. Only
                        // GetDeviceInfo uses them, to tell whether a point with no digital input
                        // is taken by an analogue one.
                        b = input.Controller.GetAlveViksOfOneSiteConnectedToParticularParentObject(SerializationUtil.SerializeToByteArrayUsingBinaryFormatter<object[]>(dataArray));
                        DataTable analogueInput = SerializationUtil.DeserializeFromByteArrayUsingBinaryFormatter<DataTable>(b).Copy();

                        // Only these three parent types fill the list; any other parent, or a null
                        // one, leaves it empty.
                        if (parent is Device)
                            GetDeviceInfo(parent as Device, dataTable, analogueInput, input);
                        else if (parent is Keypad)
                            GetKeypadInfo(parent as Keypad, dataTable, input);
                        else if (parent is DoorController)
                            GetDoorControllerInfo(parent as DoorController, dataTable, input);
                    }
                }
            }
            catch (Exception ex)
            {
                if (context != null)
                {
                    ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
                }
            }

            // The collection holds point numbers, not labels, and each number is shown through
            // ConvertTo. If a helper threw midway, the points added before the error are still
            // returned.
            return new StandardValuesCollection(list.Values);
        }

        /// <summary>
        /// Gets are standard values exclusive.
        /// </summary>
        /// <param name="context">Defines the context.</param>
        /// <returns>Returns the value.</returns>
        public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
        {
            // Only listed points may be chosen; free text is not accepted as a value.
            return true;
        }

        /// <summary>
        /// Gets if can convert current value to string.
        /// </summary>
        /// <param name="context">Defines the context.</param>
        /// <param name="destinationType">Defines the destination type.</param>
        /// <returns>Returns the value.</returns>
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            bool returnValue = false;

            try
            {
                // An int target is always allowed; every other target is decided by
                // Int32Converter.
                if (destinationType == typeof(int))
                {
                    returnValue = true;
                }
                else
                {
                    returnValue = base.CanConvertTo(context, destinationType);
                }
            }
            catch (Exception ex)
            {
                ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
            }

            return returnValue;
        }

        /// <summary>
        /// Converts the editor value display.
        /// </summary>
        /// <param name="context">Defines the context.</param>
        /// <param name="culture">Defines the culture info.</param>
        /// <param name="value">Defines the value.</param>
        /// <param name="destinationType">Defines the destination type.</param>
        /// <returns>Returns the result.</returns>
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            string returnValue = string.Empty;

            try
            {
                // Only int-to-string conversion is customised; every other pairing goes to
                // Int32Converter.
                if (destinationType == typeof(string) && value is int)
                {
                    // Checks if the editor list has been set so that it can look for the current editor value.
                    if ((int)value > 0 && !list.ContainsValue((int)value))
                    {
                        // A positive value missing from the list means the list was never filled,
                        // or was filled for another Input or parent, so it is rebuilt before the
                        // label lookup.
                        GetStandardValues(context);
                    }

                    // Grabs the displayed name of the Input Device so that it can be returned.
                    foreach (KeyValuePair<string, int> kvp in list)
                    {
                        // Each point number is added at most once per fill, so the first match is
                        // the only label for the value.
                        if (kvp.Value == (int)value)
                        {
                            returnValue = kvp.Key;
                            break;
                        }
                    }

                    // Read as AlveVik so ParentId can be tested. The block below runs only when no
                    // label matched, for example for value 0, meaning no point is assigned yet.
                    AlveVik parentObject = context.Instance as AlveVik;
                    if (string.IsNullOrEmpty(returnValue) && parentObject != null && parentObject.ParentId > 0)
                    {
                        // A value of zero or less skipped the refill above, so the list is built
                        // now, before a default point is chosen.
                        if ((int)value <= 0)
                        {
                            GetStandardValues(context);
                        }

                        // Grabs the displayed name of the available/unused input.
                        foreach (KeyValuePair<string, int> kvp in list)
                        {
                            // A key without '-' is taken as a free point, since free points are
                            // keyed by their bare number, such as "3". The first such entry met
                            // while enumerating becomes the label and is written into the Input's
                            // PhysicalId, so showing an unassigned input also assigns it a point.
                            // With points 1 and 2 used and 3 free, the label is "3" and PhysicalId
                            // becomes 3.
                            if (kvp.Key.IndexOf('-') < 0)
                            {
                                returnValue = kvp.Key;
                                Input input = context.Instance as Input;
                                input.PhysicalId = kvp.Value;
                                break;
                            }
                        }
                    }
                }
                else
                {
                    return base.ConvertTo(context, culture, value, destinationType);
                }
            }
            catch (Exception ex)
            {
                if (context != null)
                {
                    ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
                }
            }

            // Empty string when no label matched and no free point was found.
            return returnValue;
        }

        /// <summary>
        /// Gets if can convert from a string.
        /// </summary>
        /// <param name="context">Defines the context.</param>
        /// <param name="sourceType">Defines the source type.</param>
        /// <returns>Returns the result.</returns>
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            bool returnValue = false;

            try
            {
                // Strings are accepted so that a chosen label can be turned back into its point
                // number by ConvertFrom.
                if (sourceType == typeof(string))
                {
                    returnValue = true;
                }
                else
                {
                    returnValue = base.CanConvertFrom(context, sourceType);
                }
            }
            catch (Exception ex)
            {
                ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
            }

            return returnValue;
        }

        /// <summary>
        /// Converts from a string.
        /// </summary>
        /// <param name="context">Defines the context.</param>
        /// <param name="culture">Defines the culture info.</param>
        /// <param name="value">Defines the value.</param>
        /// <returns>Returns the result.</returns>
        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            object returnValue = null;

            try
            {
                string s = value as string;
                if (s != null)
                {
                    // Looks the label up in the list from the latest fill. A label not in it
                    // throws KeyNotFoundException, which is reported below and leaves null as the
                    // result.
                    returnValue = list[s];
                }
                else
                {
                    returnValue = base.ConvertFrom(context, culture, value);
                }
            }
            catch (Exception ex)
            {
                if (context != null)
                {
                    ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
                }
            }

            return returnValue;
        }

        /// <summary>
        /// Adds one entry per keypad input point from 1 to MaxInputPoints, keyed by a label and
        /// valued by the point number. A point with no input row gets its bare number. A used point
        /// gets a resource-formatted message, chosen by how the row relates to the Input being
        /// edited.
        /// </summary>
        private void GetKeypadInfo(Keypad keypad, DataTable table, Input input)
        {
            for (int inputPointer = 1; inputPointer <= keypad.DeviceHardware.MaxInputPoints; inputPointer++)
            {
                // Finds the input already recorded at this point with a filter such as "PhysicalId
                // = 3"; only the first matching row is read.
                DataRow[] rowArray = table.Select("PhysicalId = " + inputPointer.ToString());
                if (rowArray.Length > 0)
                {
                    string dataToFill;
                    // Another input's row sits at the point this Input is now set to, so the point
                    // is about to be taken over. A saved Input (Id above zero) gets a message with
                    // the point; an unsaved one gets a message that also names the other input's
                    // LogicalId.
                    if (input.Id != (long)rowArray[0]["Id"] && input.PhysicalId == inputPointer)
                    {
                        if (input.Id > 0)
                            dataToFill = string.Format(CultureInfo.CurrentCulture, ResourceManager.GetString("Input_FormatMessage_PhysicalIdToBeUsed"), inputPointer);
                        else
                            dataToFill = string.Format(CultureInfo.CurrentCulture, ResourceManager.GetString("Input_FormatMessage_PhysicalIdToBeUsedAndDeleteOtherInput"), inputPointer, (int)rowArray[0]["LogicalId"]);
                    }
                    else if (input.Id == (long)rowArray[0]["Id"] && input.PhysicalId > 0 && input.PhysicalId != inputPointer)
                    {
                        // The row is this Input at its stored point, but its PhysicalId now points
                        // elsewhere, so this point is being given up, and the row at the new
                        // PhysicalId decides the label. Example: Input Id 7 is stored at point 2
                        // and moved to 4, where Id 9 with LogicalId 12 sits. Point 2 gets the
                        // reassigned message with 2 and 12, and point 4 gets the to-be-used
                        // message.
                        DataRow[] newIdRow = table.Select("PhysicalId = " + input.PhysicalId.ToString());

                        // With nothing at the new point, the vacated point is shown as its bare
                        // number, which ConvertTo treats as free.
                        if (newIdRow.Length > 0)
                            dataToFill = string.Format(CultureInfo.CurrentCulture, ResourceManager.GetString("Input_FormatMessage_PhysicalIdReassigned"), inputPointer, newIdRow[0]["LogicalId"]);
                        else
                            dataToFill = inputPointer.ToString(CultureInfo.CurrentCulture);
                    }
                    else
                    {
                        // Every other case, including this Input at an unchanged point, shows the
                        // point as used by the row's LogicalId.
                        dataToFill = string.Format(CultureInfo.CurrentCulture, ResourceManager.GetString("Input_FormatMessage_PhysicalIdUsed"), inputPointer, rowArray[0]["LogicalId"]);
                    }

                    // Add throws on a duplicate label; the exception reaches GetStandardValues,
                    // which reports it and returns the entries added so far.
                    list.Add(dataToFill, inputPointer);
                }
                else
                {
                    // Free points are keyed by the invariant-culture number, so the key has no
                    // '-'.
                    list.Add(inputPointer.ToString(CultureInfo.InvariantCulture), inputPointer);
                }
            }
        }

        /// <summary>
        /// Builds the list the same way as GetKeypadInfo, with the same four label cases, bounded
        /// by the door controller's MaxInputPoints.
        /// </summary>
        private void GetDoorControllerInfo(DoorController doorController, DataTable table, Input input)
        {
            for (int inputPointer = 1; inputPointer <= doorController.DeviceHardware.MaxInputPoints; inputPointer++)
            {
                DataRow[] rowArray = table.Select("PhysicalId = " + inputPointer.ToString());
                if (rowArray.Length > 0)
                {
                    string dataToFill;
                    if (input.Id != (long)rowArray[0]["Id"] && input.PhysicalId == inputPointer)
                    {
                        if (input.Id > 0)
                            dataToFill = string.Format(CultureInfo.CurrentCulture, ResourceManager.GetString("Input_FormatMessage_PhysicalIdToBeUsed"), inputPointer);
                        else
                            dataToFill = string.Format(CultureInfo.CurrentCulture, ResourceManager.GetString("Input_FormatMessage_PhysicalIdToBeUsedAndDeleteOtherInput"), inputPointer, (int)rowArray[0]["LogicalId"]);
                    }
                    else if (input.Id == (long)rowArray[0]["Id"] && input.PhysicalId > 0 && input.PhysicalId != inputPointer)
                    {
                        DataRow[] newIdRow = table.Select("PhysicalId = " + input.PhysicalId.ToString());

                        if (newIdRow.Length > 0)
                            dataToFill = string.Format(CultureInfo.CurrentCulture, ResourceManager.GetString("Input_FormatMessage_PhysicalIdReassigned"), inputPointer, newIdRow[0]["LogicalId"]);
                        else
                            dataToFill = inputPointer.ToString(CultureInfo.CurrentCulture);
                    }
                    else
                    {
                        dataToFill = string.Format(CultureInfo.CurrentCulture, ResourceManager.GetString("Input_FormatMessage_PhysicalIdUsed"), inputPointer, rowArray[0]["LogicalId"]);
                    }

                    // As for the keypad, a duplicate label throws and ends the fill.
                    list.Add(dataToFill, inputPointer);
                }
                else
                {
                    list.Add(inputPointer.ToString(CultureInfo.InvariantCulture), inputPointer);
                }
            }
        }

        /// <summary>
        /// Follows the GetKeypadInfo label rules for the device's points, but skips duplicate keys
        /// instead of throwing. It also checks analogue inputs before offering a point that has no
        /// digital input.
        /// </summary>
        private void GetDeviceInfo(Device device, DataTable table, DataTable analogueInput, Input input)
        {
            for (int inputPointer = 1; inputPointer <= device.DeviceHardware.MaxInputPoints; inputPointer++)
            {
                DataRow[] rowArray = table.Select("PhysicalId = " + inputPointer.ToString());
                if (rowArray.Length > 0)
                {
                    string dataToFill;
                    if (input.Id != (long)rowArray[0]["Id"] && input.PhysicalId == inputPointer)
                    {
                        if (input.Id > 0)
                            dataToFill = string.Format(CultureInfo.CurrentCulture, ResourceManager.GetString("Input_FormatMessage_PhysicalIdToBeUsed"), inputPointer);
                        else
                            dataToFill = string.Format(CultureInfo.CurrentCulture, ResourceManager.GetString("Input_FormatMessage_PhysicalIdToBeUsedAndDeleteOtherInput"), inputPointer, (int)rowArray[0]["LogicalId"]);
                    }
                    else if (input.Id == (long)rowArray[0]["Id"] && input.PhysicalId > 0 && input.PhysicalId != inputPointer)
                    {
                        DataRow[] newIdRow = table.Select("PhysicalId = " + input.PhysicalId.ToString());

                        if (newIdRow.Length > 0)
                            dataToFill = string.Format(CultureInfo.CurrentCulture, ResourceManager.GetString("Input_FormatMessage_PhysicalIdReassigned"), inputPointer, newIdRow[0]["LogicalId"]);
                        else
                            dataToFill = inputPointer.ToString(CultureInfo.CurrentCulture);
                    }
                    else
                    {
                        dataToFill = string.Format(CultureInfo.CurrentCulture, ResourceManager.GetString("Input_FormatMessage_PhysicalIdUsed"), inputPointer, rowArray[0]["LogicalId"]);
                    }

                    // A label already present is skipped, so a duplicate does not abort the fill.
                    if (!list.ContainsKey(dataToFill))
                        list.Add(dataToFill, inputPointer);
                }
                else
                {
                    // No digital input sits at this point, but an analogue input may still occupy
                    // it.
                    DataRow[] row = analogueInput.Select("PhysicalId = " + inputPointer.ToString());

                    // Free of both kinds, the point is offered under its bare number.
                    if (row.Length == 0 && !list.ContainsKey(inputPointer.ToString(CultureInfo.InvariantCulture)))
                        list.Add(inputPointer.ToString(CultureInfo.InvariantCulture), inputPointer);
                    else if (row.Length >= 1)
                    {
                        // A point held by an analogue input is left out on most hardware. For
                        // these three hardware types, the whole list is cleared and the method
                        // returns, leaving no choices. Example: MaxInputPoints 4, no digital
                        // inputs and an analogue input at point 3 give an empty list on
                        // Solrovia1068, while other hardware lists 1, 2 and 4.
                        switch (device.HardwareType)
                        {
                            case HardwareType.Solrovia1065:
                            case HardwareType.Solrovia1068:
                            case HardwareType.Solrovia1076IO:
                                list.Clear();
                                return;
                        }
                    }
                }
            }
        }
    }
}
