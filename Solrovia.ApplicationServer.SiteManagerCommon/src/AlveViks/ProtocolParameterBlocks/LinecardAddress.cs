/*
 * Groups three line cards, A, B and a backup, under one protocol and creates each card on first
 * access. Every getter builds a missing card through createNewLinecard, which picks the IP
 * subclass for IP-based protocols, then copies the parent's protocol and DisplayProvider onto the
 * card. Saving and validating go through these getters, so both create any missing cards. Set
 * ProtocolUsed before the first getter call: the card class is chosen once, at creation, and a
 * card that already has a protocol keeps it.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Globalization;
using Solrovia.ApplicationServer.Common;
using Solrovia.ApplicationServer.SiteManagerCommon.Enums;
using Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.CommunicationProtocols;
using Solrovia.ResourceManagement;

namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.ProtocolParameterBlocks
{
    [Serializable]
    public class LinecardAddress : ProtocolParameterBlock
    {
        #region Private variables

        /// <summary>
        /// Each field is null until its getter first runs or a setter assigns a card; assigning
        /// null makes the next get build a fresh card.
        /// </summary>
        private Linecard linecardA;
        private Linecard linecardB;
        private Linecard backupLinecard;
        private SolroviaDefinedProtocol protocolUsed;

        #endregion


        #region Public properties

        /// <summary>
        ///   Gets or sets the linecard A.
        /// </summary>
        /// <value>The linecard A.</value>
        [LocDisplayName("LinecardAddress_Display_LinecardA")]
        [PropertyOrder(1)]
        [MainProperty(false)]
        [LocDescription("LinecardAddress_Description_LinecardA")]
        [RtuConfigurationBlock("RN18")]
        public Linecard LinecardA
        {
            get
            {
                // Lazy creation: the subclass depends on ProtocolUsed at this moment, so a
                // UdpTcpOverIPProtocol parent yields a LinecardUsingIPAddressType.
                if (linecardA == null)
                    linecardA = createNewLinecard();
                // Fills only a missing protocol, which covers cards assigned through the setter or
                // built with the parameterless constructor; a card with its own protocol is left
                // unchanged even if the parent's differs.
                if (linecardA.ProtocolUsed == null)
                    linecardA.ProtocolUsed = ProtocolUsed;
                // Reassigned on every get, so the card always carries the parent's current
                // provider.
                linecardA.DisplayProvider = DisplayProvider;
                return linecardA;

            }
            set { linecardA = value; }
        }

        /// <summary>
        ///   Gets or sets the linecard B.
        /// </summary>
        /// <value>The linecard B.</value>
        [LocDisplayName("LinecardAddress_Display_LinecardB")]
        [PropertyOrder(2)]
        [MainProperty(false)]
        [LocDescription("LinecardAddress_Description_LinecardB")]
        [RtuConfigurationBlock("RN18")]
        public Linecard LinecardB
        {
            get
            {
                if (linecardB == null)
                    linecardB = createNewLinecard();
                if (linecardB.ProtocolUsed == null)
                    linecardB.ProtocolUsed = ProtocolUsed;
                linecardB.DisplayProvider = DisplayProvider;
                return linecardB;
            }
            set { linecardB = value; }
        }

        /// <summary>
        ///   Gets or sets the backup linecard.
        /// </summary>
        /// <value>The backup linecard.</value>
        [LocDisplayName("LinecardAddress_Display_BackupLinecard")]
        [PropertyOrder(3)]
        [MainProperty(false)]
        [LocDescription("LinecardAddress_Description_BackupLinecard")]
        [RtuConfigurationBlock("RN18")]
        public Linecard BackupLinecard
        {
            get
            {
                if (backupLinecard == null)
                    backupLinecard = createNewLinecard();
                if (backupLinecard.ProtocolUsed == null)
                    backupLinecard.ProtocolUsed = ProtocolUsed;
                backupLinecard.DisplayProvider=DisplayProvider;
                return backupLinecard;
            }
            set { backupLinecard = value; }
        }

        /// <summary>
        /// Gets or sets the protocol used.
        /// </summary>
        /// <value>The protocol used.</value>
        [Browsable(false)]
        public SolroviaDefinedProtocol ProtocolUsed
        {
            get { return protocolUsed; }
            set { protocolUsed = value; }
        }
        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="LinecardAddress"/> class.
        /// </summary>
        public LinecardAddress()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="LinecardAddress"/> class.
        /// </summary>
        /// <param name="protocolUsed">The protocol used.</param>
        public LinecardAddress(SolroviaDefinedProtocol protocolUsed)
        {
            // The protocol set here decides which Linecard subclass createNewLinecard builds
            // later.
            this.protocolUsed = protocolUsed;
        }

        /// <summary>
        /// Creates the new linecard.
        /// </summary>
        /// <returns></returns>
        private Linecard createNewLinecard()
        {
            // The three UDP/TCP protocol types get the subclass that adds
            // UseAlternateRouterAddress. Any other protocol, including null, gets a plain
            // Linecard, because 'is' is false for null.
            if(ProtocolUsed is UdpTcpOverIPProtocol || ProtocolUsed is UdpTcpOverPppProtocol || ProtocolUsed is UdpTcpOver105XProtocol)
                return new LinecardUsingIPAddressType(ProtocolUsed);
            return new Linecard(ProtocolUsed);
        }

        /// <summary>
        /// Gets the properties to save.
        /// </summary>
        /// <param name="propertyPath">The property path.</param>
        /// <param name="propertiesToFill">The properties to fill.</param>
        public override void GetPropertiesToSave(string propertyPath, DataTable propertiesToFill)
        {
            // Each card writes its rows under the parent path plus its own name, so "Site.Address"
            // becomes "Site.Address.LinecardB" for card B. The getters create absent cards, so all
            // three are always saved.
            AlveVik.AddPropertyValue(propertiesToFill, propertyPath, "__ClassName", GetType().FullName);
            LinecardA.GetPropertiesToSave(propertyPath + ".LinecardA", propertiesToFill);
            LinecardB.GetPropertiesToSave(propertyPath + ".LinecardB", propertiesToFill);
			BackupLinecard.GetPropertiesToSave(propertyPath + ".BackupLinecard", propertiesToFill);
        }

        /// <summary>
        /// Validates the data.
        /// </summary>
        /// <returns></returns>
        public override bool ValidateData()
        {
            // Cards are validated in the order A, B, backup, and validation stops at the first
            // failure; later cards are not checked. The message joins the failing card's localized
            // display name with that card's own ErrorMessage through a localized format string.
            bool allOk = true;
            if (!LinecardA.ValidateData())
            {
                ErrorMessage = string.Format(CultureInfo.CurrentCulture, ResourceManager.GetString("LinecardAddress_FormatMessage_ErrorAddress"), ResourceManager.GetString("LinecardAddress_Display_LinecardA"), LinecardA.ErrorMessage);
                allOk = false;
            }
            else if (!LinecardB.ValidateData())
            {
                ErrorMessage = string.Format(CultureInfo.CurrentCulture, ResourceManager.GetString("LinecardAddress_FormatMessage_ErrorAddress"), ResourceManager.GetString("LinecardAddress_Display_LinecardB"), LinecardB.ErrorMessage);
                allOk = false;
            }
            else if (!BackupLinecard.ValidateData())
            {
                ErrorMessage = string.Format(CultureInfo.CurrentCulture, ResourceManager.GetString("LinecardAddress_FormatMessage_ErrorAddress"), ResourceManager.GetString("LinecardAddress_Display_BackupLinecard"), BackupLinecard.ErrorMessage);
                allOk = false;
            }

            return allOk;
        }
    }
}
