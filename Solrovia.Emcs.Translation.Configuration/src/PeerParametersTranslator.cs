/*
 * Converts peer-parameter settings in both directions between a TxCfg.PeerParameters block and a
 * Controller's PeerToPeerSetting, HliSetting, TftpParameter and EnablingTransender values.
 * ToOpenSolrovia casts the incoming object, takes the controller from the object cache and writes
 * the block into it through three static helpers. ToPelnoZo loads the site's controller through
 * configurationReader, fills a new block through the three opposite helpers and returns it as a
 * one-element read-only collection. Each helper pair shares a name and is told apart by parameter
 * order: (block, controller) reads the controller, while (controller, …, block) writes it. Filter
 * bit masks map to one boolean per flag, and the command type and TFTP update timing map through
 * fixed value tables.
 */
using System;
using System.Collections.Generic;

using System.Collections.ObjectModel;
using System.Data;

using Solrovia.ApplicationServer.SiteManagerCommon.AlveViks;
using Solrovia.Data.Configuration;
using Solrovia.Exceptions;

using Solrovia.Messaging;

using ISolroviaOpenObject = Solrovia.Emcs.Translation.Zendenex.Configuration.ObjectBase;
using TxCfg = Solrovia.Emcs.Translation.Zendenex.Configuration;

namespace Solrovia.Emcs.Translation.Configuration.PelnoZo.Translation105X
{
    /// <summary>
    /// PEER_PARAMETERS Configuration Translator
    /// </summary>
    public sealed class PeerParametersTranslator : IConfigurationTranslator<ISolroviaOpenObject>
    {
        #region defined fields

        /// <summary>
        /// This may be null after construction. ToPelnoZo rejects that before any read.
        /// </summary>
        readonly IConfigurationDataReader configurationReader;

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the PeerParametersTranslator class.
        /// </summary>
        /// <param name="configurationReader">an instance of the IConfigurationDataReader class </param>		
        public PeerParametersTranslator(IConfigurationDataReader configurationReader)
        {
            // Only ToPelnoZo and the instance helpers it calls use this reader; ToOpenSolrovia
            // goes through static helpers, so a translator built with a null reader can still
            // translate in that direction.
            this.configurationReader = configurationReader;
        }

        #endregion

        #region IConfigurationTranslator<ISolroviaOpenObject> Members

        /// <summary>
        /// Translate the given PelnoZo configuration object into the OpenSOLROVIA controller configuration.
        /// </summary>
        /// <param name="configuration">PelnoZo configuration object</param>
        /// <param name="objectCache">objectCache</param>
        public void ToOpenSolrovia(ISolroviaOpenObject configuration, IObjectCache objectCache)
        {
            // Throws InvalidCastException when the object is not a PeerParameters block.
            TxCfg.PeerParameters peerParameters = (TxCfg.PeerParameters)configuration;

            // get the controller
            Controller controller = objectCache.GetAlveVik(1, (OpenAlveVikType)OpenAlveVikType.Controller) as Controller;

            // Each helper overwrites one setting group of the cached controller; only the
            // peer-to-peer step needs the cache, to turn the block's physical port number back
            // into a port Id.
            getPeerToPeer(controller, objectCache, peerParameters);
            getHighlevelInterface(controller, peerParameters);
            getTftp(controller, peerParameters);
        }

