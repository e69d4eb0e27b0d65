/*
 * Converts card profile parity settings in both directions: between the card profiles held in the
 * server-side object cache and the ParityConfiguration objects built for the panel. ToOpenSolrovia
 * takes one parity configuration and copies its reverse and invert flags onto the matching cached
 * card profile. It also copies the parity type, start position and mask of each of the three
 * parity checks. ToPelnoZo reads each card profile that CommonUtilities.CardProfilesUsedByReaders
 * lists for a site, numbers them from 1 in list order, and builds one parity configuration per
 * profile. Masks are 64-bit values on the profile side and BitArrays on the panel side.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

using Solrovia.ApplicationServer.SiteManagerCommon;
using Solrovia.ApplicationServer.SiteManagerCommon.AlveViks;
using Solrovia.Emcs.Translation.Zendenex.CommonUse;
using Solrovia.Emcs.Translation.Zendenex.Configuration;
using Solrovia.Exceptions;
using Solrovia.Messaging;

using CardFormatParityType = Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.CardFormatParityType;

namespace Solrovia.Emcs.Translation.Configuration.PelnoZo.Translation105X
{
    public sealed class ParityConfigurationTranslator : IConfigurationTranslator<ObjectBase>
    {
        /// <summary>
        /// Used only by ToPelnoZo. It may be null at construction, but ToPelnoZo then throws
        /// SolroviaException.
        /// </summary>
        private readonly IConfigurationDataReader configurationReader;

        public ParityConfigurationTranslator(IConfigurationDataReader configurationReader)
        {
            this.configurationReader = configurationReader;
        }

        /// <summary>
        /// Expects a ParityConfiguration; any other type makes the cast throw InvalidCastException.
        /// It sets properties on the profile taken from the cache lookup and makes no StoreAlveVik
        /// call.
        /// </summary>
        public void ToOpenSolrovia(ObjectBase configuration, IObjectCache objectCache)
        {
            var parityConfiguration = (ParityConfiguration)configuration;
            // Leaves every card profile untouched when CommonUtilities.IsUsed reports the
            // configuration's binary data as unused.
            if(!CommonUtilities.IsUsed(parityConfiguration.GetBinaryData())) return;
            // Matches on LocalCardProfile equal to the configuration Id, which ToPelnoZo assigns
            // as a 1-based list position. SingleOrDefault gives null when no profile matches, and
            // the method then does nothing. It throws InvalidOperationException when more than one
            // profile matches.
            var cardProfile =
                objectCache.GetAlveVikLookup(OpenAlveVikType.CardProfile).Values.Cast
                    <Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.CardProfile>().Where(
                        c => (c.LocalCardProfile == parityConfiguration.Id)).SingleOrDefault();

            if(cardProfile != null)
            {
                cardProfile.ReverseBits = parityConfiguration.ReverseProcessing;

                cardProfile.ParityCheck1ParityType = parityConfiguration.OddParityMask1
                                                         ? CardFormatParityType.Odd
                                                         : CardFormatParityType.Even;
                cardProfile.ParityCheck2ParityType = parityConfiguration.OddParityMask2
                                                         ? CardFormatParityType.Odd
                                                         : CardFormatParityType.Even;
                cardProfile.ParityCheck3ParityType = parityConfiguration.OddParityMask3
                                                         ? CardFormatParityType.Odd
                                                         : CardFormatParityType.Even;

                cardProfile.InvertBits = parityConfiguration.InvertProcessing;
                cardProfile.ParityCheck1StartPosition = parityConfiguration.OffsetParityMask1;
                cardProfile.ParityCheck2StartPosition = parityConfiguration.OffsetParityMask2;
                cardProfile.ParityCheck3StartPosition = parityConfiguration.OffsetParityMask3;

                // Start positions are 1-based. The panel mask carries the start bit set, as
                // ToPelnoZo adds it, so it is cleared here before the mask is stored. For
                // example, a start of 3 clears bit index 2.
                var mask = parityConfiguration.GetMask(1);
                // Position 0 means no start bit. A position past the mask's length makes Set throw
                // ArgumentOutOfRangeException.
                if(cardProfile.ParityCheck1StartPosition > 0)
                    mask.Set(cardProfile.ParityCheck1StartPosition - 1, false);
                cardProfile.ParityCheck1Mask = getValue(mask);
                mask = parityConfiguration.GetMask(2);
                if(cardProfile.ParityCheck2StartPosition > 0)
                    mask.Set(cardProfile.ParityCheck2StartPosition - 1, false);
                cardProfile.ParityCheck2Mask = getValue(mask);
                mask = parityConfiguration.GetMask(3);
                if(cardProfile.ParityCheck3StartPosition > 0)
                    mask.Set(cardProfile.ParityCheck3StartPosition - 1, false);
                cardProfile.ParityCheck3Mask = getValue(mask);
            }
        }

        /// <summary>
        /// Expects a Site; null or any other AlveVik makes the as-cast yield null and raises
        /// ArgumentNullException. Returns a read-only collection with one ParityConfiguration per
        /// listed profile, which is empty when the readers use none.
        /// </summary>
        public ICollection<ObjectBase> ToPelnoZo(AlveVik configuration)
        {
            var site = configuration as Site;
            if(site == null) throw new ArgumentNullException("configuration");
            if(configurationReader == null) throw new SolroviaException("configurationReader is null");

            var cardProfiles = CommonUtilities.CardProfilesUsedByReaders(site.SiteNumber, configurationReader);

            var parityConfigurations = new List<ObjectBase>();

            foreach(var cardProfileObjectId in cardProfiles)
            {
                // IndexOf gives the first occurrence, so the number is the 1-based list position;
                // a repeated id would get the number of its first occurrence. For example, the
                // third listed profile becomes parity configuration 3.
                var translateId = cardProfiles.IndexOf(cardProfileObjectId) + 1;

                // The cast requires the reader to return a card profile for each id; anything else
                // throws InvalidCastException.
                var cardProfile =
                    (ApplicationServer.SiteManagerCommon.AlveViks.CardProfile)
                    configurationReader.ReadConfigurationData(cardProfiles[translateId - 1]);

                // Enable flags come from the masks before the start bit is added, so a zero mask
                // stays disabled even when a start position is set. Any parity type other than Odd
                // is written as even.
                var parityConfiguration = new ParityConfiguration(translateId)
                                              {
                                                  EnableParityMask1 = cardProfile.ParityCheck1Mask > 0,
                                                  EnableParityMask2 = cardProfile.ParityCheck2Mask > 0,
                                                  EnableParityMask3 = cardProfile.ParityCheck3Mask > 0,
                                                  ReverseProcessing = cardProfile.ReverseBits,
                                                  OddParityMask1 =
                                                      cardProfile.ParityCheck1ParityType == CardFormatParityType.Odd,
                                                  OddParityMask2 =
                                                      cardProfile.ParityCheck2ParityType == CardFormatParityType.Odd,
                                                  OddParityMask3 =
                                                      cardProfile.ParityCheck3ParityType == CardFormatParityType.Odd,
                                                  InvertProcessing = cardProfile.InvertBits,
                                                  OffsetParityMask1 = cardProfile.ParityCheck1StartPosition,
                                                  OffsetParityMask2 = cardProfile.ParityCheck2StartPosition,
                                                  OffsetParityMask3 = cardProfile.ParityCheck3StartPosition,
                                              };

                // Splits the 64-bit mask into low and high 32-bit halves, which BitArray places at
                // indices 0-31 and 32-63. For example, 0x100000005 gives {5, 1}, which sets bits
                // 0, 2 and 32.
                var mask = new BitArray(new[] { (int)(cardProfile.ParityCheck1Mask & 0xFFFFFFFF), (int)(cardProfile.ParityCheck1Mask >> 32) });
                // Marks the 1-based start position inside the mask. This is the inverse of the
                // clearing done in ToOpenSolrovia.
                if(cardProfile.ParityCheck1StartPosition > 0)
                    mask.Set(cardProfile.ParityCheck1StartPosition - 1, true);
                parityConfiguration.SetMask(1, mask);

                mask = new BitArray(new[] { (int)(cardProfile.ParityCheck2Mask & 0xFFFFFFFF), (int)(cardProfile.ParityCheck2Mask >> 32) });
                if(cardProfile.ParityCheck2StartPosition > 0)
                    mask.Set(cardProfile.ParityCheck2StartPosition - 1, true);
                parityConfiguration.SetMask(2, mask);

                mask = new BitArray(new[] { (int)(cardProfile.ParityCheck3Mask & 0xFFFFFFFF), (int)(cardProfile.ParityCheck3Mask >> 32) });
                if(cardProfile.ParityCheck3StartPosition > 0)
                    mask.Set(cardProfile.ParityCheck3StartPosition - 1, true);
                parityConfiguration.SetMask(3, mask);

                parityConfigurations.Add(parityConfiguration);
            }

            return new ReadOnlyCollection<ObjectBase>(parityConfigurations);
        }

        /// <summary>
        /// Packs the first 64 mask bits into a value in which bit i counts 2^i; for example, bits 0
        /// and 2 give 5. It reverses the split in ToPelnoZo. A mask shorter than 64 bits makes Get
        /// throw ArgumentOutOfRangeException.
        /// </summary>
        private static ulong getValue(BitArray mask)
        {
            ulong value = 0;
            for(var i = 0; i < 64; i++)
            {
                if(mask.Get(i))
                    value |= (1UL << i);
            }
            return value;
        }
    }
}
