/*
 * Groups the link-level settings of an Inovonics port into an asynchronous driver block and an
 * Inovonics general block. Each block is created on first read through its property and given this
 * object's DisplayProvider on every read. GetPropertiesToSave writes this object's type name and
 * then each block's rows under dotted paths. ValidateData checks the driver, then an idle time
 * limit, then the general block, and stops at the first failure.
 */
using System;
using System.Text;
using System.Data;

using Solrovia.ApplicationServer.Common;
using Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.ProtocolParameterBlocks;
using Solrovia.ResourceManagement;

namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.CommunicationProtocols
{
    /// <summary>
    /// Represent Inovonics Protocol
    /// </summary>
    [Serializable]
    public class LinkLevelInovonicsProtocol : ProtocolLayerParameter
    {
        /// <summary>
        /// Asynchronous Driver
        /// </summary>
        private AsynchronousDriverParameter asynchronousDriver = null;

        /// <summary>
        /// General Asynchronous Driver
        /// </summary>
        [LocDisplayName("LinkLevelInovonicsProtocol_Display_AsynchronousDriver")]
        [MainProperty(true)]
        [LocDescription("LinkLevelInovonicsProtocol_Description_AsynchronousDriver")]
        [ObjectExplorerViewMode]
        [RtuConfigurationBlock("RN*")]//Send to RTU when CUG has changed
        public AsynchronousDriverParameter AsynchronousDriver
        {
            get
            {
                // A null field, never set or cleared through the setter, is replaced by a new
                // default driver, so the getter never returns null.
                if (asynchronousDriver == null)
                    asynchronousDriver = new AsynchronousDriverParameter();

                // These values are copied on every read, not just at creation, so a driver
                // assigned through the setter picks up this object's current values when next
                // read.
                asynchronousDriver.DisplayProvider = DisplayProvider;
                asynchronousDriver.SelectionListForDropDown = SelectionListForDropDown;

                return asynchronousDriver;
            }
            set
            {
                asynchronousDriver = value;
            }
        }

        /// <summary>
        /// Inovonics General Parameter
        /// </summary>
        private InovonicsGeneralParameter inovonicsGeneralParameterSetting = null;

        /// <summary>
        /// Inovonics General Parameter
        /// </summary>
        [LocDisplayName("LinkLevelInovonicsProtocol_Display_InovonicsGeneralParameterSetting")]
        [LocDescription("LinkLevelInovonicsProtocol_Description_InovonicsGeneralParameterSetting")]
        [MainProperty(false)]
        [ObjectExplorerViewMode]
        [RtuConfigurationBlock("RN*")]//Send to RTU when CUG has changed
        public InovonicsGeneralParameter InovonicsGeneralParameterSetting
        {
            get
            {
                // Same lazy creation as the driver: a null field yields a new default block.
                if (inovonicsGeneralParameterSetting == null)
                    inovonicsGeneralParameterSetting = new InovonicsGeneralParameter();

                // This block receives DisplayProvider only, not the drop-down selection list.
                inovonicsGeneralParameterSetting.DisplayProvider = DisplayProvider;
                return inovonicsGeneralParameterSetting;
            }
            set
            {
                inovonicsGeneralParameterSetting = value;
            }
        }

        /// <summary>
        /// Get the properties to save
        /// </summary>
        /// <param name="propertyPath">Property path</param>
        /// <param name="propertiesToFill">Properties to fill</param>
        public override void GetPropertiesToSave(string propertyPath, DataTable propertiesToFill)
        {
            // With "Port" as the path, the children write under "Port.AsynchronousDriver" and
            // "Port.InovonicsGeneralParameterSetting". Any null child is created and saved with
            // defaults.
            AddPropertyValue(propertiesToFill, propertyPath, "__ClassName", this.GetType().FullName);
            AsynchronousDriver.GetPropertiesToSave(propertyPath + ".AsynchronousDriver", propertiesToFill);
            InovonicsGeneralParameterSetting.GetPropertiesToSave(propertyPath + ".InovonicsGeneralParameterSetting", propertiesToFill);
        }

        /// <summary>
        /// Max Maximum Idle Time
        /// </summary>
        const int MaxMaximumIdleTime = 200;

        /// <summary>
        /// Validate data
        /// </summary>
        /// <returns>True if valid, false otherwise</returns>
        public override bool ValidateData()
        {
            // Each check is an else-if, so only the first failure sets ErrorMessage. On success
            // ErrorMessage is left unchanged.
            bool result = true;

            if (!AsynchronousDriver.ValidateData())
            {
                ErrorMessage = AsynchronousDriver.ErrorMessage;
                result = false;
            }
            else if (AsynchronousDriver.MaximumIdleTime > MaxMaximumIdleTime)
            {
                // This branch is reached only after the driver passes its own checks. The limit
                // here is 200 and the test is strictly greater, so 200 passes and 201 fails.
                ErrorMessage = ResourceManager.GetString("LinkLevelInovonicsProtocol_Error_MaximumIdleTime");
                result = false;
            }
            else if (!InovonicsGeneralParameterSetting.ValidateData())
            {
                // The general block is checked last, so an earlier driver or idle time error hides
                // any error here.
                ErrorMessage = InovonicsGeneralParameterSetting.ErrorMessage;
                result = false;
            }

            return result;
        }
    }
}