        /// <summary>
        /// Translate the given OpenSOLROVIA site configuration into one PelnoZo configuration object.
        /// </summary>
        /// <param name="configuration">OpenSOLROVIA site configuration</param>		
        /// <returns>one PelnoZo configuration object.</returns>
        public ICollection<ISolroviaOpenObject> ToPelnoZo(AlveVik configuration)
        {
            // A null argument and an object that is not a Site both end in ArgumentNullException.
            Site site = configuration as Site;
            if (site == null) throw new ArgumentNullException("configuration");
            if (configurationReader == null) throw new SolroviaException("configurationReader is null");

            // The table lists the site's controller nodes and only its first row is used; an empty
            // table makes Rows[0] throw IndexOutOfRangeException, and the Id column must hold an
            // Int64 for the unboxing cast below.
            DataTable controllerData = configurationReader.GetAlveVikCollectionNodeContentDetail(site.SiteNumber, OpenAlveVikType.Controller);

            // read controller (entire controller configuration) 
            Controller controller = (Controller)configurationReader.ReadConfigurationData((Int64)controllerData.Rows[0]["Id"]);

            // The block starts with its own defaults; the helpers set only the fields the
            // controller calls for, so anything they skip keeps that default.
            TxCfg.PeerParameters binaryBlock = new TxCfg.PeerParameters();

            // getPeerToPeer and getTftp may read port records through configurationReader, which
            // is why they are instance methods while getHighlevelInterface is static.
            getPeerToPeer(binaryBlock, controller);
            getHighlevelInterface(binaryBlock, controller);
            getTftp(binaryBlock, controller);

            List<ISolroviaOpenObject> returnValue = new List<ISolroviaOpenObject>();
            returnValue.Add(binaryBlock);

            // The caller gets a read-only view holding exactly one block.
            return new ReadOnlyCollection<ISolroviaOpenObject>(returnValue);
        }

        #endregion

        #region private

        /// <summary>
        /// Reads the controller's peer-to-peer settings into the block. For a master controller the
        /// filter flags, port and address are skipped and stay at the block's defaults; the
        /// TranSender and send-to-all-ports flags are copied in either case.
        /// </summary>
        private void getPeerToPeer(TxCfg.PeerParameters binaryBlock, Controller controller)
        {
            // Peer-to-Peer			
            if (!controller.PeerToPeerSetting.IsMaster)
            {
                // Each flag bit set in FilterSetting turns on one boolean, and clear bits leave
                // the boolean at its default rather than writing false. For example, a mask with
                // only the External and Status bits set turns on just
                // FilterPeerToPeerExternalAlarms and FilterPeerToPeerStatusAlarms.
                if ((controller.PeerToPeerSetting.FilterSetting & (int)PeerToPeerFilterSettingFlag.External) != 0) binaryBlock.FilterPeerToPeerExternalAlarms = true;
                if ((controller.PeerToPeerSetting.FilterSetting & (int)PeerToPeerFilterSettingFlag.Internal) != 0) binaryBlock.FilterPeerToPeerInternalAlarms = true;
                if ((controller.PeerToPeerSetting.FilterSetting & (int)PeerToPeerFilterSettingFlag.Status) != 0) binaryBlock.FilterPeerToPeerStatusAlarms = true;
                if ((controller.PeerToPeerSetting.FilterSetting & (int)PeerToPeerFilterSettingFlag.Mode) != 0) binaryBlock.FilterPeerToPeerModeAlarms = true;
                if ((controller.PeerToPeerSetting.FilterSetting & (int)PeerToPeerFilterSettingFlag.Access) != 0) binaryBlock.FilterPeerToPeerAccessAlarms = true;
                if ((controller.PeerToPeerSetting.FilterSetting & (int)PeerToPeerFilterSettingFlag.Output) != 0) binaryBlock.FilterPeerToPeerOutputAlarms = true;
                if ((controller.PeerToPeerSetting.FilterSetting & (int)PeerToPeerFilterSettingFlag.Other) != 0) binaryBlock.FilterPeerToPeerOtherAlarms = true;

                // A non-master reads its local port through configurationReader, so LocalPortId
                // must name a SolroviaPort, or the cast throws.
                SolroviaPort solroviaPort = (SolroviaPort)configurationReader.ReadConfigurationData(controller.PeerToPeerSetting.LocalPortId);
                // The block stores the port's PhysicalId, not its Id; the writing overload maps it
                // back through the cached ports.
                binaryBlock.ControllerPortToUse = solroviaPort.PhysicalId;

                // A null or empty address leaves the block's IPAddress unchanged.
                if (!String.IsNullOrEmpty(controller.PeerToPeerSetting.InternetProtocolAddress)) binaryBlock.IPAddress = controller.PeerToPeerSetting.InternetProtocolAddress;
            }

            binaryBlock.EnableTranSender = controller.EnablingTransender;

            // get the value set in the SendAlarmsToAllPorts flag
            binaryBlock.SendAlarmsToAllPorts = controller.PeerToPeerSetting.SendToAllPort;
        }

