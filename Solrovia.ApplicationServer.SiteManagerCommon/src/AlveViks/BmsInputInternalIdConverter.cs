/*
 * Supplies the property grid with a fixed drop-down of internal ids for a BACnet or Modbus input,
 * and labels each id that another input of the same type already uses with that input's logical
 * id. GetStandardValues fetches the controller's input table and the parent device, rebuilds the
 * shared label-to-id dictionary and returns the ids. ConvertTo turns an id into its label and
 * ConvertFrom turns a chosen label back into an id, and both read that same dictionary. ConvertTo
 * rebuilds the dictionary itself when asked for a positive id it does not hold. Errors are shown
 * through the instance's display provider instead of being thrown.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Linq;
using Solrovia.Attributes;
using Solrovia.Messaging;
using Solrovia.ResourceManagement;
using Solrovia.Serialization;
using Solrovia.ApplicationServer.SiteManagerCommon;

namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
    /// <summary>
    /// Converter used by the <see cref="BACnetInput">BACnet Input</see> class.
    /// </summary>
    public class BmsInputInternalIdConverter : Int32Converter
    {
        /// <summary>
        /// Maps each drop-down label to its internal id. Only GetStandardValues changes it, and
        /// both conversion directions resolve against whatever the most recent build left here.
        /// </summary>
        private Dictionary<string, int> list = new Dictionary<string, int>();

        /// <summary>
        /// Retrieves the standard values.
        /// </summary>
        /// <param name="context">The context.</param>
        /// <returns></returns>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "error is captured and displayed")]
        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            // Returning true makes the grid offer the ids from GetStandardValues as a drop-down.
            return true;
        }

        /// <summary>
        /// Gets the standard values.
        /// </summary>
        /// <param name="context">The context.</param>
        /// <returns></returns>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "error is captured and displayed")]
        public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            try
            {
                // Cleared first so each call rebuilds from scratch. If a later step throws, the
                // partly built or empty dictionary is still returned below.
                list.Clear();

                if (context != null)
                {
                    BmsInput bms = context.Instance as BmsInput;
                    // Without a BmsInput that has a parent device (ParentId 0 or less) there is no
                    // id range, so the list stays empty.
                    if (bms != null && bms.ParentId > 0)
                    {
                        //Get a list of all entries of the data in the Input table for the Controller

                        object[] bmsReturnDetail = new object[] 
            {
               OpenAlveVikType.InputsInformation, // Inputs of a particular controller
               bms.SiteId
            };
                        // The request is the query kind and the site id, serialized with
                        // BinaryFormatter. The reply is a serialized DataTable whose rows must
                        // carry InternalId, BmsInputType and LogicalId columns for the lookups
                        // below.
                        byte[] bytes = bms.Controller.GetAlveVikCollectionNodeContentDetail(SerializationUtil.SerializeToByteArrayUsingBinaryFormatter(bmsReturnDetail));
                        DataTable inputDataRetrieved = SerializationUtil.DeserializeFromByteArrayUsingBinaryFormatter<DataTable>(bytes).Copy();

                        int numberOfInputs = 0;

                        // The parent device sets how many ids exist. If GetAlveVik returns
                        // something that is not a BmsDevice, the cast throws and the error is
                        // caught and shown.
                        var device = (BmsDevice)bms.Controller.GetAlveVik(bms.ParentId);
                        switch (device.BmsType)
                        {
                            case BmsType.BACnet:
                                var dhBACnet = (DeviceBACnet)device.DeviceHardware;
                                // For BACnet devices the range is the hardware's MaxInputPoints.
                                numberOfInputs = dhBACnet.MaxInputPoints;

                                break;

                            case BmsType.Modbus:
                                // True when any row in the table is a BACnet input. This narrows
                                // the Modbus digital range on the next line.
                                bool isUsingBACnetDigitalInputs = inputDataRetrieved.AsEnumerable().Any(f => f.Field<string>("BmsInputType") == BmsInputType.BACnetInput.ToString());
                                // Modbus digital inputs get 32 ids when BACnet inputs are present
                                // and 256 otherwise, and any other input type gets 16. For
                                // example, a non-digital input yields ids 1 to 16 and a digital
                                // input with no BACnet rows yields ids 1 to 256.
                                numberOfInputs = bms.InputType == BmsInputType.ModbusDigitalInput ? (isUsingBACnetDigitalInputs ? 32 : 256) : 16;

                                break;

                            // Any other device type leaves numberOfInputs at 0, so the loop adds
                            // nothing and the drop-down is empty.
                            default:
                                break;
                        }

                        for (int i = 1; i <= numberOfInputs; i++)
                        {
                            // An id counts as used only by rows of the same input type, so the
                            // same number can be free for one type and taken for another.
                            var occurrences = inputDataRetrieved.AsEnumerable().Where(f => f.Field<int>("InternalId") == i && f.Field<string>("BmsInputType") == bms.InputType.ToString());
                            if (occurrences.Count() > 0)
                            {
                                // The label combines the id and the LogicalId of the first
                                // matching row through a localized format string. The value stored
                                // under that label stays the plain id.
                                string inUse = string.Format(CultureInfo.CurrentCulture, ResourceManager.GetString("BACnetInput_FormatMessage_InternalIdUsed"), i, occurrences.ElementAt(0)["LogicalId"]);
                                list.Add(inUse, i);
                            }
                            else
                            {
                                // A free id is labelled with its plain invariant number, for
                                // example "7".
                                list.Add(i.ToString(CultureInfo.InvariantCulture), i);
                            }
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                if (context != null)
                {
                    ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(exc);
                }
            }

            // Only the integer ids are returned, and the grid displays each one through ConvertTo,
            // which looks up its label.
            StandardValuesCollection returnValue = new StandardValuesCollection(list.Values);
            return returnValue;
        }

        /// <summary>
        /// Ensures that the "standard list" is the only valid list of options.
        /// </summary>
        /// <param name="context">The context.</param>
        /// <returns></returns>
        public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
        {
            // Marks the listed values as the only allowed choices.
            return true;
        }

        /// <summary>
        /// Determines whether this converter can convert an instance to a given target type.
        /// </summary>
        /// <param name="context">The context.</param>
        /// <param name="destinationType">The target type of the conversion.</param>
        /// <returns></returns>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "error is captured and displayed")]
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            bool returnValue = false;
            try
            {
                // Conversion to int is accepted directly, and other targets are left to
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
            catch (Exception exc)
            {
                ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(exc);
            }

            return returnValue;
        }

        /// <summary>
        /// Converts an instance to the target type.
        /// </summary>
        /// <param name="context">The context.</param>
        /// <param name="culture">The culture.</param>
        /// <param name="value">The value.</param>
        /// <param name="destinationType">Type of the destination.</param>
        /// <returns></returns>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "error is captured and displayed")]
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value,
            Type destinationType)
        {
            string returnValue = string.Empty;

            try
            {
                if (destinationType == typeof(string) && value is int)
                {
                    // A positive id missing from the dictionary means the list was never built or
                    // has gone stale, for example on first display, so it is rebuilt. Zero and
                    // negative ids skip the rebuild and end with an empty label.
                    if (((int)value > 0) && (list.ContainsValue((int)value) == false))
                    {
                        this.GetStandardValues(context);
                    }

                    // The dictionary is keyed by label, so the id has to be found by a linear
                    // search over values. If nothing matches, the empty string set above is
                    // returned.
                    foreach (KeyValuePair<string, int> pair in list)
                    {
                        if (pair.Value == (int)value)
                        {
                            returnValue = pair.Key;
                            break;
                        }
                    }
                }
                else
                {
                    // Any other pair of value and target type is handled by Int32Converter.
                    return base.ConvertTo(context, culture, value, destinationType);
                }
            }
            catch (Exception exc)
            {
                if (context != null)
                {
                    ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(exc);
                }
            }

            // Also reached after a caught error, which gives an empty label.
            return returnValue;
        }

        /// <summary>
        /// Determines whether this converter can convert an object of the given type to the type of this converter.
        /// </summary>
        /// <param name="context">The context.</param>
        /// <param name="sourceType">Type of the source.</param>
        /// <returns></returns>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "error is captured and displayed")]
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            bool returnValue = false;
            try
            {
                // Strings are accepted because the grid passes back the chosen label text.
                if (sourceType == typeof(string))
                {
                    returnValue = true;
                }
                else
                {
                    returnValue = base.CanConvertFrom(context, sourceType);
                }
            }
            catch (Exception exc)
            {
                ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(exc);
            }

            return returnValue;
        }

        /// <summary>
        /// Converts the given object to the type of this converter, using the specified context and culture information.
        /// </summary>
        /// <param name="context">The context.</param>
        /// <param name="culture">The culture.</param>
        /// <param name="value">The value.</param>
        /// <returns></returns>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "error is captured and displayed")]
        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            object returnValue = null;

            try
            {
                string val = value as string;
                if (val != null)
                {
                    // The text must match a label exactly as built by GetStandardValues. Typing
                    // the plain number of a used id, such as "3" when its label carries a logical
                    // id, or any unknown text throws KeyNotFoundException, which is shown, and
                    // null is returned.
                    returnValue = list[val];
                }
                else
                {
                    // Non-string values go to Int32Converter.
                    returnValue = base.ConvertFrom(context, culture, value);
                }
            }
            catch (Exception exc)
            {
                if (context != null)
                {
                    ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(exc);
                }
            }

            return returnValue;
        }
    }
}
