/*
 * Groups the link-level settings of a device loop port into two child blocks: an asynchronous
 * driver and a device loop general block. Each block is created the first time its property is
 * read. GetPropertiesToSave writes this object's type name and then each block's rows under dotted
 * paths. ValidateData checks the driver, then an idle time limit, then the general block, and
 * stops at the first failure.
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
    /// Represent Device Loop Protocol
    /// </summary>
    [Serializable]
    public class LinkLevelDeviceLoopProtocol : ProtocolLayerParameter
    {
        /// <summary>
        /// Asynchronous Driver
        /// </summary>
        private AsynchronousDriverParameter asynchronousDriver = null;

        /// <summary>
        /// General Asynchronous Driver
        /// </summary>
        [LocDisplayName("LinkLevelDeviceLoopProtocol_Display_AsynchronousDriver")]
        [MainProperty(true)]
        [LocDescription("LinkLevelDeviceLoopProtocol_Description_AsynchronousDriver")]
        [ObjectExplorerViewMode]
        [RtuConfigurationBlock("RN*")]//Send to RTU when CUG has changed
        public AsynchronousDriverParameter AsynchronousDriver
        {
            get
            {
                // A null field, whether never set or cleared through the setter, becomes a new
                // default driver, so this getter never returns null.
                if (asynchronousDriver == null)
                    asynchronousDriver = new AsynchronousDriverParameter();

                // These values are copied on every read, not only at creation, so a driver
                // assigned through the setter picks up this object's current values the next time
                // it is read.
                asynchronousDriver.DisplayProvider = DisplayProvider;
                asynchronousDriver.SelectionListForDropDown = SelectionListForDropDown;

                return asynchronousDriver;
            }
            set
            {
                // The value is stored as given. A null here is replaced by a fresh default on the
                // next read.
                asynchronousDriver = value;
            }
        }

        /// <summary>
        /// Device Loop General Parameter
        /// </summary>
        private DeviceLoopGeneralParameter deviceLoopGeneralParameterSetting = null;

        /// <summary>
        /// Device Loop General Parameter
        /// </summary>
        [LocDisplayName("LinkLevelDeviceLoopProtocol_Display_DeviceLoopGeneralParameterSetting")]
        [LocDescription("LinkLevelDeviceLoopProtocol_Description_DeviceLoopGeneralParameterSetting")]
        [MainProperty(false)]
        [ObjectExplorerViewMode]
        [RtuConfigurationBlock("RN*")]//Send to RTU when CUG has changed
        public DeviceLoopGeneralParameter DeviceLoopGeneralParameterSetting
        {
            get
            {
                // Same lazy creation as the driver: a null field yields a new default block.
                if (deviceLoopGeneralParameterSetting == null)
                    deviceLoopGeneralParameterSetting = new DeviceLoopGeneralParameter();

                // Only DisplayProvider is passed down; unlike the driver, this block does not get
                // the drop-down selection list.
                deviceLoopGeneralParameterSetting.DisplayProvider = DisplayProvider;
                return deviceLoopGeneralParameterSetting;
            }
            set
            {
                deviceLoopGeneralParameterSetting = value;
            }
        }

        /// <summary>
        /// Get the properties to save
        /// </summary>
        /// <param name="propertyPath">Property path</param>
        /// <param name="propertiesToFill">Properties to fill</param>
        public override void GetPropertiesToSave(string propertyPath, DataTable propertiesToFill)
        {
            // The children are read through their properties, so any missing child is created and
            // saved with defaults. A path of "Port" gives child paths "Port.AsynchronousDriver"
            // and "Port.DeviceLoopGeneralParameterSetting".
            AddPropertyValue(propertiesToFill, propertyPath, "__ClassName", this.GetType().FullName);
            AsynchronousDriver.GetPropertiesToSave(propertyPath + ".AsynchronousDriver", propertiesToFill);
            DeviceLoopGeneralParameterSetting.GetPropertiesToSave(propertyPath + ".DeviceLoopGeneralParameterSetting", propertiesToFill);
        }

        /// <summary>
        /// Max Maximum Idle Time
        /// </summary>
        const int MaxMaximumIdleTime = 100;

        /// <summary>
        /// Validate data
        /// </summary>
        /// <returns>True if valid, false otherwise</returns>
        public override bool ValidateData()
        {
            // The else-if chain means only the first failing check sets ErrorMessage. On success
            // this method leaves ErrorMessage as it was.
            bool result = true;

            if (!AsynchronousDriver.ValidateData())
            {
                ErrorMessage = AsynchronousDriver.ErrorMessage;
                result = false;
            }
            else if (AsynchronousDriver.MaximumIdleTime > MaxMaximumIdleTime)
            {
                // This branch is reached only after the driver passes its own checks. The test
                // against MaxMaximumIdleTime is strictly greater than 100, so 100 passes and 101
                // fails.
                ErrorMessage = ResourceManager.GetString("LinkLevelDeviceLoopProtocol_Error_MaximumIdleTime");
                result = false;
            }
            else if (!DeviceLoopGeneralParameterSetting.ValidateData())
            {
                // The general block is checked last, so a driver or idle time error hides any
                // error in it.
                ErrorMessage = DeviceLoopGeneralParameterSetting.ErrorMessage;
                result = false;
            }

            return result;
        }
    }
}
