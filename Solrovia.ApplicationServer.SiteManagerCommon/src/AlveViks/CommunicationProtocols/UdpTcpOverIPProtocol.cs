/*
 * Concrete protocol made of four levels: link, session, application and base station. Each level
 * is created on first read and, on every read, receives this protocol's current DisplayProvider.
 * Saving writes a class-name row and then hands each level a dotted sub-path. Validation checks
 * the levels in order and copies the first failure's message. DefaultSetting writes preset values
 * through the same getters, so it also creates any missing level.
 */
using System;
using System.ComponentModel;
using System.Data;
using Solrovia.ApplicationServer.Common;
using Solrovia.ApplicationServer.SiteManagerCommon.Enums;
using Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.ProtocolParameterBlocks;

namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.CommunicationProtocols
{
    [Serializable]
    public class UdpTcpOverIPProtocol : SolroviaDefinedProtocol
    {
        /// <summary>
        /// Backing fields for the lazily created levels. Unlike the base's UI links, they are not
        /// marked NonSerialized.
        /// </summary>
        private LinkLevelLanMacProtocol linkLevel;
        private SessionLevelUdpIPProtocol sessionLevel;
        private ApplicationLevelNipProtocol applicationLevel;
        private BaseStationLevelEthernetConnection baseStationLevel;

        /// <summary>  Get or set the link level protocol attributes  </summary>
        [LocDisplayName("UdpTcpOverIPProtocol_Display_LinkLevel"), PropertyOrder(1)]
        [LocDescription("UdpTcpOverIPProtocol_Description_LinkLevel"), ObjectExplorerViewMode]
        [MainProperty(false)]
        [RtuConfigurationBlock("RN*")]
        public LinkLevelLanMacProtocol LinkLevel
        {
            get
            {
                // The getter never returns null: if the setter stored null, the next read creates
                // a new default level.
                if (linkLevel == null)
                    linkLevel = new LinkLevelLanMacProtocol();
                // Reassigned on every read, so a DisplayProvider set on the protocol after the
                // level was created, or after deserialization, still reaches the level.
                linkLevel.DisplayProvider = DisplayProvider;
                return linkLevel;
            }
            set { linkLevel = value; }
        }

        /// <summary>  Get or set the session level protocol attributes  </summary>
        [LocDisplayName("UdpTcpOverIPProtocol_Display_SessionLevel"), PropertyOrder(2)]
        [MainProperty(true)]
        [LocDescription("UdpTcpOverIPProtocol_Description_SessionLevel")]
        [RtuConfigurationBlock("RN*")]
        public SessionLevelUdpIPProtocol SessionLevel
        {
            get
            {
                if (sessionLevel == null)
                    sessionLevel = new SessionLevelUdpIPProtocol();

                // Same per-read propagation as the link level, so the session level shows errors
                // through the protocol's current provider.
                sessionLevel.DisplayProvider = DisplayProvider;

                return sessionLevel;
            }
            set { sessionLevel = value; }
        }

        /// <summary>  Get or Set Rsp Emcs Protocol attributes  </summary>
        [LocDisplayName("UdpTcpOverIPProtocol_Display_ApplicationLevel"), PropertyOrder(3)]
        [MainProperty(false)]
        [LocDescription("UdpTcpOverIPProtocol_Description_ApplicationLevel")]
        [ObjectExplorerViewMode][RtuConfigurationBlock("RN*")]
        public ApplicationLevelNipProtocol ApplicationLevel
        {
            get
            {
                // Created on demand like the other levels; a null set through the setter is
                // replaced on the next read.
                if (applicationLevel == null)
                    applicationLevel = new ApplicationLevelNipProtocol();
                applicationLevel.DisplayProvider = DisplayProvider;
                return applicationLevel;
            }
            set { applicationLevel = value; }
        }

        /// <summary>  Get or Set BaseStation Protocol Parameter attributes  </summary>
        [LocDisplayName("UdpTcpOverIPProtocol_Display_BaseStationLevel"), PropertyOrder(4)]
        [MainProperty(false)]
        [LocDescription("UdpTcpOverIPProtocol_Description_BaseStationLevel")]
        [ObjectExplorerViewMode]
        [RtuConfigurationBlock("RN18")]
        public BaseStationLevelEthernetConnection BaseStationLevel
        {
            get
            {
                // The base station level is constructed with a reference back to this protocol.
                if (baseStationLevel == null)
                    baseStationLevel = new BaseStationLevelEthernetConnection(this);
                // A level object assigned through the setter may lack the back reference, so it is
                // filled in here on first read.
                if (baseStationLevel.ProtocolUsed == null)
                    baseStationLevel.ProtocolUsed = this;
                baseStationLevel.DisplayProvider = DisplayProvider;
                return baseStationLevel;
            }
            set { baseStationLevel = value; }
        }

        /// <summary> Port the protocol is used on </summary>
        [Browsable(false)]
        public SolroviaPort Port { get; set; }

        /// <summary>  Get the values of the properties that need to be saved 
        /// and put it in the propertytable  </summary>
        public override void GetPropertiesToSave(string propertyPath, DataTable propertiesToFill)
        {
            // Records the concrete type name first, then delegates to each level. With
            // propertyPath "P", the rows go under "P", "P.LinkLevel", "P.SessionLevel",
            // "P.ApplicationLevel" and "P.BaseStationLevel". Because the levels are read through
            // their getters, a missing level is created before it is saved.
            AlveVik.AddPropertyValue(propertiesToFill, propertyPath, "__ClassName", GetType().FullName);
            LinkLevel.GetPropertiesToSave(propertyPath + ".LinkLevel", propertiesToFill);
            SessionLevel.GetPropertiesToSave(propertyPath + ".SessionLevel", propertiesToFill);
            ApplicationLevel.GetPropertiesToSave(propertyPath + ".ApplicationLevel", propertiesToFill);
            BaseStationLevel.GetPropertiesToSave(propertyPath + ".BaseStationLevel", propertiesToFill);
        }

        /// <summary>  Check whether the data consistent 
        /// and false will be returned if not  </summary>
        public override bool ValidateData()
        {
            // The else-if chain stops at the first failing level, and later levels are not
            // validated. For example, if SessionLevel fails, ApplicationLevel and BaseStationLevel
            // are never checked, and ErrorMessage holds the session level's message.
            bool isValid = true;

            if (!LinkLevel.ValidateData())
            {
                ErrorMessage = LinkLevel.ErrorMessage;
                isValid = false;
            }
            else if (!SessionLevel.ValidateData())
            {
                ErrorMessage = SessionLevel.ErrorMessage;
                isValid = false;
            }
            else if (!ApplicationLevel.ValidateData())
            {
                ErrorMessage = ApplicationLevel.ErrorMessage;
                isValid = false;
            }
            else if (!BaseStationLevel.ValidateData())
            {
                ErrorMessage = BaseStationLevel.ErrorMessage;
                isValid = false;
            }

            // ErrorMessage is only written on failure, so read it only after false is returned.
            return isValid;
        }
        /// <summary>
        /// Overwrites every listed setting with a fixed value, whatever was set before. Each chain
        /// goes through the level getters, so levels are created as needed.
        /// </summary>
        public override void DefaultSetting()
        {
            #region Link Level
            //  Lan Mac
            LinkLevel.LanMacLevel.SapToUseForLlcData = 4;
            LinkLevel.LanMacLevel.WindowSize = 1;
            // The five-argument TimeSpan is days, hours, minutes, seconds, milliseconds, so this
            // is 500 ms.
            LinkLevel.LanMacLevel.T1MsgAckTimeLimit = new TimeSpan(0, 0, 0, 0, 500);
            LinkLevel.LanMacLevel.N2MsgRetryCount = 3;
            // The three-argument TimeSpan is hours, minutes, seconds, so this is 30 s, and
            // RRPollingFreq below is 20 s.
            LinkLevel.LanMacLevel.SabmePollingFreq = new TimeSpan(0, 0, 30);
            LinkLevel.LanMacLevel.RRPollingFreq = new TimeSpan(0, 0, 20);
            LinkLevel.LanMacLevel.SabmeSendingEnabled = true;
            // new TimeSpan(0) is zero ticks, a zero duration.
            LinkLevel.LanMacLevel.LlcTestMsgTimer = new TimeSpan(0);
            LinkLevel.LanMacLevel.LocalMacAddress = "0.0.0.0.0.0";
            LinkLevel.LanMacLevel.FlagSetting.SendingOfRarpMsgsEnabled = false;
            LinkLevel.LanMacLevel.FlagSetting.SendingOfIPFiltersTo105XAdaptorDisabled = false;
            LinkLevel.LanMacLevel.FlagSetting.LlcTestFrameSendingInhibited = true;
            LinkLevel.LanMacLevel.FlagSetting.TokenRingSourceRoutingEnabled = false;
            LinkLevel.LanMacLevel.FlagSetting.IeeeFramingEnabled = false;
            LinkLevel.LanMacLevel.FlagSetting.TokenRingSpeedIs16Mbit = true;
            LinkLevel.LanMacLevel.FlagSetting.MacAddressParameterEnabled = false;
            // Ethernet Driver Setting
            LinkLevel.EthernetDriver.Persistence = 0;
            // Integer buffer size, assigned without units.
            LinkLevel.EthernetDriver.ReceiverBufferSize = 95;
            LinkLevel.EthernetDriver.TimeToResetScc = new TimeSpan(0);
            LinkLevel.EthernetDriver.EnableSqe = false;
            LinkLevel.EthernetDriver.EnableFullDuplexOperation = false;
            LinkLevel.EthernetDriver.EnableLinkHeartbeatPulses = false;
            LinkLevel.EthernetDriver.OperateInPromiscuousMode = false;
            #endregion Link Level
            #region Session Level
            // Udp Setting
            SessionLevel.UdpIPSetting.UdpPortToSendDataTo = 3435;
            SessionLevel.UdpIPSetting.IPTimeToLiveCountInNumberOfHops = 100;
            SessionLevel.UdpIPSetting.IPAddressOfLocalNode = "10.1.1.1";
            SessionLevel.UdpIPSetting.SubnetMaskOfLocalNode = "255.0.0.0";
            SessionLevel.UdpIPSetting.IPAddressOfRouter = "0.0.0.0";
            SessionLevel.UdpIPSetting.IPAddressOfAnotherRouter = "0.0.0.0";
            // 20 s. The pinging and router-ping timings below follow the same pattern: 60 s
            // between pings, 10 s to wait for a response.
            SessionLevel.UdpIPSetting.ResponseTimeToMsg = new TimeSpan(0, 0, 20);
            SessionLevel.UdpIPSetting.MaxRetransAttemptForMsg = 2;
            SessionLevel.UdpIPSetting.TimeForPinging = new TimeSpan(0, 0, 60);
            SessionLevel.UdpIPSetting.TimeForPingingResponse = new TimeSpan(0, 0, 10);
            SessionLevel.UdpIPSetting.RetryCountForPinging = 2;
            SessionLevel.UdpIPSetting.TimeForRouterPing = new TimeSpan(0, 0, 60);
            SessionLevel.UdpIPSetting.TimeForRouterResponse = new TimeSpan(0, 0, 10);
            SessionLevel.UdpIPSetting.RetryCountForRouterPing = 3;
            SessionLevel.UdpIPSetting.DisableSnmpManagement = false;
            SessionLevel.UdpIPSetting.EnableDhcp = false;
            SessionLevel.UdpIPSetting.EnableWebServer = false;
            // TCP Setting
            SessionLevel.TcpSetting.NumberOfTcpRetrans = 7;
            SessionLevel.TcpSetting.NumberOfConnectionEstablishmentAttemps = 1;
            SessionLevel.TcpSetting.EmptyAckPacketSentTime = new TimeSpan(0, 0, 30);
            SessionLevel.TcpSetting.DefaultDataRetransPeriod = new TimeSpan(0, 0, 4);
            SessionLevel.TcpSetting.InitialRetransPeriod = new TimeSpan(0, 0, 1);
            SessionLevel.TcpSetting.RetransPeriodForSynPacket = 2;
            // Assigned as the integer 1200, while the neighbouring periods are TimeSpans.
            SessionLevel.TcpSetting.DefaultIdleTimeout = 1200;
            SessionLevel.TcpSetting.ServiceType = ServiceTypeOption.TcpSocket;
            #endregion session Level

            #region Application Level
            // Assigned as the integer 10; the two Emcs retry timings that follow are 5 s and 30 s
            // TimeSpans.
            ApplicationLevel.RspTimeToPacket = 10;
            ApplicationLevel.Emcs.TimeBetweenRetries = new TimeSpan(0, 0, 5);
            ApplicationLevel.Emcs.SleepTimeBetweenRetries = new TimeSpan(0, 0, 30);
            #endregion Application Level

            #region Base Station Level
            // Linecards A, B and the backup card are reset the same way: both lines Unused with an
            // empty address, and no alternate router address.
            BaseStationLevel.LinecardSetting.LinecardA.Line1AddressType = AddressType.Unused;
            BaseStationLevel.LinecardSetting.LinecardA.Line1Address = string.Empty;
            BaseStationLevel.LinecardSetting.LinecardA.Line2AddressType = AddressType.Unused;
            BaseStationLevel.LinecardSetting.LinecardA.Line2Address = string.Empty;
            ((LinecardUsingIPAddressType) 
                BaseStationLevel.LinecardSetting.LinecardA).UseAlternateRouterAddress 
                = false;
            BaseStationLevel.LinecardSetting.LinecardB.Line1AddressType = AddressType.Unused;
            BaseStationLevel.LinecardSetting.LinecardB.Line1Address = string.Empty;
            BaseStationLevel.LinecardSetting.LinecardB.Line2AddressType = AddressType.Unused;
            BaseStationLevel.LinecardSetting.LinecardB.Line2Address = string.Empty;
            ((LinecardUsingIPAddressType)
                BaseStationLevel.LinecardSetting.LinecardB).UseAlternateRouterAddress
                = false;
            BaseStationLevel.LinecardSetting.BackupLinecard.Line1AddressType = AddressType.Unused;
            BaseStationLevel.LinecardSetting.BackupLinecard.Line1Address = string.Empty;
            BaseStationLevel.LinecardSetting.BackupLinecard.Line2AddressType = AddressType.Unused;
            BaseStationLevel.LinecardSetting.BackupLinecard.Line2Address = string.Empty;
            ((LinecardUsingIPAddressType)
                BaseStationLevel.LinecardSetting.BackupLinecard).UseAlternateRouterAddress
                = false;
            // TimeSpan(0, 1, 0) is one minute, the same value used for the tertiary timer.
            BaseStationLevel.BaseStationParameter.SecondaryActivateTimer =
                new TimeSpan(0, 1, 0);
            BaseStationLevel.BaseStationParameter.TertiaryActivateTimer =
                new TimeSpan(0, 1, 0);
            BaseStationLevel.BaseStationParameter.SleepTimeBetweenContactCycles =
                new TimeSpan(0, 0, 15);
            // The contact sleep window and the contact response time are both 10 s.
            BaseStationLevel.BaseStationParameter.ContactSleepWindow = new TimeSpan(0, 0, 10);
            BaseStationLevel.BaseStationParameter.ContactResponseTime = new TimeSpan(0, 0, 10);
            BaseStationLevel.BaseStationParameter.ContactRetryCounter = 3;
            BaseStationLevel.BaseStationParameter.WaitingTimeBetweenContact =
                new TimeSpan(0, 0, 35);
            BaseStationLevel.BaseStationParameter.TimeToWaitForResponse = new TimeSpan(0, 0, 20);
            BaseStationLevel.BaseStationParameter.RetryCounterForSendingMsg =
                new TimeSpan(0, 0, 3);
            BaseStationLevel.BaseStationParameter.WaitingTimeForNewHeartbeat =
                new TimeSpan(0, 0, 30);
            BaseStationLevel.BaseStationParameter.QueueNonImportantAlarms = false;
            BaseStationLevel.BaseStationParameter.UseTcpForBaseStationConnection = false;

            // MAC and data encryption are both set off by default.
            BaseStationLevel.BaseStationParameter.EnableRijndaelMac = false;
            BaseStationLevel.BaseStationParameter.RijndaelDataEncryption = RijndaelDataEncryptionMethod.None;
            #endregion Base Station Level
        }
    }
}
