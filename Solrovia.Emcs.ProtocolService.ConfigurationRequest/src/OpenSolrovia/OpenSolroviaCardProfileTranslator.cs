/*
 * Builds legacy card formats for one node from its card profiles. ToOpenCardFormat first collects
 * the distinct card format ids named by that node's legacy Wiegand reader configurations. It then
 * reads each matching card profile and copies its bit layout, converting hexadecimal fields from
 * digit counts to bit counts. Parity checks with a non-zero mask are added through getParity. The
 * result is keyed by profile id, so entries come out in ascending id order.
 */
namespace Solrovia.Emcs.ProtocolService.ConfigurationRequest.OpenSolrovia
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    using Solrovia.ApplicationServer.SiteManagerCommon.AlveViks;
    using Solrovia.Configuration.ConfigurationCommon;
    using Solrovia.Emcs.Translation.Configuration.PelnoZo.Translation105X;
    using Solrovia.Messaging;
    using Solrovia.Server.Configuration;


    /// <summary>
    /// OpenSolroviaCardProfileTranslator
    /// </summary>
    public static class OpenSolroviaCardProfileTranslator
    {
        #region Card Format Translations
        /// <summary>
        /// Converts to open card format.
        /// </summary>
        /// <param name="remoteAddress">The remote address.</param>
        /// <param name="configurationReader">The configuration reader.</param>
        /// <returns></returns>
        public static SortedDictionary<int, LegacyCardFormat> ToOpenCardFormat(LogicalAddress remoteAddress, IConfigurationDataReader configurationReader)
        {
            var openCardFormats = new SortedDictionary<int, LegacyCardFormat>();

            // Keeps only reader objects whose type is exactly AlveVikGeneric and whose updated
            // data object is exactly Reader8003LegacyWiegandConfiguration, because the comparisons
            // are by exact type, not assignability. Readers with no format ids are dropped.
            // Distinct makes an id shared by several readers be read only once.
            var cardProfileIds = configurationReader.GetAlveViksOfOneSiteAllDetails(remoteAddress.NodeId,
                                    (OpenAlveVikType) Solrovia.Server.Configuration.ObjectType.EMCS_READER)
                                .Where(p => p.GetType() == typeof(AlveVikGeneric))
                                .Cast<AlveVikGeneric>()
                                .Where(p => typeof(Reader8003LegacyWiegandConfiguration) == p.GetUpdatedDataObject().GetType())
                                .Select(p => p.GetUpdatedDataObject())
                                .Cast<Reader8003LegacyWiegandConfiguration>()
                                .Where(r => r.CardFormatIds != null && r.CardFormatIds.Length > 0).SelectMany(r => r.CardFormatIds).Distinct().ToList();

            foreach (var cardProfileId in cardProfileIds)
            {
                // The profile is addressed by the current component's system id, the remote node
                // id, the CardProfile type and the id narrowed to ushort.
                var cardProfile = configurationReader.ReadConfigurationData(new Solrovia.Messaging.LogicalAddress(ComponentIdentification.Current.SystemId,
                    remoteAddress.NodeId, Solrovia.Messaging.OpenAlveVikType.CardProfile, (ushort)cardProfileId)) as CardProfile;
                // The as-cast yields null when nothing of type CardProfile is returned, and that
                // id is then simply left out of the result.
                if (cardProfile != null)
                {
                    var cardFormat = new LegacyCardFormat()
                    {
                        Id = cardProfile.LogicalId,
                        RevisionId = (long)cardProfile.Version,
                        NumberOfBits = cardProfile.NumOfWiegandBits,
                        FacilityLength = cardProfile.FacilityCodeLength,
                        FacilityOffset = cardProfile.FacilityCodeStartPosition,
                        IssueLength = cardProfile.CardIssueLength,
                        IssueOffset = cardProfile.CardIssueStartPosition,
                        CodeLength = cardProfile.CardNumberLength,
                        CodeOffset = cardProfile.CardNumberStartPosition,
                        ReverseCardBits = cardProfile.ReverseBits,
                        InvertCardBits = cardProfile.InvertBits
                    };

                    // Field value types - digits/hexadecimal
                    // A hexadecimal field is given in digits of 4 bits each.
                    if (cardProfile.FacilityCodeDataType == CardFormatFieldType.Hexadecimal)
                    {
                        // Hexadecimal positions are converted from 1-based digit positions to
                        // 1-based bit positions. For example, start position 3 with length 2
                        // becomes offset (3-1)*4+1 = 9 and length 8. Start position 0 is kept as 0
                        // instead of becoming -3.
                        cardFormat.FacilityLength = cardProfile.FacilityCodeLength * 4;
                        cardFormat.FacilityOffset = cardProfile.FacilityCodeStartPosition > 0
                                                    ? (cardProfile.FacilityCodeStartPosition - 1)*4 + 1
                                                    : 0;
                    }
                    if (cardProfile.CardIssueDataType == CardFormatFieldType.Hexadecimal)
                    {
                        cardFormat.IssueLength = cardProfile.CardIssueLength * 4;
                        cardFormat.IssueOffset = cardProfile.CardIssueStartPosition > 0
                                                 ? (cardProfile.CardIssueStartPosition - 1) * 4 + 1
                                                 : 0;
                    }
                    if (cardProfile.CardNumberDataType == CardFormatFieldType.Hexadecimal)
                    {
                        cardFormat.CodeLength = cardProfile.CardNumberLength * 4;
                        cardFormat.CodeOffset = cardProfile.CardNumberStartPosition > 0
                                                ? (cardProfile.CardNumberStartPosition - 1) * 4 + 1
                                                : 0;
                    }

                    var cardParities = new List<LegacyCardParity>();
                    // Up to three parity checks are added, in order one, two, three. A mask of
                    // zero means that check is unused and it is skipped.
                    if (cardProfile.ParityCheck1Mask != 0)
                    {
                        var cardParity = getParity(cardProfile.ParityCheck1ParityType, 
                            cardProfile.ParityCheck1StartPosition, (long)cardProfile.ParityCheck1Mask);
                        cardParities.Add(cardParity);
                    }
                    if (cardProfile.ParityCheck2Mask != 0)
                    {
                        var cardParity = getParity(cardProfile.ParityCheck2ParityType,
                            cardProfile.ParityCheck2StartPosition, (long)cardProfile.ParityCheck2Mask);
                        cardParities.Add(cardParity);
                    }
                    if (cardProfile.ParityCheck3Mask != 0)
                    {
                        var cardParity = getParity(cardProfile.ParityCheck3ParityType,
                            cardProfile.ParityCheck3StartPosition, (long)cardProfile.ParityCheck3Mask);
                        cardParities.Add(cardParity);
                    }

                    // When no check has a mask, ParityConfiguration is not assigned and keeps
                    // whatever the new object already held.
                    if(cardParities.Count > 0)
                        cardFormat.ParityConfiguration = cardParities.ToArray();

                    // Indexer assignment, so a repeated id would overwrite rather than throw.
                    openCardFormats[cardProfileId] = cardFormat;
                }
            }

            return openCardFormats;
        }

        /// <summary>
        /// Converts to LegacyCardParity type
        /// </summary>
        /// <param name="parityType">Type.</param>
        /// <param name="startPosition">StartPosition</param>
        /// <param name="mask">Mask</param>
        /// <returns>Translated object of LegacyCardParity type</returns>
        private static LegacyCardParity getParity(CardFormatParityType parityType, int startPosition, long mask)
        {
            // Any parity type other than Odd becomes Even. The start position is passed through
            // unchanged, even when the profile's fields are hexadecimal.
            var cardParity = new LegacyCardParity()
            {
                ParityType = parityType == CardFormatParityType.Odd ? CardParity.Odd : CardParity.Even,
                Offset = startPosition,
                Mask = mask
            };
            return cardParity;
        }
        #endregion
    }
}
