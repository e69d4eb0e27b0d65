/*
 * Configures the Enhanced PCP variant by reusing the PCP link level, storage and validation from
 * PcpOverSerialProtocol. The LinkLevel override adds a back-reference from the asynchronous driver
 * to this protocol on every read. DefaultSetting replaces the PCP defaults with faster, more
 * tolerant values. The base class saves and validates through the virtual LinkLevel, so both paths
 * run this override, and the saved __ClassName holds this derived type's full name.
 */
using System;
using Solrovia.ApplicationServer.Common;
using Solrovia.ApplicationServer.SiteManagerCommon.Enums;
using Solrovia.ResourceManagement;

namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.CommunicationProtocols
{
	/// <summary>
	/// Contains settings for the Enhanced PCP (EPCP) over Serial protocol. This protocol
	/// can uniquely support devices with a complete cabling distance of up to 6000 feet (e.g. 2400
	/// feet Computer to voice tail plus 3600 feet voice tail to devices) when used with voice
	/// tails. Refer to TGP-8-28 "Enhanced PCP Over Serial (EPCP) Driver Protocol Design
	/// Specification" for more details.
	/// </summary>
	[Serializable]
	public class EpcpOverSerialProtocol : PcpOverSerialProtocol
    {
        #region Public Properties
        [LocDisplayName("EpcpOverSerialProtocol_Display_LinkLevel")]
        [MainProperty(true)]
        [LocDescription("EpcpOverSerialProtocol_Description_LinkLevel")]
        [ObjectExplorerViewMode]
		[RtuConfigurationBlock("RN*")]
		public override LinkLevelPcpProtocol LinkLevel 
		{
            // Reads and writes go through the base property, so both classes share one backing
            // field, and each base.LinkLevel read reapplies the display and drop-down providers.
            get
            {
                if (base.LinkLevel == null)
                    base.LinkLevel = new LinkLevelPcpProtocol();

                base.LinkLevel.DisplayProvider = DisplayProvider;
                base.LinkLevel.SelectionListForDropDown = SelectionListForDropDown;
                // Binds the driver back to this instance on every fetch, so a link level assigned
                // through the setter is bound as well.
                base.LinkLevel.AsynchronousDriver.Protocol = this;
                return base.LinkLevel;
            }

            set
            {
                base.LinkLevel = value;
            }
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Default all options.
        /// </summary>
        public override void DefaultSetting()
        {
            // Baud rate is 38400 here against 4800 in the PCP defaults, and the receive buffer is
            // 18 rather than 16.
            this.LinkLevel.AsynchronousDriver.BaudRateSetting = 38400;
            this.LinkLevel.AsynchronousDriver.NumberOfDataBitSetting = 8;
            this.LinkLevel.AsynchronousDriver.NumberOfStopBitSetting = 1;
            this.LinkLevel.AsynchronousDriver.ParitySetting = ParityOption.None;
            this.LinkLevel.AsynchronousDriver.ReceiveBufferSize = 18;
            this.LinkLevel.AsynchronousDriver.MaximumIdleTime = 6;
            this.LinkLevel.AsynchronousDriver.PhysicalLayerProtocol = PhysicalLayerInterfaceType.EiaRS232C;
            this.LinkLevel.AsynchronousDriver.EncodingMode = 0;

            this.LinkLevel.SerialCommunicationGeneralParameterSetting.PollDelayWhenOffline = new TimeSpan(0,0,0,0,2000);
            this.LinkLevel.SerialCommunicationGeneralParameterSetting.PollDelayDuringTransitions = new TimeSpan(0,0,0,0,1000);
            this.LinkLevel.SerialCommunicationGeneralParameterSetting.PollDelayWhenOnline = new TimeSpan(0,0,0,0,5000);
            this.LinkLevel.SerialCommunicationGeneralParameterSetting.MsgResponseTimeoutTime = new TimeSpan(0,0,0,0,3000);
            this.LinkLevel.SerialCommunicationGeneralParameterSetting.ReceiveCharTimeoutTime = new TimeSpan(0,0,0,0,1000);
            // Both the no-response and invalid-response counts before offline are 15 here, where
            // PCP uses 5.
            this.LinkLevel.SerialCommunicationGeneralParameterSetting.NumberOfNoRespTillOffline = 15;
            this.LinkLevel.SerialCommunicationGeneralParameterSetting.NumberOfInvalidRespTillOffline = 15;
            // The NAK and retransmit limits are 0, where PCP uses 3.
            this.LinkLevel.SerialCommunicationGeneralParameterSetting.MaxNaksBeforeDeleteMsg = 0;
            this.LinkLevel.SerialCommunicationGeneralParameterSetting.MaxRetransmitsBeforeDeleteMsg = 0;
            // 1500 ms, three times the PCP dial-tone wait of 500 ms.
            this.LinkLevel.SerialCommunicationGeneralParameterSetting.WaitForDialToneTime = new TimeSpan( 0, 0, 0, 0, 1500 );
            // Zero offline polls, against 5 for PCP.
            this.LinkLevel.SerialCommunicationGeneralParameterSetting.NumberOfOfflinePollsToUse = 0;
            this.LinkLevel.SerialCommunicationGeneralParameterSetting.SccResetTimeWhenOffline = new TimeSpan(0, 5, 0);//5 minutes  
        }
        #endregion
    }
}
