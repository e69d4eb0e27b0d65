using Solrovia.Configuration.ConfigurationCommon;

namespace Solrovia.Emcs.ProtocolService.ConfigurationRequest.OpenSolrovia
{
    using SolroviaEncryption = Cryptography;

    using System;
    using System.Text.RegularExpressions;

    using Solrovia.ApplicationServer.SiteManagerCommon.AlveViks;
    using Solrovia.Core.Contracts;
    using Solrovia.Emcs.Translation.Zendenex.Configuration;
    using MessageAuthenticationCodeType = Solrovia.Configuration.ConfigurationCommon.MessageAuthenticationCodeType;
    using MessageHashType = Solrovia.Configuration.ConfigurationCommon.MessageHashType;
    using MessageFormat = Solrovia.Messaging.Enums.MessageFormat;

    /// <summary>
    /// Provides class to translate Open Solrovia 8004 configuration to 8003 tables.
    /// </summary>
    internal class FirebirdParameters8003Translator
    {
        /// <summary>
        /// The default ip port
        /// </summary>
        private const int defaultIPPort = 3435;

        /// <summary>
        /// One MAC type is applied to every connection entry produced by this translator instance.
        /// </summary>
        private readonly MessageAuthenticationCodeType encryptionType;

        /// <summary>
        /// Matches an IP address with an optional port.
        /// </summary>
        private const string validIpAddressRegEx = @"^[0-9]{1,3}\.[0-9]{1,3}\.[0-9]{1,3}\.[0-9]{1,3}(\:[0-9]{1,5})?$";

        /// <summary>
        /// Initializes a new instance of the <see cref="FirebirdParameters8003Translator"/> class.
        /// </summary>
        public FirebirdParameters8003Translator(MessageAuthenticationCodeType encryptionType)
        {
            this.encryptionType = encryptionType;
        }

        #region Controller Connections Translation

        /// <summary>
        /// Converts to open Solrovia controller connections tables 8003 tables.
        /// </summary>
        /// <param name="controllerConnections">The controller connections.</param>
        /// <param name="connectionId">The connection id.</param>
        /// <param name="encryptedPassword">The encrypted password.</param>
        /// <returns></returns>
        public ControllerConnection8003Table ToOpenSolrovia(ControllerConnectionCollection controllerConnections, int connectionId, string encryptedPassword)
        {
            var connection8003 = new ControllerConnection8003Table();
            ((ConfigurationBase)connection8003).SetDefaults();
            ((ConfigurationBase)connection8003).Id = connectionId;
            // Sized to the full collection even though at most 8 entries are filled; with more
            // than 8 connections the trailing slots stay null.
            connection8003.ConnectionEntry = new ControllerConnection8003Entry[controllerConnections.Count];
            int connectionIndex = 0;
            foreach (var connection in controllerConnections)
            {
                var connEntry = new ControllerConnection8003Entry();
                connEntry.AddressFieldValid = true;
                // Logical heartbeat ids are one-based and the table field is zero-based, e.g.
                // logical id 1 is stored as 0.
                connEntry.ControllerHeartbeatType = connection.HeartbeatTypeLogicalId - 1;
                connEntry.ControllerPhysicalPort = connection.ControllerPortPhysicalId;
                connEntry.EnableDtpTransfers = connection.DataTransferAllowed;
                // Reporting is enabled if either event class may be sent; low-priority alone still
                // enables reporting and marks the entry low priority.
                connEntry.EnableEventReporting = connection.HighEventsPreferred || connection.LowEventsAllowed;
                connEntry.LowPriorityConnection = connection.LowEventsAllowed;
                connEntry.NonImportantCount = connection.LowEventsCount;
                connEntry.ProtocolType = MessageFormat.PSECTOperatingSysttem;
                connEntry.EnableFullDataEncryption = connection.EnableFullDataEncryption;
                connEntry.EncryptionMacType = encryptionType;
                // Any hash algorithm other than MD5 or SHA1 leaves HashType at the entry's default
                // value.
                switch (connection.HashAlgorithm)
                {
                    case Solrovia.ApplicationServer.Common.HashAlgorithmType.MD5:
                        connEntry.HashType = MessageHashType.MD5;
                        break;
                    case Solrovia.ApplicationServer.Common.HashAlgorithmType.SHA1:
                        connEntry.HashType = MessageHashType.SHA1;
                        break;
                }


                // The Manager address can be an IP address:port, IP address (assumes port 3435) or a string 
                // representing a high level protocol name. Check if the address string represents an IP name.

                var match = Regex.Match(connection.Address ?? String.Empty, validIpAddressRegEx);
                // An address that fails the pattern and is null or empty leaves both address
                // fields at their defaults.
                if (match.Success)
                {
                    // The pattern allows at most one colon, so parts holds either the address
                    // alone or address and port.
                    var parts = connection.Address.Split(':');
                    if (parts.Length > 0)
                        connEntry.IPDestinationAddress = parts[0];
                    var success = false;
                    if (parts.Length > 1)
                    {
                        var value = 0;
                        // The pattern permits up to five digits, so values above 65535 such as
                        // "99999" parse and are stored unchanged.
                        if (Int32.TryParse(parts[1], out value))
                        {
                            connEntry.IPDestinationPort = value;
                            success = true;
                        }
                    }
                    if (!success)
                        connEntry.IPDestinationPort = defaultIPPort;
                    connEntry.HighLevelAddress = "";
                }
                else if (!String.IsNullOrEmpty(connection.Address))
                {
                    connEntry.IPDestinationAddress = String.Empty;
                    connEntry.HighLevelAddress = connection.Address;
                }

                // Protocol Server #0 - Enforces onboard processing of connection entries. If this 
                // parameter is zero then Downlaod CDM on the LCM will process the connection entry.
                connEntry.ProtocolServiceAddress = 0;

                connection8003.ConnectionEntry[connectionIndex] = connEntry;
                connectionIndex++;
                // The table holds at most 8 connection entries; any further connections are
                // dropped silently.
                if (connectionIndex >= 8)
                    break;
            }// Controller Connections

            // Pad excess connection entries with empty lines.
            for (int paddingEntryIndex = connectionIndex; paddingEntryIndex < 8; paddingEntryIndex++)
            {
                ProtocolServiceAddressEntry padEntry = new ProtocolServiceAddressEntry();
                padEntry.AddressFieldValid = false;
            }

            // Decrypt connection password.
            var decryptionImplementation = new SolroviaEncryption.BasicEncrypt();
            // The decrypted text may be comma-separated and only the last field is kept, trimmed;
            // e.g. "a, b, secret " yields "secret". A null password or failed decryption throws
            // here.
            var splittedPassword = decryptionImplementation.Decrypt(encryptedPassword).Split(',');
            connection8003.Password = splittedPassword[splittedPassword.Length - 1].Trim();

            return connection8003;
        }

        #endregion

    }

}
