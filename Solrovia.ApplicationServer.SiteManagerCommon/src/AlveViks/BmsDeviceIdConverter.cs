/*
 * Builds the list of parent devices offered for a BmsInput's ParentId. It maps the input's
 * InputType to a BmsType and asks the input's Controller for the BmsDevices on the input's site.
 * It keeps the devices of that BmsType and, for Modbus inputs, drops devices with no points of the
 * needed kind. The inherited List is refilled with formatted device names mapped to device ids,
 * and those ids become the standard values. A failure is shown through the edited object's
 * DisplayProvider and is not thrown.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics.CodeAnalysis;
using Solrovia.Attributes;
using Solrovia.Messaging;
using Solrovia.Serialization;

namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
    public class BmsDeviceIdConverter : BaseDatabaseIdConverter
    {                
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public override System.ComponentModel.TypeConverter.StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            BmsInput bmsInput = null;
            if (context != null) bmsInput = context.Instance as BmsInput;
            // With no BmsInput, or with input type None, nothing is fetched and the current
            // contents of List are returned unchanged.
            if (bmsInput != null && bmsInput.InputType != BmsInputType.None)
            {
                try
                {
                    BmsType type = BmsType.None;
                    switch (bmsInput.InputType)
                    {
                        case BmsInputType.BACnetInput:
                            type = BmsType.BACnet;
                            break;
                        case BmsInputType.ModbusDigitalInput:
                        case BmsInputType.ModbusAnalogueInput:
                            type = BmsType.Modbus;
                            break;
                    }

                    object[] objectsToGet = new object[] { OpenAlveVikType.BmsDevice, bmsInput.SiteId };
                    byte[] resultFromTpic = bmsInput.Controller.GetAlveVikCollectionNodeContentDetail(SerializationUtil.SerializeToByteArrayUsingBinaryFormatter(objectsToGet));
                    var tableWithModuleIds = SerializationUtil.DeserializeFromByteArrayUsingBinaryFormatter<System.Data.DataTable>(resultFromTpic).Copy();

                    // List is cleared only after the reply has been read, so a failed fetch keeps
                    // the previous entries; a failure later in the loop leaves a partial list.
                    List.Clear();
                    foreach (var row in tableWithModuleIds.AsEnumerable().Where(f => f.Field<string>("BmsType") == type.ToString()))
                    {
                        if (bmsInput.InputType == BmsInputType.ModbusDigitalInput || bmsInput.InputType == BmsInputType.ModbusAnalogueInput)
                        {
                            var device = bmsInput.Controller.GetAlveVik((long)row["Id"]) as BmsDevice;
                            if (device != null)
                            {
                                var dModbus = device.DeviceHardware as DeviceModbus;
                                if (dModbus != null)
                                {
                                    // A Modbus device whose hardware reports zero digital points
                                    // is hidden from digital inputs, and one with zero analogue
                                    // points is hidden from analogue inputs. Devices that cannot
                                    // be loaded, or whose hardware is not DeviceModbus, stay in
                                    // the list.
                                    if ((bmsInput.InputType == BmsInputType.ModbusDigitalInput && dModbus.MaxInputPoints == 0) || (bmsInput.InputType == BmsInputType.ModbusAnalogueInput && dModbus.MaxAnaloguePoints == 0)) 
                                        continue;
                                }
                            }
                        }
                        string description = CommonUtilities.FormatObjectName((int)(row["LogicalId"]), (string)(row["ObjectName"]));
                        // When two devices format to the same text, only the first id is kept.
                        if (!List.ContainsKey(description)) List.Add(description, (long)row["Id"]);
                    }
                }
                catch (Exception ex)
                {
                    if (context != null)
                    {
                        var ctx = (IPropertyObject)context.Instance;
                        ctx.DisplayProvider.DisplayError(ex);
                    }
                }
            }

            var standardValues = new StandardValuesCollection(List.Values);
            return standardValues;
        }
    }
}
