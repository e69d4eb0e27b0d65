/*
 * Groups the link-level settings of a Pcp port into an asynchronous driver block and a serial
 * communication general block. Each block is built lazily by its property getter, which also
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
    /// <para>Represent PCP Protocol</para>
    /// </summary>
    [Serializable]
    public class LinkLevelPcpProtocol : ProtocolLayerParameter
    {
        /// <summary>
        /// Asynchronous Driver
        /// </summary>
        private AsynchronousDriverParameter asynchronousDriver = null;

        /// <summary>
        /// General Asynchronous Driver
        /// </summary>
        [LocDisplayName("LinkLevelPcpProtocol_Display_AsynchronousDriver")]
        [MainProperty(true)]
        [LocDescription("LinkLevelPcpProtocol_Description_AsynchronousDriver")]
        [ObjectExplorerViewMode]
        [RtuConfigurationBlock("RN*")]//Send to RTU when CUG has changed
        public AsynchronousDriverParameter AsynchronousDriver
        {
            get
            {
                // A null field, never set or cleared through the setter, is replaced by a new
                // default driver, so callers never get null.
                if (asynchronousDriver == null)
                    asynchronousDriver = new AsynchronousDriverParameter();

                // These values are reassigned on every read, so a driver supplied through the
                // setter shows this object's current display provider and drop-down list once read
                // again.
                asynchronousDriver.DisplayProvider = DisplayProvider;
                asynchronousDriver.SelectionListForDropDown = SelectionListForDropDown;

                return asynchronousDriver;
            }
            set
            {
                // No provider is copied here; that happens on the next get.
                asynchronousDriver = value;
            }
        }

        /// <summary>
        /// Serial Communication General Parameter
        /// </summary>
        private SerialCommunicationGeneralParameter serialCommunicationGeneralParameterSetting = null;

        /// <summary>
        /// Serial Communication General Parameter
        /// </summary>
        [LocDisplayName("LinkLevelPcpProtocol_Display_SerialCommunicationGeneralParameterSetting")]
        [LocDescription("LinkLevelPcpProtocol_Description_SerialCommunicationGeneralParameterSetting")]
        [MainProperty(false)]
        [ObjectExplorerViewMode]
        [RtuConfigurationBlock("RN*")]//Send to RTU when CUG has changed
        public SerialCommunicationGeneralParameter SerialCommunicationGeneralParameterSetting
        {
            get
            {
                // Lazy creation as for the driver keeps the saving and validation code free of
                // null checks.
                if (serialCommunicationGeneralParameterSetting == null)
                    serialCommunicationGeneralParameterSetting = new SerialCommunicationGeneralParameter();

                // This block gets DisplayProvider but not the drop-down selection list.
                serialCommunicationGeneralParameterSetting.DisplayProvider = DisplayProvider;
                return serialCommunicationGeneralParameterSetting;
            }
            set
            {
                serialCommunicationGeneralParameterSetting = value;
            }
        }

        /// <summary>
        /// Get the properties to save
        /// </summary>
        /// <param name="propertyPath">Property path</param>
        /// <param name="propertiesToFill">Properties to fill</param>
        public override void GetPropertiesToSave(string propertyPath, DataTable propertiesToFill)
        {
            // The rows go in this order: type name, driver, then general block. A path of "Port"
            // gives "Port.AsynchronousDriver" and
            // "Port.SerialCommunicationGeneralParameterSetting", and a missing child is created
            // and saved with defaults.
            AddPropertyValue(propertiesToFill, propertyPath, "__ClassName", this.GetType().FullName);
            AsynchronousDriver.GetPropertiesToSave(propertyPath + ".AsynchronousDriver", propertiesToFill);
            SerialCommunicationGeneralParameterSetting.GetPropertiesToSave(propertyPath + ".SerialCommunicationGeneralParameterSetting", propertiesToFill);
        }

        /// <summary>
        /// Validate data
        /// </summary>
        /// <returns>True if valid, false otherwise</returns>
        public override bool ValidateData()
        {
            // Only the first failing check writes ErrorMessage. A fully valid run leaves
            // ErrorMessage untouched.
            bool result = true;

            if (!AsynchronousDriver.ValidateData())
            {
                ErrorMessage = AsynchronousDriver.ErrorMessage;
                result = false;
            }
            else if (!SerialCommunicationGeneralParameterSetting.ValidateData())
            {
                // This check is reached only after the driver validated, so the driver's error
                // takes precedence.
                ErrorMessage = SerialCommunicationGeneralParameterSetting.ErrorMessage;
                result = false;
            }

            return result;
        }
    }
}
