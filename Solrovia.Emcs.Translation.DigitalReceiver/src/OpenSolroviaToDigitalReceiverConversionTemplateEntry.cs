/*
 * Holds one mutable template entry whose values are only stored and returned, with no logic beyond
 * defaulting one list. It offers a parameterless constructor and public read/write properties,
 * which the suppression justifications tie to XML serialization. It also offers a full constructor
 * that sets every field at once. Each property reads or writes its own backing field directly, so
 * nothing checks values or keeps them consistent with each other.
 */
namespace Solrovia.Emcs.Translation.DigitalReceiver
{
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;

    public class OpenSolroviaToDigitalReceiverConversionTemplateEntry
    {
        #region Fields

        private bool enabled;
        private string openSolroviaMessageType;
        private string openSolroviaEventType;
        private bool restore;
        private int objectIdMinimum;
        private int objectIdMaximum;
        private string eventCode;
        private string zoneFieldName;
        /// <summary>
        /// Nullable, so a missing offset (null) stays distinct from an offset of zero; groupOffset
        /// works the same way.
        /// </summary>
        private int? zoneOffset;
        private string groupFieldName;
        private int? groupOffset;
        private string qualifier;
        /// <summary>
        /// Can be null when the parameterless constructor is used or the setter is given null, so
        /// readers should not assume a list exists.
        /// </summary>
        private List<SerializableKeyValuePair> extraRestrictions;

        #endregion

        #region Constructors

        /// <summary>
        /// Leaves every field at its default: false for the flags, 0 for both identifier bounds,
        /// and null for the strings, offsets and extraRestrictions. A serializer then fills them
        /// through the property setters.
        /// </summary>
        public OpenSolroviaToDigitalReceiverConversionTemplateEntry()
        {
        }

        /// <summary>
        /// Copies each argument into its field unchanged, so the two bounds are kept exactly as
        /// passed, without being compared or reordered.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1002:DoNotExposeGenericLists", Justification = "For XML serialization.")]
        public OpenSolroviaToDigitalReceiverConversionTemplateEntry(bool enabled, string openSolroviaMessageType, string openSolroviaEventType, bool restore, int objectIdMinimum, int objectIdMaximum, string eventCode, string zoneFieldName, int? zoneOffset, string groupFieldName, int? groupOffset, string qualifier, List<SerializableKeyValuePair> extraRestrictions)
        {
            this.enabled = enabled;
            this.openSolroviaMessageType = openSolroviaMessageType;
            this.openSolroviaEventType = openSolroviaEventType;
            this.restore = restore;
            this.objectIdMinimum = objectIdMinimum;
            this.objectIdMaximum = objectIdMaximum;
            this.eventCode = eventCode;
            this.zoneFieldName = zoneFieldName;
            this.zoneOffset = zoneOffset;
            this.groupFieldName = groupFieldName;
            this.groupOffset = groupOffset;
            this.qualifier = qualifier;

            // A null argument becomes a new empty list, so entries built this way always start
            // with a usable list. A non-null list is stored by reference, so later changes the
            // caller makes to it show up in this entry.
            if (extraRestrictions == null)
                this.extraRestrictions = new List<SerializableKeyValuePair>();
            else
                this.extraRestrictions = extraRestrictions;
        }

        #endregion

        #region Properties

        public bool Enabled
        {
            get { return this.enabled; }
            set { this.enabled = value; }
        }

        public string OpenSolroviaMessageType
        {
            get { return this.openSolroviaMessageType; }
            set { this.openSolroviaMessageType = value; }
        }

        public string OpenSolroviaEventType
        {
            get { return this.openSolroviaEventType; }
            set { this.openSolroviaEventType = value; }

        }

        public bool Restore
        {
            get { return this.restore; }
            set { this.restore = value; }
        }

        public int ObjectIdMinimum
        {
            get { return this.objectIdMinimum; }
            set { this.objectIdMinimum = value; }
        }

        public int ObjectIdMaximum
        {
            get { return this.objectIdMaximum; }
            set { this.objectIdMaximum = value; }
        }

        public string EventCode
        {
            get { return this.eventCode; }
            set { this.eventCode = value; }
        }

        public string ZoneFieldName
        {
            get { return this.zoneFieldName; }
            set { this.zoneFieldName = value; }
        }

        public int? ZoneOffset
        {
            get { return this.zoneOffset; }
            set { this.zoneOffset = value; }
        }

        public string GroupFieldName
        {
            get { return this.groupFieldName; }
            set { this.groupFieldName = value; }
        }

        public int? GroupOffset
        {
            get { return this.groupOffset; }
            set { this.groupOffset = value; }
        }

        public string Qualifier
        {
            get { return this.qualifier; }
            set { this.qualifier = value; }
        }

        /// <summary>
        /// The getter returns the stored list itself, so callers can add or remove items in place.
        /// The setter replaces the list outright and accepts null, unlike the full constructor.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1002:DoNotExposeGenericLists", Justification = "For XML serialization.")]
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "For XML serialization.")]
        public List<SerializableKeyValuePair> ExtraRestrictions
        {
            get { return this.extraRestrictions; }
            set { this.extraRestrictions = value; }
        }

        #endregion
    }
}
