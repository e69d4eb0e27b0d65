using System;
using System.Collections.Generic;
using System.Linq;
using Solrovia.Messaging;

namespace Solrovia.Emcs.Translation.DigitalReceiver
{
    /// <summary>
    /// This wraps the generic dictionary for the translation tables (created from the database template files)
    /// with a facility for implementing object overrides for the templates. The translation template group 
    /// becomes associated with these overrides rather than the template for a type, and hence can contain
    /// overrides for multiple objects with similar behaviour.
    /// </summary>
    public interface IOpenSolroviaTemplateDictionary : IDictionary<OpenSolroviaMessagePrimaryKey , List<OpenSolroviaToDigitalReceiverConversionTemplateEntry>>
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
        OpenSolroviaToDigitalReceiverConversionTemplateEntry FindMatch( string messageType , string eventType , bool restore , UInt32 objectId , Message message );
    }
}
