/*
 * Holds the link-protocol settings for a digital receiver connection, exposes them for editing as
 * attributed properties, and round-trips them as a flat list of Property elements.
 * GetPropertiesXml writes every setting under a fixed PropertyName, and SetProperties reads the
 * same names back out of a DataTable row by row, routing each value through its public setter.
 * Changing the receiver format or the application flag calls setDefaults, which overwrites the
 * heartbeat settings with the preset for that format, so heartbeat values set before such a change
 * are lost. VerifyData checks the timing ranges and the heartbeat strings and returns the first
 * error text it finds.
 */
using System;
using System.Text;
using System.Data;

using Solrovia.ApplicationServer.Common;
using Solrovia.Emcs.Configuration;
using Solrovia.Emcs.ConfigurationContracts;
using Solrovia.Emcs.Translation.Zendenex.CommonUse;
using System.ComponentModel;
using System.Globalization;

namespace Solrovia.ApplicationServer.SiteManagerCommon.ProtocolService
{
    [Serializable, TypeConverter(typeof(Common.PropertySorter)), System.CLSCompliant(false)]
    public sealed class ExternalConnectionDigitalRXProtocol : ExternalConnectionLinkProtocol
    {
        /// <summary>
        /// Ademco presets: heartbeats are sent by hardware connections but not by application ones,
        /// and the expected reply is ademcoHeartBeatResponse.
        /// </summary>
        const bool ademcoSendHeartBeatApplication = false;
        const bool ademcoSendHeartBeatHardware = true;
        const string ademcoHeartBeat = "S";
        const string ademcoHeartBeatResponse = "[LF]00 OKAY @[CR]";

        /// <summary>
        /// Surguard presets, shared by PEARL and SurguardV2, reverse the Ademco pair: heartbeats
        /// are sent by application connections and not by hardware ones. PEARL uses
        /// surguardHeartBeat and SurguardV2 uses surguardHeartBeatV2, and both expect the same
        /// response.
        /// </summary>
        const bool surguardSendHeartBeatApplication = true;
        const bool surguardSendHeartBeatHardware = false;
        const string surguardHeartBeat = "1011           @    [DC4]";
        const string surguardHeartBeatV2 = "101001           @    [DC4]";
        const string surguardHeartBeatResponse = "[ACK]";

        /// <summary>
        /// PEARL is the format the constructor's setDefaults call starts from, so a new instance
        /// carries the Surguard heartbeat preset.
        /// </summary>
        DigitalReceiverFormat receiverType = DigitalReceiverFormat.PEARL;
        bool sendHeartbeat = false;
        string heartbeatMessage;
        string heartbeatResponseMessage;
        bool acknowledgeHeartbeatResponse = false;
        int retries;
        int responseTimeout;
        int pollFrequency;
        /// <summary>
        /// Selects which half of each preset's send-heartbeat pair setDefaults applies; it is
        /// assigned only in the constructor and the IsApplication setter, and both of them reapply
        /// the defaults.
        /// </summary>
        bool isApplication;

        public ExternalConnectionDigitalRXProtocol(bool application, ExternalConnection parent)
            : base(parent)
        {
            isApplication = application;
            retries = 3;
            responseTimeout = 3000;
            pollFrequency = 60000;
            // setDefaults runs last because it reads isApplication; called before that assignment,
            // it would always pick the hardware preset whatever the argument was. It leaves
            // retries, responseTimeout and pollFrequency alone.
            setDefaults();
        }

        #region CONFIGURATION PROPERTIES

        /// <summary>
        /// Choosing a format resets SendHeartbeat, HeartbeatMessage, HeartbeatResponseMessage and
        /// AcknowledgeHeartbeatResponse to that format's preset, while Retries, ResponseTimeout and
        /// PollFrequency are kept.
        /// </summary>
        [LocDisplayName("ProtocolServiceProperty_Display_DigitalRXReceiverType"),
        LocCategory("ProtocolServiceProperty_Display_DigitalRX"),
        PropertyOrder(1),
        TypeConverter(typeof(DigitalReceiverFormatConverter)),
        LocDescription("ProtocolServiceProperty_Description_DigitalRXReceiverType")]
        public DigitalReceiverFormat DigitalReceiverFormat
        {
            get
            {
                return receiverType;
            }
            set
            {
                receiverType = value;
                setDefaults();
            }
        }