        /// <summary>
        /// Reads the controller's host interface settings: filter bits to booleans, the supported
        /// command type to a security level, three format and encryption switches, and the
        /// community name.
        /// </summary>
        private static void getHighlevelInterface(TxCfg.PeerParameters binaryBlock, Controller controller)
        {
            // Host
            if ((controller.HliSetting.FilterSetting & (int)HliFilterSettingFlag.External) != 0) binaryBlock.FilterHostExternalAlarms = true;
            if ((controller.HliSetting.FilterSetting & (int)HliFilterSettingFlag.Internal) != 0) binaryBlock.FilterHostInternalAlarms = true;
            if ((controller.HliSetting.FilterSetting & (int)HliFilterSettingFlag.Status) != 0) binaryBlock.FilterHostStatusAlarms = true;
            if ((controller.HliSetting.FilterSetting & (int)HliFilterSettingFlag.Mode) != 0) binaryBlock.FilterHostModeAlarms = true;
            if ((controller.HliSetting.FilterSetting & (int)HliFilterSettingFlag.Access) != 0) binaryBlock.FilterHostAccessAlarms = true;
            if ((controller.HliSetting.FilterSetting & (int)HliFilterSettingFlag.Output) != 0) binaryBlock.FilterHostOutputAlarms = true;
            if ((controller.HliSetting.FilterSetting & (int)HliFilterSettingFlag.Other) != 0) binaryBlock.FilterHostOtherAlarms = true;

            // ReadOnly maps to Public, ReadReset to Restricted, ReadResetOutput to Private and
            // Full to Confidential; any other command type leaves SecurityLevel at the block's
            // default.
            switch (controller.HliSetting.CommandTypeSupported)
            {
                case HliCommandType.ReadOnly:
                    binaryBlock.SecurityLevel = TxCfg.SecurityLevel.Public;
                    break;
                case HliCommandType.ReadReset:
                    binaryBlock.SecurityLevel = TxCfg.SecurityLevel.Restricted;
                    break;
                case HliCommandType.ReadResetOutput:
                    binaryBlock.SecurityLevel = TxCfg.SecurityLevel.Private;
                    break;
                case HliCommandType.Full:
                    binaryBlock.SecurityLevel = TxCfg.SecurityLevel.Confidential;
                    break;
            }

            binaryBlock.CompressAlarmMessages = controller.HliSetting.EnableCondensedAlarmFormat;
            binaryBlock.EnableEncryption = controller.HliSetting.UseRijndaelEncryption;
            binaryBlock.AppendCarriageReturnLinefeed = controller.HliSetting.IncludeCRAndLFToAlarmMsg;

            // Copied only when non-empty, while the writing overload copies Community
            // unconditionally, so an empty block value clears the controller's name.
            if (!String.IsNullOrEmpty(controller.HliSetting.CommunityName)) binaryBlock.Community = controller.HliSetting.CommunityName;
        }

