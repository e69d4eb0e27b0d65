/*
 * Groups the two parameter blocks of a dial-up link: the dial-up settings and the modem driver.
 * Both blocks are created lazily by their getters. The controller and Port flow down from this
 * object. The modem driver gets the controller when it is created, and whenever Controller is set
 * here while the driver exists. Port and the display provider are re-pushed on every read. Saving
 * writes this type's name and then each block under its own sub-path. Validation stops at the
 * first block that fails.
 */
using System;
using Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.ProtocolParameterBlocks;

namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.CommunicationProtocols
{
    [Serializable]
    public class LinkLevelDialupProtocol : ProtocolLayerParameter
    {
        /// <summary>
        /// Stays null until the DialupParmSetting getter or setter is used.
        /// </summary>
        private Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.ProtocolParameterBlocks.DialupParameter dialupParmSetting;
        /// <summary>
        /// Stays null until ModemDriver is read or assigned; the Controller setter relies on this
        /// null to know whether there is a driver to update.
        /// </summary>
        private Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.ProtocolParameterBlocks.ModemDriverParameter modemDriver;

        [Solrovia.ApplicationServer.Common.LocDisplayName("LinkLevelDialupProtocol_Display_DialupParmSetting")]
        [Solrovia.ApplicationServer.Common.MainProperty(true)]
        [Solrovia.ApplicationServer.Common.LocDescription("LinkLevelDialupProtocol_Description_DialupParmSetting")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Parm")]
        [Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.RtuConfigurationBlock("RN*")]
        public Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.ProtocolParameterBlocks.DialupParameter DialupParmSetting
        {
            get
            {
                // A null field is replaced with a new block, so the getter does not hand back
                // null.
                if (dialupParmSetting == null)
                    dialupParmSetting = new Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.ProtocolParameterBlocks.DialupParameter();
                dialupParmSetting.DisplayProvider = DisplayProvider;
                // Only this block receives SelectionListForDropDown; the modem driver gets Port
                // instead.
                dialupParmSetting.SelectionListForDropDown = SelectionListForDropDown;
                return dialupParmSetting;
            }
            set
            {
                dialupParmSetting = value;
            }
        }

        [Solrovia.ApplicationServer.Common.LocDisplayName("LinkLevelDialupProtocol_Display_ModemDriver")]
        [Solrovia.ApplicationServer.Common.MainProperty(true)]
        [Solrovia.ApplicationServer.Common.LocDescription("LinkLevelDialupProtocol_Description_ModemDriver")]
        [Solrovia.ApplicationServer.Common.ObjectExplorerViewMode()]
        [Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.RtuConfigurationBlock("RN*")]
        public Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.ProtocolParameterBlocks.ModemDriverParameter ModemDriver
        {
            get
            {
                if (modemDriver == null)
                {
                    // The controller is handed over only at creation. If Controller is set later,
                    // the setter below forwards it to this cached instance.
                    modemDriver = new Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.ProtocolParameterBlocks.ModemDriverParameter();
                    modemDriver.Controller = this.Controller;
                }
                modemDriver.DisplayProvider = DisplayProvider;
                // Port is copied on every read. A null Port is passed on as null until something
                // sets it.
                modemDriver.Port = Port;
                return modemDriver;
            }
            set
            {
                modemDriver = value;
            }
        }

        /// <summary>
        /// Browsable(false) keeps Controller out of property grids, and the same holds for Port.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public override Solrovia.ApplicationServer.SiteManagerCommon.Interfaces.IAlveVikController Controller
        {
            get
            {
                return base.Controller;
            }
            set
            {
                base.Controller = value;
                // When no driver exists yet there is nothing to update; the driver will pick up
                // the controller when the getter creates it. A driver assigned through the
                // ModemDriver setter keeps its own Controller until this setter runs again.
                if (modemDriver != null)
                    modemDriver.Controller = value;
            }
        }

        [System.ComponentModel.Browsable(false)]
        public SolroviaPort Port
        {
            get;
            set;
        }

        public override void GetPropertiesToSave(string propertyPath, System.Data.DataTable propertiesToFill)
        {
            AddPropertyValue(propertiesToFill, propertyPath, "__ClassName", GetType().FullName);
            // For a path "P" the entries go to "P.DialupParmSetting" and then "P.ModemDriver".
            // Reading the getters here also creates any block that was still null.
            DialupParmSetting.GetPropertiesToSave(propertyPath + ".DialupParmSetting", propertiesToFill);
            ModemDriver.GetPropertiesToSave(propertyPath + ".ModemDriver", propertiesToFill);
        }

        public override bool ValidateData()
        {
            bool valide = true;
            // If the dial-up settings fail, ModemDriver is not validated, so only the first
            // failing block's message is reported.
            if (!DialupParmSetting.ValidateData())
            {
                ErrorMessage = DialupParmSetting.ErrorMessage;
                valide = false;
            }
            else if (!ModemDriver.ValidateData())
            {
                ErrorMessage = ModemDriver.ErrorMessage;
                valide = false;
            }

            // The result is true only when both blocks pass.
            return valide;
        }
    }
}
