using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

namespace Solrovia.Emcs.Translation.IxneDex
{
    ///<summary>
    /// A template for conversion from Open Solrovia to IxneDex.
    ///</summary>
    public class OpenSolroviaToIxneDexConversionTemplateEntry
    {
        /// <summary>
        /// The parameterless constructor leaves these at their type defaults: disabled,
        /// objectIdMinimum and objectIdMaximum both 0 rather than the -1 "ignore" value, restore
        /// null, and both lists null. An entry built that way and never given other values has a
        /// range of 0 to 0.
        /// </summary>
        private bool enabled;
        private string openSolroviaMessageType;
        private int objectIdMinimum;
        private int objectIdMaximum;
        /// <summary>
        /// This has three states: true and false select restore or change messages, and null
        /// applies to both.
        /// </summary>
        private bool? restore;
        private List<SerializableKeyValuePair> extraRestrictions;
        private string ixneDexMessageId;
        private List<FieldEntry> fields;

        ///<summary>
        /// An empty conversion entry.
        ///</summary>
        public OpenSolroviaToIxneDexConversionTemplateEntry()
        {
        }

        ///<summary>
        /// A conversion entry
        ///</summary>
        ///<param name="enabled">Whether this entry is enabled or not.
        ///Set to <see langword="false"/> to disable it.</param>
        ///<param name="openSolroviaMessageType">The type of message coming from Open Solrovia that this conversion applies to</param>
        ///<param name="objectIdMinimum">The minimum OID this conversion applies to -
        ///or <c>-1</c> to ignore this restriction</param>
        ///<param name="objectIdMaximum">The maximun OID this conversion applies to -
        ///or <c>-1</c> to ignore this restriction</param>
        ///<param name="restore">Whether this conversion applies when a restore is performed
        ///instead of when a change has been detected.
        ///<see langword="true"/> means it applies when a restore is performed -
        ///<see langword="false"/> means it applies when a change is detected,
        /// and <see langword="null"/> means it applies all the time, regardless.</param>
        ///<param name="extraRestrictions">More restrictions in order for this conversion to
        ///apply to a message -
        ///Keys are fields in the translation XML -
        ///Values are exact string matches</param>
        ///<param name="ixneDexMessageId">The Open Solrovia-like message ID associated with
        ///this conversion - this is a 4-digit string formatted in hex,
        /// and compatible with IxneDex' Digital Solrovia protocol</param>
        ///<param name="fields">The mappings between OpenSolrovia fields to IxneDex fields</param>
        public OpenSolroviaToIxneDexConversionTemplateEntry(
            bool enabled,
            string openSolroviaMessageType,
            int objectIdMinimum,
            int objectIdMaximum,
            bool? restore,
            List<SerializableKeyValuePair> extraRestrictions,
            string ixneDexMessageId,
            List<FieldEntry> fields)
        {
            this.enabled = enabled;
            this.openSolroviaMessageType = openSolroviaMessageType;
            // No check is made here that the minimum is at most the maximum, or that a negative
            // value is exactly -1. For example, minimum -1 and maximum 100 is stored as given and
            // limits only the upper end.
            this.objectIdMinimum = objectIdMinimum;
            this.objectIdMaximum = objectIdMaximum;
            // A null value here means the entry applies to both restore and change messages.
            this.restore = restore;
            // The 4-digit hex format is not checked here. The string is stored as given, including
            // null.
            this.ixneDexMessageId = ixneDexMessageId;
            // A null argument becomes an empty list, so after this constructor the lists can be
            // iterated without a null check. The parameterless constructor and the property
            // setters can still leave them null.
            if (fields == null) this.fields = new List<FieldEntry>();
            else this.fields = fields;
            // The caller's list is stored by reference, not copied, so later changes the caller
            // makes to it show up in this entry.
            if (extraRestrictions == null)
                this.extraRestrictions = new List<SerializableKeyValuePair>();
            else this.extraRestrictions = extraRestrictions;
        }

        ///<summary>
        /// Set this to <see langword="false"/> to disable this conversion entry
        ///</summary>
        public bool Enabled
        {
            get { return enabled; }
            set { enabled = value; }
        }

        ///<summary>
        /// The type of message coming from Open Solrovia that this conversion applies to
        ///</summary>
        public string OpenSolroviaMessageType
        {
            get { return openSolroviaMessageType; }
            set { openSolroviaMessageType = value; }
        }

        ///<summary>
        /// The minimum OID (object identifier) that this conversion will apply to - will be used
        /// to filter message with the OID field in the range or disregarded otherwise -
        /// note that if we're looking at a 'Group Request' and one of the OIDs is in
        /// the range from this minimum to the maximum then the 'Group Request' will be split
        /// into two -> one containing those OIDs within the range and one containing those
        /// outside of the range. If this is set to <c>-1</c> then no filtering will be performed on
        /// the message for OIDs in that direction.
        ///</summary>
        public int ObjectIdMinimum
        {
            get { return objectIdMinimum; }
            set { objectIdMinimum = value; }
        }

        ///<summary>
        /// The maximum OID (object identifier) that this conversion will apply to - will be used
        /// to filter message with the OID field in the range or disregarded otherwise -
        /// note that if we're looking at a 'Group Request' and one of the OIDs is in
        /// the range from the minimum to this maximum then the 'Group Request' will be split
        /// into two -> one containing those OIDs within the range and one containing those
        /// outside of the range. If this is set to <c>-1</c> then no filtering will be performed on
        /// the message for OIDs in that direction.
        ///</summary>
        public int ObjectIdMaximum
        {
            get { return objectIdMaximum; }
            set { objectIdMaximum = value; }
        }

