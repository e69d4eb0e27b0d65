/*
 * Translates the general BMS settings block in both directions between a site's BmsDevice objects
 * and a BuildingManagementSystemGeneralConfiguration. ToPelnoZo reads the site's common BmsDevice
 * properties and all its BmsDevice objects through the injected reader, and encodes an update
 * period and a protocol into a new block. ToOpenSolrovia decodes that block back onto the
 * BmsDevice objects held in an IObjectCache, then removes cached devices, inputs, outputs and
 * actions according to the block's protocol. The block's TftpTime field holds either a minute
 * count or the value 255 for at-midnight, and both directions use that convention.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

using Solrovia.Emcs.Translation.Zendenex.Configuration;
using Solrovia.Exceptions;
using Solrovia.ApplicationServer.SiteManagerCommon.AlveViks;
using Solrovia.Messaging;
using System.Linq;

namespace Solrovia.Emcs.Translation.Configuration.PelnoZo.Translation105X
{
    public sealed class BuildingManagementSystemGeneralConfigurationTranslator 
        : IConfigurationTranslator<ObjectBase>
    {
        /// <summary>
        /// The constructor accepts null here; ToPelnoZo checks for it and throws SolroviaException,
        /// while ToOpenSolrovia never uses the reader.
        /// </summary>
        private readonly IConfigurationDataReader configurationReader;

        public BuildingManagementSystemGeneralConfigurationTranslator(IConfigurationDataReader configurationReader)
        {
            this.configurationReader = configurationReader;
        }

        public void ToOpenSolrovia(ObjectBase configuration, IObjectCache objectCache)
        {
            // This is a direct cast, so a configuration of any other type throws
            // InvalidCastException instead of being skipped.
            var binaryBlock = (BuildingManagementSystemGeneralConfiguration) configuration;
            ICollection<AlveVik> devices = objectCache.GetAlveVikLookup(OpenAlveVikType.BmsDevice).Values;

            // Times are written onto every cached BmsDevice before the protocol pruning below, so
            // devices that are removed afterwards are updated too.
            setBmsDevice(devices, binaryBlock);
            // Protocol Modbus prunes BACnet-typed devices and IP-related inputs and outputs.
            // BACnet prunes Modbus-typed devices and Modbus inputs and actions. None does both,
            // and any other value, such as Both, leaves the cache unchanged.
            if (binaryBlock.Protocol == BmsProtocol.Modbus)
            {
                removeModbus(objectCache);
            }
            else if (binaryBlock.Protocol == BmsProtocol.BACnet)
            {
                removeBACnet(objectCache);
            }
            else if (binaryBlock.Protocol == BmsProtocol.None)
            {
                removeBACnet(objectCache);
                removeModbus(objectCache);
            }
        }

        public ICollection<ObjectBase> ToPelnoZo(AlveVik configuration)
        {
            var settings = configuration as Site;
            // This is also thrown when configuration is non-null but not a Site, because the
            // as-cast then yields null.
            if (settings == null) throw new ArgumentNullException("configuration");
            if (configurationReader == null) throw new SolroviaException("configurationReader is null");

            var binaryBlock = new BuildingManagementSystemGeneralConfiguration();

            getBmsDevice(settings.SiteNumber, binaryBlock);

            var blocks = new List<ObjectBase>();
            blocks.Add(binaryBlock);
            // The result always holds exactly this one block.
            return new ReadOnlyCollection<ObjectBase>(blocks);
        }

        #region Helper Methods
        /// <summary>
        /// Fills TftpTime from the site's common BmsDevice properties, and Protocol from the mix of
        /// BmsType values among the site's BmsDevice objects. A null common-properties object
        /// leaves TftpTime unassigned.
        /// </summary>
        private void getBmsDevice(long siteNumber, BuildingManagementSystemGeneralConfiguration binaryBlock)
        {
            BmsDevice bmsDevice = configurationReader.GetCommonProperties<BmsDevice>(siteNumber);
            if (bmsDevice != null)
            {
                // Otherwise UpdatePeriod is truncated to whole minutes: 90 seconds gives TftpTime
                // 1, which setBmsDevice decodes back to one minute.
                if (bmsDevice.AtMidnight)
                {
                    // 255 is the at-midnight marker that setBmsDevice checks for when decoding.
                    binaryBlock.TftpTime = 255;
                }
                else
                    binaryBlock.TftpTime = (int)bmsDevice.UpdatePeriod.TotalMinutes;
            }

            ICollection<AlveVik> connections =
                configurationReader.GetAlveViksOfOneSiteAllDetails(siteNumber, OpenAlveVikType.BmsDevice);
            // Cast converts every entry to BmsDevice, so an entry of any other type makes Any
            // throw InvalidCastException.
            bool hasMode =
                connections.Cast<BmsDevice>().Any(d => d.BmsType == Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.BmsType.Modbus);
            bool hasNet =
                connections.Cast<BmsDevice>().Any(d => d.BmsType == Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.BmsType.BACnet);
            // With neither type present, Protocol is not assigned and keeps whatever value the new
            // block starts with.
            if (hasMode & hasNet)
                binaryBlock.Protocol = BmsProtocol.Both;
            else if (hasMode)
                binaryBlock.Protocol = BmsProtocol.Modbus;
            else if (hasNet)
                binaryBlock.Protocol = BmsProtocol.BACnet;
        }

        /// <summary>
        /// Decodes TftpTime onto each device. 255 sets AtMidnight and leaves UpdatePeriod as it
        /// was; any other value clears AtMidnight and sets UpdatePeriod, so TftpTime 15 gives a
        /// 15-minute period. A null collection does nothing.
        /// </summary>
        private static void setBmsDevice(ICollection<AlveVik> devices, BuildingManagementSystemGeneralConfiguration binaryBlock)
        {
            if (devices != null)
            {
                foreach (BmsDevice connection in devices)
                {
                    if (binaryBlock.TftpTime == 255)
                    {
                        connection.AtMidnight = true;
                    }
                    else
                    {
                        connection.AtMidnight = false;
                        connection.UpdatePeriod = new TimeSpan(0, binaryBlock.TftpTime, 0);
                    }
                }
            }
        }

        /// <summary>
        /// Removes from the cache BmsDevice entries whose BmsType is BACnet, BmsInput entries of
        /// the two IP communication input types, and BmsOutput entries of type IpMessage.
        /// </summary>
        private static void removeModbus(IObjectCache objectCache)
        {
            // The matches are copied into an array first, so the Remove calls don't change the
            // collection being enumerated; the lookup is fetched again for each removal.
            var devices =
                objectCache.GetAlveVikLookup(OpenAlveVikType.BmsDevice).Values.Cast<BmsDevice>().Where(
                    d => d.BmsType == ApplicationServer.SiteManagerCommon.AlveViks.BmsType.BACnet).ToArray();
            for (int i = devices.Length - 1; i >= 0; i--)
                objectCache.GetAlveVikLookup(OpenAlveVikType.BmsDevice).Remove(devices[i].LogicalId);

            var inputs =
             objectCache.GetAlveVikLookup(OpenAlveVikType.BmsInput).Values.Cast<BmsInput>().Where(
                 i => i.InputType == BmsInputType.IpCommunicationError || i.InputType == BmsInputType.IpCommunicationFail).ToArray();
            for (int i = inputs.Length - 1; i >= 0; i--)
                objectCache.GetAlveVikLookup(OpenAlveVikType.BmsInput).Remove(inputs[i].LogicalId);

            var outputs =
              objectCache.GetAlveVikLookup(OpenAlveVikType.BmsOutput).Values.Cast<BmsOutput>().Where(
                  o => o.OutputType == BmsOutputType.IpMessage).ToArray();
            for (int i = outputs.Length - 1; i >= 0; i--)
                objectCache.GetAlveVikLookup(OpenAlveVikType.BmsOutput).Remove(outputs[i].LogicalId);
        }

        /// <summary>
        /// Removes BmsDevice entries whose BmsType is Modbus, BmsInput entries of type
        /// ModbusCommunicationError and BmsAction entries of type ModbusReadInput, each by its
        /// LogicalId.
        /// </summary>
        private static void removeBACnet(IObjectCache objectCache)
        {
            var devices =
                objectCache.GetAlveVikLookup(OpenAlveVikType.BmsDevice).Values.Cast<BmsDevice>().Where(
                    d => d.BmsType == ApplicationServer.SiteManagerCommon.AlveViks.BmsType.Modbus).ToArray();
            for (int i = devices.Length - 1; i >= 0; i--)
                objectCache.GetAlveVikLookup(OpenAlveVikType.BmsDevice).Remove(devices[i].LogicalId);

            var inputs =
             objectCache.GetAlveVikLookup(OpenAlveVikType.BmsInput).Values.Cast<BmsInput>().Where(
                 i => i.InputType == BmsInputType.ModbusCommunicationError).ToArray();
            for (int i = inputs.Length - 1; i >= 0; i--)
                objectCache.GetAlveVikLookup(OpenAlveVikType.BmsInput).Remove(inputs[i].LogicalId);

            var action =
              objectCache.GetAlveVikLookup(OpenAlveVikType.BmsAction).Values.Cast<BmsAction>().Where(
                  a => a.ActionType == BmsActionType.ModbusReadInput).ToArray();
            for (int i = action.Length - 1; i >= 0; i--)
                objectCache.GetAlveVikLookup(OpenAlveVikType.BmsAction).Remove(action[i].LogicalId);
        }
        #endregion
    }
}
