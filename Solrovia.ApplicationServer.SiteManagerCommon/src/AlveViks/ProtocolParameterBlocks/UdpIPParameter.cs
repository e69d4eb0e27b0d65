/*
 * Holds the UDP/IP network settings of a protocol parameter block as typed properties. The address
 * properties accept a value only if the private dotted-quad check passes. Otherwise they keep the
 * previous value, set ErrorMessage from a localized resource and, if a DisplayProvider is
 * attached, show it as an error. Port, hop, timing and retry properties store any value, and
 * ValidateData later checks them against the constants, stopping at the first failure.
 * GetPropertiesToSave writes the class name and then each property as a row into a caller-supplied
 * DataTable, with TimeSpan values written as ticks.
 */
using System.Drawing.Design;
using Solrovia.Emcs.MessageBus;
using System;
using System.ComponentModel;
using System.Data;
using System.Text;
using Solrovia.ApplicationServer.Common;
using Solrovia.Exceptions;

namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.ProtocolParameterBlocks
{
    [Serializable]
    public class UdpIPParameter : ProtocolParameterBlock
    {
        /// <summary>
        /// Port numbers and counts are kept as plain int and accept any value when set; their
        /// allowed ranges are enforced only by ValidateData.
        /// </summary>
        private int udpPortToSendDataTo;
        private int publicUdpPort;
        private int ipTimeToLiveCountInNumberOfHops;
        /// <summary>
        /// Address strings start as null and change only when a setter passes the dotted-quad
        /// check, so a rejected assignment leaves the last accepted address in place.
        /// </summary>
        private string ipAddressOfLocalNode;
        private string publicIpAddress;
        private string subnetMaskOfLocalNode;
        private string ipAddressOfRouter;
        private string ipAddressOfAnotherRouter;
        /// <summary>
        /// These TimeSpan fields are compared in whole and fractional seconds by ValidateData, and
        /// GetPropertiesToSave writes them out as tick counts rather than seconds.
        /// </summary>
        private TimeSpan responseTimeToMsg;
        private int maxRetransAttemptForMsg;
        private TimeSpan timeForPinging;
        private TimeSpan timeForPingingResponse;
        private int retryCountForPinging;
        private TimeSpan timeForRouterPing;
        private TimeSpan timeForRouterResponse;
        private int retryCountForRouterPing;
        private bool disableSnmpManagement;
        private bool enableDhcp;
        private bool enableWebServer;

        /// <summary>
        /// Upper bounds used by ValidateData, with zero as every lower bound. The TimeSpan limits
        /// are compared against TotalSeconds, so 255 here means 255 seconds. Router ping retries
        /// are capped lower, at 15.
        /// </summary>
        private const int MaxIPTimeToLiveCountInNumberOfHops = 255;
        private const int MaxResponseTimeToMsg = 255;
        private const int MaxMaxRetransAttemptForMsg = 255;
        private const int MaxTimeForPinging = 255;
        private const int MaxTimeForPingingResponse = 255;
        private const int MaxRetryCountForPinging = 255;
        private const int MaxTimeForRouterPing = 255;
        private const int MaxTimeForRouterResponse = 255;
        private const int MaxRetryCountForRouterPing = 15;

        private static bool isIPAddressFormat(string value)
        {
            var isIpFormat = false;
            // Any count other than four, such as "1.2.3.4.5", skips the loop and returns the
            // initial false.
            var splitIp = value.Split('.');
            if (splitIp.Length == 4)
            {
                for (int i = 0; i < 4; i++)
                {
                    var str = splitIp[i];
                    // The pattern accepts only one to three ASCII digits. Signs, spaces and empty
                    // parts therefore fail here before any parsing happens.
                    const string reg = @"^[0-9]{1,3}$";
                    var r = RegexWrapper.CreateRegex(reg, System.Text.RegularExpressions.RegexOptions.CultureInvariant);
                    if (r.IsMatch(str))
                    {
                        var ip3DigitNum = 0;
                        // The pattern guarantees at most three digits, so TryParse always succeeds
                        // and the result is between 0 and 999. The return value can be ignored
                        // because the range test that follows does the real check.
                        int.TryParse(str, out ip3DigitNum);
                        if ((ip3DigitNum >= 0) && (ip3DigitNum <= 255))
                        {
                            // Setting true on each part is enough, because any failing part sets
                            // false and breaks out. After four passing parts the flag is left
                            // true.
                            isIpFormat = true;
                        }
                        else
                        {
                            isIpFormat = false;
                            break;
                        }
                    }
                    else
                    {
                        isIpFormat = false;
                        break;
                    }
                }
            }
            return isIpFormat;

        }

        /// <summary>
        /// Transport port with no setter check. ValidateData rejects values below 0 or above 65535.
        /// </summary>
        [LocDisplayName("UdpIPParameter_Display_UdpPortToSendDataTo")]
        [PropertyOrder(1)]
        [MainProperty(true)]
        [LocDescription("UdpIPParameter_Description_UdpPortToSendDataTo")]
        [RtuConfigurationBlock("RN*", 7, 2)]
        public int UdpPortToSendDataTo
        {
            get
            {
                return udpPortToSendDataTo;
            }
            set
            {
                udpPortToSendDataTo = value;
            }
        }

        /// <summary>
        /// Stored unchecked on assignment. ValidateData accepts 0 through 255
        /// (MaxIPTimeToLiveCountInNumberOfHops).
        /// </summary>
        [LocDisplayName("UdpIPParameter_Display_IPTimeToLiveCountInNumberOfHops")]
        [PropertyOrder(2)]
        [MainProperty(false)]
        [LocDescription("UdpIPParameter_Description_IPTimeToLiveCountInNumberOfHops")]
        [ObjectExplorerViewModeAttribute]
        [RtuConfigurationBlock("RN*", 9, 1)]
        public int IPTimeToLiveCountInNumberOfHops
        {
            get
            {
                return ipTimeToLiveCountInNumberOfHops;
            }
            set
            {
                ipTimeToLiveCountInNumberOfHops = value;
            }
        }

        [LocDisplayName("UdpIPParameter_Display_IPAddressOfLocalNode")]
        [PropertyOrder(3)]
        [MainProperty(true)]
        [LocDescription("UdpIPParameter_Description_IPAddressOfLocalNode")]
        [RtuConfigurationBlock("RN*", 10, 4)]
        public string IPAddressOfLocalNode
        {
            get
            {
                return ipAddressOfLocalNode;
            }
            set
            {
                // On rejection the backing field is not touched, so the getter keeps returning the
                // previous address, or null if none was ever accepted.
                if (isIPAddressFormat(value))
                {
                    ipAddressOfLocalNode = value;
                }
                else
                {
                    // Overwrites any earlier ErrorMessage. ValidateData clears ErrorMessage when
                    // it starts, so this text lasts only until the next validation.
                    ErrorMessage = Solrovia.ResourceManagement.ResourceManager.GetString("UdpIPParameter_Error_IPAddressOfLocalNode");
                    // With no DisplayProvider attached, the rejection is only visible through
                    // ErrorMessage. No exception is thrown to the caller; the SolroviaException is
                    // only passed to DisplayError.
                    if (DisplayProvider != null)
                        DisplayProvider.DisplayError(new SolroviaException(ErrorMessage));
                }
            }
        }

        [LocDisplayName("UdpIPParameter_Display_SubnetMaskOfLocalNode")]
        [PropertyOrder(4)]
        [MainProperty(true)]
        [LocDescription("UdpIPParameter_Description_SubnetMaskOfLocalNode")]
        [RtuConfigurationBlock("RN*", 14, 4, ValidValues = "1.1.1.1,2.2.2.2")]
        public string SubnetMaskOfLocalNode
        {
            get
            {
                return subnetMaskOfLocalNode;
            }
            set
            {
                if (isIPAddressFormat(value))
                {
                    subnetMaskOfLocalNode = value;
                }
                else
                {
                    ErrorMessage = Solrovia.ResourceManagement.ResourceManager.GetString("UdpIPParameter_Error_SubnetMaskOfLocalNode");
                    if (DisplayProvider != null)
                        DisplayProvider.DisplayError(new SolroviaException(ErrorMessage));
                }
            }
        }

        [LocDisplayName("UdpIPParameter_Display_IPAddressOfRouter")]
        [PropertyOrder(5)]
        [MainProperty(true)]
        [LocDescription("UdpIPParameter_Description_IPAddressOfRouter")]
        [RtuConfigurationBlock("RN*", 18, 4)]
        public string IPAddressOfRouter
        {
            get
            {
                return ipAddressOfRouter;
            }
            set
            {
                // The router address follows the same accept-or-report rule as
                // IPAddressOfLocalNode.
                if (isIPAddressFormat(value))
                {
                    ipAddressOfRouter = value;
                }
                else
                {
                    ErrorMessage = Solrovia.ResourceManagement.ResourceManager.GetString("UdpIPParameter_Error_IPAddressOfRouter");
                    if (DisplayProvider != null)
                        DisplayProvider.DisplayError(new SolroviaException(ErrorMessage));
                }
            }
        }

        [LocDisplayName("UdpIPParameter_Display_IPAddressOfAnotherRouter")]
        [PropertyOrder(6)]
        [MainProperty(true)]
        [LocDescription("UdpIPParameter_Description_IPAddressOfAnotherRouter")]
        [RtuConfigurationBlock("RN*", 22, 4)]
        public string IPAddressOfAnotherRouter
        {
            get
            {
                return ipAddressOfAnotherRouter;
            }
            set
            {
                // The second router address is checked the same way. A rejected value leaves the
                // earlier one in place.
                if (isIPAddressFormat(value))
                {
                    ipAddressOfAnotherRouter = value;
                }
                else
                {
                    ErrorMessage = Solrovia.ResourceManagement.ResourceManager.GetString("UdpIPParameter_Error_IPAddressOfAnotherRouter");
                    if (DisplayProvider != null)
                        DisplayProvider.DisplayError(new SolroviaException(ErrorMessage));
                }
            }
        }

        /// <summary>
        /// Shown and edited through TimeSpanInSecondConverter. ValidateData requires TotalSeconds
        /// between 0 and 255.
        /// </summary>
        [LocDisplayName("UdpIPParameter_Display_ResponseTimeToMsg")]
        [PropertyOrder(7)]
        [TypeConverter(typeof(TimeSpanInSecondConverter))]
        [LocDescription("UdpIPParameter_Description_ResponseTimeToMsg")]
        [ObjectExplorerViewModeAttribute]
        [RtuConfigurationBlock("RN*", 26, 1)]
        public TimeSpan ResponseTimeToMsg
        {
            get
            {
                return responseTimeToMsg;
            }
            set
            {
                responseTimeToMsg = value;
            }
        }

        /// <summary>
        /// Count stored as given. ValidateData accepts 0 through 255.
        /// </summary>
        [LocDisplayName("UdpIPParameter_Display_MaxRetransAttemptForMsg")]
        [PropertyOrder(8)]
        [LocDescription("UdpIPParameter_Description_MaxRetransAttemptForMsg")]
        [ObjectExplorerViewModeAttribute]
        [RtuConfigurationBlock("RN*", 27, 1)]
        public int MaxRetransAttemptForMsg
        {
            get
            {
                return maxRetransAttemptForMsg;
            }
            set
            {
                maxRetransAttemptForMsg = value;
            }
        }

        /// <summary>
        /// ValidateData limits this interval to 0 through 255 seconds.
        /// </summary>
        [LocDisplayName("UdpIPParameter_Display_TimeForPinging")]
        [PropertyOrder(9)]
        [TypeConverter(typeof(TimeSpanInSecondConverter))]
        [LocDescription("UdpIPParameter_Description_TimeForPinging")]
        [ObjectExplorerViewModeAttribute]
        [RtuConfigurationBlock("RN*", 28, 1)]
        public TimeSpan TimeForPinging
        {
            get
            {
                return timeForPinging;
            }
            set
            {
                timeForPinging = value;
            }
        }

        /// <summary>
        /// Stored unchecked. ValidateData applies the 0 to 255 second range to it.
        /// </summary>
        [LocDisplayName("UdpIPParameter_Display_TimeForPingingResponse")]
        [PropertyOrder(10)]
        [TypeConverter(typeof(TimeSpanInSecondConverter))]
        [LocDescription("UdpIPParameter_Description_TimeForPingingResponse")]
        [ObjectExplorerViewModeAttribute]
        [RtuConfigurationBlock("RN*", 29, 1)]
        public TimeSpan TimeForPingingResponse
        {
            get
            {
                return timeForPingingResponse;
            }
            set
            {
                timeForPingingResponse = value;
            }
        }

        /// <summary>
        /// Ping retry count. ValidateData accepts 0 through 255.
        /// </summary>
        [LocDisplayName("UdpIPParameter_Display_RetryCountForPinging")]
        [PropertyOrder(11)]
        [LocDescription("UdpIPParameter_Description_RetryCountForPinging")]
        [ObjectExplorerViewModeAttribute]
        [RtuConfigurationBlock("RN*", 30, 1)]
        public int RetryCountForPinging
        {
            get
            {
                return retryCountForPinging;
            }
            set
            {
                retryCountForPinging = value;
            }
        }

        /// <summary>
        /// Router ping interval, limited by ValidateData to 0 through 255 seconds.
        /// </summary>
        [LocDisplayName("UdpIPParameter_Display_TimeForRouterPing")]
        [PropertyOrder(12)]
        [TypeConverter(typeof(TimeSpanInSecondConverter))]
        [LocDescription("UdpIPParameter_Description_TimeForRouterPing")]
        [ObjectExplorerViewModeAttribute]
        [RtuConfigurationBlock("RN*", 31, 1)]
        public TimeSpan TimeForRouterPing
        {
            get
            {
                return timeForRouterPing;
            }
            set
            {
                timeForRouterPing = value;
            }
        }

        /// <summary>
        /// Router response wait, limited by ValidateData to 0 through 255 seconds.
        /// </summary>
        [LocDisplayName("UdpIPParameter_Display_TimeForRouterResponse")]
        [PropertyOrder(13)]
        [TypeConverter(typeof(TimeSpanInSecondConverter))]
        [LocDescription("UdpIPParameter_Description_TimeForRouterResponse")]
        [ObjectExplorerViewModeAttribute]
        [RtuConfigurationBlock("RN*", 32, 1)]
        public TimeSpan TimeForRouterResponse
        {
            get
            {
                return timeForRouterResponse;
            }
            set
            {
                timeForRouterResponse = value;
            }
        }

        /// <summary>
        /// This count has the tightest limit: ValidateData accepts only 0 through 15
        /// (MaxRetryCountForRouterPing).
        /// </summary>
        [LocDisplayName("UdpIPParameter_Display_RetryCountForRouterPing")]
        [PropertyOrder(14)]
        [LocDescription("UdpIPParameter_Description_RetryCountForRouterPing")]
        [ObjectExplorerViewModeAttribute]
        [RtuConfigurationBlock("RN*", 33, 1)]
        public int RetryCountForRouterPing
        {
            get
            {
                return retryCountForRouterPing;
            }
            set
            {
                retryCountForRouterPing = value;
            }
        }
        
        /// <summary>
        /// The boolean flags have no validation and are saved directly as true or false values.
        /// </summary>
        [LocDisplayName("UdpIPParameter_Display_DisableSnmpManagement")]
        [PropertyOrder(15)]
        [LocDescription("UdpIPParameter_Description_DisableSnmpManagement")]
        [ObjectExplorerViewModeAttribute]
        [RtuConfigurationBlock("RN*", 33, 1)]
        public bool DisableSnmpManagement
        {
            get
            {
                return disableSnmpManagement;
            }
            set
            {
                disableSnmpManagement = value;
            }
        }

        [LocDisplayName("UdpIPParameter_Display_EnableDhcp")]
        [PropertyOrder(16)]
        [LocDescription("UdpIPParameter_Description_EnableDhcp")]
        [ObjectExplorerViewModeAttribute]
        [RtuConfigurationBlock("RN*", 33, 1)]
        public bool EnableDhcp
        {
            get
            {
                return enableDhcp;
            }
            set
            {
                enableDhcp = value;
            }
        }

        [LocDisplayName("UdpIPParameter_Display_EnableWebServer")]
        [PropertyOrder(17)]
        [ObjectExplorerViewModeAttribute]
        [RtuConfigurationBlock("RN*", 33, 1)]
        public bool EnableWebServer
        {
            get
            {
                return enableWebServer;
            }
            set
            {
                enableWebServer = value;
            }
        }

        /// <summary>
        /// Carries no RtuConfigurationBlock attribute, unlike the local addresses, but it is still
        /// validated on assignment and saved by GetPropertiesToSave.
        /// </summary>
        [LocDisplayName("UdpIPParameter_Display_PublicIPAddress")]
        [PropertyOrder(18)]
        [MainProperty(true)]
        [LocDescription("UdpIPParameter_Description_PublicIPAddress")]
        public string PublicIPAddress
        {
            get
            {
                return publicIpAddress;
            }
            set
            {
                // Same dotted-quad rule as the other addresses. A failing value is reported
                // through ErrorMessage and DisplayProvider and is not stored.
                if (isIPAddressFormat(value))
                {
                    publicIpAddress = value;
                }
                else
                {
                    ErrorMessage = Solrovia.ResourceManagement.ResourceManager.GetString("UdpIPParameter_Error_PublicIPAddress");
                    if (DisplayProvider != null)
                        DisplayProvider.DisplayError(new SolroviaException(ErrorMessage));
                }
            }
        }

        /// <summary>
        /// Like PublicIPAddress, this has no RtuConfigurationBlock attribute. ValidateData does not
        /// range-check it.
        /// </summary>
        [LocDisplayName("UdpIPParameter_Display_PublicUdpPort")]
        [PropertyOrder(19)]
        [MainProperty(false)]
        [LocDescription("UdpIPParameter_Description_PublicUdpPort")]
        public int PublicUdpPort
        {
            get
            {
                return publicUdpPort;
            }
            set
            {
                publicUdpPort = value;
            }
        }
        /// <summary>
        ///  Adds all the properties and their values which are to be saved.
        /// </summary>
        /// <param name="propertyPath">Provides a way to identify the path in the tree.</param>
        /// <param name="propertiesToFill">A datatable which receives the property rows</param>
        public override void GetPropertiesToSave(string propertyPath, DataTable propertiesToFill)
        {
            //add __ClassName first
            AddPropertyValue(propertiesToFill, propertyPath, "__ClassName", this.GetType().FullName);
            // After the class name row, each property gets one row under the same propertyPath,
            // keyed by its property name. Address strings are written as currently stored,
            // including null for an address that was never accepted.
            AddPropertyValue(propertiesToFill, propertyPath, "UdpPortToSendDataTo", UdpPortToSendDataTo);
            AddPropertyValue(propertiesToFill, propertyPath, "IPTimeToLiveCountInNumberOfHops", IPTimeToLiveCountInNumberOfHops);
            AddPropertyValue(propertiesToFill, propertyPath, "IPAddressOfLocalNode", IPAddressOfLocalNode);
            AddPropertyValue(propertiesToFill, propertyPath, "SubnetMaskOfLocalNode", SubnetMaskOfLocalNode);
            AddPropertyValue(propertiesToFill, propertyPath, "IPAddressOfRouter", IPAddressOfRouter);
            AddPropertyValue(propertiesToFill, propertyPath, "IPAddressOfAnotherRouter", IPAddressOfAnotherRouter);
            // Written as Ticks rather than seconds. For example, 30 seconds is saved as
            // 300,000,000, since one tick is 100 nanoseconds. Whatever reads the rows back must
            // convert from ticks.
            AddPropertyValue(propertiesToFill, propertyPath, "ResponseTimeToMsg", ResponseTimeToMsg.Ticks);
            AddPropertyValue(propertiesToFill, propertyPath, "MaxRetransAttemptForMsg", MaxRetransAttemptForMsg);
            // The ping and router timing values follow the same tick encoding as
            // ResponseTimeToMsg.
            AddPropertyValue(propertiesToFill, propertyPath, "TimeForPinging", TimeForPinging.Ticks);
            AddPropertyValue(propertiesToFill, propertyPath, "TimeForPingingResponse", TimeForPingingResponse.Ticks);
            AddPropertyValue(propertiesToFill, propertyPath, "RetryCountForPinging", RetryCountForPinging);
            AddPropertyValue(propertiesToFill, propertyPath, "TimeForRouterPing", TimeForRouterPing.Ticks);
            AddPropertyValue(propertiesToFill, propertyPath, "TimeForRouterResponse", TimeForRouterResponse.Ticks);
            AddPropertyValue(propertiesToFill, propertyPath, "RetryCountForRouterPing", RetryCountForRouterPing);
            AddPropertyValue(propertiesToFill, propertyPath, "DisableSnmpManagement", DisableSnmpManagement);
            AddPropertyValue(propertiesToFill, propertyPath, "EnableDhcp", EnableDhcp);
            AddPropertyValue(propertiesToFill, propertyPath, "EnableWebServer", EnableWebServer);
            // The public address and port are written last, after the flags, whatever their order
            // among the attributes.
            AddPropertyValue(propertiesToFill, propertyPath, "PublicIPAddress", PublicIPAddress);                
            AddPropertyValue(propertiesToFill, propertyPath, "PublicUdpPort", PublicUdpPort);
        }


        /// <summary>
        /// Provides the custom validation for this class properties.
        /// </summary>
        /// <returns>True if all checked properties are within range; otherwise false and ErrorMessage is set.</returns>
        public override bool ValidateData()
        {
            // Starts valid and clears ErrorMessage, so a run that passes every check leaves
            // ErrorMessage empty, replacing any message a setter left behind.
            bool isValid = true;
            ErrorMessage = string.Empty;

            // The checks form one else-if chain. Only the first failing property sets
            // ErrorMessage, and the remaining checks are not evaluated. Address properties are not
            // rechecked here because their setters already refuse bad strings.
            if (UdpPortToSendDataTo < 0 )
            {
                ErrorMessage = Solrovia.ResourceManagement.ResourceManager.GetString("UdpIPParameter_Error_UdpPortToSendDataTo");
                isValid = false;
            }

            else if (UdpPortToSendDataTo > 65535)
            {
                ErrorMessage = Solrovia.ResourceManagement.ResourceManager.GetString("UdpIPParameter_Error_UdpPortToSendDataTo");
                isValid = false;
            }

            else if (IPTimeToLiveCountInNumberOfHops < 0 || IPTimeToLiveCountInNumberOfHops > MaxIPTimeToLiveCountInNumberOfHops)
            {
                ErrorMessage = Solrovia.ResourceManagement.ResourceManager.GetString("UdpIPParameter_Error_IPTimeToLiveCountInNumberOfHops");
                isValid = false;
            }

            else if (ResponseTimeToMsg.TotalSeconds < 0 || ResponseTimeToMsg.TotalSeconds > MaxResponseTimeToMsg)
            {
                ErrorMessage = Solrovia.ResourceManagement.ResourceManager.GetString("UdpIPParameter_Error_ResponseTimeToMsg");
                isValid = false;
            }
            else if (MaxRetransAttemptForMsg < 0 || MaxRetransAttemptForMsg > MaxMaxRetransAttemptForMsg)
            {
                ErrorMessage = Solrovia.ResourceManagement.ResourceManager.GetString("UdpIPParameter_Error_MaxRetransAttemptForMsg");
                isValid = false;
            }
            else if (TimeForPinging.TotalSeconds < 0 || TimeForPinging.TotalSeconds > MaxTimeForPinging)
            {
                ErrorMessage = Solrovia.ResourceManagement.ResourceManager.GetString("UdpIPParameter_Error_TimeForPinging");
                isValid = false;
            }
            else if (TimeForPingingResponse.TotalSeconds < 0 || TimeForPingingResponse.TotalSeconds > MaxTimeForPingingResponse)
            {
                ErrorMessage = Solrovia.ResourceManagement.ResourceManager.GetString("UdpIPParameter_Error_ResponseTimeToMsg");
                isValid = false;
            }
            else if (RetryCountForPinging < 0 || RetryCountForPinging > MaxRetryCountForPinging)
            {
                ErrorMessage = Solrovia.ResourceManagement.ResourceManager.GetString("UdpIPParameter_Error_RetryCountForPinging");
                isValid = false;
            }
            else if (TimeForRouterPing.TotalSeconds < 0 || TimeForRouterPing.TotalSeconds > MaxTimeForRouterPing)
            {
                ErrorMessage = Solrovia.ResourceManagement.ResourceManager.GetString("UdpIPParameter_Error_TimeForRouterPing");
                isValid = false;
            }
            else if (TimeForRouterResponse.TotalSeconds < 0 || TimeForRouterResponse.TotalSeconds > MaxTimeForRouterResponse)
            {
                ErrorMessage = Solrovia.ResourceManagement.ResourceManager.GetString("UdpIPParameter_Error_TimeForRouterResponse");
                isValid = false;
            }
            else if (RetryCountForRouterPing < 0 || RetryCountForRouterPing > MaxRetryCountForRouterPing)
            {
                ErrorMessage = Solrovia.ResourceManagement.ResourceManager.GetString("UdpIPParameter_Error_RetryCountForRouterPing");
                isValid = false;
            }
                 
            // True only when no branch matched. On false, ErrorMessage holds the message for the
            // first failing property in chain order.
            return isValid;
        }
    }
}