        ///<summary>
        /// <see langword="true"/> means it applies when a restore is performed
        /// instead of when a change has been detected.
        /// <see langword="false"/> means it applies when a change is detected, and
        /// <see langword="null"/> means it applies all the time, regardless.
        ///</summary>
        public bool? Restore
        {
            get { return restore; }
            set { restore = value; }
        }

        ///<summary>
        /// The IxneDex-compatible message ID that will be sent in the
        /// Host Telegram/Auto-open messages
        ///</summary>
        public string IxneDexMessageId
        {
            get { return ixneDexMessageId; }
            set { ixneDexMessageId = value; }
        }

        ///<summary>
        /// The fields that will be mapped to IxneDex
        ///</summary>
        [SuppressMessage("Microsoft.Design", "CA1002:DoNotExposeGenericLists",
            Justification="For XML serialization."),
         SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly",
            Justification="For XML serialization.")]
        public List<FieldEntry> Fields
        {
            // The getter returns the stored list itself, so callers that add or remove items
            // change this entry directly.
            get { return fields; }
            set { fields = value; }
        }

        ///<summary>
        /// Restrictions to the Open Solrovia message in order for this conversion entry to
        /// apply -
        /// Keys are fields in the translation XML -
        /// Values are exact string matches
        /// The key can only be a field within a field group - at the moment, this is a
        /// desgin limitation of the translation XML but this only applies to fields
        /// not in field groups actually being restricted in any conversion entries. So
        /// whilst the translation XML can support fields within fields, this won't be used.
        /// The datatype is a list of key value pairs because it is
        /// not possible to serialize a dictionary without rather difficult workarounds,
        /// and we need to serialize this data for configurator to be able to work
        ///</summary>
        [SuppressMessage("Microsoft.Design", "CA1002:DoNotExposeGenericLists",
            Justification = "For XML serialization."),
         SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly",
            Justification = "For XML serialization.")]
        public List<SerializableKeyValuePair> ExtraRestrictions
        {
            // The getter returns the stored list itself, so changes made through it alter this
            // entry's restrictions.
            get { return extraRestrictions; }
            set { extraRestrictions = value; }
        }
    }
    
    ///<summary>
    /// This is a field entry for use with translation of Open Solrovia to IxneDex
    ///</summary>
    [SuppressMessage("Microsoft.Performance", "CA1815:OverrideEqualsAndOperatorEqualsOnValueTypes")]
    [Serializable]
    public class FieldEntry
    {
        /// <summary>
        /// The 00-FF range described below is not enforced. Any int is stored.
        /// </summary>
        private int fieldNumber;
        private string fieldValue;
        private bool isLiteral;
        private int fieldOffset;

        ///<summary>
        /// An empty field entry
        ///</summary>
        public FieldEntry()
        {
            // An empty field entry is a literal with offset 0 and field number 0, so it never
            // triggers a lookup by OID.
            this.fieldNumber = 0;
            this.fieldValue = string.Empty;
            // The field is set explicitly because the type default for a bool would be false,
            // which would make an empty entry a lookup instead of a literal.
            this.isLiteral = true;
            this.fieldOffset = 0;
        }

        ///<summary>
        /// A field entry for use with translation of Open Solrovia to IxneDex
        ///</summary>
        ///<param name="fieldNumber">The field number in IxneDex world that this
        ///field will translate to - this is a 2-digit Hex in the range 00-FF</param>
        ///<param name="fieldValue">The value to insert - 
        ///either a string literal or the NUMBER of the field to be inserted,
        /// as opposed to the field name, so for example <c>TR_OBJECT_ID</c> would become <c>3</c></param>
        ///<param name="fieldOffset">This can be set to a negative or positive value, if we need
        ///to add/subtract a value from a field's value</param>
        ///<param name="isLiteral">Whether the <paramref name="fieldValue"/> is a literal string or
        ///not - if it is not a literal then we make an attempt to lookup the value from
        ///the IxneDex-compatible object with the current OID</param>
        public FieldEntry(int fieldNumber, string fieldValue, int fieldOffset, bool isLiteral)
        {
            // The parameter order (number, value, offset, literal) differs from the field order.
            // fieldNumber and fieldOffset are both int, so swapped arguments still compile.
            this.fieldNumber = fieldNumber;
            this.fieldValue = fieldValue;
            this.isLiteral = isLiteral;
            this.fieldOffset = fieldOffset;
        }

        ///<summary>
        /// The field number in IxneDex world that this
        /// field will translate to - this is a 2-digit Hex in the range 00-FF
        ///</summary>
        public int FieldNumber
        {
            get { return fieldNumber; }
            set { fieldNumber = value; }
        }

        ///<summary>
        /// The value to insert - 
        /// either a string literal or the NUMBER of the field to be inserted,
        /// as opposed to the field name, so for example <c>TR_OBJECT_ID</c> would become <c>3</c>
        ///</summary>
        public string FieldValue
        {
            // When IsLiteral is false, this holds a field number written as text, for example "3",
            // not a field name.
            get { return fieldValue; }
            set { fieldValue = value; }
        }

        ///<summary>
        /// This can be set to a negative or positive value, if we need
        /// to add/subtract a value from a field's value
        ///</summary>
        public int FieldOffset
        {
            get { return fieldOffset; }
            set { fieldOffset = value; }
        }

        ///<summary>
        /// Whether the <see cref="FieldValue"/> is a literal string or
        /// not - if it is not a literal then we make an attempt to lookup the value from
        /// the IxneDex-compatible object with the current OID
        ///</summary>
        public bool IsLiteral
        {
            get { return isLiteral; }
            set { isLiteral = value; }
        }
    }
}
