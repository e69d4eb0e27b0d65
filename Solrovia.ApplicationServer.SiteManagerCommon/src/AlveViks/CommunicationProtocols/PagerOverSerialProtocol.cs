using System;
using System.Data;
using Solrovia.ApplicationServer.Common;
using Solrovia.ApplicationServer.SiteManagerCommon.Enums;
using Solrovia.ResourceManagement;

namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.CommunicationProtocols
{
    /// <summary>
    /// Contains settings for the Pager Over Serial protocol. This protocol has been designed to
    /// connect to local DataCom Alpha Roamer.
    /// </summary>
    [Serializable]
    public class PagerOverSerialProtocol : SolroviaDefinedProtocol
    {
        #region Private Variables
        /// <summary>
        /// Created lazily by the getter, so a null here only means LinkLevel has not been read yet.
        /// </summary>
        private LinkLevelPagerProtocol linkLevel = null;
        #endregion

        #region Public Properties
        /// <summary>
        /// Gets or sets the link level protocol.
        /// </summary>
        [LocDisplayName("PagerOverSerialProtocol_Display_LinkLevel")]
        [MainProperty(true)]
        [LocDescription("PagerOverSerialProtocol_Description_LinkLevel")]
        [ObjectExplorerViewMode]
		[RtuConfigurationBlock("RN*")]
		public LinkLevelPagerProtocol LinkLevel
        {
            get
            {
                if (null == linkLevel)
                    linkLevel = new LinkLevelPagerProtocol();

                // The display provider and drop-down list are refreshed on every read, whichever
                // link level instance is currently set.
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
            // When validation fails, the link level's error message becomes this object's
            // ErrorMessage.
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
            // Uses 2 stop bits and a 1-byte receive buffer, unlike the other protocols in this
            // folder.
            this.LinkLevel.AsynchronousDriver.BaudRateSetting = 9600;
            this.LinkLevel.AsynchronousDriver.NumberOfDataBitSetting = 8;
            this.LinkLevel.AsynchronousDriver.NumberOfStopBitSetting = 2;
            this.LinkLevel.AsynchronousDriver.ParitySetting = ParityOption.None;
            this.LinkLevel.AsynchronousDriver.ReceiveBufferSize = 1;
            this.LinkLevel.AsynchronousDriver.MaximumIdleTime = 2;
            this.LinkLevel.AsynchronousDriver.PhysicalLayerProtocol = PhysicalLayerInterfaceType.EiaRS232C;
            this.LinkLevel.AsynchronousDriver.EncodingMode = 0;

            this.LinkLevel.GeneralParameterSetting.BuzzerType = 'B'; //Buzz
            // One second between messages, built with the days, hours, minutes, seconds
            // constructor.
            this.LinkLevel.GeneralParameterSetting.TimeBetweenSendingMessages = new TimeSpan(0,0,0,1);
            this.LinkLevel.GeneralParameterSetting.SccResetTimeWhenOffline = new TimeSpan(0, 5, 0);//5 minutes
            this.LinkLevel.GeneralParameterSetting.AppendLinefeed = true;
            this.LinkLevel.GeneralParameterSetting.AppendCarriageReturn = true;
            // Output filtering is on by default for this protocol only.
            this.LinkLevel.GeneralParameterSetting.FilterOutputMessages = true;
        }
        #endregion 
    }
}
