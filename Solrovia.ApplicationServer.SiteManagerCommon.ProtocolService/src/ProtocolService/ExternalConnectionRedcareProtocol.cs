/*
 * Holds the timing settings for a Redcare link protocol: an idle timeout, a response timeout and a
 * poll frequency, all in milliseconds. GetPropertiesXml writes them as Property elements under
 * Redcare-prefixed names, SetProperties reads the same names back from a DataTable, and VerifyData
 * checks two of them. Nothing is derived from another setting, so the properties can be set in any
 * order.
 */
using System;
using System.Text;
using System.Data;

using Solrovia.ApplicationServer.Common;
using Solrovia.Emcs.ConfigurationContracts;
using System.ComponentModel;
using System.Globalization;

namespace Solrovia.ApplicationServer.SiteManagerCommon.ProtocolService
{
    [Serializable, TypeConverter(typeof(Common.PropertySorter)), System.CLSCompliant(false)]
    public sealed class ExternalConnectionRedcareProtocol : ExternalConnectionLinkProtocol
    {
        int idleTimeout;
        int responseTimeout;
        int pollFrequency;

        /// <summary>
        /// Starts from 65000 ms idle, 2000 ms response and 30000 ms polling; these match the
        /// DefaultValue attributes and pass VerifyData.
        /// </summary>
        public ExternalConnectionRedcareProtocol(ExternalConnection parent)
            : base(parent)
        {
            idleTimeout = 65000;
            responseTimeout = 2000;
            pollFrequency = 30000;
        }

        #region CONFIGURATION PROPERTIES

        /// <summary>
        /// VerifyData does not range-check this value, and it uses the same type converter as the
        /// response timeout.
        /// </summary>
        [LocDisplayName("ProtocolServiceProperty_Display_IdleTimeoutInMilliseconds"),
        LocCategory("ProtocolServiceProperty_Display_Redcare"),
        PropertyOrder(1),        
        DefaultValue(65000),
        TypeConverter(typeof(EpcpResponseTimeoutConverter)),
        LocDescription("ProtocolServiceProperty_Description_IdleTimeout")]
        public int IdleTimeout
        {
            get
            {
                return (this.idleTimeout);
            }
            set
            {
                this.idleTimeout = value;
            }
        }

        [LocDisplayName("ProtocolServiceProperty_Display_ResponseTimeoutInMilliseconds"),
        LocCategory("ProtocolServiceProperty_Display_Redcare"),
        PropertyOrder(2),        
        DefaultValue(2000),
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

        [LocDisplayName("ProtocolServiceProperty_Display_PollFrequencyInMilliseconds"),
        LocCategory("ProtocolServiceProperty_Display_Redcare"),
        PropertyOrder(3),        
        DefaultValue(30000),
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

        #endregion CONFIGURATION PROPERTIES

        /// <summary>
        /// Writes four sibling Property elements with no root: the LinkProtocol marker, then the
        /// three timings as invariant-culture integers, which need no XML escaping. SetProperties
        /// does not read the LinkProtocol entry back.
        /// </summary>
        public override string GetPropertiesXml()
        {
            return "<Property PropertyName=\"LinkProtocol\""
                        + " PropertyValue=\"" + LinkLayerProtocol.Redcare.ToString() + "\""
                            + " ChildProperty=\"True\" />" +
            "<Property PropertyName=\"RedcareProtocolIdleTimeout\""
                        + " PropertyValue=\"" + IdleTimeout.ToString(CultureInfo.InvariantCulture) + "\""
                            + " ChildProperty=\"True\" />" +
            "<Property PropertyName=\"RedcareProtocolResponseTimeout\""
                        + " PropertyValue=\"" + ResponseTimeout.ToString(CultureInfo.InvariantCulture) + "\""
                            + " ChildProperty=\"True\" />" +
            "<Property PropertyName=\"RedcareProtocolPollFrequency\""
                        + " PropertyValue=\"" + PollFrequency.ToString(CultureInfo.InvariantCulture) + "\""
                            + " ChildProperty=\"True\" />";
        }

        /// <summary>
        /// Compares PropertyName ordinally and case-sensitively and ignores unmatched rows. A later
        /// duplicate row overwrites an earlier one. Int32.Parse throws on non-numeric or
        /// out-of-range text, after earlier rows have already been applied.
        /// </summary>
        public override void SetProperties(DataTable properties)
        {
            foreach(DataRow dr in properties.Rows)
            {
                if(string.CompareOrdinal(dr["PropertyName"].ToString(), "RedcareProtocolIdleTimeout") == 0)
                {
                    IdleTimeout = Int32.Parse(dr["PropertyValue"].ToString(), CultureInfo.InvariantCulture);              
                }
                else if(string.CompareOrdinal(dr["PropertyName"].ToString(), "RedcareProtocolPollFrequency") == 0)
                {
                    PollFrequency = Int32.Parse(dr["PropertyValue"].ToString(), CultureInfo.InvariantCulture);
                }
                else if(string.CompareOrdinal(dr["PropertyName"].ToString(), "RedcareProtocolResponseTimeout") == 0)
                {
                    ResponseTimeout = Int32.Parse(dr["PropertyValue"].ToString(), CultureInfo.InvariantCulture);
                }
            }
        }
        /// <summary>
        /// Returns empty when valid, otherwise the localized message for the first failure: a
        /// responseTimeout below 100, then a pollFrequency outside 1000 to 60000 inclusive. With
        /// the defaults of 2000 and 30000 both checks pass. responseTimeout has no upper limit
        /// here, and idleTimeout is not checked.
        /// </summary>
        public override string VerifyData()
        {
            string result = string.Empty;

            if (responseTimeout < 100)
            {
                result = Solrovia.ResourceManagement.ResourceManager.GetString("ProtocolServiceProperty_PortError_ResponseTimeout"); 
            }
            else if ((pollFrequency < 1000) || (pollFrequency > 60000))
            {
                result = Solrovia.ResourceManagement.ResourceManager.GetString("ProtocolServiceProperty_PortError_PollFrequencyConnected"); 
            }

            return result;
        }

        /// <summary>
        /// Returns a localized label, not a summary of the settings.
        /// </summary>
        public override string ToString()
        {
            return Solrovia.ResourceManagement.ResourceManager.GetString("ProtocolServiceProperty_RedcareLink");
        }
    }
}
