/*
 * Groups the two parameter blocks of a LAN MAC link: the MAC-level settings and the Ethernet
 * driver. Each is created lazily by its getter and refreshed with this object's DisplayProvider on
 * every read. Unlike the serial and dial-up layers, neither block is given a drop-down list, a
 * controller or a port. Saving writes this type's name and then each block under its own sub-path.
 * Validation reports the first block that fails.
 */
using System;
using Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.ProtocolParameterBlocks;

namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.CommunicationProtocols
{
    [Serializable]
    public class LinkLevelLanMacProtocol : ProtocolLayerParameter
    {
        private Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.ProtocolParameterBlocks.LanMacParameter lanMacLevel;
        private Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.ProtocolParameterBlocks.EthernetDriverParameter ethernetDriver;

        /// <summary>
        /// PropertyOrder 1 and 2 put LanMacLevel before EthernetDriver. MainProperty(false) on both
        /// sets these apart from the serial layers' LinkLevel, which uses true.
        /// </summary>
        [Solrovia.ApplicationServer.Common.LocDisplayName("LinkLevelLanMacProtocol_Display_LanMacLevel")]
        [Solrovia.ApplicationServer.Common.PropertyOrder(1)]
        [Solrovia.ApplicationServer.Common.LocDescription("LinkLevelLanMacProtocol_Description_LanMacLevel")]
        [Solrovia.ApplicationServer.Common.MainProperty(false)]
        [Solrovia.ApplicationServer.Common.ObjectExplorerViewMode()]
        [Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.RtuConfigurationBlock("RN*")]
        public Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.ProtocolParameterBlocks.LanMacParameter LanMacLevel
        {
            get
            {
                // A null field is rebuilt here, so reading LanMacLevel never returns null.
                if (lanMacLevel == null)
                    lanMacLevel = new Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.ProtocolParameterBlocks.LanMacParameter();
                // Only the display provider is propagated here, with no drop-down list.
                lanMacLevel.DisplayProvider = DisplayProvider;
                return lanMacLevel;
            }
            set
            {
                lanMacLevel = value;
            }
        }

        [Solrovia.ApplicationServer.Common.LocDisplayName("LinkLevelLanMacProtocol_Display_EthernetDriver")]
        [Solrovia.ApplicationServer.Common.PropertyOrder(2)]
        [Solrovia.ApplicationServer.Common.LocDescription("LinkLevelLanMacProtocol_Description_EthernetDriver")]
        [Solrovia.ApplicationServer.Common.MainProperty(false)]
        [Solrovia.ApplicationServer.Common.ObjectExplorerViewMode()]
        [Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.RtuConfigurationBlock("RN*")]
        public Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.ProtocolParameterBlocks.EthernetDriverParameter EthernetDriver
        {
            get
            {
                // Creates the driver block on first read, or after it was set to null.
                if (ethernetDriver == null)
                    ethernetDriver = new Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.ProtocolParameterBlocks.EthernetDriverParameter();
                // Re-pushed on each read so a block assigned through the setter still uses this
                // object's provider.
                ethernetDriver.DisplayProvider = DisplayProvider;
                return ethernetDriver;
            }
            set
            {
                ethernetDriver = value;
            }
        }

        public override void GetPropertiesToSave(string propertyPath, System.Data.DataTable propertiesToFill)
        {
            // For a path "P" the entries go to "P.LanMacLevel" and then "P.EthernetDriver", after
            // this type's name at "P".
            AddPropertyValue(propertiesToFill, propertyPath, "__ClassName", GetType().FullName);
            LanMacLevel.GetPropertiesToSave(propertyPath + ".LanMacLevel", propertiesToFill);
            EthernetDriver.GetPropertiesToSave(propertyPath + ".EthernetDriver", propertiesToFill);
        }

        public override bool ValidateData()
        {
            bool valide = true;
            // The else-if means EthernetDriver is checked only after LanMacLevel passes, so at
            // most one error message is reported.
            if (!LanMacLevel.ValidateData())
            {
                ErrorMessage = LanMacLevel.ErrorMessage;
                valide = false;
            }
            else if (!EthernetDriver.ValidateData())
            {
                ErrorMessage = EthernetDriver.ErrorMessage;
                valide = false;
            }

            // The result is true only when both blocks validate.
            return valide;
        }
    }
}
