/*
 * Holds the PPP-based protocol's four levels (link, session, application, base station) as
 * separate objects. Each level is created on its first read through its property getter. That
 * getter also copies the protocol's current shared context (controller, port, drop-down list or
 * display provider) into the level every time it is read. Saving and validating both walk the
 * levels in the same fixed order: link, session, application, base station. DefaultSetting reaches
 * every level through those getters, so calling it on a fresh instance first builds all four
 * levels and then fills them with fixed starting values.
 */
using System;
using System.Data;
using Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.ProtocolParameterBlocks;
using Solrovia.ApplicationServer.SiteManagerCommon.Enums;
using Solrovia.ApplicationServer.Common;
using Solrovia.ApplicationServer.SiteManagerCommon.Interfaces;
using System.ComponentModel;

namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.CommunicationProtocols
{
    [Serializable]
    public class UdpTcpOverPppProtocol : SolroviaDefinedProtocol
    {
        /// <summary>
        /// Backing fields stay null until the matching getter runs or a setter assigns them.
        /// Assigning null through a setter makes the next read build a fresh default object.
        /// </summary>
        private LinkLevelPointToPointProtocol linkLevel;
        private SessionLevelUdpIPProtocol sessionLevel;
        private ApplicationLevelNipProtocol applicationLevel;
        private BaseStationLevelEthernetConnection baseStationLevel;

        /// <summary>
        /// Hidden from the property grid. The setter passes the new controller on only to the link
        /// level, and only if that level already exists.
        /// </summary>
        [Browsable(false)]
        public override IAlveVikController Controller
        {
            get
            {
                return base.Controller;
            }
            set
            {
                base.Controller = value;

                // When the link level is not built yet, its getter copies the controller at
                // creation. A link level assigned through the setter keeps whatever controller it
                // carries until Controller is set again.
                if (this.linkLevel != null)
                {
                    this.linkLevel.Controller = value;
                }
            }
        }


        /// <summary>
        /// Not pushed anywhere when set. The LinkLevel getter copies it on each read, so a changed
        /// Port reaches the link level at its next access.
        /// </summary>
        [Browsable(false)]
        public SolroviaPort Port
        {
            get;
            set;
        }

        [LocDisplayName("UdpTcpOverPppProtocol_Display_LinkLevel")]
        [PropertyOrder(1)]
        [RtuConfigurationBlock("RN*")]
        [MainProperty(true)]
        [LocDescription("UdpTcpOverPppProtocol_Description_LinkLevel")]
        public LinkLevelPointToPointProtocol LinkLevel
        {
            get
            {
                // Controller is copied only here at creation; later changes reach the link level
                // through the Controller setter.
                if (this.linkLevel == null)
                {
                    this.linkLevel = new LinkLevelPointToPointProtocol();
                    this.linkLevel.Controller = this.Controller;
                }

                // Refreshed on every read, not just at creation, so an object assigned through the
                // setter also gets the current drop-down list and port.
                this.linkLevel.SelectionListForDropDown = SelectionListForDropDown;
                this.linkLevel.Port = Port;

                return this.linkLevel;
            }

            set
            {
                this.linkLevel = value;
            }
        }


        [LocDisplayName("UdpTcpOverPppProtocol_Display_SessionLevel")]
        [PropertyOrder(2)]
        [RtuConfigurationBlock("RN*")]
        [MainProperty(true)]
        [LocDescription("UdpTcpOverPppProtocol_Description_SessionLevel")]
        public SessionLevelUdpIPProtocol SessionLevel
        {
            get
            {
                if (this.sessionLevel == null)
                {
                    this.sessionLevel = new SessionLevelUdpIPProtocol();
                }

                // DisplayProvider is reassigned on each read so the level always shows the
                // protocol's current provider.
                this.sessionLevel.DisplayProvider = DisplayProvider;
                return this.sessionLevel;
            }
            
            set
            {
                this.sessionLevel = value;
            }
        }

        [LocDisplayName("UdpTcpOverPppProtocol_Display_ApplicationLevel")]
        [PropertyOrder(3)]
        [RtuConfigurationBlock("RN*")]
        [ObjectExplorerViewMode]
        [LocDescription("UdpTcpOverPppProtocol_Description_ApplicationLevel")]
        public ApplicationLevelNipProtocol ApplicationLevel
        {
            get
            {
                if (this.applicationLevel == null)
                {
                    this.applicationLevel = new ApplicationLevelNipProtocol();
                }

                // Same refresh-on-read pattern as SessionLevel: the application level never keeps
                // a stale DisplayProvider.
                this.applicationLevel.DisplayProvider = DisplayProvider;
                return this.applicationLevel;
            }
            
            set
            {
                this.applicationLevel = value;
            }
        }


        [LocDisplayName("UdpTcpOverPppProtocol_Display_BaseStationLevel")]
        [PropertyOrder(4)]
        [RtuConfigurationBlock("RN18")]
        [ObjectExplorerViewMode]
        [LocDescription("UdpTcpOverPppProtocol_Description_BaseStationLevel")]
        public BaseStationLevelEthernetConnection BaseStationLevel
        {
            get
            {
                if (this.baseStationLevel == null)
                {
                    // The constructor receives this protocol as its owner.
                    this.baseStationLevel = new BaseStationLevelEthernetConnection(this);
                }

                // If ProtocolUsed is null, for example on an object given through the setter, this
                // ties it back to this protocol. A non-null ProtocolUsed is left untouched.
                if (this.baseStationLevel.ProtocolUsed == null)
                {
                    this.baseStationLevel.ProtocolUsed = this;
                }

                this.baseStationLevel.DisplayProvider = DisplayProvider;
                return this.baseStationLevel;
            }

            set
            {
                this.baseStationLevel = value;
            }
        }


        /// <summary>
        /// Writes a "__ClassName" row holding the full type name, then has each level add its rows
        /// under a path with the level's name appended. For example, propertyPath "Rtu.Protocol"
        /// gives "Rtu.Protocol.LinkLevel" and so on. Because the levels are read through their
        /// getters, saving an untouched instance writes default-constructed levels rather than
        /// failing on nulls.
        /// </summary>
        public override void GetPropertiesToSave(string propertyPath, DataTable propertiesToFill)
        {
            AlveVik.AddPropertyValue(propertiesToFill, propertyPath, "__ClassName", GetType().FullName);
            this.LinkLevel.GetPropertiesToSave(propertyPath + ".LinkLevel", propertiesToFill);
            this.SessionLevel.GetPropertiesToSave(propertyPath + ".SessionLevel", propertiesToFill);
            this.ApplicationLevel.GetPropertiesToSave(propertyPath + ".ApplicationLevel", propertiesToFill);
            this.BaseStationLevel.GetPropertiesToSave(propertyPath + ".BaseStationLevel", propertiesToFill);
        }

        /// <summary>
        /// The else-if chain stops at the first level that fails, in link, session, application,
        /// base station order, and copies that level's ErrorMessage. Later levels are not
        /// validated, so only the first failure is reported. When all pass, ErrorMessage is left as
        /// it was.
        /// </summary>
        public override bool ValidateData()
        {
            bool result = true;

            if (!this.LinkLevel.ValidateData())
            {
                this.ErrorMessage = this.LinkLevel.ErrorMessage;
                result = false;
            }
            else if (!this.SessionLevel.ValidateData())
            {
                this.ErrorMessage = this.SessionLevel.ErrorMessage;
                result = false;
            }
            else if (!this.ApplicationLevel.ValidateData())
            {
                this.ErrorMessage = this.ApplicationLevel.ErrorMessage;
                result = false;
            }
            else if (!this.BaseStationLevel.ValidateData())
            {
                this.ErrorMessage = this.BaseStationLevel.ErrorMessage;
                result = false;
            }

            return result;
        }

        /// <summary>
        /// Each assignment reads its level through the getter, so any missing level is created, and
        /// given the current context, before its values are written.
        /// </summary>
        public override void DefaultSetting()
        {
            //LinkLevel Setting
            LinkLevel.AsynchronousDriver.BaudRateSetting = 9600;
            LinkLevel.AsynchronousDriver.NumberOfDataBitSetting = 8;
            LinkLevel.AsynchronousDriver.NumberOfStopBitSetting = 1;
            LinkLevel.AsynchronousDriver.ParitySetting = ParityOption.None;
            LinkLevel.AsynchronousDriver.ReceiveBufferSize = 94;
            LinkLevel.AsynchronousDriver.MaximumIdleTime = 6;
            LinkLevel.AsynchronousDriver.PhysicalLayerProtocol = PhysicalLayerInterfaceType.EiaRS232C;
            LinkLevel.AsynchronousDriver.EncodingMode = 0;
            LinkLevel.PppGeneralParameter.LcpPingRspTimer = new TimeSpan(0, 0, 5);
            LinkLevel.PppGeneralParameter.LcpPingRetry = 3;
            // The five-argument TimeSpan is days, hours, minutes, seconds, milliseconds, so this
            // is 200 ms. The three-argument form on the next line is hours, minutes, seconds,
            // giving 5 minutes.
            LinkLevel.PppGeneralParameter.TimeForRXChar = new TimeSpan(0, 0, 0, 0, 200);
            LinkLevel.PppGeneralParameter.SccResetTimeWhenOffline = new TimeSpan(0, 5, 0);
            LinkLevel.PppGeneralParameter.ModemSetting.ModemStringToUse = ModemStringType.None;
            LinkLevel.PppGeneralParameter.ModemSetting.ModemType = 0;
            // ModemType stays 0 unless a controller is present and its modem string table has a
            // row with TypeId = 0. In that case the first such row's Id is used. The (long) cast
            // unboxes, so it needs that column to hold Int64 values.
            if (this.Controller != null)
            {
                DataRow[] foundRows = Controller.GetModemString().Select("TypeId = 0");

                if (foundRows.Length != 0)
                    LinkLevel.PppGeneralParameter.ModemSetting.ModemType = (long)foundRows[0]["Id"];
            }
            LinkLevel.PppGeneralParameter.ModemSetting.ForceDownloadModemString = false;
            LinkLevel.PppGeneralParameter.EnableLcpEcho = true;
            LinkLevel.PppGeneralParameter.EnablePapAuthentication = false;
            LinkLevel.PppGeneralParameter.EnableChapAuthentication = false;
            LinkLevel.PppGeneralParameter.EnableAtPolling = false;
            LinkLevel.PppGeneralParameter.IPAddressNegotiation = false;
            LinkLevel.PppGeneralParameter.PapUserName = "";
            LinkLevel.PppGeneralParameter.PapPassword = "";

            //SessionLevel Setting
            SessionLevel.UdpIPSetting.UdpPortToSendDataTo = 3435;
            SessionLevel.UdpIPSetting.IPTimeToLiveCountInNumberOfHops = 100;
            SessionLevel.UdpIPSetting.IPAddressOfLocalNode = "10.1.1.1";
            SessionLevel.UdpIPSetting.SubnetMaskOfLocalNode = "255.0.0.0";
            SessionLevel.UdpIPSetting.IPAddressOfRouter = "0.0.0.0";
            SessionLevel.UdpIPSetting.IPAddressOfAnotherRouter = "0.0.0.0";
            // Three-argument TimeSpans here are hours, minutes, seconds: a 20 s response time,
            // pings every 60 s with 10 s to answer.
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
            SessionLevel.TcpSetting.NumberOfTcpRetrans = 7;
            SessionLevel.TcpSetting.NumberOfConnectionEstablishmentAttemps = 1;
            SessionLevel.TcpSetting.EmptyAckPacketSentTime = new TimeSpan(0, 0, 30);
            SessionLevel.TcpSetting.DefaultDataRetransPeriod = new TimeSpan(0, 0, 4);
            SessionLevel.TcpSetting.InitialRetransPeriod = new TimeSpan(0, 0, 1);
            // Unlike the TimeSpan-valued settings around them, these take plain numbers whose
            // units are defined by the TcpSetting type.
            SessionLevel.TcpSetting.RetransPeriodForSynPacket = 2;
            SessionLevel.TcpSetting.DefaultIdleTimeout = 1200;
            SessionLevel.TcpSetting.ServiceType = ServiceTypeOption.TcpSocket;

            //ApplicationLevel Setting
            ApplicationLevel.RspTimeToPacket = 10;
            ApplicationLevel.Emcs.TimeBetweenRetries = new TimeSpan(0, 0, 5);
            ApplicationLevel.Emcs.SleepTimeBetweenRetries = new TimeSpan(0, 0, 30);

            //BaseStationLevel Setting
            BaseStationLevel.LinecardSetting.LinecardA.Line1AddressType = AddressType.Unused;
            // Linecard A, linecard B and the backup linecard get the same reset: both lines set to
            // Unused with an empty address, then a cast to LinecardUsingIPAddressType to clear
            // UseAlternateRouterAddress. The cast throws InvalidCastException if a linecard object
            // is of another type.
            BaseStationLevel.LinecardSetting.LinecardA.Line1Address = string.Empty;
            BaseStationLevel.LinecardSetting.LinecardA.Line2AddressType = AddressType.Unused;
            BaseStationLevel.LinecardSetting.LinecardA.Line2Address = string.Empty;
            ((LinecardUsingIPAddressType)BaseStationLevel.LinecardSetting.LinecardA).UseAlternateRouterAddress = false;
            BaseStationLevel.LinecardSetting.LinecardB.Line1AddressType = AddressType.Unused;
            BaseStationLevel.LinecardSetting.LinecardB.Line1Address = string.Empty;
            BaseStationLevel.LinecardSetting.LinecardB.Line2AddressType = AddressType.Unused;
            BaseStationLevel.LinecardSetting.LinecardB.Line2Address = string.Empty;
            ((LinecardUsingIPAddressType)BaseStationLevel.LinecardSetting.LinecardB).UseAlternateRouterAddress = false;
            BaseStationLevel.LinecardSetting.BackupLinecard.Line1AddressType = AddressType.Unused;
            BaseStationLevel.LinecardSetting.BackupLinecard.Line1Address = string.Empty;
            BaseStationLevel.LinecardSetting.BackupLinecard.Line2AddressType = AddressType.Unused;
            BaseStationLevel.LinecardSetting.BackupLinecard.Line2Address = string.Empty;
            ((LinecardUsingIPAddressType)BaseStationLevel.LinecardSetting.BackupLinecard).UseAlternateRouterAddress = false;
            // TimeSpan(0, 1, 0) is one minute for both the secondary and tertiary activation
            // timers.
            BaseStationLevel.BaseStationParameter.SecondaryActivateTimer = new TimeSpan(0, 1, 0);
            BaseStationLevel.BaseStationParameter.TertiaryActivateTimer = new TimeSpan(0, 1, 0);
            BaseStationLevel.BaseStationParameter.SleepTimeBetweenContactCycles = new TimeSpan(0, 0, 60);
            BaseStationLevel.BaseStationParameter.ContactSleepWindow = new TimeSpan(0, 0, 10);
            BaseStationLevel.BaseStationParameter.ContactResponseTime = new TimeSpan(0, 0, 10);
            BaseStationLevel.BaseStationParameter.ContactRetryCounter = 3;
            BaseStationLevel.BaseStationParameter.WaitingTimeBetweenContact = new TimeSpan(0, 0, 35);
            BaseStationLevel.BaseStationParameter.TimeToWaitForResponse = new TimeSpan(0, 0, 20);
            BaseStationLevel.BaseStationParameter.RetryCounterForSendingMsg = new TimeSpan(0, 0, 3);
            BaseStationLevel.BaseStationParameter.WaitingTimeForNewHeartbeat = new TimeSpan(0, 0, 90);
            BaseStationLevel.BaseStationParameter.QueueNonImportantAlarms = false;
            BaseStationLevel.BaseStationParameter.UseTcpForBaseStationConnection = false;
            BaseStationLevel.BaseStationParameter.EnableRijndaelMac = false;
            BaseStationLevel.BaseStationParameter.RijndaelDataEncryption = RijndaelDataEncryptionMethod.None;
        }
    }
}