        [LocDisplayName("ProtocolServiceProperty_Display_DigitalRXSendHeartbeat"),
        LocCategory("ProtocolServiceProperty_Display_DigitalRX"),
        PropertyOrder(2),
        LocDescription("ProtocolServiceProperty_Description_DigitalRXSendHeartbeat")]
        public bool SendHeartbeat
        {
            get
            {
                return sendHeartbeat;
            }
            set
            {
                sendHeartbeat = value;
            }
        }

        [LocDisplayName("ProtocolServiceProperty_Display_DigitalRXHeartbeatMessage"),
        LocCategory("ProtocolServiceProperty_Display_DigitalRX"),
        PropertyOrder(3),
        LocDescription("ProtocolServiceProperty_Description_DigitalRXHeartbeatMessage")]
        public string HeartbeatMessage
        {
            get
            {
                return this.heartbeatMessage;
            }
            set
            {
                this.heartbeatMessage = value;
            }
        }

        [LocDisplayName("ProtocolServiceProperty_Display_DigitalRXHeartbeatResponseMessage"),
        LocCategory("ProtocolServiceProperty_Display_DigitalRX"),
        PropertyOrder(4),
        LocDescription("ProtocolServiceProperty_Description_DigitalRXHeartbeatResponseMessage")]
        public string HeartbeatResponseMessage
        {
            get
            {
                return this.heartbeatResponseMessage;
            }
            set
            {
                this.heartbeatResponseMessage = value;
            }
        }

        [LocDisplayName("ProtocolServiceProperty_Display_DigitalRXAcknowledgeHeartbeatResponse"),
        LocCategory("ProtocolServiceProperty_Display_DigitalRX"),
        PropertyOrder(5),
        LocDescription("ProtocolServiceProperty_Description_DigitalRXAcknowledgeHeartbeatResponse")]
        public bool AcknowledgeHeartbeatResponse
        {
            get
            {
                return this.acknowledgeHeartbeatResponse;
            }
            set
            {
                this.acknowledgeHeartbeatResponse = value;
            }
        }

        [LocDisplayName("ProtocolServiceProperty_Display_DigitalRXRetries"),
        LocCategory("ProtocolServiceProperty_Display_DigitalRX"),
        PropertyOrder(6),
        DefaultValue(3),
        TypeConverter(typeof(EpcpRetriesConverter)),
        LocDescription("ProtocolServiceProperty_Description_DigitalRXRetries")]
        public int Retries
        {
            get
            {
                return (this.retries);
            }
            set
            {
                this.retries = value;
            }
        }

        /// <summary>
        /// VerifyData accepts 100 to 30000 inclusive, and the constructor's 3000 lies inside that
        /// range.
        /// </summary>
        [LocDisplayName("ProtocolServiceProperty_Display_ResponseTimeoutInMilliseconds"),
        LocCategory("ProtocolServiceProperty_Display_DigitalRX"),
        PropertyOrder(7),
        DefaultValue(3000),
        TypeConverter(typeof(EpcpResponseTimeoutConverter)),
        LocDescription("ProtocolServiceProperty_Description_ResponseTimeoutInMilliseconds")]
        public int ResponseTimeout
        {
            get
            {
                return (this.responseTimeout);
            }
            set
            {
                this.responseTimeout = value;
            }
        }

        /// <summary>
        /// VerifyData accepts 1000 to 60000 inclusive, and the constructor sets 60000, exactly the
        /// upper bound.
        /// </summary>
        [LocDisplayName("ProtocolServiceProperty_Display_PollFrequencyInMilliseconds"),
        LocCategory("ProtocolServiceProperty_Display_DigitalRX"),
        PropertyOrder(8),
        DefaultValue(10000),
        TypeConverter(typeof(EpcpPollFrequencyConnectedConverter)),
        LocDescription("ProtocolServiceProperty_Description_PollFrequencyInMilliseconds")]
        public int PollFrequency
        {
            get
            {
                return (this.pollFrequency);
            }
            set
            {
                this.pollFrequency = value;
            }
        }

        /// <summary>
        /// Hidden from the property grid. Flipping it swaps the send-heartbeat preset: an Ademco
        /// connection switched to application turns SendHeartbeat from true to false, and the
        /// switch also resets both heartbeat strings.
        /// </summary>
        [Browsable(false)]
        public bool IsApplication
        {
            get
            {
                return isApplication;
            }
            set
            {
                isApplication = value;
                setDefaults();
            }
        }

