namespace Solrovia.Emcs.Translation.Configuration.PelnoZo.Translation105X
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Globalization;

    using Solrovia.ApplicationServer.SiteManagerCommon;
    using Solrovia.ApplicationServer.SiteManagerCommon.AlveViks;
    using Solrovia.Exceptions;
    using Solrovia.Emcs.Translation.Zendenex.Configuration;
    using Solrovia.Messaging;
    
    /// <summary>
    /// Converts counter parameters between solrovia 1000 binary (1500) and solrovia 105x
    /// </summary>
    public sealed class CounterParameterTranslator : IConfigurationTranslator<ObjectBase>
    {
        /// <summary>
        /// represents instance of configuration data
        /// </summary>
        private readonly IConfigurationDataReader configurationReader;

        /// <summary>
        /// Initializes a new instance of the <see cref="CounterParameterTranslator"/> class.
        /// </summary>
        /// <param name="configurationReader">The configuration reader.</param>
        public CounterParameterTranslator(IConfigurationDataReader configurationReader)
        {
            this.configurationReader = configurationReader;
        }

        /// <summary>
        /// Converts a 1500 <see cref="ObjectBase"/> into an OpenSolrovia object
        /// </summary>
        /// <param name="configuration">A <see cref="ObjectBase"/> to translate</param>
        /// <param name="objectCache">
        /// A Solrovia object Cache. Translations of 1000 binary configuration may result
        /// in multiple OpenSolrovia objects created or imported in a single API call. The caller will reset the
        /// object cache to flush it when the remote node configuration has been completed.
        /// </param>
        public void ToOpenSolrovia(ObjectBase configuration, IObjectCache objectCache)
        {
            // Throws InvalidCastException if anything other than a CounterParameter is passed in.
            var binaryBlock = (CounterParameter)configuration;

            translate(objectCache, binaryBlock);
        }

        /// <summary>
        /// Convert a parent OpenSolrovia data format into a data format typically requied for binary processing.
        /// </summary>
        /// <param name="configuration">An OpenSolrovia configuration block to convert</param>
        /// <returns>a collection of Solrovia 1000 Configuration objects <see cref="ObjectBase"/></returns>
        public ICollection<ObjectBase> ToPelnoZo(AlveVik configuration)
        {
            // convert the configuration to a type
            var counter = configuration as Counter;

            // Any object that is not a Counter is reported as a null argument.
            if (counter == null) throw new ArgumentNullException("configuration");
            if (configurationReader == null) throw new SolroviaException("configurationReader is null");

            var block = getBinaryData(counter);

            var toReturn = new List<ObjectBase> { block };

            return new ReadOnlyCollection<ObjectBase>(toReturn);
        }

        /// <summary>
        /// Gets the binary data for a counter object.
        /// </summary>
        /// <param name="counter">The counter.</param>
        /// <returns><see cref="CounterParameter"/> counter block</returns>
        private CounterParameter getBinaryData(Counter counter)
        {
            // Any category other than the three mapped below leaves block.Category at its default
            // value.
            var block = new CounterParameter(counter.LogicalId);

            // Category
            switch (counter.Category)
            {
                case CounterCategory.Rollforward: block.Category = PulseCounterCategory.RollingUp; break;
                case CounterCategory.Rollback: block.Category = PulseCounterCategory.RollingDown; break;
                case CounterCategory.None: block.Category = PulseCounterCategory.Disabled; break;
            }

            // area, trigger alarm
            if (counter.Category != CounterCategory.None)
            {
                // Areas holds a single area number as text, so a list or a non-numeric value
                // throws here.
                int area = Convert.ToInt32(counter.Areas, CultureInfo.InvariantCulture);
                block.Area = area;

                // Converts the trigger's database id into the logical id the panel uses; this
                // assumes the id resolves to a Trigger.
                var trigger = (Trigger)configurationReader.ReadConfigurationData(counter.Trigger);
                block.Trigger = trigger.LogicalId;
            }

            // EnablePulseCountChange
            block.EnablePulseCountChange = counter.EnableCounterchange;

            return block;
        }

        /// <summary>
        /// Translates from binary to <see cref="IObjectCache"/>
        /// </summary>
        /// <param name="objectCache">The object cache.</param>
        /// <param name="binaryBlock">The binary block.</param>
        private static void translate(IObjectCache objectCache, CounterParameter binaryBlock)
        {
            // get cached objects/check cache
            var controller = objectCache.GetAlveVik(objectCache.RemoteAddress.ObjectId, OpenAlveVikType.Controller) as Controller;

            // The cache is looked up by logical id, so repeated blocks update the same Counter
            // instead of creating duplicates.
            var parent = objectCache.GetAlveVik(binaryBlock.Id, OpenAlveVikType.Counter) as Counter;
            if (parent == null)
            {
                parent = new Counter();
                parent.IsTranslatedObject = true;

                parent.LogicalId = binaryBlock.Id;

                objectCache.StoreAlveVik(parent);
            }

            // Set again so that a Counter already in the cache from elsewhere is also marked as
            // translated.
            parent.IsTranslatedObject = true;

            // parent
            parent.ParentId = controller.LogicalId;

            // Category
            switch (binaryBlock.Category)
            {
                case PulseCounterCategory.Disabled: parent.Category = CounterCategory.None; break;
                case PulseCounterCategory.RollingUp: parent.Category = CounterCategory.Rollforward; break;
                case PulseCounterCategory.RollingDown: parent.Category = CounterCategory.Rollback; break;
            }

            // area, trigger alarm
            if (parent.Category != CounterCategory.None)
            {
                parent.Areas = binaryBlock.Area.ToString(CultureInfo.InvariantCulture);
                // The area is recorded both as text and as an info row. Translating the same
                // counter twice adds a second row.
                parent.AlveVikAreaInfo.Rows.Add(new object[] { binaryBlock.Area, Solrovia.Messaging.OpenAlveVikType.Area });

                // child objects; madly connect to controller 32 alarm areas it is.
                var area = objectCache.GetAlveVik(binaryBlock.Area, OpenAlveVikType.Area) as Area;
                if (area == null)
                {
                    area = new Area();
                    area.LogicalId = binaryBlock.Area;
                    area.ParentId = objectCache.RemoteAddress.NodeId;
                    area.IsTranslatedObject = true;

                    objectCache.StoreAlveVik(area);
                }

                // Areas above the controller's range (32 in Mode1024, otherwise 8) are marked
                // translated even when they came from the cache.
                if (area.LogicalId > (controller.AlarmPanelOperatingMode == AlarmPanelOperatingMode.Mode1024 ? 32 : 8)) area.IsTranslatedObject = true;

                var trigger = objectCache.GetAlveVik(binaryBlock.Trigger, OpenAlveVikType.Trigger) as Trigger;
                if (trigger == null)
                {
                    trigger = new Trigger();
                    trigger.LogicalId = binaryBlock.Trigger;
                    trigger.ParentId = controller.LogicalId;

                    objectCache.StoreAlveVik(trigger);
                }

                trigger.IsTranslatedObject = true;

                parent.Trigger = trigger.LogicalId;
            }

            // EnablePulseCountChange
            parent.EnableCounterchange = binaryBlock.EnablePulseCountChange;
        }
    }
}
