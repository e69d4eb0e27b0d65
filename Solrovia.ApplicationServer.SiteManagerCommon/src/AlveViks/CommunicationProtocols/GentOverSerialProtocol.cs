using System;
using System.Data;
using Solrovia.ApplicationServer.Common;
using Solrovia.ApplicationServer.SiteManagerCommon.Enums;
using Solrovia.ResourceManagement;

namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.CommunicationProtocols
{
    /// <summary>
    /// Contains settings for the General Terminal (GENT) Over Serial protocol. This protocol
    /// reads from an input terminal and optionally writes to an out terminal. Refer to TGP-9-47
    /// “General Terminal” for more details on GENT Over Serial protocol.
    /// </summary>
    [Serializable]
    public class GentOverSerialProtocol : SolroviaDefinedProtocol
    {
        #region Private Variables
        /// <summary>
        /// Created lazily by the getter, so a null here only means LinkLevel has not been read yet.
        /// </summary>
        private LinkLevelGentProtocol linkLevel = null;
        #endregion

        #region Public Properties
        /// <summary>
        /// Gets or sets the object representing the link level configuration.
        /// </summary>
        [LocDisplayName("GentOverSerialProtocol_Display_LinkLevel")]
        [MainProperty(true)]
        [LocDescription("GentOverSerialProtocol_Description_LinkLevel")]
        [ObjectExplorerViewMode]
		[RtuConfigurationBlock("RN*")]
		public LinkLevelGentProtocol LinkLevel
        {
            get
            {
                if (null == linkLevel)
                    linkLevel = new LinkLevelGentProtocol();

                // The display provider and drop-down list are copied down on every read, including
                // reads after the setter has replaced the link level.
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
            // The link level's rows are saved under "propertyPath.LinkLevel".
            LinkLevel.GetPropertiesToSave(propertyPath + ".LinkLevel", propertiesToFill);
        }

        /// <summary>
        /// Validate the object.
        /// </summary>
        /// <returns>True if validation is successful otherwise false.</returns>
        public override bool ValidateData()
        {
            // Only the link level is validated; its message is copied up when it fails.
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
            // Defaults are 9600 baud, 8N1, with a 10 maximum idle time.
            this.LinkLevel.AsynchronousDriver.BaudRateSetting = 9600;
            this.LinkLevel.AsynchronousDriver.NumberOfDataBitSetting = 8;
            this.LinkLevel.AsynchronousDriver.NumberOfStopBitSetting = 1;
            this.LinkLevel.AsynchronousDriver.ParitySetting = ParityOption.None;
            this.LinkLevel.AsynchronousDriver.ReceiveBufferSize = 16;
            this.LinkLevel.AsynchronousDriver.MaximumIdleTime = 10;
            this.LinkLevel.AsynchronousDriver.PhysicalLayerProtocol = PhysicalLayerInterfaceType.EiaRS232C;
            this.LinkLevel.AsynchronousDriver.EncodingMode = 0;

            // Two minutes.
            this.LinkLevel.GeneralParameterSetting.WaitingTimeBeforeOffline = new TimeSpan(0, 2, 0);//2minutes
            // Defaults are 24 points and 8 panels.
            this.LinkLevel.GeneralParameterSetting.NumberOfPoints = 24;
            this.LinkLevel.GeneralParameterSetting.NumberOfPanels = 8;     
            this.LinkLevel.GeneralParameterSetting.SccResetTimeWhenOffline = new TimeSpan(0, 5, 0);//5 minutes
        }
        #endregion
    }
}
