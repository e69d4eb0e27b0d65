/*
 * Holds the PCP over serial channel settings as one link-level object and forwards the protocol
 * operations to it. The LinkLevel getter creates that object on first use and refreshes its
 * display and drop-down providers on each read. Saving, validation and defaulting all go through
 * the getter, so none of them sees a null link level. GetPropertiesToSave writes a class-name row
 * and then delegates under a ".LinkLevel" path. The property is virtual so a derived protocol can
 * add its own wiring.
 */
using System;
using System.Data;
using Solrovia.ApplicationServer.Common;
using Solrovia.ApplicationServer.SiteManagerCommon.Enums;
using Solrovia.ResourceManagement;

namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.CommunicationProtocols
{
	/// <summary>
	/// Contains settings for PCP over Serial protocol.	 The following channel/port driver field
	/// is used with Matrix Channel/port.  Refer to Solrovia document TDS-87-1 "PCP Over Serial Driver
	/// Design Specification" for more details.
	/// </summary>
	[Serializable]
	public class PcpOverSerialProtocol : SolroviaDefinedProtocol
	{					                                  
		#region Private Variables
		/// <summary>
		/// Backing store for LinkLevel; it stays null until the first read, and a null passed to
		/// the setter makes the next read build a new default object.
		/// </summary>
		private LinkLevelPcpProtocol linkLevel = null;
        #endregion

        #region Public Properties
        /// <summary>
        /// Gets or sets the link level.
        /// </summary>
        [LocDisplayName("PcpOverSerialProtocol_Display_LinkLevel")]
        [MainProperty(true)]
        [LocDescription("PcpOverSerialProtocol_Description_LinkLevel")]
        [ObjectExplorerViewMode]
        [RtuConfigurationBlock("RN*")]
        public virtual LinkLevelPcpProtocol LinkLevel
        {
            // Providers are reassigned on every read, not only on creation, so an object passed to
            // the setter picks up this protocol's current providers when it is next read.
            get
            {
                if (linkLevel == null)
                    linkLevel = new LinkLevelPcpProtocol();

                linkLevel.DisplayProvider = DisplayProvider;
                linkLevel.SelectionListForDropDown = SelectionListForDropDown;
                return linkLevel;
            }

            set
            {
                linkLevel = value;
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
            // GetType() gives the runtime type, so a derived protocol records its own full name
            // rather than this class's.
            AlveVik.AddPropertyValue(propertiesToFill, propertyPath, "__ClassName", GetType().FullName);
            // For a path of "Port1", the link level writes its rows under "Port1.LinkLevel".
            LinkLevel.GetPropertiesToSave(propertyPath + ".LinkLevel", propertiesToFill);
        }


        /// <summary>
        /// Validate the object.
        /// </summary>
        /// <returns>True if validation is successful otherwise false.</returns>
        public override bool ValidateData()
        {
            bool bValid = true;
            // ErrorMessage is overwritten only on failure; a successful validation leaves any
            // earlier message in place.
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
            // Each LinkLevel read runs the getter, which creates the object if needed, so this can
            // be called on a fresh instance.
            this.LinkLevel.AsynchronousDriver.BaudRateSetting = 4800;
            this.LinkLevel.AsynchronousDriver.NumberOfDataBitSetting = 8;
            this.LinkLevel.AsynchronousDriver.NumberOfStopBitSetting = 1;
            this.LinkLevel.AsynchronousDriver.ParitySetting = ParityOption.None;
            this.LinkLevel.AsynchronousDriver.ReceiveBufferSize = 16;
            this.LinkLevel.AsynchronousDriver.MaximumIdleTime = 6;
            this.LinkLevel.AsynchronousDriver.PhysicalLayerProtocol = PhysicalLayerInterfaceType.EiaRS232C;
            this.LinkLevel.AsynchronousDriver.EncodingMode = 0;

            // Uses the TimeSpan(days, hours, minutes, seconds, milliseconds) form, so 2000 gives a
            // 2-second offline poll delay and 5000 a 5-second online delay.
            this.LinkLevel.SerialCommunicationGeneralParameterSetting.PollDelayWhenOffline = new TimeSpan(0,0,0,0,2000);
            this.LinkLevel.SerialCommunicationGeneralParameterSetting.PollDelayDuringTransitions = new TimeSpan(0,0,0,0,1000);
            this.LinkLevel.SerialCommunicationGeneralParameterSetting.PollDelayWhenOnline = new TimeSpan(0,0,0,0,5000);
            this.LinkLevel.SerialCommunicationGeneralParameterSetting.MsgResponseTimeoutTime = new TimeSpan(0,0,0,0,3000);
            this.LinkLevel.SerialCommunicationGeneralParameterSetting.ReceiveCharTimeoutTime = new TimeSpan(0,0,0,0,1000);
            this.LinkLevel.SerialCommunicationGeneralParameterSetting.NumberOfNoRespTillOffline = 5;
            this.LinkLevel.SerialCommunicationGeneralParameterSetting.NumberOfInvalidRespTillOffline = 5;
            this.LinkLevel.SerialCommunicationGeneralParameterSetting.MaxNaksBeforeDeleteMsg = 3;
            this.LinkLevel.SerialCommunicationGeneralParameterSetting.MaxRetransmitsBeforeDeleteMsg =3;
            this.LinkLevel.SerialCommunicationGeneralParameterSetting.WaitForDialToneTime = new TimeSpan(0,0,0,0,500);
            this.LinkLevel.SerialCommunicationGeneralParameterSetting.NumberOfOfflinePollsToUse = 5; 
            this.LinkLevel.SerialCommunicationGeneralParameterSetting.SccResetTimeWhenOffline = new TimeSpan(0, 5, 0);//5 minutes      
        }
		#endregion
	}
}
