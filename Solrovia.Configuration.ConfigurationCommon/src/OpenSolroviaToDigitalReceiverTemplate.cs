/*
 * Two plain data holders: a conversion entry that bundles an enabled flag, message and event type
 * strings, an object id range, an event code, zone and group field names with optional offsets, a
 * qualifier and extra key-value restrictions; and a template, derived from ConfigurationBase, that
 * groups an array of such entries under a template id. Only the entry's full constructor
 * normalises a null restriction array. The template's ToString labels it with the inherited Id.
 */
namespace Solrovia.Configuration.ConfigurationCommon
{
    using System.ComponentModel;
    using Solrovia.Core.Attributes;
    using Solrovia.Core.Contracts;

    public class OpenSolroviaToDigitalReceiverConversionTemplateEntry
    {
        /// <summary>
        /// Leaves every property at its default, so ExtraRestrictions stays null here, unlike after
        /// the full constructor.
        /// </summary>
        public OpenSolroviaToDigitalReceiverConversionTemplateEntry()
        {
            
        }

        public OpenSolroviaToDigitalReceiverConversionTemplateEntry(bool enabled, string openSolroviaMessageType, string openSolroviaEventType, bool restore, int objectIdMinimum, int objectIdMaximum, string eventCode, string zoneFieldName, int? zoneOffset, string groupFieldName, int? groupOffset, string qualifier, SerializableKeyValuePair[] extraRestrictions)
        {
            Enabled = enabled;
            OpenSolroviaMessageType = openSolroviaMessageType;
            OpenSolroviaEventType = openSolroviaEventType;
            Restore = restore;
            ObjectIdMinimum = objectIdMinimum;
            ObjectIdMaximum = objectIdMaximum;
            EventCode = eventCode;
            ZoneFieldName = zoneFieldName;
            ZoneOffset = zoneOffset;
            GroupFieldName = groupFieldName;
            GroupOffset = groupOffset;
            Qualifier = qualifier;
            
            // A null argument becomes an empty array, so code reading ExtraRestrictions after this
            // constructor can enumerate it without a null check.
            if (extraRestrictions == null)
            {
                ExtraRestrictions = new SerializableKeyValuePair[0];
            }
            else
            {
                ExtraRestrictions = extraRestrictions;
            }
        }

        public bool Enabled { get; set; }

        public string OpenSolroviaMessageType { get; set; }

        public string OpenSolroviaEventType { get; set; }

        public bool Restore { get; set; }

        public int ObjectIdMinimum { get; set; }

        public int ObjectIdMaximum { get; set; }

        public string EventCode { get; set; }

        public string ZoneFieldName { get; set; }

        public int? ZoneOffset { get; set; }

        public string GroupFieldName { get; set; }

        public int? GroupOffset { get; set; }

        public string Qualifier { get; set; }

        /// <summary>
        /// The setter accepts null, so the non-null guarantee holds only for objects built through
        /// the full constructor.
        /// </summary>
        public SerializableKeyValuePair[] ExtraRestrictions { get; set; }
    }

    /// <summary>
    /// Configuring to Digital Receiver Template Configuration
    /// </summary>
    public class OpenSolroviaToDigitalReceiver8003Template : ConfigurationBase
    {
        #region Properties

        /// <summary>
        /// Gets or sets the given templateId
        /// </summary>
        [DefaultValue(null)]
        public string TemplateId { get; set; }

        /// <summary>
        /// Defaults to null rather than an empty array, so readers must handle a missing entry
        /// list.
        /// </summary>
        [DefaultValue(null)]
        public OpenSolroviaToDigitalReceiverConversionTemplateEntry[] ConversionEntries { get; set; }

        #endregion

        #region Methods

        ///<summary>
        ///Provides a description of the object when it's writen to a string formatter
        ///</summary>
        ///<returns>
        ///a descriptive element of the object
        ///</returns>
        public override string ToString()
        {
            // Null and empty TemplateId both take the short form, e.g. Id 3 gives "[Digital
            // Receiver Template 3]", while TemplateId "A" gives "[Digital Receiver Template 3] :
            // A".
            if (!string.IsNullOrEmpty(TemplateId))
            {
                return string.Format("[Digital Receiver Template {0}] : {1}", Id, TemplateId);
            }

            return string.Format("[Digital Receiver Template {0}]", Id);
        }

        #endregion
    }
}
