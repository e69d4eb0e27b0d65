/*
 * Holds four settings for a ProtocolParameterBlock: a retry count, a response timeout, a host
 * address string and a connection type. It writes them into a property table for saving and
 * range-checks two of them. ValidateData checks only MessageRetries and ResponseTimeout, each
 * against 0..255, with the timeout counted in 100 ms steps. It clears ErrorMessage first and
 * returns false at the first failing check.
 */
using System;
using System.Text;
using System.Data;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;

using Solrovia.ApplicationServer.Common;
using Solrovia.Attributes;
using Solrovia.ResourceManagement;

namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.ProtocolParameterBlocks {
	/// <summary>
	/// [Serializable] Member of &gt;&gt;&gt; ProtocolParameterBlock
	/// </summary>
	[Serializable]
    public class TimeconAccessOverSerialGeneralParameter : ProtocolParameterBlock
    {
        /// <summary>
        /// Inclusive cap on MessageRetries.
        /// </summary>
        private const int MaxMessageRetries = 255;
        /// <summary>
        /// Cap on the timeout counted in 100 ms steps, so the longest accepted timeout is 25.5
        /// seconds.
        /// </summary>
        private const int MaxResponseTimeout = 255;

        [LocDisplayName("TimeconAccessOverSerialGeneralParameter_Display_MessageRetries")]
        [PropertyOrder(1)]
        [LocDescription("TimeconAccessOverSerialGeneralParameter_Description_MessageRetries")]
        [RtuConfigurationBlock("RN*", 5, 1)]
        public int MessageRetries { get; set; }

        [LocDisplayName("TimeconAccessOverSerialGeneralParameter_Display_ResponseTimeout")]
        [PropertyOrder(2)]
       
        [TypeConverterAttribute(typeof(TimeSpanInHundredMiliSecondConverter))]
        [LocDescription("TimeconAccessOverSerialGeneralParameter_Description_ResponseTimeout")]
        [RtuConfigurationBlock("RN*", 7, 1)]
        public TimeSpan ResponseTimeout { get; set; }

        [LocDisplayName("TimeconAccessOverSerialGeneralParameter_Display_HostIpAddress")]
        [PropertyOrder(3)]
        [TypeConverterAttribute(typeof(IPStringAddressConverter))]
        [LocDescription("TimeconAccessOverSerialGeneralParameter_Description_HostIpAddress")]
        [RtuConfigurationBlock("RN*", 9, 4)]
        public string HostIPAddress { get; set; }

        [LocDisplayName("TimeconAccessOverSerialGeneralParameter_Display_ConnectedTo")]
        [PropertyOrder(4)]
        [LocDescription("TimeconAccessOverSerialGeneralParameter_Description_ConnectedTo")]
        [SolroviaResourceEnum("TimeconAccessOverSerialGeneralParameter_Enum_{1}_{0}")]
        [TypeConverterAttribute(typeof(SolroviaResourceEnumConverter))]
        [RtuConfigurationBlock("RN*", 8, 1)]
        public TimeconConnectionType ConnectedTo { get; set; }

		/// <summary>
		/// Writes "__ClassName" first, then each property. ResponseTimeout is written as Ticks,
		/// HostIPAddress as the string it holds, and ConnectedTo as the enum value.
		/// </summary>
		public override void GetPropertiesToSave(string propertyPath, DataTable propertiesToFill) {
			AddPropertyValue(propertiesToFill, propertyPath, "__ClassName", GetType().FullName);
            AddPropertyValue(propertiesToFill, propertyPath, "MessageRetries", MessageRetries);
            AddPropertyValue(propertiesToFill, propertyPath, "ResponseTimeout", ResponseTimeout.Ticks);
            AddPropertyValue(propertiesToFill, propertyPath, "HostIPAddress", HostIPAddress);
            AddPropertyValue(propertiesToFill, propertyPath, "ConnectedTo", ConnectedTo);
		}

        public override bool ValidateData()
        {
            bool isValid = true;
            ErrorMessage = string.Empty;

            // This gives the timeout as a count of 100 ms steps, not milliseconds: 2.5 s is 2500
            // ms, giving 25. The int cast drops the fraction, so 25550 ms gives 255.5, which
            // truncates to 255 and passes.
            int ResponseTimeoutInMs = (int)(ResponseTimeout.TotalMilliseconds / 100);

            # region check Message Retries

            // This check runs before the timeout check, so its message wins when both fail.
            if (MessageRetries < 0 || MessageRetries > MaxMessageRetries)
            {
                ErrorMessage = ResourceManager.GetString("TimeconAccessOverSerialGeneralParameter_Error_MessageRetriesOutOfRange");
                return false;
            }

            #endregion

            #region check Response Timeout

            // 25600 ms gives 256 and fails, and the localized timeout message is set.
            if (ResponseTimeoutInMs < 0 || ResponseTimeoutInMs > MaxResponseTimeout)
            {
                ErrorMessage = ResourceManager.GetString("TimeconAccessOverSerialGeneralParameter_Error_ResponseTimeoutOutOfRange");
                return false;
            }

            #endregion

            return isValid;
        }

    }
}
