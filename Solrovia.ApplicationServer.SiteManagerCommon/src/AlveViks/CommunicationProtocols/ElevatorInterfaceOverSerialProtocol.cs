using System;
using System.Data;
using Solrovia.ApplicationServer.Common;
using Solrovia.ApplicationServer.SiteManagerCommon.Enums;
using Solrovia.ResourceManagement;

namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.CommunicationProtocols
{
    /// <summary>
    /// Contains settings for the Elevator Interface (EI) Over Serial protocol. This interface is
    /// designed to interface with the Dover 8MA07 SAC communication interface. Along with
    /// ILDX interface, this EIOS interface is also called the Joe Board interface. Refer to TDS-
    /// 47-1 "Elevator Interface Over Serial" document for more details.
    /// </summary>
    [Serializable]
    public class ElevatorInterfaceOverSerialProtocol : SolroviaDefinedProtocol
    {
        #region Private Variables
        /// <summary>
        /// Created lazily by the getter, so a null here only means LinkLevel has not been read yet.
        /// </summary>
        private LinkLevelElevatorInterfaceProtocol linkLevel = null;
        #endregion

        #region Public Properties
        /// <summary>
        /// Gets or sets the link level protocol.
        /// </summary>
        [LocDisplayName("ElevatorInterfaceOverSerialProtocol_Display_LinkLevel")]
        [MainProperty(true)]
        [LocDescription("ElevatorInterfaceOverSerialProtocol_Description_LinkLevel")]
        [ObjectExplorerViewMode]
		[RtuConfigurationBlock("RN*")]
		public LinkLevelElevatorInterfaceProtocol LinkLevel
        {
            get
            {
                if (null == linkLevel)
                    linkLevel = new LinkLevelElevatorInterfaceProtocol();

                // The display provider and drop-down list are refreshed on every read, so a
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
            // Defaults are 1200 baud, 8N1, over RS-232C.
            this.LinkLevel.AsynchronousDriver.BaudRateSetting = 1200;
            this.LinkLevel.AsynchronousDriver.NumberOfDataBitSetting = 8;
            this.LinkLevel.AsynchronousDriver.NumberOfStopBitSetting = 1;
            this.LinkLevel.AsynchronousDriver.ParitySetting = ParityOption.None;
            this.LinkLevel.AsynchronousDriver.ReceiveBufferSize = 16;
            this.LinkLevel.AsynchronousDriver.MaximumIdleTime = 10;
            this.LinkLevel.AsynchronousDriver.PhysicalLayerProtocol = PhysicalLayerInterfaceType.EiaRS232C;
            this.LinkLevel.AsynchronousDriver.EncodingMode = 0;

            // Groups is stored as one comma-separated string listing groups 1 to 8, not as a
            // collection.
            this.LinkLevel.GeneralParameterSetting.Groups = "1, 2, 3, 4, 5, 6, 7, 8";
            this.LinkLevel.GeneralParameterSetting.MaxLevels = 25;
            // 120 seconds, which is 2 minutes.
            this.LinkLevel.GeneralParameterSetting.PollTime = new TimeSpan(0, 0, 120); //2 minutes
            this.LinkLevel.GeneralParameterSetting.ResponseTime = new TimeSpan(0, 0, 0, 0, 2000);
            this.LinkLevel.GeneralParameterSetting.MaxRetries = 3;
            this.LinkLevel.GeneralParameterSetting.ProcessMultipleResponses = false;
            this.LinkLevel.GeneralParameterSetting.IgnoreNoResponse = false;
            // Zero, so there is no delay between polls by default.
            this.LinkLevel.GeneralParameterSetting.PollDelay = new TimeSpan(0, 0, 0, 0);
            // Zero by default, the same as the poll delay above.
            this.LinkLevel.GeneralParameterSetting.ResendAccessedFloorsTime = new TimeSpan(0, 0, 0);  
        }
        #endregion
    }
}
