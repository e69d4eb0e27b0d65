namespace Solrovia.Emcs.Translation.Configuration.PelnoZo.Translation105X
{
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Data;
    using System.Diagnostics.CodeAnalysis;
    using Solrovia.ApplicationServer.SiteManagerCommon;
    using Solrovia.ApplicationServer.SiteManagerCommon.AlveViks;
    using Solrovia.Emcs.Translation.Zendenex.Configuration;
    using Solrovia.Messaging;
    using Solrovia.ResourceManagement;

    /// <summary>Translator for General System Parameters Message 105X</summary>
    public sealed class ExtendedGeneralSystemParametersTranslator : IConfigurationTranslator<ObjectBase>
    {
        /// <summary>DB configuration reader</summary>
        private readonly IConfigurationDataReader configurationReader;

        /// <summary>Initializes a new instance of the <see cref="ExtendedGeneralSystemParametersTranslator" /> class.</summary>
        /// <param name="configurationReader">DB configuration reader</param>
        public ExtendedGeneralSystemParametersTranslator(IConfigurationDataReader configurationReader)
        {
            this.configurationReader = configurationReader;
        }

        /// <summary>Translate the General System Parameters Message 105X message to <see cref="Controller" /> object.</summary>
        /// <param name="configuration">General System Parameters Message 105X message</param>
        /// <param name="objectCache">system object cache</param>
        public void ToOpenSolrovia(ObjectBase configuration, IObjectCache objectCache)
        {
            // The cast throws InvalidCastException if any other message type is passed in; callers
            // route only this message here.
            ExtendedGeneralSystemParameters controllerParams = (ExtendedGeneralSystemParameters)configuration;
            Controller controller = objectCache.GetAlveVik(objectCache.RemoteAddress.ObjectId, OpenAlveVikType.Controller) as Controller;
            if (controller == null)
            {
                // When the cache holds no controller for the remote address, a fresh one is
                // created so the two values below still have somewhere to land.
                controller = new Controller(HardwareType.IN3, 1);
            }
            
            // Stored before the fields are set; both assignments below land on this same cached
            // instance.
            objectCache.StoreAlveVik(controller);
            controller.ACFailMessageDelay = controllerParams.DelayACFailReporting;
            controller.RtcDriftAdjustment = controllerParams.RtcTimeAdjustment;
        }

        /// <summary>Create and return collection consisting of a single General System Parameters Message 105X object</summary>
        /// <param name="configuration">OpenPow <see cref="Site" /> configuration</param>
        /// <returns>One item collection containing General System Parameters Message 105X</returns>
        public ICollection<ObjectBase> ToPelnoZo(AlveVik configuration)
        {
            Site site = configuration as Site;
            if (site == null)
            {
                throw new System.ArgumentNullException("configuration");
            }

            if (this.configurationReader == null)
            {
                throw new Exceptions.SolroviaException("configurationReader is null");
            }

            DataTable cDetails = this.configurationReader.GetAlveVikCollectionNodeContentDetail(site.SiteNumber, OpenAlveVikType.Controller);
            // Assumes the site has at least one controller row and reads only the first one; an
            // empty table throws here rather than yielding a message with default values.
            Controller cont = (Controller)this.configurationReader.ReadConfigurationData((long)cDetails.Rows[0]["Id"]);
            ExtendedGeneralSystemParameters generalParams = new ExtendedGeneralSystemParameters();

            // Values are copied as-is in both directions, so no unit conversion happens between
            // the message and the Controller.
            generalParams.DelayACFailReporting = cont.ACFailMessageDelay;
            generalParams.RtcTimeAdjustment = cont.RtcDriftAdjustment;

            var singleMessage = new List<ObjectBase>();
            singleMessage.Add(generalParams);
            // The list is wrapped read-only so callers cannot add or remove messages from the
            // single-item result.
            return new ReadOnlyCollection<ObjectBase>(singleMessage);
        }
    }
}
