/*
 * Translates the configuration of one numbered controller port in both directions between the
 * PelnoZo binary objects and the SolroviaPort model held in an object cache. ToOpenSolrovia picks
 * a translate overload by the exact runtime type of the incoming configuration, fills a port taken
 * from the cache or newly created, and stores only newly created ports. ToPelnoZo goes the other
 * way: getBinaryData switches on the port's protocol name, casts the protocol setting to the
 * matching model type and hands it, with the port priority, to an overload that builds the binary
 * object. The port number fixed at construction sets the port's ids and one hardware exclusion.
 */
namespace Solrovia.Emcs.Translation.Configuration.PelnoZo.Translation105X
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;

    using Solrovia.ApplicationServer.SiteManagerCommon;
    using Solrovia.ApplicationServer.SiteManagerCommon.Enums;
    using Solrovia.ApplicationServer.SiteManagerCommon.AlveViks;
    using Solrovia.Emcs.Translation.Zendenex.Configuration;
    using Solrovia.Messaging;

    using AlveViks = Solrovia.ApplicationServer.SiteManagerCommon.AlveViks;

    /// <summary>
    /// Defines the <see cref="PortParameterTranslator" />.
    /// </summary>
    public sealed partial class PortParameterTranslator : IConfigurationTranslator<ObjectBase>
    {
        #region Private Fields

        /// <summary>
        /// Defines the portNumber
        /// </summary>
        private readonly int portNumber;

        /// <summary>
        /// Defines the blockSize
        /// </summary>
        private int blockSize;

        #endregion Private Fields

        #region Public Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="PortParameterTranslator" /> class.
        /// </summary>
        /// <param name="portNumber">The portNumber<see cref="int" />.</param>
        public PortParameterTranslator(int portNumber)
        {
            // The port number never changes for this instance; ToOpenSolrovia uses it both for the
            // port-12 exclusion and as the port's physical id, and as its logical id when the port
            // is new.
            this.portNumber = portNumber;
        }

        #endregion Public Constructors

        #region Public Methods

        /// <summary>
        /// The ToOpenSolrovia.
        /// </summary>
        /// <param name="configuration">The configuration<see cref="ObjectBase" />.</param>
        /// <param name="objectCache">The objectCache<see cref="IObjectCache" />.</param>
        public void ToOpenSolrovia(ObjectBase configuration, IObjectCache objectCache)
        {
            // The controller is looked up by the object id of the cache's remote address; the
            // as-cast yields null when the cached object is not a Controller, and then the
            // exclusion below does not apply.
            var controller = objectCache.GetAlveVik(
                objectCache.RemoteAddress.ObjectId,
                OpenAlveVikType.Controller) as Controller;

            // Port 12 on a OneOhFiveAcm controller is skipped entirely: nothing is translated and
            // nothing is stored in the cache for it.
            if (controller != null && controller.HardwareType == HardwareType.OneOhFiveAcm && this.portNumber == 12)
            {
                return;
            }

            AlveViks.SolroviaPort port = null;
            // Starts true and becomes false only when the cache already holds a port, so that an
            // existing port is updated rather than stored a second time.
            bool addToCache = true;
            if (objectCache != null)
            {
                // Whatever getPort returns is reused and overwritten in place by the translation
                // below; a null result means a new port is built instead.
                port = this.getPort(objectCache);
                if (port != null)
                {
                    addToCache = false;
                }
            }

            // Reached with null both when the cache had no port and when objectCache was null, so
            // a fresh SolroviaPort is created in either case.
            if (port == null)
            {
                port = new AlveViks.SolroviaPort();
            }

            // UdpIPProtocolOnEthernet.
            if (configuration.GetType() == typeof(UdpIPProtocolOnEthernet))
            {
                // Each branch casts to the type just tested, so the cast cannot fail, and overload
                // resolution selects the translate method for that protocol.
                translate(port, (UdpIPProtocolOnEthernet)configuration);
            }
            else if (configuration.GetType() == typeof(ControllerDialupProtocol))
            {
                translate(port, (ControllerDialupProtocol)configuration);
            }
            else if (configuration.GetType() == typeof(EnhancedSolroviaCommunicationProtocolSerial))
            {
                translate(port, (EnhancedSolroviaCommunicationProtocolSerial)configuration);
            }
            else if (configuration.GetType() == typeof(DeviceLoopSerial))
            {
                translate(port, (DeviceLoopSerial)configuration);
            }
            else if (configuration.GetType() == typeof(SolroviaCommunicationProtocolSerial))
            {
                translate(port, (SolroviaCommunicationProtocolSerial)configuration);
            }
            else if (configuration.GetType() == typeof(InovonicsSerial))
            {
                translate(port, (InovonicsSerial)configuration);
            }
            else if (configuration.GetType() == typeof(UdpIPProtocolOnPpp))
            {
                translate(port, (UdpIPProtocolOnPpp)configuration);
            }
            else if (configuration.GetType() == typeof(GeneralCommunicationsSerial))
            {
                translate(port, (GeneralCommunicationsSerial)configuration);
            }
            else if (configuration.GetType() == typeof(PrinterSerial))
            {
                translate(port, (PrinterSerial)configuration);
            }
            else if (configuration.GetType() == typeof(PagerSerial))
            {
                translate(port, (PagerSerial)configuration);
            }
            else if (configuration.GetType() == typeof(GentSerial))
            {
                translate(port, (GentSerial)configuration);
            }
            else if (configuration.GetType() == typeof(GeneralCarrierSerial))
            {
                translate(port, (GeneralCarrierSerial)configuration);
            }
            else if (configuration.GetType() == typeof(ElevatorHighLevelInterfaceSerial))
            {
                translate(port, (ElevatorHighLevelInterfaceSerial)configuration);
            }
            else if (configuration.GetType() == typeof(VelveroSerial))
            {
                translate(port, (VelveroSerial)configuration);
            }
            else if (configuration.GetType() == typeof(DvrSerial))
            {
                translate(port, (DvrSerial)configuration);
            }
            else if (configuration.GetType() == typeof(ModbusSerial))
            {
                translate(port, (ModbusSerial)configuration);
            }
            else if (configuration.GetType() == typeof(WyrelessAccessSerial))
            {
                translate(port, (WyrelessAccessSerial)configuration);
            }
            else if (configuration.GetType() == typeof(TimeconAccessSerial))
            {
                translate(port, (TimeconAccessSerial)configuration);
            }
            else if (configuration.GetType() == typeof(IrisSerial))
            {
                translate(port, (IrisSerial)configuration);
            }
            else if (configuration.GetType() == typeof(AperioSerial))
            {
                translate(port, (AperioSerial)configuration);
            }
            else if (configuration.GetType() == typeof(LikonSerial))
            {
                translate(port, (LikonSerial)configuration);
            }
            else if (configuration.GetType() == typeof(UnusedPort))
            {
                // UnusedPort is handled like the protocols above, so a port marked unused still
                // gets a translate call and still reaches the cache.
                translate(port, (UnusedPort)configuration);
            }

            // The physical id is written on every path that gets this far, including when no
            // branch above matched.
            port.PhysicalId = this.portNumber;
            if (addToCache)
            {
                // Only a newly created port gets its logical id set to the port number; a port
                // reused from the cache keeps the logical id it already had.
                port.LogicalId = this.portNumber;
                objectCache.StoreAlveVik(port);
            }
        }

        /// <summary>
        /// The ToPelnoZo.
        /// </summary>
        /// <param name="configuration">The configuration<see cref="AlveVik" />.</param>
        /// <returns>The <see cref="ICollection{ObjectBase}" />.</returns>
        public ICollection<ObjectBase> ToPelnoZo(AlveVik configuration)
        {
            // A null argument and an AlveVik that is not a SolroviaPort both end in the same
            // ArgumentNullException naming configuration.
            var port = configuration as AlveViks.SolroviaPort;
            if (port == null)
            {
                throw new ArgumentNullException("configuration");
            }

            // getBinaryData returns null for a protocol name that no case handles, and that null
            // is still added, giving a one-element collection holding null.
            ObjectBase binData = this.getBinaryData(port);
            List<ObjectBase> lstControllerPortTable = new List<ObjectBase>();
            lstControllerPortTable.Add(binData);
            // The list is wrapped so callers get a read-only view holding exactly one binary
            // object for this port.
            return new ReadOnlyCollection<ObjectBase>(lstControllerPortTable);
        }

        #endregion Public Methods

        #region Private Methods

        /// <summary>
        /// The getBinaryData.
        /// </summary>
        /// <param name="port">The port<see cref="AlveViks.SolroviaPort" />.</param>
        /// <returns>The <see cref="ObjectBase" />.</returns>
        private ObjectBase getBinaryData(AlveViks.SolroviaPort port)
        {
            Zendenex.Configuration.ObjectBase paramData = null;

            // Each case casts the protocol setting with as, so a setting whose type does not match
            // the protocol name reaches the overload as null; the UDP overload throws
            // ArgumentNullException in that case.
            switch (port.PortProtocolName)
            {
                case PortProtocol.UDP:
                    // Routes to the Ethernet overload below, which turns the UdpTcpOverIPProtocol
                    // model into a UdpIPProtocolOnEthernet object.
                    paramData = this.translate(port.PortPriority, port.PortProtocolSetting as AlveViks.CommunicationProtocols.UdpTcpOverIPProtocol);
                    break;
                case PortProtocol.RTU:
                    paramData = this.translate(port.PortPriority, port.PortProtocolSetting as AlveViks.CommunicationProtocols.RtuDialupProtocol);
                    break;
                case PortProtocol.ISERIAL:
                    paramData = this.translate(port.PortPriority, port.PortProtocolSetting as AlveViks.CommunicationProtocols.EpcpOverSerialProtocol);
                    break;
                case PortProtocol.INTERNAL:
                    paramData = this.translate(port.PortPriority, port.PortProtocolSetting as AlveViks.CommunicationProtocols.DeviceLoopProtocol);
                    break;
                case PortProtocol.PCP:
                    paramData = this.translate(port.PortPriority, port.PortProtocolSetting as AlveViks.CommunicationProtocols.PcpOverSerialProtocol);
                    break;
                case PortProtocol.INOVONICS:
                    paramData = this.translate(port.PortPriority, port.PortProtocolSetting as AlveViks.CommunicationProtocols.InovonicsProtocol);
                    break;
                case PortProtocol.PPP:
                    paramData = this.translate(port.PortPriority, port.PortProtocolSetting as AlveViks.CommunicationProtocols.UdpTcpOverPppProtocol);
                    break;
                case PortProtocol.GCS:
                    paramData = this.translate(port.PortPriority, port.PortProtocolSetting as AlveViks.CommunicationProtocols.GeneralCommsOverSerialProtocol);
                    break;
                case PortProtocol.PRINTER:
                    paramData = this.translate(port.PortPriority, port.PortProtocolSetting as AlveViks.CommunicationProtocols.PrinterOverSerialProtocol);
                    break;
                case PortProtocol.PAGER:
                    paramData = this.translate(port.PortPriority, port.PortProtocolSetting as AlveViks.CommunicationProtocols.PagerOverSerialProtocol);
                    break;
                case PortProtocol.GENT:
                    paramData = this.translate(port.PortPriority, port.PortProtocolSetting as AlveViks.CommunicationProtocols.GentOverSerialProtocol);
                    break;
                case PortProtocol.GC:
                    paramData = this.translate(port.PortPriority, port.PortProtocolSetting as AlveViks.CommunicationProtocols.GeneralCarrierOverSerialProtocol);
                    break;
                case PortProtocol.HIGH_LEVEL_INTERFACE:
                    paramData = this.translate(port.PortPriority, port.PortProtocolSetting as AlveViks.CommunicationProtocols.ElevatorInterfaceOverSerialProtocol);
                    break;
                case PortProtocol.VELVERO:
                    paramData = this.translate(port.PortPriority, port.PortProtocolSetting as AlveViks.CommunicationProtocols.VelveroOverSerialProtocol);
                    break;
                case PortProtocol.DVR:
                    paramData = this.translate(port.PortPriority, port.PortProtocolSetting as AlveViks.CommunicationProtocols.DvrOverSerialProtocol);
                    break;
                case PortProtocol.MODBUS:
                    paramData = this.translate(port.PortPriority, port.PortProtocolSetting as AlveViks.CommunicationProtocols.ModbusOverSerialProtocol);
                    break;
                case PortProtocol.WYRELESS:
                    paramData = this.translate(port.PortPriority, port.PortProtocolSetting as AlveViks.CommunicationProtocols.WyrelessAccessOverSerialProtocol);
                    break;
                case PortProtocol.TIMECON:
                    paramData = this.translate(port.PortPriority, port.PortProtocolSetting as AlveViks.CommunicationProtocols.TimeconAccessOverSerialProtocol);
                    break;
                case PortProtocol.IRIS:
                    paramData = this.translate(port.PortPriority, port.PortProtocolSetting as AlveViks.CommunicationProtocols.IrisOverSerialProtocol);
                    break;
                case PortProtocol.APERIO:
                    paramData = this.translate(port.PortPriority, port.PortProtocolSetting as AlveViks.CommunicationProtocols.AperioOverSerialProtocol);
                    break;
                case PortProtocol.LIKON:
                    paramData = this.translate(port.PortPriority, port.PortProtocolSetting as AlveViks.CommunicationProtocols.LikonOverSerialProtocol);
                    break;
                case PortProtocol.NONE:
                    // A port with no protocol is translated from its priority alone, through the
                    // overload that takes no protocol setting.
                    paramData = this.translate(port.PortPriority);
                    break;
            }

            // Stays null when PortProtocolName matches none of the cases, since the switch has no
            // default branch.
            return paramData;
        }

        /// <summary>
        /// The translate.
        /// </summary>
        /// <param name="priority">The priority<see cref="PortPriority" />.</param>
        /// <param name="protocol">The protocol<see cref="AlveViks.CommunicationProtocols.UdpTcpOverIPProtocol" />.</param>
        /// <returns>The <see cref="UdpIPProtocolOnEthernet" />.</returns>
        private UdpIPProtocolOnEthernet translate(PortPriority priority, AlveViks.CommunicationProtocols.UdpTcpOverIPProtocol protocol)
        {
            // A null here most often comes from the as-cast in getBinaryData failing, and it stops
            // the translation before any field is read.
            if (protocol == null)
            {
                throw new ArgumentNullException("protocol");
            }

            // A new binary object is built on each call; nothing from an earlier translation is
            // carried over into it.
            var c = new UdpIPProtocolOnEthernet();
            // This overload also writes the instance's blockSize field, so calling it changes the
            // translator's own state as well as returning the object.
            this.blockSize = 77;
            c.Priority = priority;
            // The model groups its values into application, session and link levels, and the
            // assignments below copy them in that order, converting TimeSpan values to whole
            // units.
            c.ContactTime = protocol.ApplicationLevel.RspTimeToPacket;
            c.EnableLeadedLine = protocol.ApplicationLevel.PollToMaintainIpConnection;
            // Casting TotalSeconds to int truncates toward zero, so a retry interval of 90.7
            // seconds is sent as 90.
            c.RetryTimer = (int)protocol.ApplicationLevel.Emcs.TimeBetweenRetries.TotalSeconds;
            // The sleep time is stored in tens of seconds, and the division happens before the int
            // cast, so 125 seconds gives 12.5 and is sent as 12.
            c.RetrySleepTimer = (int)(protocol.ApplicationLevel.Emcs.SleepTimeBetweenRetries.TotalSeconds / 10);
            // The retry count is fixed at 3 and does not come from the model.
            c.RetryCount = 3;

            c.TcpUdpPort = protocol.SessionLevel.UdpIPSetting.UdpPortToSendDataTo;
            c.TimeToLive = protocol.SessionLevel.UdpIPSetting.IPTimeToLiveCountInNumberOfHops;
            c.ControllerIPAddress = protocol.SessionLevel.UdpIPSetting.IPAddressOfLocalNode;
            c.ControllerIPMask = protocol.SessionLevel.UdpIPSetting.SubnetMaskOfLocalNode;
            c.RouterIPAddress1 = protocol.SessionLevel.UdpIPSetting.IPAddressOfRouter;
            c.RouterIPAddress2 = protocol.SessionLevel.UdpIPSetting.IPAddressOfAnotherRouter;
            // Message response, ping and router ping times below are all sent as whole seconds,
            // each truncated by the int cast.
            c.MessageResponseTime = (int)protocol.SessionLevel.UdpIPSetting.ResponseTimeToMsg.TotalSeconds;
            c.MessageRetry = protocol.SessionLevel.UdpIPSetting.MaxRetransAttemptForMsg;
            c.PingTime = (int)protocol.SessionLevel.UdpIPSetting.TimeForPinging.TotalSeconds;
            c.PingResponseTime = (int)protocol.SessionLevel.UdpIPSetting.TimeForPingingResponse.TotalSeconds;
            c.PingRetry = protocol.SessionLevel.UdpIPSetting.RetryCountForPinging;
            c.RouterPingTime = (int)protocol.SessionLevel.UdpIPSetting.TimeForRouterPing.TotalSeconds;
            c.RouterPingResponseTime = (int)protocol.SessionLevel.UdpIPSetting.TimeForRouterResponse.TotalSeconds;
            c.RouterPingRetry = protocol.SessionLevel.UdpIPSetting.RetryCountForRouterPing;
            c.DisableSnmp = protocol.SessionLevel.UdpIPSetting.DisableSnmpManagement;
            c.EnableDhcp = protocol.SessionLevel.UdpIPSetting.EnableDhcp;
            c.EnableWebServer = protocol.SessionLevel.UdpIPSetting.EnableWebServer;

            c.TcpRetries = protocol.SessionLevel.TcpSetting.NumberOfTcpRetrans;
            c.TcpConnectionAttempts = protocol.SessionLevel.TcpSetting.NumberOfConnectionEstablishmentAttemps;
            c.TcpKeepAlive = (int)protocol.SessionLevel.TcpSetting.EmptyAckPacketSentTime.TotalSeconds;
            c.TcpRetryTimeout = (int)protocol.SessionLevel.TcpSetting.DefaultDataRetransPeriod.TotalSeconds;
            c.TcpInitialRetryTimeout = (int)protocol.SessionLevel.TcpSetting.InitialRetransPeriod.TotalSeconds;
            c.TcpSynchronizedRetryTimeout = protocol.SessionLevel.TcpSetting.RetransPeriodForSynPacket;
            // The enum is cast to its int value before the subtraction, so a service type with
            // value 1 is sent as 0.
            c.TcpTypeOfService = (int)protocol.SessionLevel.TcpSetting.ServiceType - 1; // Value is object range is 1-4, but value is 0-3.
            c.TcpTimeout = protocol.SessionLevel.TcpSetting.DefaultIdleTimeout;

            c.SapUsedForLlcTransmissions = protocol.LinkLevel.LanMacLevel.SapToUseForLlcData;
            c.WindowSizeForLlcMessages = protocol.LinkLevel.LanMacLevel.WindowSize;
            // The cast binds to TotalMilliseconds before the division, so the division is integer
            // division in units of 100 ms: 550 ms gives 550 / 100 = 5, and anything under 100 ms
            // gives 0.
            c.T1AckTimeLimit = (int)protocol.LinkLevel.LanMacLevel.T1MsgAckTimeLimit.TotalMilliseconds / 100;
            c.N2MessageRetry = protocol.LinkLevel.LanMacLevel.N2MsgRetryCount;
            // Both polling frequencies are sent as whole seconds, so a frequency of 2.9 seconds is
            // sent as 2.
            c.SetAsyncBalancedModeExtendedPollingFrequency = (int)protocol.LinkLevel.LanMacLevel.SabmePollingFreq.TotalSeconds;
            c.RRPollingFrequency = (int)protocol.LinkLevel.LanMacLevel.RRPollingFreq.TotalSeconds;
            c.EnableSetAsyncBalancedModeExtendedPolling = protocol.LinkLevel.LanMacLevel.SabmeSendingEnabled;

            c.EnableLocalMacAddress = protocol.LinkLevel.LanMacLevel.FlagSetting.MacAddressParameterEnabled;
            c.TokenRingSpeed16Mhz = protocol.LinkLevel.LanMacLevel.FlagSetting.TokenRingSpeedIs16Mbit;
            c.Enable8023Framing = protocol.LinkLevel.LanMacLevel.FlagSetting.IeeeFramingEnabled;
            c.EnableTokenRingSourceRouting = protocol.LinkLevel.LanMacLevel.FlagSetting.TokenRingSourceRoutingEnabled;
            // The model flag says test frame sending is inhibited, so it is inverted for the
            // field named for enabling test frames.
            c.EnableLlcTestFrames = !protocol.LinkLevel.LanMacLevel.FlagSetting.LlcTestFrameSendingInhibited;
            // Copied as is: the model flag and the field both mean that downloading filters is
            // disabled, so no inversion is needed here.
            c.DisableDownloadOfFiltersTo1053 = protocol.LinkLevel.LanMacLevel.FlagSetting.SendingOfIPFiltersTo105XAdaptorDisabled;
            c.AllowReverseAddressResolutionProtocol = protocol.LinkLevel.LanMacLevel.FlagSetting.SendingOfRarpMsgsEnabled;
            // Sent in whole seconds, unlike the T1 limit above, which is sent in tenths of a
            // second.
            c.TestFrameTimer = (int)protocol.LinkLevel.LanMacLevel.LlcTestMsgTimer.TotalSeconds;
            c.MacAddress = protocol.LinkLevel.LanMacLevel.LocalMacAddress;

            c.EnableSignalQualityError = protocol.LinkLevel.EthernetDriver.EnableSqe;
            c.EnableFullDuplex = protocol.LinkLevel.EthernetDriver.EnableFullDuplexOperation;
            c.EnableHeartbeat = protocol.LinkLevel.EthernetDriver.EnableLinkHeartbeatPulses;
            c.EnablePromiscuousMode = protocol.LinkLevel.EthernetDriver.OperateInPromiscuousMode;
            c.Persistence = protocol.LinkLevel.EthernetDriver.Persistence;
            c.BufferSize = protocol.LinkLevel.EthernetDriver.ReceiverBufferSize;
            // Sent in whole minutes with truncation, so a reset time of 90 seconds is sent as 1
            // and anything under a minute as 0.
            c.SerialCommunicationControllerResetTime = (int)protocol.LinkLevel.EthernetDriver.TimeToResetScc.TotalMinutes;
            return c;
        }
        #endregion Private Methods
    }
}
