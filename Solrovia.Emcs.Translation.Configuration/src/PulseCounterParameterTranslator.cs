/*
 * Translates pulse counter parameters in both directions between a binary block and a counter
 * object. ToOpenSolrovia finds or creates the cached counter, parents it to the remote node and
 * hands it to translate. ToPelnoZo builds a new block through getBinaryData. Two getSampleRate
 * overloads, chosen by argument type, map the four sample rate modes one to one between the two
 * enum types. Both fall back to the first mode for any value they do not match.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

using Solrovia.ApplicationServer.SiteManagerCommon.AlveViks;
using Solrovia.Emcs.Translation.Zendenex.Configuration;
using Solrovia.Exceptions;
using Solrovia.Messaging;

using Counter = Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.Counter;
using CounterCategory = Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.CounterCategory;
using PulseSampleRate = Solrovia.Emcs.Translation.Zendenex.Configuration.PulseSampleRate;
using SampleRate = Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.SampleRate;

namespace Solrovia.Emcs.Translation.Configuration.PelnoZo.Translation105X
{
    public sealed class PulseCounterParameterTranslator : IConfigurationTranslator<ObjectBase>
    {
        #region Fields
        private readonly IConfigurationDataReader configurationReader;
        #endregion

        #region Constructor
        public PulseCounterParameterTranslator(IConfigurationDataReader configurationReader)
        {
            this.configurationReader = configurationReader;
        }
        #endregion

        #region Interface methods

        public void ToOpenSolrovia(ObjectBase configuration, IObjectCache objectCache)
        {
            // The cast throws InvalidCastException if configuration is not a
            // PulseCounterParameter.
            PulseCounterParameter binaryBlock = (PulseCounterParameter)configuration;

            Counter counter = objectCache.GetAlveVik(binaryBlock.Id,
                OpenAlveVikType.Counter) as Counter;
            // A counter not yet in the cache is created with the block's id and stored, so later
            // lookups by that id find it.
            if (counter == null)
            {
                counter = new Counter();
                counter.LogicalId = binaryBlock.Id;
                objectCache.StoreAlveVik(counter);
            }

            counter.IsTranslatedObject = true;

            // The parent is the remote address's node id, not its object id.
            counter.ParentId = objectCache.RemoteAddress.NodeId;

            translate(counter, binaryBlock);
        }

        public ICollection<ObjectBase> ToPelnoZo(AlveVik configuration)
        {
            Counter counter = configuration as Counter;
            // Any argument that is not a Counter is reported as ArgumentNullException, not only
            // null.
            if (counter == null) throw new ArgumentNullException("configuration");
            if (configurationReader == null) throw new SolroviaException("configurationReader is null");

            PulseCounterParameter parameter = getBinaryData(counter);

            List<ObjectBase> objects = new List<ObjectBase>();
            objects.Add(parameter);

            return new ReadOnlyCollection<ObjectBase>(objects);
        }

        #endregion


        #region Private methods
        /// <summary>
        /// Builds a new block with the counter's id. Pulse settings are copied only for a device
        /// counter with a positive DeviceId; for any other counter, the block's remaining fields
        /// stay as its constructor set them.
        /// </summary>
        private static PulseCounterParameter getBinaryData(Counter counter)
        {
            PulseCounterParameter binaryBlock = new PulseCounterParameter(counter.LogicalId);

            if (counter.Category == CounterCategory.Device && counter.DeviceId > 0)
            {
                binaryBlock.PulseLevelHigh = counter.Active;
                binaryBlock.ActiveSampleRate = getSampleRate(counter.ActiveSampleRate);
                binaryBlock.ActiveSamples = counter.ActiveSamples;
                binaryBlock.InactiveSampleRate = getSampleRate(counter.InactiveSampleRate);
                binaryBlock.InactiveSamples = counter.InactiveSamples;
                binaryBlock.Threshold = counter.CountReportThreshold;
            }
            return binaryBlock;
        }

        private static PulseSampleRate getSampleRate(SampleRate value)
        {
            // The result starts at DivideBy4, so a value that matches no case maps to DivideBy4.
            PulseSampleRate result = PulseSampleRate.SampleRateDivideBy4;
            switch (value)
            {
                case SampleRate.ModeI:
                    result = PulseSampleRate.SampleRateDivideBy4;
                    break;

                case SampleRate.ModeII:
                    result = PulseSampleRate.SampleRateDivideBy8;
                    break;

                case SampleRate.ModeIII:
                    result = PulseSampleRate.SampleRateDivideBy12;
                    break;

                case SampleRate.ModeIV:
                    result = PulseSampleRate.SampleRateDivideBy16;
                    break;
            }
            return result;
        }

        /// <summary>
        /// Copies the block's pulse settings onto the counter. Category is not touched, and
        /// DeviceId changes only when it was never set.
        /// </summary>
        private static void translate(Counter counter, PulseCounterParameter binaryBlock)
        {
            if (!counter.DeviceIdSet)
            {
                //Interpret as an explicitly set field, when set it may not be around.
                counter.DeviceId = 0;
            }

            counter.Active = binaryBlock.PulseLevelHigh;
            // Sample rates go through the other overload, which is the inverse of the one
            // getBinaryData uses, so for example ModeIII and DivideBy12 convert into each other.
            counter.ActiveSampleRate = getSampleRate(binaryBlock.ActiveSampleRate);
            counter.ActiveSamples = binaryBlock.ActiveSamples;
            counter.InactiveSampleRate = getSampleRate(binaryBlock.InactiveSampleRate);
            counter.InactiveSamples = binaryBlock.InactiveSamples;
            counter.CountReportThreshold = binaryBlock.Threshold;
        }

        private static SampleRate getSampleRate(PulseSampleRate value)
        {
            SampleRate result = SampleRate.ModeI;
            switch (value)
            {
                case PulseSampleRate.SampleRateDivideBy4:
                    result = SampleRate.ModeI;
                    break;

                case PulseSampleRate.SampleRateDivideBy8:
                    result = SampleRate.ModeII;
                    break;

                case PulseSampleRate.SampleRateDivideBy12:
                    result = SampleRate.ModeIII;
                    break;

                case PulseSampleRate.SampleRateDivideBy16:
                    result = SampleRate.ModeIV;
                    break;
            }
            return result;
        }
        #endregion
    }
}
