namespace Solrovia.Emcs.Translation.Configuration.PelnoZo.Translation105X
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Diagnostics.CodeAnalysis;
    using System.Text.RegularExpressions;
    using Solrovia.ApplicationServer.SiteManagerCommon.AlveViks;
    using Solrovia.Emcs.Translation.Zendenex.Configuration;

    /// <summary>Translator for Firebird Parameters Message 105X</summary>
    public sealed class FirebirdParametersTranslator : IConfigurationTranslator<ObjectBase>
    {
        /// <summary>default IP port</summary>
        private const int defaultIPPort = 3435;

        /// <summary>EMCS system ID</summary>
        private readonly int systemId;

        /// <summary>EMCS encryption type</summary>
        private readonly MessageAuthenticationCodeType encryptionType;

        /// <summary>EMCS: are we fully encrypted?</summary>
        private readonly bool fullMessageEncryption;

        /// <summary>IP address regEx</summary>
        private const string validIpAddressRegEx = @"^[0-9]{1,3}\.[0-9]{1,3}\.[0-9]{1,3}\.[0-9]{1,3}(\:[0-9]{1,5})?$";

        /// <summary>Initializes a new instance of the <see cref="FirebirdParametersTranslator" /> class.</summary>
        /// <param name="systemId">EMCS system ID</param>
        /// <param name="encryptionType">type of encryption</param>
        /// <param name="fullMessageEncryption">full encryption?</param>
        public FirebirdParametersTranslator(int systemId, MessageAuthenticationCodeType encryptionType, bool fullMessageEncryption)
        {
            this.systemId = systemId;
            this.encryptionType = encryptionType;
            this.fullMessageEncryption = fullMessageEncryption;
        }

        /// <summary>Translate the Firebird parameter block to open pow object(s).</summary>
        /// <param name="configuration">Firebird parameter block to translate to openpow</param>
        /// <param name="objectCache">object cache</param>
        [SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods", Justification = "Public argument validated by method in the same class.")]
        public void ToOpenSolrovia(ObjectBase configuration, IObjectCache objectCache)
        {
        }

        /// <summary>Create and return collection consisting of a single Firebird Parameters Message 105X object</summary>
        /// <param name="configuration">OpenPow <see cref="Controller" /> custom configuration</param>
        /// <returns>One item collection containing Firebird Parameters Message 105X</returns>
        public ICollection<ObjectBase> ToPelnoZo(AlveVik configuration)
        {
            Controller controller = configuration as Controller;
            if (controller == null)
            {
                throw new ArgumentNullException("configuration");
            }

            FirebirdParameters fp = new FirebirdParameters();
            int idx = 0;

            foreach(ControllerConnection cc in controller.ControllerConnections)
            {
                ProtocolServiceAddressEntry addEntry = new ProtocolServiceAddressEntry();
                addEntry.AddressFieldValid = true;
                // The connection's ids are 1-based and the message's are 0-based, so logical id 1
                // is sent as 0.
                addEntry.ControllerHeartbeatType = cc.HeartbeatTypeLogicalId - 1; // EMCS uses 0 base index for Heartbeat types
                addEntry.ControllerPhysicalPort = cc.ControllerPortPhysicalId - 1; // EMCS uses 0 base index for physical port
                addEntry.EnableDtpTransfers = cc.DataTransferAllowed;
                // Reporting is on if either high or low priority events are wanted on this
                // connection.
                addEntry.EnableEventReporting = cc.HighEventsPreferred || cc.LowEventsAllowed;
                addEntry.EnableFullDataEncryption = fullMessageEncryption;
                addEntry.EncryptionMacType = encryptionType;

                if (cc.Address != null && Regex.Match(cc.Address, validIpAddressRegEx).Success)
                {
                    string[] toks = cc.Address.Split(':');
                    if(toks.Length > 0)
                        addEntry.IPAddress = toks[0];

                    bool portSet = false;

                    // The pattern limits the port to 1-5 digits, so it always parses, but values
                    // above 65535 such as 99999 are still accepted.
                    if(toks.Length > 1)
                    {
                        int port = 0;
                        if(Int32.TryParse(toks[1], out port))
                        {
                            addEntry.IPDestinationPort = port;
                            portSet = true;
                        }
                    }

                    if(!portSet)
                        addEntry.IPDestinationPort = defaultIPPort;

                    addEntry.HighLevelAddress = "";
                }
                else if (!String.IsNullOrEmpty(cc.Address))
                {
                    addEntry.IPAddress = "";
                    addEntry.HighLevelAddress = cc.Address;
                }

                addEntry.ProtocolServiceAddress = 0;
                addEntry.UseTcp = true; 

                fp.SetAddressEntry(idx, addEntry);
                idx++;

                // The message holds eight address entries; connections past the eighth are
                // dropped.
                if(idx >= 8)
                    break;
            }

            // Fill the rest of the entries
            for(int i = idx; i < 8; i++)
            {
                // These entries are created and marked invalid but never passed to
                // SetAddressEntry, so the block's unused slots are left as the message initialises
                // them.
                ProtocolServiceAddressEntry addEntry = new ProtocolServiceAddressEntry();
                addEntry.AddressFieldValid = false;
            }

            // Defaults for all firebird parameters
            fp.MessageResponseTime = 10;
            fp.MessageRetry = 3;
            fp.CommandIdleTimer = 10;
            fp.DtpIdleTimer = 10;
            fp.EventIdleTimer = 10;
            fp.OpenWaitTimer = 10;
            fp.SystemId = systemId;
            
            var singleMessage = new List<ObjectBase>();
            singleMessage.Add(fp);
            return new ReadOnlyCollection<ObjectBase>(singleMessage);
        }
    }
}
