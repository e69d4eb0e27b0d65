using Solrovia.Diagnostics;
using System.Reflection;
using Solrovia.Messaging;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Diagnostics.CodeAnalysis;

namespace Solrovia.Emcs.Translation.DigitalReceiver
{
    /// <summary>
    /// This inherits from Dictionary, but you can't make it explicit because it won't serialise
    /// and can't be marked with the Serializeable tag.
    /// </summary>
    [SuppressMessage( "Microsoft.Usage" , "CA2237:MarkISerializableTypesWithSerializable" , Justification = "Never gets serialized." )]
    public class OpenSolroviaConversionDictionary : Dictionary<OpenSolroviaMessagePrimaryKey, List<OpenSolroviaToDigitalReceiverConversionTemplateEntry>>, IOpenSolroviaTemplateDictionary
    {
        /// <summary>
        /// Find the first template entry that matches this key.
        /// 
        /// It could happen that several template entries match on this key, in this case we have different
        /// ways of making a decision. 
        /// 
        /// In the first instance we look at whether the entry has additional restrictions, which allow
        /// us to disambiguate using the properties of the actual open-solrovia message object.
        /// </summary>
        public OpenSolroviaToDigitalReceiverConversionTemplateEntry FindMatch( string messageType , string eventType , bool restore , UInt32 objectId , Message message )
        {
            OpenSolroviaToDigitalReceiverConversionTemplateEntry retVal = null;
            List<OpenSolroviaToDigitalReceiverConversionTemplateEntry> matchingList;
            // Only entries whose message type, event type and restore flag all match are
            // considered; when none match, null is returned.
            if ( TryGetValue( new OpenSolroviaMessagePrimaryKey( messageType , eventType , restore ) , out matchingList ) )
            {
                // Entries are tried in template order, so the first enabled entry that passes
                // every test wins, even if later ones are more specific.
                foreach ( OpenSolroviaToDigitalReceiverConversionTemplateEntry entry in matchingList )
                {
                    if ( entry.Enabled )
                    {
                        // Both object id bounds are inclusive, so an entry with minimum 5 and
                        // maximum 10 accepts 5 and 10.
                        if ( ( objectId >= entry.ObjectIdMinimum ) && ( objectId <= entry.ObjectIdMaximum ) )
                        {
                            if ( entry.ExtraRestrictions.Count > 0 )
                            {
                                // There are extra properties to check. We match on all of these or go to the next entry.
                                // If the property name does not compare, go to the next entry
                                Type messageType1 = message.GetType( );
                                bool conditionMatch = true;
                                // Every restriction must pass; one failure rejects this entry and
                                // moves on to the next.
                                foreach ( SerializableKeyValuePair pair in entry.ExtraRestrictions )
                                {
                                    // A restriction with an empty name is skipped and never
                                    // rejects the entry.
                                    if ( !string.IsNullOrEmpty( pair.Key ) )
                                    {
                                        bool valueOk = false; ;
                                        PropertyInfo propInfo = messageType1.GetProperty( pair.Key );
                                        // If the message type has no public property by that name,
                                        // valueOk stays false and the entry is rejected.
                                        if ( ( propInfo != null ) && ( !string.IsNullOrEmpty( pair.Key ) ) )
                                        {
                                            // A restriction value may list several alternatives
                                            // separated by commas, such as "Open,Closed"; any one
                                            // of them is enough.
                                            string[] values = pair.Value.Split( new char[] { ',' } );
                                            object propertyValue = propInfo.GetValue( message , null );
                                            // A null property value is compared as the text
                                            // "null", so a template can match on it by listing
                                            // null.
                                            string ourValue = ( propertyValue == null ) ? "null" : propertyValue.ToString( );
                                            foreach ( string value in values )
                                            {
                                                // The comparison ignores case but not spaces, so "
                                                // Open" after a comma does not match "Open".
                                                if ( value.ToUpperInvariant( ) == ourValue.ToUpperInvariant( ) )
                                                {
                                                    valueOk = true;
                                                    break;
                                                }
                                            }
                                        }
                                        if ( !valueOk )
                                            conditionMatch = false;
                                    }
                                }
                                if ( conditionMatch )
                                {
                                    retVal = entry;
                                    break;
                                }
                            }
                            else
                            {
                                // With no extra restrictions, the object id range alone decides
                                // the match.
                                retVal = entry;
                                break;
                            }
                        }
                    }
                }
            }
            return retVal;


        }
    }
}
