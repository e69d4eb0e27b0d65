using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using Solrovia.Messaging.DigitalReceiver.Data.Events;
using Solrovia.Messaging.Enums;
using System.Diagnostics.CodeAnalysis;

namespace Solrovia.Emcs.Translation.DigitalReceiver
{
    /// <summary>
    /// For storing and serialisation of open-solrovia to digital-receiver conversion templates. This is what we store in
    /// the settings key-value tables in the database.
    /// </summary>
    [Serializable]
    public class OpenSolroviaToDigitalReceiverConversionTemplate
    {
        /// <summary>
        /// Parameterless constructor needed by XmlSerializer.
        /// </summary>
        public OpenSolroviaToDigitalReceiverConversionTemplate( )
        {
        }

        [SuppressMessage( "Microsoft.Design" , "CA1002:DoNotExposeGenericLists" )]
        public OpenSolroviaToDigitalReceiverConversionTemplate( string templateId , List<OpenSolroviaToDigitalReceiverConversionTemplateEntry> conversionEntries )
        {
            this.templateId = templateId;
            this.conversionEntries = conversionEntries;
        }

        private String templateId;
        public String TemplateId { get { return templateId; } set { templateId = value; } }

        private List<OpenSolroviaToDigitalReceiverConversionTemplateEntry> conversionEntries;
        [SuppressMessage( "Microsoft.Design" , "CA1002:DoNotExposeGenericLists" )]
        [SuppressMessage( "Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly")]
        public List<OpenSolroviaToDigitalReceiverConversionTemplateEntry> ConversionEntries { get { return conversionEntries; } set { conversionEntries = value; } }

        /// <summary>
        /// This turns the list of translation entries into a form we can then do quick lookups with. This removes the
        /// need to iterate round the list to find matching key fields, as we can use the dictionary to do the lookup.
        /// </summary>
        [SuppressMessage( "Microsoft.Design" , "CA1006:DoNotNestGenericTypesInMemberSignatures" )]
        public OpenSolroviaConversionDictionary BuildLookupTable( )
        {
            OpenSolroviaConversionDictionary table = new OpenSolroviaConversionDictionary( );
            // If the deserialized template has no entry list, this loop throws.
            foreach ( OpenSolroviaToDigitalReceiverConversionTemplateEntry entry in conversionEntries )
            {
                List<OpenSolroviaToDigitalReceiverConversionTemplateEntry> entries;
                OpenSolroviaMessagePrimaryKey key = new OpenSolroviaMessagePrimaryKey( entry.OpenSolroviaMessageType , entry.OpenSolroviaEventType , entry.Restore );
                // Entries that share a key go into one list in template order, which is the order
                // FindMatch tries them.
                if ( table.TryGetValue( key , out entries ) )
                {
                    entries.Add( entry );
                }
                else
                {
                    entries = new List<OpenSolroviaToDigitalReceiverConversionTemplateEntry>();
                    entries.Add( entry );
                    table.Add( key , entries );
                }
            }
            return table;
        }

    }

}
