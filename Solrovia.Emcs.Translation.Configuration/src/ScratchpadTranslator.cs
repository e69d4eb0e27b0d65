/*
 * Copies the controller's scratchpad text to and from a Scratchpad binary block; for inbound data,
 * the controller is resolved from the cache by the remote address's ObjectId.
 */
using System;
using Solrovia.ApplicationServer.SiteManagerCommon.AlveViks;
using Solrovia.Emcs.Translation.Zendenex.Configuration;
using Solrovia.Messaging;
using Controller = Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.Controller;
using Scratchpad = Solrovia.Emcs.Translation.Zendenex.Configuration.Scratchpad;

namespace Solrovia.Emcs.Translation.Configuration.PelnoZo.Translation105X
{
    public sealed class ScratchpadTranslator : IConfigurationTranslator<ObjectBase>
    {
        /// <summary>
        /// Sent in place of a null or empty scratchpad, so the block's Data always holds at least
        /// one character; this value is a single NUL character.
        /// </summary>
        private const string NoData = "\x00";

        public ScratchpadTranslator()
        {
        }

        public void ToOpenSolrovia(ObjectBase configuration, IObjectCache objectCache)
        {
            var scratchpad = (Scratchpad)configuration;

            var openController = objectCache.GetAlveVik(
                objectCache.RemoteAddress.ObjectId,
                OpenAlveVikType.Controller) as Controller;

            setControllerProperties(openController, scratchpad);
        }

        public System.Collections.Generic.ICollection<ObjectBase> ToPelnoZo(AlveVik configuration)
        {
            var controller = configuration as Controller;
            if (controller == null)
                throw new ArgumentNullException("configuration");

            var binaryData = getBinaryData(controller);
            var list = new System.Collections.Generic.List<ObjectBase>();
            list.Add(binaryData);

            return new System.Collections.ObjectModel.ReadOnlyCollection<ObjectBase>(list);
        }

        /// <summary>
        /// A controller whose Scratchpad is null or empty yields Data equal to NoData, while any
        /// non-empty text is copied unchanged.
        /// </summary>
        private static Scratchpad getBinaryData(Controller controller)
        {
            var scratchpad = new Scratchpad();
            scratchpad.Data = string.IsNullOrEmpty(controller.Scratchpad) ? NoData : controller.Scratchpad;
            return scratchpad;
        }

        /// <summary>
        /// Data is assigned as received, so a NoData value coming back in sets Scratchpad to the
        /// one-character NUL string, not to empty.
        /// </summary>
        private static void setControllerProperties(Controller controller, Scratchpad binaryBlock)
        {
            controller.Scratchpad = binaryBlock.Data;
        }
    }
}
