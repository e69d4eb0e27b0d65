/*
 * Narrows the inherited site-object drop-down to devices. It always requests the Device collection
 * for the provider's site and keeps rows whose HardwareType is in a fixed set. It also keeps
 * Inovonics rows whose device, loaded separately from the controller, uses an EN4000 receiver. It
 * fills the base class's List, so the inherited ConvertTo and ConvertFrom work on the filtered
 * entries.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Text;

using Solrovia.Messaging;
using Solrovia.Serialization;


namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
    public class DeviceIOOfSiteConverter : AlveVikOfSiteConverter
    {
        /// <summary>
        /// Only the context, the provider and the AlveVik are checked for null here; the
        /// AlveVikTypeAttribute is not read.
        /// </summary>
        public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            if (context == null)
                return null;

            // What is the parent object?
            IAlveVikProvider alveVikProvider = context.Instance as IAlveVikProvider;

            if (alveVikProvider == null)
                return null;

            AlveVik alveVik = alveVikProvider.GetAlveVik();

            if (alveVik == null)
                return null;

            // Same serialized [type, site Id] request as the base class, fixed to
            // OpenAlveVikType.Device.
            object[] collectionType = { OpenAlveVikType.Device, alveVik.SiteId };
            byte[] ba_collectionType = alveVik.Controller.GetAlveVikCollectionNodeContentDetail(collectionType.SerializeToByteArrayUsingBinaryFormatter<object[]>());

            // Create detail
            DataTable dt = ba_collectionType.DeserializeFromByteArrayUsingBinaryFormatter<DataTable>();
            // The set of accepted hardware types is rebuilt on every call.
            List<HardwareType> allowedDeviceTypes = new List<HardwareType>();
            allowedDeviceTypes.Add(HardwareType.Solrovia1050O);
            allowedDeviceTypes.Add(HardwareType.Solrovia1050I);
            allowedDeviceTypes.Add(HardwareType.Solrovia1058);
            allowedDeviceTypes.Add(HardwareType.Solrovia1061);
            allowedDeviceTypes.Add(HardwareType.Solrovia1062);
            allowedDeviceTypes.Add(HardwareType.Solrovia1076VC);
            allowedDeviceTypes.Add(HardwareType.ThirdPartyDevice);
            allowedDeviceTypes.Add(HardwareType.Solrovia1065EC);
            allowedDeviceTypes.Add(HardwareType.Solrovia1064Efm);
            allowedDeviceTypes.Add(HardwareType.Solrovia1065Efm);
            allowedDeviceTypes.Add(HardwareType.Solrovia8203O);
            allowedDeviceTypes.Add(HardwareType.Solrovia8204I);
            
            // Clears the shared base dictionary, so entries from any earlier load are dropped
            // before filtering.
            this.List.Clear();

            // ReSharper disable once LoopCanBeConvertedToQuery
            foreach (DataRow row in dt.Rows)
            {
                // Is this supported by type definitions?
                if (!allowedDeviceTypes.Contains((HardwareType)System.Enum.Parse(typeof(HardwareType), (string)row["HardwareType"])))
                {
                    // Sometimes, we allow inovonic
                    if ((string)row["HardwareType"] == HardwareType.SolroviaInovonics.ToString())
                    {
                        bool bValid = false;
                        // Each Inovonics row costs one more controller call, fetching the full
                        // device to inspect its hardware definition.
                        Device dev = alveVik.Controller.GetAlveVik((long)row["Id"]) as Device;

                        if (dev != null)
                        {
                            DeviceSolroviaInovonic devDef = dev.DeviceHardware as DeviceSolroviaInovonic;

                            if (devDef != null)
                            {
                                // Only an EN4000 receiver makes an Inovonics device valid; any
                                // other receiver, or a missing device or definition, skips the
                                // row.
                                if (devDef.ReceiverType == InovonicReceiverType.EN4000)
                                {
                                    bValid = true;
                                }
                            }
                        }
                        if (!bValid)
                        {
                            continue;
                        }
                    }
                    else
                    {
                        // Every other type outside the allowed set is skipped.
                        continue;
                    }
                }

                // Must have logical Id
                StringBuilder sbObjInfo = new StringBuilder();
                sbObjInfo.Append(row["LogicalId"]);
                sbObjInfo.Append(". ");
                sbObjInfo.Append(row["ObjectName"]);

                // Uses the same "LogicalId. ObjectName" key as the base class, so ConvertTo and
                // ConvertFrom resolve these entries unchanged.
                this.List.Add(sbObjInfo.ToString(), (long)row["Id"]);
            }

            // Only device Ids that passed the filter are offered.
            StandardValuesCollection svc = new StandardValuesCollection(this.List.Values);

            return svc;
        }
    }
}
