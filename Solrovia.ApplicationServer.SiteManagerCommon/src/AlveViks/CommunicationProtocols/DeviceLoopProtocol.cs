using System;
using System.Data;
using Solrovia.ApplicationServer.Common;
using Solrovia.ApplicationServer.SiteManagerCommon.Enums;
using Solrovia.ResourceManagement;

namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.CommunicationProtocols
{
    /// <summary>
    /// Contains settings for the Device Loop protocol. This driver is typically used with
    /// RFID readers and in the past with many other intelligent Solrovia legacy readers, such as
    /// PERM, PCRM, PAMM, etc. Device Loop Protocol supports up to 32 devices per channel/port. and
    /// is also the same protocol used for RS485 communication with LOCKS. Refer to TDT-15
    /// "General Purpose Driver Protocol Specifications" and TDS-43-2 "Device Loop Protocol
    /// Driver Design Specifications" for more details.
    /// </summary>
    [Serializable]
    public class DeviceLoopProtocol : SolroviaDefinedProtocol
    {
        #region Private Variables
        /// <summary>
        /// Created lazily by the getter, so a null here only means LinkLevel has not been read yet.
        /// </summary>
        private LinkLevelDeviceLoopProtocol linkLevel = null;
        #endregion

        #region Public Properties
        /// <summary>
        /// Gets or sets the link level.
        /// </summary>
        [LocDisplayName("DeviceLoopProtocol_Display_LinkLevel")]
        [MainProperty(true)]
        [LocDescription("DeviceLoopProtocol_Description_LinkLevel")]
        [ObjectExplorerViewMode]
		[RtuConfigurationBlock("RN*")]
		public LinkLevelDeviceLoopProtocol LinkLevel
        {
            get
            {
                if (null == linkLevel)
                    linkLevel = new LinkLevelDeviceLoopProtocol();

                linkLevel.SelectionListForDropDown = SelectionListForDropDown;
                linkLevel.DisplayProvider = DisplayProvider;
                // Unlike most protocols here, the asynchronous driver is also pointed back at this
                // protocol on every read. This keeps a link level assigned from outside tied to
                // its owner.
                linkLevel.AsynchronousDriver.Protocol = this;
                return linkLevel;
            }

            set
            {
                this.linkLevel = value;
            }
        }
        #endregion


        #region Public Methods
        /// <summary>
        /// Gather properties to save into the database.
        /// </summary>
        /// <param name="propertyPath">Name of the property.</param>
        /// <param name="propertiesToFill">The properties to save into the database.</param>
        public override void GetPropertiesToSave(string propertyPath, DataTable propertiesToFill)
        {
            AlveVik.AddPropertyValue(propertiesToFill, propertyPath, "__ClassName", GetType().FullName);
            // The link level saves its rows under "propertyPath.LinkLevel", after the class name
            // row for this protocol.
            LinkLevel.GetPropertiesToSave(propertyPath + ".LinkLevel", propertiesToFill);
        }


        /// <summary>
        /// Validate the object.
        /// </summary>
        /// <returns>True if validation is successful otherwise false.</returns>
        public override bool ValidateData()
        {
            bool bValid = true;
            // Validation depends entirely on the link level; when it fails, its error text is
            // passed up to this object.
            if (!LinkLevel.ValidateData())
            {
                ErrorMessage = LinkLevel.ErrorMessage;
                bValid = false;
            }

            return bValid;
        }
        /// <summary>
        /// Default all options.
        /// </summary>
        public override void DefaultSetting()
        {
            // Defaults are 38400 baud, 8 data bits, even parity and 1 stop bit. This is the only
            // protocol in the folder with even parity by default.
            this.LinkLevel.AsynchronousDriver.BaudRateSetting = 38400;
            this.LinkLevel.AsynchronousDriver.NumberOfDataBitSetting = 8;
            this.LinkLevel.AsynchronousDriver.NumberOfStopBitSetting = 1;
            this.LinkLevel.AsynchronousDriver.ParitySetting = ParityOption.Even;
            this.LinkLevel.AsynchronousDriver.ReceiveBufferSize = 16;
            this.LinkLevel.AsynchronousDriver.MaximumIdleTime = 2;
            this.LinkLevel.AsynchronousDriver.PhysicalLayerProtocol = PhysicalLayerInterfaceType.EiaRS232C;
            this.LinkLevel.AsynchronousDriver.EncodingMode = 0;

            // The addressed range starts at devices 1 to 32, which matches the 32 devices per
            // channel given in the class summary.
            this.LinkLevel.DeviceLoopGeneralParameterSetting.StartDeviceAddressRange = DeviceAddressRange.From1To32;
            this.LinkLevel.DeviceLoopGeneralParameterSetting.PollAllDevicesDelay = new TimeSpan(0, 0, 10);
            // Although the name suggests a count, the value is stored as a TimeSpan of 3 seconds.
            this.LinkLevel.DeviceLoopGeneralParameterSetting.PollCyclesBeforeOffline = new TimeSpan(0, 0, 3);
            // 25 milliseconds, built with the days, hours, minutes, seconds, milliseconds
            // constructor.
            this.LinkLevel.DeviceLoopGeneralParameterSetting.WaitTimeForResp = new TimeSpan(0, 0, 0, 0, 25);
            this.LinkLevel.DeviceLoopGeneralParameterSetting.NumberOfNoRespsTillOffline = 5;
            this.LinkLevel.DeviceLoopGeneralParameterSetting.TXDelayWhenNotInContentionChar = 1;
            // 3 milliseconds, the same for the contention and no-contention cases.
            this.LinkLevel.DeviceLoopGeneralParameterSetting.TXDelayTimeWhenNotInContention = new TimeSpan(0, 0, 0, 0, 3);
            this.LinkLevel.DeviceLoopGeneralParameterSetting.TXDelayWhenInContentionChar = 1;
            this.LinkLevel.DeviceLoopGeneralParameterSetting.TXDelayTimeWhenInContention = new TimeSpan(0, 0, 0, 0, 3);
            this.LinkLevel.DeviceLoopGeneralParameterSetting.SccResetTimeWhenOffline = new TimeSpan(0, 5, 0);//5 minutes
            this.LinkLevel.DeviceLoopGeneralParameterSetting.LoopOperation = LoopOperationMode.None;
        }
        #endregion
    }
}
