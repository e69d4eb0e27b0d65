using System;
using System.Data;
using Solrovia.ApplicationServer.Common;
using Solrovia.ApplicationServer.SiteManagerCommon.Enums;
using Solrovia.ResourceManagement;

namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.CommunicationProtocols
{
    /// <summary>
    /// Contains settings for the General Carrier Over Serial protocol. This driver is designed to
    /// interface to a general carrier system, mainly for security system. The driver is designed in
    /// conjunction with GENC General Carrier Generic Driver referred by PUSH Multipoint
    /// Process (MPP) or Polled MPP manager. Refer to TDS-7-1 “General Carrier Over Serial
    /// Protocol” document for more details on General Carrier Over Serial protocol. In 5.4, it also
    /// handle ASCII formatted Bell 202 communication to a TMI device.
    /// </summary>
    [Serializable]
    public class GeneralCarrierOverSerialProtocol : SolroviaDefinedProtocol
    {
        #region Private Variables

        /// <summary>
        /// Created lazily by the getter, so a null here only means LinkLevel has not been read yet.
        /// </summary>
        private LinkLevelGeneralCarrierProtocol linkLevel = null;
        #endregion

        #region Public Properties
        /// <summary>
        /// Gets or sets the link level protocol.
        /// </summary>
        [LocDisplayName("GeneralCarrierOverSerialProtocol_Display_LinkLevel")]
        [MainProperty(true)]
        [LocDescription("GeneralCarrierOverSerialProtocol_Description_LinkLevel")]
        [ObjectExplorerViewMode]
        [RtuConfigurationBlock("RN*")]
        public LinkLevelGeneralCarrierProtocol LinkLevel
        {
            get
            {
                if (null == linkLevel)
                    linkLevel = new LinkLevelGeneralCarrierProtocol();

                // The display provider and drop-down list are pushed down on every read, so
                // whichever link level is current shares this protocol's values.
                linkLevel.DisplayProvider = DisplayProvider;
                linkLevel.SelectionListForDropDown = SelectionListForDropDown;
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
            // The link level's rows are saved under "propertyPath.LinkLevel", after the class name
            // row.
            LinkLevel.GetPropertiesToSave(propertyPath + ".LinkLevel", propertiesToFill);
        }

        /// <summary>
        /// Validate the object.
        /// </summary>
        /// <returns>True if validation is successful otherwise false.</returns>
        public override bool ValidateData()
        {
            // Valid only when the link level is valid; on failure the link level's message is
            // copied into ErrorMessage.
            bool isValid = LinkLevel.ValidateData();
            if (!isValid)
                ErrorMessage = LinkLevel.ErrorMessage;

            return isValid;
        }

        /// <summary>
        /// Default all options.
        /// </summary>
        public override void DefaultSetting()
        {
            // Defaults are 9600 baud, 8N1, with a 17-byte receive buffer.
            this.LinkLevel.AsynchronousDriver.BaudRateSetting = 9600;
            this.LinkLevel.AsynchronousDriver.NumberOfDataBitSetting = 8;
            this.LinkLevel.AsynchronousDriver.NumberOfStopBitSetting = 1;
            this.LinkLevel.AsynchronousDriver.ParitySetting = ParityOption.None;
            this.LinkLevel.AsynchronousDriver.ReceiveBufferSize = 17; 
            this.LinkLevel.AsynchronousDriver.MaximumIdleTime = 10;
            this.LinkLevel.AsynchronousDriver.PhysicalLayerProtocol = PhysicalLayerInterfaceType.EiaRS232C;
            this.LinkLevel.AsynchronousDriver.EncodingMode = 0;
            // Poll delays in milliseconds: 2000 offline, 500 in transition and 5000 online. The
            // response timeout is 3000.
            this.LinkLevel.GeneralParameterSetting.OfflinePollDelay = new TimeSpan(0, 0, 0, 0, 2000);
            this.LinkLevel.GeneralParameterSetting.TransitionPollDelay = new TimeSpan(0, 0, 0, 0, 500);
            this.LinkLevel.GeneralParameterSetting.OnlinePollDelay = new TimeSpan(0, 0, 0, 0, 5000);
            this.LinkLevel.GeneralParameterSetting.ResponseTimeout = new TimeSpan(0, 0, 0, 0, 3000);
            // 3 seconds, built with the hours, minutes, seconds constructor.
            this.LinkLevel.GeneralParameterSetting.DelimitTime = new TimeSpan(0, 0, 3);
            // The link goes offline after 10 missed or 10 invalid responses.
            this.LinkLevel.GeneralParameterSetting.NoResponsesTillOffline = 10;
            this.LinkLevel.GeneralParameterSetting.InvalidResponsesTillOffline = 10;
            // The limits are 30 negative acknowledgments and 5 retransmissions.
            this.LinkLevel.GeneralParameterSetting.MaxNegativeAcknowledgments = 30;
            this.LinkLevel.GeneralParameterSetting.MaxRetransmissions = 5;
            this.LinkLevel.GeneralParameterSetting.DialToneTime = new TimeSpan(0, 0, 0, 0, 1000);
            this.LinkLevel.GeneralParameterSetting.OfflinePolls = 5;
            this.LinkLevel.GeneralParameterSetting.SccResetTimeWhenOffline = new TimeSpan(0, 5, 0);//5 minutes
        }
        #endregion
    }
}