        /// <summary>
        /// Reads the TFTP settings; the update timing is split across TrivialFtpSendAtMidnight and
        /// TrivialFtpFileUpdatePeriod, and the local port is resolved to its PhysicalId through
        /// configurationReader.
        /// </summary>
        private void getTftp(TxCfg.PeerParameters binaryBlock, Controller controller)
        {
            // Tftp						
            if ((controller.TftpParameter.FilterSetting & (int)TftpFilterSettingFlag.External) != 0) binaryBlock.FilterTrivialFtpExternalAlarms = true;
            if ((controller.TftpParameter.FilterSetting & (int)TftpFilterSettingFlag.Internal) != 0) binaryBlock.FilterTrivialFtpInternalAlarms = true;
            if ((controller.TftpParameter.FilterSetting & (int)TftpFilterSettingFlag.Status) != 0) binaryBlock.FilterTrivialFtpStatusAlarms = true;
            if ((controller.TftpParameter.FilterSetting & (int)TftpFilterSettingFlag.Mode) != 0) binaryBlock.FilterTrivialFtpModeAlarms = true;
            if ((controller.TftpParameter.FilterSetting & (int)TftpFilterSettingFlag.Access) != 0) binaryBlock.FilterTrivialFtpAccessAlarms = true;
            if ((controller.TftpParameter.FilterSetting & (int)TftpFilterSettingFlag.Output) != 0) binaryBlock.FilterTrivialFtpOutputAlarms = true;
            if ((controller.TftpParameter.FilterSetting & (int)TftpFilterSettingFlag.Other) != 0) binaryBlock.FilterTrivialFtpOtherAlarms = true;

            binaryBlock.TrivialFtpFileSize = controller.TftpParameter.FileSize;

            // Midnight has no case in the switch below, so for it only this flag is set and the
            // period keeps the block's default.
            if (controller.TftpParameter.TimeType == UpdateTimeType.Midnight) binaryBlock.TrivialFtpSendAtMidnight = true;

            // The period encodes the timing mode: 0 means by alarm count, 255 means off, and any
            // other value is the time itself, so ByTime with Time 30 gives a period of 30. A
            // ByTime value of 0 or 255 is read back by the writing overload as ByAlarmCount or
            // Off.
            switch (controller.TftpParameter.TimeType)
            {
                case UpdateTimeType.ByAlarmCount:
                    binaryBlock.TrivialFtpFileUpdatePeriod = 0;
                    break;
                case UpdateTimeType.Off:
                    binaryBlock.TrivialFtpFileUpdatePeriod = 255;
                    break;
                case UpdateTimeType.ByTime:
                    binaryBlock.TrivialFtpFileUpdatePeriod = controller.TftpParameter.Time;
                    break;
            }

            // Address, file name, extension and destination port are copied as they are, including
            // null or empty values.
            binaryBlock.TrivialFtpIPAddress = controller.TftpParameter.IPAddress;
            binaryBlock.TrivialFtpFileName = controller.TftpParameter.Name;
            binaryBlock.TrivialFtpFileExtension = controller.TftpParameter.Extension;
            binaryBlock.TrivialFtpDestinationPort = controller.TftpParameter.PortNumber;

            // A LocalPortId of zero or less means no port lookup, and TrivialFtpLocalPort keeps
            // its default.
            if (controller.TftpParameter.LocalPortId > 0)
            {
                SolroviaPort solroviaPort = (SolroviaPort)configurationReader.ReadConfigurationData(controller.TftpParameter.LocalPortId);
                binaryBlock.TrivialFtpLocalPort = solroviaPort.PhysicalId;
            }
        }