        #endregion CONFIGURATION PROPERTIES

        /// <summary>
        /// Emits nine sibling Property elements with no enclosing root, the first naming the link
        /// protocol itself. The two heartbeat strings go through SecurityElement.Escape so quotes
        /// or angle brackets cannot break the attribute. Booleans print as True or False and
        /// integers use invariant digits, the forms SetProperties parses back.
        /// </summary>
        public override string GetPropertiesXml()
        {
            return "<Property PropertyName=\"LinkProtocol\""
                        + " PropertyValue=\"" + LinkLayerProtocol.DigitalReceiver.ToString() + "\""
                            + " ChildProperty=\"True\" />" +
            "<Property PropertyName=\"DigitalReceiverFormat\""
                        + " PropertyValue=\"" + this.DigitalReceiverFormat.ToString() + "\""
                            + " ChildProperty=\"True\" />" +
            "<Property PropertyName=\"DigitalRxProtocolHeartbeatMessage\""
                        + " PropertyValue=\"" + System.Security.SecurityElement.Escape(HeartbeatMessage) + "\""
                            + " ChildProperty=\"True\" />" +
            "<Property PropertyName=\"DigitalRxProtocolHeartbeatResponseMessage\""
                        + " PropertyValue=\"" + System.Security.SecurityElement.Escape(HeartbeatResponseMessage) + "\""
                            + " ChildProperty=\"True\" />" +                          
            "<Property PropertyName=\"DigitalRxProtocolAcknowledgeHeartbeatResponse\""
                        + " PropertyValue=\"" + AcknowledgeHeartbeatResponse.ToString(CultureInfo.InvariantCulture) + "\""
                            + " ChildProperty=\"True\" />" +
            "<Property PropertyName=\"DigitalRxProtocolSendHeartbeat\""
                        + " PropertyValue=\"" + SendHeartbeat.ToString(CultureInfo.InvariantCulture) + "\""
                            + " ChildProperty=\"True\" />" +
            "<Property PropertyName=\"DigitalRxProtocolRetries\""
                        + " PropertyValue=\"" + Retries.ToString(CultureInfo.InvariantCulture) + "\""
                            + " ChildProperty=\"True\" />" +
            "<Property PropertyName=\"DigitalRxProtocolResponseTimeout\""
                        + " PropertyValue=\"" + ResponseTimeout.ToString(CultureInfo.InvariantCulture) + "\""
                            + " ChildProperty=\"True\" />" +
            "<Property PropertyName=\"DigitalRxProtocolPollFrequency\""
                        + " PropertyValue=\"" + PollFrequency.ToString(CultureInfo.InvariantCulture) + "\""
                            + " ChildProperty=\"True\" />";
        }

