/*
 * Groups the link-level settings of a general comms port into an asynchronous driver block and a
 * general comms over serial block. Each block is built lazily by its property getter, which also
 * pushes this object's DisplayProvider down to it on every read. GetPropertiesToSave emits the
 * type name row and then delegates to each block with a dotted path. ValidateData reports the
 * first block that fails.
 */
using System;
using System.Data;

using Solrovia.ApplicationServer.Common;
using Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.ProtocolParameterBlocks;
using Solrovia.ResourceManagement;

namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.CommunicationProtocols
{
    /// <summary>
    /// <para>Represent General Comms Protocol</para>
    /// </summary>
    [Serializable]
    public class LinkLevelGeneralCommsProtocol : ProtocolLayerParameter
    {
        /// <summary>
        /// Asynchronous Driver
        /// </summary>
        private AsynchronousDriverParameter asynchronousDriver = null;

        /// <summary>
        /// General Asynchronous Driver
        /// </summary>
        [LocDisplayName("LinkLevelGeneralCommsProtocol_Display_AsynchronousDriver")]
        [MainProperty(true)]
        [LocDescription("LinkLevelGeneralCommsProtocol_Description_AsynchronousDriver")]
        [ObjectExplorerViewMode]
        [RtuConfigurationBlock("RN*")]//Send to RTU when CUG has changed
        public AsynchronousDriverParameter AsynchronousDriver
        {
            get
            {
                // The getter never returns null: an unset field, or one cleared through the
                // setter, gets a new default driver.
                if (asynchronousDriver == null)
                    asynchronousDriver = new AsynchronousDriverParameter();

                // These values are reassigned on each read, so a driver supplied through the
                // setter shows this object's current display provider and drop-down list once it
                // is read again.
                asynchronousDriver.DisplayProvider = DisplayProvider;
                asynchronousDriver.SelectionListForDropDown = SelectionListForDropDown;

                return asynchronousDriver;
            }
            set
            {
                // No provider is copied here; that waits for the next get.
                asynchronousDriver = value;
            }
        }

        /// <summary>
        /// General Parameter
        /// </summary>
        private GeneralCommsOverSerialGeneralParameter generalCommsOverSerialGeneralParameterSetting = null;

        /// <summary>
        /// General Parameter
        /// </summary>
        [LocDisplayName("LinkLevelGeneralCommsProtocol_Display_GeneralCommsOverSerialGeneralParameter")]
        [LocDescription("LinkLevelGeneralCommsProtocol_Description_GeneralCommsOverSerialGeneralParameter")]
        [MainProperty(false)]
        [ObjectExplorerViewMode]
        [RtuConfigurationBlock("RN*")]//Send to RTU when CUG has changed
        public GeneralCommsOverSerialGeneralParameter GeneralCommsOverSerialGeneralParameterSetting
        {
            get
            {
                // Lazy creation as for the driver, so the saving and validation code can rely on a
                // non-null block.
                if (generalCommsOverSerialGeneralParameterSetting == null)
                    generalCommsOverSerialGeneralParameterSetting = new GeneralCommsOverSerialGeneralParameter();

                // This block receives DisplayProvider but, unlike the driver, not the drop-down
                // selection list.
                generalCommsOverSerialGeneralParameterSetting.DisplayProvider = DisplayProvider;
                return generalCommsOverSerialGeneralParameterSetting;
            }
            set
            {
                generalCommsOverSerialGeneralParameterSetting = value;
            }
        }

        /// <summary>
        /// Get the properties to save
        /// </summary>
        /// <param name="propertyPath">Property path</param>
        /// <param name="propertiesToFill">Properties to fill</param>
        public override void GetPropertiesToSave(string propertyPath, DataTable propertiesToFill)
        {
            // The type name row comes first, then the driver rows, then the general rows. A path
            // of "Port" gives "Port.AsynchronousDriver" and
            // "Port.GeneralCommsOverSerialGeneralParameterSetting". Going through the properties
            // means a missing child is created and saved with defaults.
            AddPropertyValue(propertiesToFill, propertyPath, "__ClassName", this.GetType().FullName);
            AsynchronousDriver.GetPropertiesToSave(propertyPath + ".AsynchronousDriver", propertiesToFill);
            GeneralCommsOverSerialGeneralParameterSetting.GetPropertiesToSave(propertyPath + ".GeneralCommsOverSerialGeneralParameterSetting", propertiesToFill);
        }

        /// <summary>
        /// Validate data
        /// </summary>
        /// <returns>True if valid, false otherwise</returns>
        public override bool ValidateData()
        {
            // Because of the else-if, at most one message is recorded. On success ErrorMessage
            // keeps whatever value it had before.
            bool result = true;

            if (!AsynchronousDriver.ValidateData())
            {
                ErrorMessage = AsynchronousDriver.ErrorMessage;
                result = false;
            }
            else if (!GeneralCommsOverSerialGeneralParameterSetting.ValidateData())
            {
                // This check is reached only when the driver validated, so the driver's error
                // takes precedence.
                ErrorMessage = GeneralCommsOverSerialGeneralParameterSetting.ErrorMessage;
                result = false;
            }

            return result;
        }
    }
}
