using System.Collections.Generic;
using System.Linq;
using Solrovia.Emcs.ProtocolService.Contracts;
using Solrovia.Diagnostics;
using Solrovia.Messaging.Enums;
using Solrovia.Messaging.Templates;
using System.Xml.Serialization;
using System.IO;
using System.Runtime.Serialization;
using System.Reflection;
using Solrovia.Emcs.ProtocolService.CommonProtocol;
using Solrovia.Messaging.DigitalReceiver.Data.Events;
using System.Diagnostics.CodeAnalysis;

namespace Solrovia.Emcs.Translation.DigitalReceiver
{
    /// <summary>
    /// We use this within the open-solrovia translator, to support our generic translation to state-messages.
    /// This code takes an opaque-string template, decodes it to an OpenSolroviaToDigitalReceiverConversionTemplate object and caches
    /// the lookup table (cachedInfo).
    /// </summary>
    public class OpenSolroviaOverrideTemplateCache : IOverrideTemplateCache<IOpenSolroviaTemplateDictionary>
    {
        private static readonly SolroviaLogger log = SolroviaLogger.GetLogger( MethodInfo.GetCurrentMethod( ).DeclaringType );

        // Caches the template id -> lookup table we have created
        private Dictionary<string , OpenSolroviaConversionDictionary> cachedInfo;

        // For retrieving the templates string representation
        private IOpenSolroviaTemplateManager templateManager;

        public OpenSolroviaOverrideTemplateCache( IOpenSolroviaTemplateManager templateManager )
        {
            this.templateManager = templateManager;
            cachedInfo = new Dictionary<string , OpenSolroviaConversionDictionary>( );
        }



        #region IOverrideTemplateCache<IOpenSolroviaTemplateDictionary> Members

        /// <summary>
        /// Core algorithm. We pass in a template id, and we get back a populated dictionary of ways to convert
        /// open-solrovia messages to descriptions of state messages for the digital-receiver. 
        /// 
        /// We cache the lookup table, and hence hope to only go to 
        /// the database once (and not deserialise template objects more than once).
        /// </summary>
        public IOpenSolroviaTemplateDictionary GetConversionLookupTable( string templateId )
        {


            OpenSolroviaConversionDictionary dict;

            // If we have the template indexed by the given id go straight to returning it
            if ( cachedInfo.TryGetValue( templateId , out dict ) )
                return dict;


            // If we don't have the template indexed by this id, we now try and request it from the database using the IOpenSolroviaTemplateManager object (if there is one)
            else
            {

                // With no template manager, nothing can be loaded and nothing is cached.
                if ( templateManager == null )
                    return null;
                string templateXml = null;
                try
                {
                    // Only SerializationException is caught here; any other exception from the
                    // manager reaches the caller.
                    templateXml = templateManager.GetDigitalReceiverTemplateXml( DigitalReceiverTemplateType.OpenSolroviaTranslatorTemplate , templateId );
                }
                catch ( SerializationException e1 )
                {
                    // If there's a down-level exception, we might want to log it (which we do).
                    log.Error( "Error retrieving template : " + e1.ToString( ) );
                }
                // A failed or empty fetch returns null without caching, so the next call for this
                // id tries the database again.
                if ( string.IsNullOrEmpty( templateXml ) )
                    return null;
                else
                {
                    // If we have the template in string form, we want to deserialise it and cache it.
                    XmlSerializer serializer = new XmlSerializer( typeof( OpenSolroviaToDigitalReceiverConversionTemplate ) );
                    TextReader tr = new StringReader( templateXml );
                    OpenSolroviaToDigitalReceiverConversionTemplate conversionData = ( OpenSolroviaToDigitalReceiverConversionTemplate )serializer.Deserialize( tr );

                    dict = conversionData.BuildLookupTable( );
                    // Add throws if the id is already present; the cache has no locking, so
                    // concurrent calls for the same new id may collide.
                    cachedInfo.Add( templateId , dict );
                    return dict;
                }

            }
        }

        #endregion
    }
}
