using System;
using System.Data;
using Solrovia.ApplicationServer.Common;
using Solrovia.ApplicationServer.SiteManagerCommon.Enums;
using Solrovia.ResourceManagement;

namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.CommunicationProtocols
{
    /// <summary>
    /// Contains settings for the General Communications Over Serial protocol. This driver is typically used with
    /// a Trimark locking device and is used with a General Purpose Communications Unit online
    /// module (GPCU). Refer to TGP-4-7 "Trimark Serial Interface" and TDS-26-7 "General
    /// Communications Over Serial" for more details.
    /// </summary>
    [Serializable]
    public class GeneralCommsOverSerialProtocol : SolroviaDefinedProtocol
    {
        #region Private Variables
        /// <summary>
        /// Created lazily by the LinkLevel getter, so a null here only means the link level has not
        /// been read yet.
        /// </summary>
        private LinkLevelGeneralCommsProtocol linkLevel = null;
        #endregion

        #region Public Properties
        /// <summary>
        /// Contains settings for the protocol.
        /// </summary>
        [LocDisplayName("GeneralCommsOverSerialProtocol_Display_LinkLevel")]
        [MainProperty(true)]
        [LocDescription("GeneralCommsOverSerialProtocol_Description_LinkLevel")]
        [ObjectExplorerViewMode]
		[RtuConfigurationBlock("RN*")]
		public LinkLevelGeneralCommsProtocol LinkLevel
        {
            get
            {
                // The link level is built on first read, so callers never get null, even after a
                // null was assigned through the setter.
                if (null == linkLevel)
                    linkLevel = new LinkLevelGeneralCommsProtocol();

                // The display provider and drop-down list are pushed down on every read, so a link
                // level set from outside picks up this protocol's current values.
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
            // The link level's rows are saved under the ".LinkLevel" path beneath the
            // "__ClassName" row, so the two can be read back together.
            LinkLevel.GetPropertiesToSave(propertyPath + ".LinkLevel", propertiesToFill);
        }

        /// <summary>
        /// Validate the object.
        /// </summary>
        /// <returns>True if validation is successful otherwise false.</returns>
        public override bool ValidateData()
        {
            // Only the link level is checked; when it fails, its error message is copied up so the
            // caller sees why.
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
            // Always writes the same values, overwriting what the user set. The order does not
            // matter, because every step assigns its own setting.
            this.LinkLevel.AsynchronousDriver.BaudRateSetting = 300;
            this.LinkLevel.AsynchronousDriver.NumberOfDataBitSetting = 8;
            this.LinkLevel.AsynchronousDriver.NumberOfStopBitSetting = 1;
            this.LinkLevel.AsynchronousDriver.ParitySetting = ParityOption.None;
            this.LinkLevel.AsynchronousDriver.ReceiveBufferSize = 17; 
            this.LinkLevel.AsynchronousDriver.MaximumIdleTime = 10;
            this.LinkLevel.AsynchronousDriver.PhysicalLayerProtocol = PhysicalLayerInterfaceType.EiaRS232C;
            this.LinkLevel.AsynchronousDriver.EncodingMode = 0;
            // Two minutes, written as hours, minutes, seconds.
            this.LinkLevel.GeneralCommsOverSerialGeneralParameterSetting.CallbackTime = new TimeSpan(0, 2, 0);
            this.LinkLevel.GeneralCommsOverSerialGeneralParameterSetting.GeneralPurposeDriverType = GeneralPurposeDriverTypeOption.Challenger; 
            // Five minutes, the same value used by every serial protocol in this folder.
            this.LinkLevel.GeneralCommsOverSerialGeneralParameterSetting.SccResetTimeWhenOffline = new TimeSpan(0, 5, 0);//5 minutes       
        }
        #endregion
    }
}
