/*
 * Copies four SNMP settings (the two IP addresses, the community name and the message text)
 * between a controller's SnmpParameter and a SimpleNetworkManagementParameters block. Inbound data
 * is written onto the controller that the cache finds under the remote address's ObjectId.
 * Outbound data is read from the Controller passed in and returned as a one-element read-only
 * collection.
 */
using System;
using Solrovia.ApplicationServer.SiteManagerCommon.AlveViks;
using Solrovia.Emcs.Translation.Zendenex.Configuration;
using Solrovia.Messaging;
using Controller = Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.Controller;
using SimpleNetworkManagementParameters = Solrovia.Emcs.Translation.Zendenex.Configuration.SimpleNetworkManagementParameters;

namespace Solrovia.Emcs.Translation.Configuration.PelnoZo.Translation105X
{
    public sealed class SimpleNetworkManagementParametersTranslator : IConfigurationTranslator<ObjectBase>
    {
        public SimpleNetworkManagementParametersTranslator()
        {
        }

        public void ToOpenSolrovia(ObjectBase configuration, IObjectCache objectCache)
        {
            var simpleNetworkManagementParameters = (SimpleNetworkManagementParameters)configuration;

            var openController = objectCache.GetAlveVik(
                objectCache.RemoteAddress.ObjectId,
                OpenAlveVikType.Controller) as Controller;

            setControllerProperties(openController, simpleNetworkManagementParameters);
        }

        /// <summary>
        /// Any argument that is not a Controller, including null, is rejected with an
        /// ArgumentNullException naming configuration.
        /// </summary>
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
        /// The four fields are assigned directly, with no defaulting or checks here, so whatever
        /// SnmpParameter holds goes into the block.
        /// </summary>
        private static SimpleNetworkManagementParameters getBinaryData(Controller controller)
        {
            var simpleNetworkManagementParameters = new SimpleNetworkManagementParameters();
            simpleNetworkManagementParameters.IPAddress1 = controller.SnmpParameter.InternetProtocolAddress1;
            simpleNetworkManagementParameters.IPAddress2 = controller.SnmpParameter.InternetProtocolAddress2;
            simpleNetworkManagementParameters.Community = controller.SnmpParameter.CommunityName;
            simpleNetworkManagementParameters.Text = controller.SnmpParameter.MessageText;

            return simpleNetworkManagementParameters;
        }

        /// <summary>
        /// Writes the same four fields in the opposite direction. SnmpParameter is modified in
        /// place, not replaced, so its other members keep their values.
        /// </summary>
        private static void setControllerProperties(Controller controller, SimpleNetworkManagementParameters binaryBlock)
        {
            controller.SnmpParameter.InternetProtocolAddress1 = binaryBlock.IPAddress1;
            controller.SnmpParameter.InternetProtocolAddress2 = binaryBlock.IPAddress2;
            controller.SnmpParameter.CommunityName = binaryBlock.Community;
            controller.SnmpParameter.MessageText = binaryBlock.Text;
        }
    }
}
