using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using Solrovia.ApplicationServer.Common;
using System.ComponentModel;
using System.Globalization;
using Solrovia.Serialization;
using Solrovia.ResourceManagement;
using Solrovia.Messaging;
using Solrovia.Attributes;
using System.Diagnostics.CodeAnalysis;
using Solrovia.ApplicationServer.SiteManagerCommon.Interfaces;

namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
    /// <summary>
    /// Converter that lists the camera physical ids available on the parent device
    /// </summary>
    public class CameraDeviceConverter : Int32Converter
    {
        /// <summary>
        /// Maps each display label to its slot number. It is rebuilt by every GetStandardValues
        /// call, so ConvertTo and ConvertFrom only know the labels from the last build.
        /// </summary>
        private Dictionary<string, int> list = new Dictionary<string, int>();
        #region Public Methods (8)
        // All this various GetStandard or ConvertFunctions which converts
        // Data type of a Property values are not affected by FXCop violation
        // so ignoring the FXCop violation 
        /// <summary>
        /// Indicates whether this object supports a standard set of values that can be picked from a list
        /// </summary>
        /// <param name="context">Context in which the type of Display conversion has to be determined</param>
        /// <returns>Tells whether object supports standard set of values</returns>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {

            // Defaults to true. A null context throws inside the try, is swallowed and still
            // returns true, and a non-Camera instance also keeps the list. Only a Camera without a
            // device turns the drop-down off.
            bool standardValuesSupported = true;
            try
            {
                Camera cameraPoint;
                cameraPoint = context.Instance as Camera;
                if (cameraPoint != null)
                {
                    if (cameraPoint.ParentId <= 0)
                        standardValuesSupported = false;
                }
            }
            catch (Exception ex)
            {
                if (context != null)
                {
                    ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
                }
            }
            return standardValuesSupported;

        }

        /// <summary>
        /// Get a collection of the standard values list
        /// </summary>
        /// <param name="context">Context in which the type of Display conversion has to be determined</param>
        /// <returns>Returns standard set of values</returns>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            try
            {
                // Cleared first, so a camera without a device, a parent that is not a Device, or a
                // failure part-way leaves an empty or partial list rather than the previous
                // labels.
                list.Clear();
                if (context != null && context.Instance is Camera)
                {
                    Camera cameraCommonPoint = context.Instance as Camera;

                    if (cameraCommonPoint != null)
                    {
                        if (cameraCommonPoint.ParentId > 0)
                        {
                            object[] cameraPoints = new object[3];
                            cameraPoints[0] = OpenAlveVikType.Camera;
                            cameraPoints[1] = cameraCommonPoint.SiteId;
                            cameraPoints[2] = cameraCommonPoint.ParentId;
                            // This is the same query Camera.UpdateOtherCameras runs, so the labels
                            // describe the clash that method resolves.
                            byte[] data = cameraCommonPoint.Controller.GetAlveViksOfOneSiteConnectedToParticularParentObject(SerializationUtil.SerializeToByteArrayUsingBinaryFormatter(cameraPoints));
                            DataTable table = SerializationUtil.DeserializeFromByteArrayUsingBinaryFormatter<DataTable>(data).Copy();

                            AlveVik device = cameraCommonPoint.Controller.GetAlveVik(cameraCommonPoint.ParentId);
                            if (device is Device)
                                getDeviceInfo(device as Device, table, cameraCommonPoint);
                        }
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
            // The values are the slot numbers. The grid shows their labels through ConvertTo.
            return new TypeConverter.StandardValuesCollection(list.Values);
        }

        /// <summary>
        /// Support the GetStandardValuesExclusive method
        /// </summary>
        /// <param name="context">Context in which the type of Display conversion has to be determined</param>
        /// <returns>Tells whether standard lists is exclusive to others</returns>
        public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
        {
            // Only listed slots can be picked. ConvertFrom relies on this because it accepts known
            // labels only.
            return true;
        }

        /// <summary>
        /// Determines whether this converter can convert and object of the given type to the type of this converter
        /// </summary>
        /// <param name="context">Context in which the type of Display conversion has to be determined</param>
        /// <param name="destinationType">Type to convert from</param>
        /// <returns>Tells whether the specified destination can be convert</returns>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {

            bool testSupported = false;
            try
            {
                if (destinationType == (typeof(int)))
                {
                    testSupported = true;
                }
                else
                {
                    testSupported = base.CanConvertTo(context, destinationType);
                }
            }
            catch (Exception ex)
            {
                ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
            }
            return testSupported;
        }

        /// <summary>
        /// Converts the given value object to the specified type
        /// </summary>
        /// <param name="context">Context in which the type of Display conversion has to be determined</param>
        /// <param name="culture">The culture, which represents the conversion's culture</param>
        /// <param name="value">Value to convert from</param>
        /// <param name="destinationType">Type to convert object to</param>
        /// <returns>Converted to the Standard string</returns>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            string ret = string.Empty;

            try
            {
                // A positive value missing from the list triggers a rebuild. Zero and negative
                // values are rebuilt in the fallback below before a label is picked.
                if (destinationType == typeof(string) && value is int)
                {
                    if (((int)value) > 0)
                    {
                        // if for some reason the key not in range refresh the collection.
                        if (!list.ContainsValue((int)value))
                        {
                            GetStandardValues(context);
                        }
                    }

                    foreach (KeyValuePair<string, int> kp in list)
                    {
                        if (kp.Value == (int)value)
                        {
                            ret = kp.Key;
                            break;
                        }
                    }

                    // No label matched, for example an unset slot or one beyond the device's
                    // count. The first label without '-' is shown and written back as the camera's
                    // PhysicalId, so drawing the grid can change the camera.
                    if (string.IsNullOrEmpty(ret) && context != null)
                    {
                        if (((int)value) <= 0)
                        {
                            GetStandardValues(context);
                        }
                        foreach (KeyValuePair<string, int> kp in list)
                        {
                            if (kp.Key.IndexOf('-') < 0)
                            {
                                ret = kp.Key;
                                Camera camera = context.Instance as Camera;
                                camera.PhysicalId = kp.Value;
                                break;
                            }
                        }
                    }
                }
                else
                {
                    // Conversions other than int to string go to Int32Converter.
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

            // Empty when nothing matched and no context was given, or after an error was reported.
            return ret;
        }

        /// <summary>
        /// Determines whether this converter can convert an object of the given type to the type of this converter
        /// </summary>
        /// <param name="context">Context in which the type of Display conversion has to be determined</param>
        /// <param name="sourceType">Type from which the converter should convert</param>
        /// <returns>Tells whether the data given can be converted from string</returns>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {

            bool testSupported = false;

            try
            {
                if (sourceType == typeof(string))
                {
                    testSupported = true;
                }
                else
                {
                    testSupported = base.CanConvertFrom(context, sourceType);
                }
            }
            catch (Exception ex)
            {
                ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
            }
            return testSupported;
        }

        /// <summary>
        /// Converts the given value to the type of this converter
        /// </summary>
        /// <param name="context">Context in which the type of Display conversion has to be determined</param>
        /// <param name="culture">The culture, which represents the conversion's culture</param>
        /// <param name="value">Object representing the value to convert with this converter</param>
        /// <returns>Object representing the converted value</returns>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            object converted = null;

            try
            {
                string stringValue = value as String;
                if (stringValue != null)
                {
                    // The text must equal a label from the last build exactly. Any other text,
                    // such as a bare number for an occupied slot, raises KeyNotFoundException,
                    // which is reported and yields null.
                    converted = list[stringValue];
                }
                else
                {
                    converted = base.ConvertFrom(context, culture, value);
                }
            }
            catch (Exception ex)
            {
                if (context != null)
                {
                    ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
                }
            }
            return converted;
        }

        #endregion Public Methods 

        #region Private Methods (1)

        /// <summary>
        /// Gets the device info.
        /// </summary>
        /// <param name="device">The device.</param>
        /// <param name="table">The table.</param>
        /// <param name="Camera">The Camera.</param>
        private void getDeviceInfo(Device device, DataTable table, Camera Camera)
        {
            int maxClosedTVCameraPoints = 0;

            // Only these two hardware types, with their matching hardware object, give a slot
            // count. Any other device leaves the count at 0 and the list empty.
            if (device.HardwareType == HardwareType.ThirdPartyDevice && device.DeviceHardware is DeviceThirdParty)
                maxClosedTVCameraPoints = ((DeviceThirdParty)device.DeviceHardware).MaxClosedTVCameraPoints;
            else if (device.HardwareType == HardwareType.SolroviaOnSafe && device.DeviceHardware is DeviceOnSafe)
                maxClosedTVCameraPoints = ((DeviceOnSafe)device.DeviceHardware).MaxClosedTVCameraPoints;
           
            // Slots run from 1 to the count inclusive. Example: count 4, camera Id 7 stored on
            // slot 2 and now set to slot 3, held by logical id 12. Slot 3 reads as to be used,
            // slot 2 as reassigned to 12, and free slots 1 and 4 as plain numbers.
            for (int index = 1; index <= maxClosedTVCameraPoints; index++)
            {
                // Only the first camera on a slot counts. The Id cast below needs an Int64 column,
                // and the LogicalId cast needs an Int32 one.
                DataRow[] rows = table.Select("PhysicalId = " + index.ToString());
                if (rows.Length > 0)
                {
                    string value;

                    // Another camera holds the slot this camera is now set to. A saved camera will
                    // swap with it and an unsaved one will cause it to be deleted, as
                    // Camera.UpdateOtherCameras does.
                    if (Camera.Id != (long)rows[0]["Id"] && Camera.PhysicalId == index)
                    {
                        if (Camera.Id > 0)
                        {
                            value = string.Format(CultureInfo.CurrentCulture,
                                        ResourceManager.GetString("Camera_FormatMessage_PhysicalIdToBeUsed"), index);
                        }
                        else
                        {
                            value = string.Format(CultureInfo.CurrentCulture, ResourceManager.GetString("Camera_FormatMessage_PhysicalIdToBeUsedAndDeleteOtherCamera"), index, (int)rows[0]["LogicalId"]);
                        }
                    }
                    else if (Camera.Id == (long)rows[0]["Id"] && Camera.PhysicalId > 0 && Camera.PhysicalId != index)
                    {
                        // This is the camera's stored slot while it is set to another one. If the
                        // new slot is held, its holder is named as the camera that moves here; if
                        // not, the old slot shows as a plain number.
                        DataRow[] rows1 = table.Select("PhysicalId = " + Camera.PhysicalId.ToString());
                        if (rows1.Length > 0)
                        {
                            value = string.Format(CultureInfo.CurrentCulture,
                                        ResourceManager.GetString("Camera_FormatMessage_PhysicalIdReassigned"), index, rows1[0]["LogicalId"]);
                        }
                        else
                        {
                            value = index.ToString(CultureInfo.CurrentCulture);
                        }
                    }
                    else
                    {
                        // Any other occupied slot shows the logical id of the camera holding it.
                        value = string.Format(CultureInfo.CurrentCulture,
                                    ResourceManager.GetString("Camera_FormatMessage_PhysicalIdUsed"), index, rows[0]["LogicalId"]);
                    }
                    list.Add(value, index);
                }
                else
                { 
                    // A positive number formatted alone never contains '-', so ConvertTo's
                    // fallback can pick this label.
                    list.Add(index.ToString(CultureInfo.InvariantCulture), index);
                }
            }
        }
        #endregion Private Methods 
    }
}
