using Solrovia.Emcs.ProtocolService.CommonProtocol;
using Solrovia.Emcs.ProtocolService.Contracts;

namespace Solrovia.Emcs.Translation.DigitalReceiver
{
    /// <summary>
    /// For translation of command data for multiple target objects. Caches meta-deserialised templates, and
    /// provides template override information for templates that can be associated with multiple objects
    /// because of a similarity in behaviour. Templates can be overridden for multiple objects, and this object
    /// caches multiple override sets. Each override set can be associated with multiple objects (hence the
    /// number of overrides should tend to zero in the limit).
    /// </summary>
    public interface IOverrideTemplateCache<T>
    {
        /// <summary>
        /// Returns the dictionary for looking up an open-solrovia message and seeing what kind of template entry
        /// it corresponds to in an object-override sense. The actual values of the entries are templates that
        /// will take the actual open-solrovia message data and give you an object to send to the digital-receiver
        /// in the form of a state message.
        /// </summary>
        T GetConversionLookupTable( string templateId );
    }

}
