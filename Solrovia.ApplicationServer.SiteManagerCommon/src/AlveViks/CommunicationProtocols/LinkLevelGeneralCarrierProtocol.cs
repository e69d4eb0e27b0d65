/*
 * Groups the link-level settings of a general carrier port into an asynchronous driver block and a
 * general carrier over serial block. Each block is created the first time its property is read.
 * GetPropertiesToSave writes this object's type name followed by each block's rows. ValidateData
 * checks the driver first and checks the general block only if the driver passes.
 */
using System;
using System.Data;

using Solrovia.ApplicationServer.Common;
using Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.ProtocolParameterBlocks;
using Solrovia.ResourceManagement;

namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.CommunicationProtocols
{
    /// <summary>
    /// <para>Represent General Carrier Protocol</para>
    /// </summary>
    [Serializable]
    public class LinkLevelGeneralCarrierProtocol : ProtocolLayerParameter
    {
        /// <summary>
        /// Asynchronous Driver
        /// </summary>
        private AsynchronousDriverParameter asynchronousDriver = null;

        /// <summary>
        /// General Asynchronous Driver
        /// </summary>
        [LocDisplayName("LinkLevelGeneralCarrierProtocol_Display_AsynchronousDriver")]
        [MainProperty(true)]
        [LocDescription("LinkLevelGeneralCarrierProtocol_Description_AsynchronousDriver")]
        [ObjectExplorerViewMode]
        [RtuConfigurationBlock("RN*")]//Send to RTU when CUG has changed
        public AsynchronousDriverParameter AsynchronousDriver
        {
            get
            {
                // A null field, never set or cleared through the setter, is replaced by a new
                // default driver, so this getter never returns null.
                if (asynchronousDriver == null)
                    asynchronousDriver = new AsynchronousDriverParameter();

                // These values are set on every read rather than once, so a driver assigned
                // through the setter takes on this object's current display provider and drop-down
                // list when next read.
                asynchronousDriver.DisplayProvider = DisplayProvider;
                asynchronousDriver.SelectionListForDropDown = SelectionListForDropDown;

                return asynchronousDriver;
            }
            set
            {
                // The value is stored as is, with no provider copied until the next get.
                asynchronousDriver = value;
            }
        }

        /// <summary>
        /// General Parameter
        /// </summary>
        private GeneralCarrierOverSerialGeneralParameter parameterSetting = null;

        /// <summary>
        /// General Parameter
        /// </summary>
        [LocDisplayName("LinkLevelGeneralCarrierProtocol_Display_GeneralCarrierOverSerialGeneralParameterSetting")]
        [LocDescription("LinkLevelGeneralCarrierProtocol_Description_GeneralCarrierOverSerialGeneralParameterSetting")]
        [MainProperty(false)]
        [ObjectExplorerViewMode]
        [RtuConfigurationBlock("RN*")]//Send to RTU when CUG has changed
        public GeneralCarrierOverSerialGeneralParameter GeneralParameterSetting
        {
            get
            {
                if (parameterSetting == null)
                    parameterSetting = new GeneralCarrierOverSerialGeneralParameter();

                // Only DisplayProvider is passed down; this block is not given the drop-down list.
                parameterSetting.DisplayProvider = DisplayProvider;
                return parameterSetting;
            }
            set
            {
                parameterSetting = value;
            }
        }

        /// <summary>
        /// Get the properties to save
        /// </summary>
        /// <param name="propertyPath">Property path</param>
        /// <param name="propertiesToFill">Properties to fill</param>
        public override void GetPropertiesToSave(string propertyPath, DataTable propertiesToFill)
        {
            // With a propertyPath of "Port", the children write under "Port.AsynchronousDriver"
            // and "Port.GeneralParameterSetting". Any child that is still null is created here and
            // saved with defaults.
            AddPropertyValue(propertiesToFill, propertyPath, "__ClassName", this.GetType().FullName);
            AsynchronousDriver.GetPropertiesToSave(propertyPath + ".AsynchronousDriver", propertiesToFill);
            GeneralParameterSetting.GetPropertiesToSave(propertyPath + ".GeneralParameterSetting", propertiesToFill);
        }

        /// <summary>
        /// Validate data
        /// </summary>
        /// <returns>True if valid, false otherwise</returns>
        public override bool ValidateData()
        {
            // Only the first failing block sets ErrorMessage. When both blocks pass, ErrorMessage
            // is not changed here.
            bool result = true;

            if (!AsynchronousDriver.ValidateData())
            {
                ErrorMessage = AsynchronousDriver.ErrorMessage;
                result = false;
            }
            else if (!GeneralParameterSetting.ValidateData())
            {
                // This block is checked only when the driver is valid, so a driver error hides any
                // error in this block.
                ErrorMessage = GeneralParameterSetting.ErrorMessage;
                result = false;
            }

            return result;
        }
    }
}