        /// <summary>
        /// Writes the block's peer-to-peer fields into the controller. Unlike the reading overload
        /// it writes the filter mask and address whatever the master setting, and the port whenever
        /// a cached port matches.
        /// </summary>
        private static void getPeerToPeer(Controller controller, IObjectCache objectCache, TxCfg.PeerParameters binaryBlock)
        {
            // Peer-to-Peer
            // IPAddress will be empty if Modem interface.            
            if (binaryBlock.IPAddress == "0.0.0.0") // Added because the library crashes when the address is "0.0.0.0"
            {
                // switch IsMaster flag to true if internetProtocolAddress is "0.0.0.0"
                controller.PeerToPeerSetting.IsMaster = true;
            }
            else
            {
                // Any other address, including null or empty, makes the controller a non-master.
                controller.PeerToPeerSetting.IsMaster = false;
            }

            // Clearing the mask first keeps bits from the controller's earlier configuration from
            // surviving; each true boolean then ORs in its flag.
            controller.PeerToPeerSetting.FilterSetting = 0;
            if (binaryBlock.FilterPeerToPeerExternalAlarms) controller.PeerToPeerSetting.FilterSetting |= (int)PeerToPeerFilterSettingFlag.External;
            if (binaryBlock.FilterPeerToPeerInternalAlarms) controller.PeerToPeerSetting.FilterSetting |= (int)PeerToPeerFilterSettingFlag.Internal;
            if (binaryBlock.FilterPeerToPeerStatusAlarms) controller.PeerToPeerSetting.FilterSetting |= (int)PeerToPeerFilterSettingFlag.Status;
            if (binaryBlock.FilterPeerToPeerModeAlarms) controller.PeerToPeerSetting.FilterSetting |= (int)PeerToPeerFilterSettingFlag.Mode;
            if (binaryBlock.FilterPeerToPeerAccessAlarms) controller.PeerToPeerSetting.FilterSetting |= (int)PeerToPeerFilterSettingFlag.Access;
            if (binaryBlock.FilterPeerToPeerOutputAlarms) controller.PeerToPeerSetting.FilterSetting |= (int)PeerToPeerFilterSettingFlag.Output;
            if (binaryBlock.FilterPeerToPeerOtherAlarms) controller.PeerToPeerSetting.FilterSetting |= (int)PeerToPeerFilterSettingFlag.Other;

            // The foreach casts every lookup value to SolroviaPort, so a different entry type
            // throws InvalidCastException. The first port whose PhysicalId equals
            // ControllerPortToUse supplies LocalPortId; if none matches, LocalPortId keeps its
            // previous value.
            IDictionary<Int32, AlveVik> ports = objectCache.GetAlveVikLookup(OpenAlveVikType.Port);
            foreach (SolroviaPort solroviaPort in ports.Values)
            {
                if (solroviaPort.PhysicalId == binaryBlock.ControllerPortToUse)
                {
                    controller.PeerToPeerSetting.LocalPortId = solroviaPort.Id;
                    break;
                }
            }

            controller.EnablingTransender = binaryBlock.EnableTranSender;

            // get the value set in the SendAlarmsToAllPorts flag
            controller.PeerToPeerSetting.SendToAllPort = binaryBlock.SendAlarmsToAllPorts;
            // Stored even for a master, though the reading overload ignores the address in that
            // case.
            controller.PeerToPeerSetting.InternetProtocolAddress = binaryBlock.IPAddress;
        }

        /// <summary>
        /// Writes the host interface settings as the inverse of the reading overload: the filter
        /// mask is rebuilt from zero and the security level maps back to a command type.
        /// </summary>
        private static void getHighlevelInterface(Controller controller, TxCfg.PeerParameters binaryBlock)
        {
            // Host
            controller.HliSetting.FilterSetting = 0;
            if (binaryBlock.FilterHostExternalAlarms) controller.HliSetting.FilterSetting |= (int)HliFilterSettingFlag.External;
            if (binaryBlock.FilterHostInternalAlarms) controller.HliSetting.FilterSetting |= (int)HliFilterSettingFlag.Internal;
            if (binaryBlock.FilterHostStatusAlarms) controller.HliSetting.FilterSetting |= (int)HliFilterSettingFlag.Status;
            if (binaryBlock.FilterHostModeAlarms) controller.HliSetting.FilterSetting |= (int)HliFilterSettingFlag.Mode;
            if (binaryBlock.FilterHostAccessAlarms) controller.HliSetting.FilterSetting |= (int)HliFilterSettingFlag.Access;
            if (binaryBlock.FilterHostOutputAlarms) controller.HliSetting.FilterSetting |= (int)HliFilterSettingFlag.Output;
            if (binaryBlock.FilterHostOtherAlarms) controller.HliSetting.FilterSetting |= (int)HliFilterSettingFlag.Other;

            // Public maps to ReadOnly, Restricted to ReadReset, Private to ReadResetOutput and
            // Confidential to Full; any other level leaves CommandTypeSupported as it was.
            switch (binaryBlock.SecurityLevel)
            {
                case TxCfg.SecurityLevel.Public:
                    controller.HliSetting.CommandTypeSupported = HliCommandType.ReadOnly;
                    break;
                case TxCfg.SecurityLevel.Restricted:
                    controller.HliSetting.CommandTypeSupported = HliCommandType.ReadReset;
                    break;
                case TxCfg.SecurityLevel.Private:
                    controller.HliSetting.CommandTypeSupported = HliCommandType.ReadResetOutput;
                    break;
                case TxCfg.SecurityLevel.Confidential:
                    controller.HliSetting.CommandTypeSupported = HliCommandType.Full;
                    break;
            }

            controller.HliSetting.EnableCondensedAlarmFormat = binaryBlock.CompressAlarmMessages;
            controller.HliSetting.UseRijndaelEncryption = binaryBlock.EnableEncryption;
            controller.HliSetting.IncludeCRAndLFToAlarmMsg = binaryBlock.AppendCarriageReturnLinefeed;

            controller.HliSetting.CommunityName = binaryBlock.Community;
        }