        /// <summary>
        /// Matches each row's PropertyName ordinally and case-sensitively against the names
        /// GetPropertiesXml writes, and skips rows with other names, including LinkProtocol. Rows
        /// are applied in table order. A DigitalReceiverFormat row resets the heartbeat fields, so
        /// heartbeat rows before it are overwritten by the preset and those after it survive.
        /// Int32.Parse, Boolean.Parse and the case-sensitive Enum.Parse throw on text they cannot
        /// read, and earlier rows stay applied.
        /// </summary>
        public override void SetProperties(DataTable properties)
        {
            foreach(DataRow dr in properties.Rows)
            {
                if(string.CompareOrdinal(dr["PropertyName"].ToString(), "DigitalRxProtocolRetries") == 0)
                {
                    Retries = Int32.Parse(dr["PropertyValue"].ToString(), CultureInfo.InvariantCulture);              
                }
                else if(string.CompareOrdinal(dr["PropertyName"].ToString(), "DigitalRxProtocolPollFrequency") == 0)
                {
                    PollFrequency = Int32.Parse(dr["PropertyValue"].ToString(), CultureInfo.InvariantCulture);
                }
                else if(string.CompareOrdinal(dr["PropertyName"].ToString(), "DigitalRxProtocolResponseTimeout") == 0)
                {
                    ResponseTimeout = Int32.Parse(dr["PropertyValue"].ToString(), CultureInfo.InvariantCulture);
                }
                else if (string.CompareOrdinal(dr["PropertyName"].ToString(), "DigitalRxProtocolHeartbeatResponseMessage") == 0)
                {
                    HeartbeatResponseMessage = dr["PropertyValue"].ToString();
                }
                else if (string.CompareOrdinal(dr["PropertyName"].ToString(), "DigitalRxProtocolAcknowledgeHeartbeatResponse") == 0)
                {
                    AcknowledgeHeartbeatResponse = Boolean.Parse(dr["PropertyValue"].ToString());
                }
                else if (string.CompareOrdinal(dr["PropertyName"].ToString(), "DigitalReceiverFormat") == 0)
                {
                    this.DigitalReceiverFormat = (DigitalReceiverFormat)Enum.Parse(typeof(DigitalReceiverFormat), 
                        dr["PropertyValue"].ToString());
                }
                else if (string.CompareOrdinal(dr["PropertyName"].ToString(), "DigitalRxProtocolHeartbeatMessage") == 0)
                {
                    HeartbeatMessage = dr["PropertyValue"].ToString();
                }
                else if (string.CompareOrdinal(dr["PropertyName"].ToString(), "DigitalRxProtocolSendHeartbeat") == 0)
                {
                    SendHeartbeat = Boolean.Parse(dr["PropertyValue"].ToString());
                }
            }
        }
        /// <summary>
        /// Returns an empty string when every check passes, otherwise the localized message for the
        /// first failed check, in this order: response timeout, poll frequency, heartbeat message,
        /// heartbeat response. For example, responseTimeout 50 together with an empty
        /// heartbeatMessage reports only the timeout error. Retries and the two boolean flags are
        /// not checked.
        /// </summary>
        public override string VerifyData()
        {
            string result = string.Empty;

            if ((responseTimeout < 100) || (responseTimeout > 30000))
            {
                result = Solrovia.ResourceManagement.ResourceManager.GetString("ProtocolServiceProperty_PortError_ResponseTimeout"); 
            }
            else if ((pollFrequency < 1000) || (pollFrequency > 60000))
            {
                result = Solrovia.ResourceManagement.ResourceManager.GetString("ProtocolServiceProperty_PortError_PollFrequencyConnected"); 
            }
            else if (string.IsNullOrEmpty(heartbeatMessage))
            {
                result = Solrovia.ResourceManagement.ResourceManager.GetString("ProtocolServiceProperty_PortError_HeartbeatMessage");
            }  
            else if (string.IsNullOrEmpty(heartbeatResponseMessage))
            {
                result = Solrovia.ResourceManagement.ResourceManager.GetString("ProtocolServiceProperty_PortError_HeartbeatResponseMessage");
            }    

            return result;
        }

        /// <summary>
        /// Returns a localized label rather than any of the setting values.
        /// </summary>
        public override string ToString()
        {
            return Solrovia.ResourceManagement.ResourceManager.GetString("ProtocolServiceProperty_DigitalReceiverLink");
        }

        /// <summary>
        /// Applies the preset for the current format. Ademco with isApplication false sets
        /// SendHeartbeat true, HeartbeatMessage to ademcoHeartBeat and the response to
        /// ademcoHeartBeatResponse. SurguardV2 with isApplication true sets SendHeartbeat true and
        /// the message to surguardHeartBeatV2. Both branches clear AcknowledgeHeartbeatResponse,
        /// and a format with no case here leaves all four fields unchanged.
        /// </summary>
        private void setDefaults()
        {
            switch (this.DigitalReceiverFormat)
            {
                case(DigitalReceiverFormat.Ademco):
                    this.SendHeartbeat = isApplication ? ademcoSendHeartBeatApplication : ademcoSendHeartBeatHardware;
                    heartbeatMessage = ademcoHeartBeat;
                    this.heartbeatResponseMessage = ademcoHeartBeatResponse;
                    acknowledgeHeartbeatResponse = false;
                    break;
                case(DigitalReceiverFormat.PEARL):
                case(DigitalReceiverFormat.SurguardV2):
                    this.SendHeartbeat = isApplication ? surguardSendHeartBeatApplication : surguardSendHeartBeatHardware;
                    // PEARL and SurguardV2 share this branch and differ only in the heartbeat text
                    // chosen here.
                    heartbeatMessage = (this.DigitalReceiverFormat == DigitalReceiverFormat.PEARL) ? surguardHeartBeat : surguardHeartBeatV2;
                    this.heartbeatResponseMessage = surguardHeartBeatResponse;
                    acknowledgeHeartbeatResponse = false;
                    break;
            }
        }
    }
}
