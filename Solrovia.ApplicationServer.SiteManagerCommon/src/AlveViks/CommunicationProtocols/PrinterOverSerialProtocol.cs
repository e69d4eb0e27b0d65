using System;
using System.Data;
using Solrovia.ApplicationServer.Common;
using Solrovia.ApplicationServer.SiteManagerCommon.Enums;
using Solrovia.ResourceManagement;

namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.CommunicationProtocols
{
    /// <summary>
    /// Contains settings for the Printer Over Serial protocol. This protocol is also suitable for
    /// displays, such as system time displays, temperature displays, partial fire numerical or
    /// alphanumerical displays, short message displays, small screen displays and large screen
    /// displays. These printers and displays are typically used in elevator control lobbies, public
    /// waiting areas, restricted areas and building entries/exits. Refer to TGP-8-29 "Printer Over
    /// Serial" for more details.
    /// </summary>
    [Serializable]
    public class PrinterOverSerialProtocol : SolroviaDefinedProtocol
    {
        #region Private Variables
        /// <summary>
        /// Created lazily by the getter, so a null here only means LinkLevel has not been read yet.
        /// </summary>
        private LinkLevelPrinterProtocol linkLevel = null;
        #endregion

        #region Public Properties
        /// <summary>
        /// Gets or sets the link level;
        /// </summary>
        [LocDisplayName("PrinterOverSerialProtocol_Display_LinkLevel")]
        [MainProperty(true)]
        [LocDescription("PrinterOverSerialProtocol_Description_LinkLevel")]
        [ObjectExplorerViewMode]
		[RtuConfigurationBlock("RN*")]
		public LinkLevelPrinterProtocol LinkLevel
        {
            get
            {
                if (null == linkLevel)
                    linkLevel = new LinkLevelPrinterProtocol();

                // The display provider and drop-down list are copied down on every read, so a
                // replaced link level does not keep stale values.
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
            // The link level's rows go under "propertyPath.LinkLevel", after this object's class
            // name row.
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
            // Defaults are 1200 baud, 8N1, over RS-232C.
            this.LinkLevel.AsynchronousDriver.BaudRateSetting = 1200;
            this.LinkLevel.AsynchronousDriver.NumberOfDataBitSetting = 8;
            this.LinkLevel.AsynchronousDriver.NumberOfStopBitSetting = 1;
            this.LinkLevel.AsynchronousDriver.ParitySetting = ParityOption.None;
            this.LinkLevel.AsynchronousDriver.ReceiveBufferSize = 16;
            this.LinkLevel.AsynchronousDriver.MaximumIdleTime = 2;
            this.LinkLevel.AsynchronousDriver.PhysicalLayerProtocol = PhysicalLayerInterfaceType.EiaRS232C;
            this.LinkLevel.AsynchronousDriver.EncodingMode = 0;

            this.LinkLevel.GeneralParameterSetting.SccResetTimeWhenOffline = new TimeSpan(0, 5, 0);//5 minutes
            // By default each output gets both a line feed and a carriage return.
            this.LinkLevel.GeneralParameterSetting.AppendLinefeed = true;
            this.LinkLevel.GeneralParameterSetting.AppendCarriageReturn = true;
        }
        #endregion
    }
}
