/*
 * Holds the serial link settings for the Aperio protocol as two child blocks: an asynchronous
 * driver block and an Aperio-specific general block. Each child is created on first read by its
 * property getter, and every read pushes this object's display settings down to it, so callers
 * should use the properties rather than the fields. GetPropertiesToSave writes a class-name row
 * and then each child's rows under dotted sub-paths. ValidateData checks the driver and then the
 * general block, and stops at the first failure.
 */
using System;

using Solrovia.ApplicationServer.Common;
using Solrovia.Configuration.ConfigurationCommon;
using Solrovia.Core.Attributes;
using Solrovia.Serialization;
using Solrovia.Serialization.Formatters.Asn1;
using Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.ProtocolParameterBlocks;

namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.CommunicationProtocols
{
    [Serializable]

    public class LinkLevelAperioProtocol : ProtocolLayerParameter
    {
        #region properties
        /// <summary>
        /// Stays null until the getter first runs or the setter assigns a block.
        /// </summary>
        private AsynchronousDriverParameter asynchronousDriver;
        [LocDisplayName("LinkLevelAperioProtocol_Display_AsynchronousDriver")]
        [MainProperty(true)]
        [LocDescription("LinkLevelAperioProtocol_Description_AsynchronousDriver")]
        [ObjectExplorerViewMode]
        [RtuConfigurationBlock("RN*")]
        public AsynchronousDriverParameter AsynchronousDriver
        {
            get
            {
                // A null field is replaced by a default block here, whether it was never set or
                // was set to null through the setter, so the property never returns null.
                if (asynchronousDriver == null)
                    asynchronousDriver = new AsynchronousDriverParameter();
                // These are re-applied on every read. A block assigned through the setter
                // therefore picks up this object's current providers the next time it is read.
                asynchronousDriver.DisplayProvider = DisplayProvider;
                asynchronousDriver.SelectionListForDropDown = SelectionListForDropDown;
                return asynchronousDriver;
            }
            set
            {
                asynchronousDriver = value;
            }
        }

        private AperioOverSerialGeneralParameter parameterSetting;

        [LocDisplayName("LinkLevelAperioProtocol_Display_AperioOverSerialGeneralParameterSetting")]
        [LocDescription("LinkLevelAperioProtocol_Description_AperioOverSerialGeneralParameterSetting")]
        [MainProperty(false)]
        [ObjectExplorerViewMode]
        [RtuConfigurationBlock("RN*")]
        public AperioOverSerialGeneralParameter GeneralParameterSetting
        {
            get
            {
                if (parameterSetting == null)
                    parameterSetting = new AperioOverSerialGeneralParameter();
                // Unlike the driver getter, this one pushes only DisplayProvider. The block's
                // SelectionListForDropDown is left as it is.
                parameterSetting.DisplayProvider = DisplayProvider;
                return parameterSetting;
            }
            set
            {
                parameterSetting = value;
            }
        }
        #endregion

        #region methods
        public override void GetPropertiesToSave(string propertyPath, System.Data.DataTable propertiesToFill)
        {
            // The class-name row is written at propertyPath itself and uses the runtime type's
            // full name. The children follow under dotted paths: "Site.Link" gives
            // "Site.Link.AsynchronousDriver" and "Site.Link.GeneralParameterSetting".
            AlveVik.AddPropertyValue(propertiesToFill, propertyPath, "__ClassName", GetType().FullName);
            AsynchronousDriver.GetPropertiesToSave(propertyPath + ".AsynchronousDriver", propertiesToFill);
            GeneralParameterSetting.GetPropertiesToSave(propertyPath + ".GeneralParameterSetting", propertiesToFill);
        }

        public override bool ValidateData()
        {
            bool validity = true;
            // Reading through the getters creates any missing child before it is checked. Only the
            // first failure is reported: if the driver fails, the general block is never
            // validated.
            if (!AsynchronousDriver.ValidateData())
            {
                ErrorMessage = AsynchronousDriver.ErrorMessage;
                validity = false;
            }
            else if (!GeneralParameterSetting.ValidateData())
            {
                ErrorMessage = GeneralParameterSetting.ErrorMessage;
                validity = false;
            }
            // On success ErrorMessage is not cleared, so a message from an earlier failed run can
            // remain. Rely on the return value.
            return validity;
        }
        #endregion
    }
}
