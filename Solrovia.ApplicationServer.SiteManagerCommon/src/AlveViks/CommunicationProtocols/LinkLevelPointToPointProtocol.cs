/*
 * Groups the two blocks of a point-to-point link: the asynchronous driver for the serial line and
 * the PPP general parameters. Both are built lazily by their getters. The driver receives the
 * display provider and drop-down list on each read. The PPP block receives the display provider
 * and Port on each read and the controller at creation. The Controller override forwards a new
 * controller to an already created PPP block. Saving and validation visit the driver first, then
 * the PPP block, and validation stops at the first failure.
 */
using System;
using Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.ProtocolParameterBlocks;

namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.CommunicationProtocols
{
    [Serializable]
    public class LinkLevelPointToPointProtocol : ProtocolLayerParameter
    {
        /// <summary>
        /// Stays null until AsynchronousDriver is read or assigned.
        /// </summary>
        private Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.ProtocolParameterBlocks.AsynchronousDriverParameter asynchronousDriver;
        /// <summary>
        /// Stays null until PppGeneralParameter is read or assigned; the Controller setter checks
        /// this field rather than the getter so that it does not create the block early.
        /// </summary>
        private Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.ProtocolParameterBlocks.PointToPointGeneralParameter pppGeneralParameter;

        [Solrovia.ApplicationServer.Common.LocDisplayName("LinkLevelPointToPointProtocol_Display_AsynchronousDriverParameter")]
        [Solrovia.ApplicationServer.Common.MainProperty(true)]
        [Solrovia.ApplicationServer.Common.LocDescription("LinkLevelPointToPointProtocol_Description_AsynchronousDriverParameter")]
        [Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.RtuConfigurationBlock("RN*")]
        public Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.ProtocolParameterBlocks.AsynchronousDriverParameter AsynchronousDriver
        {
            get
            {
                // A null field is replaced with a new driver, so the getter does not return null.
                if (asynchronousDriver == null)
                    asynchronousDriver = new Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.ProtocolParameterBlocks.AsynchronousDriverParameter();
                asynchronousDriver.DisplayProvider = DisplayProvider;
                // Reassigned on each read, not just at creation, so a driver given through the
                // setter also gets this object's list.
                asynchronousDriver.SelectionListForDropDown = SelectionListForDropDown;
                return asynchronousDriver;
            }
            set
            {
                asynchronousDriver = value;
            }
        }

        [Solrovia.ApplicationServer.Common.LocDisplayName("LinkLevelPointToPointProtocol_Display_PppGeneralParameter")]
        [Solrovia.ApplicationServer.Common.MainProperty(true)]
        [Solrovia.ApplicationServer.Common.LocDescription("LinkLevelPointToPointProtocol_Description_PppGeneralParameter")]
        [Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.RtuConfigurationBlock("RN*")]
        public Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.ProtocolParameterBlocks.PointToPointGeneralParameter PppGeneralParameter
        {
            get
            {
                if (pppGeneralParameter == null)
                {
                    // The controller is copied only here at creation; the setter path below keeps
                    // an existing block in step when Controller changes afterwards.
                    pppGeneralParameter = new Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.ProtocolParameterBlocks.PointToPointGeneralParameter();
                    pppGeneralParameter.Controller = this.Controller;
                }
                pppGeneralParameter.DisplayProvider = DisplayProvider;
                // Port is copied on each read; a null Port is passed on as null until it is set.
                pppGeneralParameter.Port = Port;
                return pppGeneralParameter;
            }
            set
            {
                pppGeneralParameter = value;
            }
        }

        /// <summary>
        /// Browsable(false) hides this property, and Port, from property grids.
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
                //Assigned a controller to PPP General Parameter block.
                if (pppGeneralParameter != null)
                {
                    // A block assigned through the PppGeneralParameter setter is updated here only
                    // if Controller is set after that assignment.
                    pppGeneralParameter.Controller = value;
                }
            }
        }

        /// <summary>
        /// Port has no default, so it stays null until a caller sets it.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public SolroviaPort Port
        {
            get;
            set;
        }

        public override void GetPropertiesToSave(string propertyPath, System.Data.DataTable propertiesToFill)
        {
            // For a path "P" this writes the type name at "P", then "P.AsynchronousDriver", then
            // "P.PppGeneralParameter". The getters create any missing block before it saves.
            AddPropertyValue(propertiesToFill, propertyPath, "__ClassName", GetType().FullName);
            AsynchronousDriver.GetPropertiesToSave(propertyPath + ".AsynchronousDriver", propertiesToFill);
            PppGeneralParameter.GetPropertiesToSave(propertyPath + ".PppGeneralParameter", propertiesToFill);
        }

        public override bool ValidateData()
        {
            bool valide = true;
            // If the driver fails, the PPP block is not validated, so ErrorMessage carries only
            // the driver's message.
            if (!AsynchronousDriver.ValidateData())
            {
                ErrorMessage = AsynchronousDriver.ErrorMessage;
                valide = false;
            }
            else if (!PppGeneralParameter.ValidateData())
            {
                ErrorMessage = PppGeneralParameter.ErrorMessage;
                valide = false;
            }

            // The result is true only when both blocks pass.
            return valide;
        }
    }
}
