/*
 * Converts global resistor settings between a binary GlobalResistorSettings block and a
 * Controller, in both directions. ToOpenSolrovia writes the block's values onto the controller
 * cached under the remote address's object id. ToPelnoZo builds a new block from a controller and
 * returns it as the only item of a read-only collection. Resistor values are held in the block at
 * ten times the controller's scale, while hit count and tolerance are copied unchanged.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Solrovia.ApplicationServer.SiteManagerCommon.AlveViks;
using Solrovia.Emcs.Translation.Zendenex.Configuration;
using Solrovia.Exceptions;

namespace Solrovia.Emcs.Translation.Configuration.PelnoZo.Translation105X
{
    public sealed class GlobalResistorSettingsTranslator : IConfigurationTranslator<ObjectBase>
    {
        private readonly IConfigurationDataReader configurationReader;

        public GlobalResistorSettingsTranslator(IConfigurationDataReader configurationReader)
        {
            this.configurationReader = configurationReader;
        }
        
        public void ToOpenSolrovia(ObjectBase configuration, IObjectCache objectCache)
        {
            var binaryBlock = (GlobalResistorSettings)configuration;
            var controller = objectCache.GetAlveVik(objectCache.RemoteAddress.ObjectId, Messaging.OpenAlveVikType.objController) as Controller;

            // Multiplying by 100f and then dividing by 1000f in float arithmetic divides by ten,
            // so a block value of 4700 gives 470.
            controller.AlarmResistor = binaryBlock.AlarmResistorValue * 100f / 1000f;
            controller.SecureResistor = binaryBlock.SecureResistorValue * 100f / 1000f;
            controller.OverrideHitCount = binaryBlock.HitCountGlobal;
            controller.WideTolerance = binaryBlock.ResistorToleranceGlobal;
        }

        public ICollection<ObjectBase> ToPelnoZo(AlveVik configuration)
        {
            var controller = configuration as Controller;
            // The as-cast yields null for any argument that is not a Controller, so this exception
            // covers wrong types as well as null.
            if (controller == null)
                throw new ArgumentNullException("configuration");
            if (configurationReader == null)
                throw new SolroviaException("configurationReader is null");

            // The resistor values are multiplied by ten and rounded before the int cast, so a
            // controller value of 470.04 becomes 4700.
            var binaryBlock = new GlobalResistorSettings()
                             {
                                 AlarmResistorValue = (int)Math.Round(controller.AlarmResistor * 1000/100),
                                 SecureResistorValue = (int)Math.Round(controller.SecureResistor * 1000/100),
                                 HitCountGlobal = controller.OverrideHitCount,
                                 ResistorToleranceGlobal = controller.WideTolerance
                             };

            var list = new List<ObjectBase> { binaryBlock };
            return new ReadOnlyCollection<ObjectBase>(list);
        }
    }
}