        /// <summary>
        /// Writes the TFTP settings, turning the midnight flag and update period back into TimeType
        /// and Time.
        /// </summary>
        private static void getTftp(Controller controller, TxCfg.PeerParameters binaryBlock)
        {
            // Tftp						
            controller.TftpParameter.FilterSetting = 0;
            if (binaryBlock.FilterTrivialFtpExternalAlarms) controller.TftpParameter.FilterSetting |= (int)TftpFilterSettingFlag.External;
            if (binaryBlock.FilterTrivialFtpInternalAlarms) controller.TftpParameter.FilterSetting |= (int)TftpFilterSettingFlag.Internal;
            if (binaryBlock.FilterTrivialFtpStatusAlarms) controller.TftpParameter.FilterSetting |= (int)TftpFilterSettingFlag.Status;
            if (binaryBlock.FilterTrivialFtpModeAlarms) controller.TftpParameter.FilterSetting |= (int)TftpFilterSettingFlag.Mode;
            if (binaryBlock.FilterTrivialFtpAccessAlarms) controller.TftpParameter.FilterSetting |= (int)TftpFilterSettingFlag.Access;
            if (binaryBlock.FilterTrivialFtpOutputAlarms) controller.TftpParameter.FilterSetting |= (int)TftpFilterSettingFlag.Output;
            if (binaryBlock.FilterTrivialFtpOtherAlarms) controller.TftpParameter.FilterSetting |= (int)TftpFilterSettingFlag.Other;

            controller.TftpParameter.FileSize = (UInt16)binaryBlock.TrivialFtpFileSize;

            // The else takes the switch below as its body, so when the midnight flag is set the
            // period is ignored and Time is left unchanged.
            if (binaryBlock.TrivialFtpSendAtMidnight) controller.TftpParameter.TimeType = UpdateTimeType.Midnight;
            else

            switch (binaryBlock.TrivialFtpFileUpdatePeriod)
            {
                // times by alarm count
                case 0:
                    controller.TftpParameter.TimeType = UpdateTimeType.ByAlarmCount;
                    break;
                // disabled
                case 255:
                    controller.TftpParameter.TimeType = UpdateTimeType.Off;
                    break;
                // times by time
                default:
                    // For example, a period of 30 gives ByTime with Time 30; Time is written only
                    // in this case, so ByAlarmCount and Off leave the previous Time in place.
                    controller.TftpParameter.TimeType = UpdateTimeType.ByTime;
                    controller.TftpParameter.Time = (UInt16)binaryBlock.TrivialFtpFileUpdatePeriod;
                    break;
            }

            controller.TftpParameter.IPAddress = binaryBlock.TrivialFtpIPAddress;
            controller.TftpParameter.Name = binaryBlock.TrivialFtpFileName;
            controller.TftpParameter.Extension = binaryBlock.TrivialFtpFileExtension;
            controller.TftpParameter.PortNumber = binaryBlock.TrivialFtpDestinationPort;
            // The block's value goes straight into LocalPortId, with no lookup through the cached
            // ports.
            controller.TftpParameter.LocalPortId = binaryBlock.TrivialFtpLocalPort;
        }

        #endregion
    }
}
