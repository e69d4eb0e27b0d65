/*
 * Holds the serial link settings for the Timecon access protocol: an asynchronous driver block and
 * a protocol-specific general block. The getters create each block lazily and push this object's
 * DisplayProvider and SelectionListForDropDown on every read. Saving writes the class name and
 * then delegates to each block under a dotted sub-path. Validation checks the driver first, then
 * the general block, and records only the first failure.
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

    public class LinkLevelTimeconAccessProtocol : ProtocolLayerParameter
    {
        #region properties
        /// <summary>
        /// Null until first accessed through the getter or assigned.
        /// </summary>
        private AsynchronousDriverParameter asynchronousDriver;
        [LocDisplayName("LinkLevelTimeconAccessProtocol_Display_AsynchronousDriver")]
        [MainProperty(true)]
        [LocDescription("LinkLevelTimeconAccessProtocol_Description_AsynchronousDriver")]
        [ObjectExplorerViewMode]
        [RtuConfigurationBlock("RN*")]
        public AsynchronousDriverParameter AsynchronousDriver
        {
            get
            {
                // A null field, never assigned or set to null, is replaced by a default block, so
                // the getter always hands back an object.
                if (asynchronousDriver == null)
                    asynchronousDriver = new AsynchronousDriverParameter();
                // Pushing the providers on every read, not only at creation, keeps a block
                // assigned through the setter in step with this object.
                asynchronousDriver.DisplayProvider = DisplayProvider;
                asynchronousDriver.SelectionListForDropDown = SelectionListForDropDown;
                return asynchronousDriver;
            }
            set
            {
                asynchronousDriver = value;
            }
        }

        private TimeconAccessOverSerialGeneralParameter parameterSetting;

        [LocDisplayName("LinkLevelTimeconAccessProtocol_Display_TimeconOverSerialGeneralParameterSetting")]
        [LocDescription("LinkLevelTimeconAccessProtocol_Description_TimeconOverSerialGeneralParameterSetting")]
        [MainProperty(false)]
        [ObjectExplorerViewMode]
        [RtuConfigurationBlock("RN*")]
        public TimeconAccessOverSerialGeneralParameter GeneralParameterSetting
        {
            get
            {
                if (parameterSetting == null)
                    parameterSetting = new TimeconAccessOverSerialGeneralParameter();
                // This block receives both providers, as the driver block does.
                parameterSetting.DisplayProvider = DisplayProvider;
                parameterSetting.SelectionListForDropDown = SelectionListForDropDown;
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
            // The class-name row is written at propertyPath. For "Link", the children then write
            // under "Link.AsynchronousDriver" and "Link.GeneralParameterSetting", in that order.
            AlveVik.AddPropertyValue(propertiesToFill, propertyPath, "__ClassName", GetType().FullName);
            AsynchronousDriver.GetPropertiesToSave(propertyPath + ".AsynchronousDriver", propertiesToFill);
            GeneralParameterSetting.GetPropertiesToSave(propertyPath + ".GeneralParameterSetting", propertiesToFill);
        }

        public override bool ValidateData()
        {
            bool validity = true;
            // The getters create absent children before checking them. If the driver fails, the
            // general block is skipped and its message is never reported.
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
            // Success does not reset ErrorMessage, so check the return value.
            return validity;
        }
        #endregion
    }
}
