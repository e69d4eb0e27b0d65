/*
 * Describes one rule for turning an OpenSolrovia message and event into a Redcare message, and
 * builds that Redcare message text from its numbered field list. RedcareMessage lays the fields
 * out once into a cached template and records where the Redcare address or TA number must go. On
 * each later call it inserts the caller's address or TA number at that spot. The cached text, its
 * offsets and the ContainsClassicAddressField answer are worked out on first use and are not
 * refreshed when Fields changes afterward.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using Solrovia.Emcs.ProtocolService.CommonProtocol;
using System.Diagnostics.CodeAnalysis;

namespace Solrovia.Emcs.Translation.Redcare
{
    public class OpenSolroviaToRedcareConversionTemplateEntry
    {


        private bool enabled;
        private string openSolroviaMessageType;
        private string openSolroviaEventType;
        private bool restore;
        private int objectIdMinimum;
        private int objectIdMaximum;
        private string redcareMessageId;
        private List<FieldEntry> fields;
        private List<SerializableKeyValuePair> extraRestrictions;


        /// <summary>
        /// Derived state filled by the first RedcareMessage call: the template text and the offsets
        /// where the address or TA number is inserted.
        /// </summary>
        [NonSerialized]
        private string redcareMessage;
        [NonSerialized]
        private int redcareIdPositionInMessage;
        [NonSerialized]
        private int taNumberPositionInMessage;
        [NonSerialized]
        private bool? containsClassicAddressField;
        /// <summary>
        /// Guards building and reading the cached template, so concurrent callers don't interleave
        /// its construction.
        /// </summary>
        private readonly object redcareMessageLock = new object();

        public OpenSolroviaToRedcareConversionTemplateEntry()
        { fields = new List<FieldEntry>(); extraRestrictions = new List<SerializableKeyValuePair>(); }

        public OpenSolroviaToRedcareConversionTemplateEntry(bool enabled, string openSolroviaMessageType, string openSolroviaEventType,
            bool restore, int objectIdMinimum, int objectIdMaximum, string redcareMessageId, List<FieldEntry> fields)
            : this( enabled, openSolroviaMessageType, openSolroviaEventType, restore, objectIdMinimum, objectIdMaximum,
                redcareMessageId, fields, null )
        {
        }

        [SuppressMessage( "Microsoft.Design", "CA1002:DoNotExposeGenericLists" )]
        public OpenSolroviaToRedcareConversionTemplateEntry(bool enabled, string openSolroviaMessageType, string openSolroviaEventType,
            bool restore, int objectIdMinimum, int objectIdMaximum, string redcareMessageId, List<FieldEntry> fields, List<SerializableKeyValuePair> extraRestrictions )
        {
            this.enabled = enabled;
            this.openSolroviaMessageType = openSolroviaMessageType;
            this.openSolroviaEventType = openSolroviaEventType;
            this.restore = restore;
            this.objectIdMinimum = objectIdMinimum;
            this.objectIdMaximum = objectIdMaximum;
            this.redcareMessageId = redcareMessageId;

            // Null lists become empty lists, so both collections are non-null after construction.
            // A non-null list is kept by reference, so the caller's later changes show here.
            if( fields == null )
                this.fields = new List<FieldEntry>();
            else
                this.fields = fields;

            if( extraRestrictions == null )
                this.extraRestrictions = new List<SerializableKeyValuePair>();
            else
                this.extraRestrictions = extraRestrictions;
        }

        public bool Enabled
        {
            get { return enabled; }
            set { enabled = value; }
        }

        public string OpenSolroviaMessageType
        {
            get { return openSolroviaMessageType; }
            set { openSolroviaMessageType = value; }
        }

        public string OpenSolroviaEventType
        {
            get { return openSolroviaEventType; }
            set { openSolroviaEventType = value; }
        }

        public bool Restore
        {
            get { return restore; }
            set { restore = value; }
        }

        public int ObjectIdMinimum
        {
            get { return objectIdMinimum; }
            set { objectIdMinimum = value; }
        }

        public int ObjectIdMaximum
        {
            get { return objectIdMaximum; }
            set { objectIdMaximum = value; }
        }

        public string RedcareMessageId
        {
            get { return redcareMessageId; }
            set { redcareMessageId = value; }
        }

        /// <summary>
        /// Checks if the generated message contains classic address field
        /// </summary>
        public bool ContainsClassicAddressField
        {
            get
            {
                // True when any field is flagged IsRedcareId. The scan runs once and its result is
                // cached.
                if( !containsClassicAddressField.HasValue )
                {
                    containsClassicAddressField = false;
                    foreach( FieldEntry field in fields )
                    {
                        if( field.IsRedcareId )
                        {
                            containsClassicAddressField = true;
                            break;
                        }
                    }
                }
                return containsClassicAddressField.Value;
            }
        }

        [SuppressMessage( "Microsoft.Design", "CA1002:DoNotExposeGenericLists", Justification = "For XML serialization." )]
        [SuppressMessage( "Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly",
            Justification = "For XML serialization." )]
        public List<FieldEntry> Fields
        {
            get { return fields; }
            set { fields = value; }
        }


        [SuppressMessage( "Microsoft.Design", "CA1002:DoNotExposeGenericLists", Justification = "For XML serialization." )]
        [SuppressMessage( "Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly",
            Justification = "For XML serialization." )]
        public List<SerializableKeyValuePair> ExtraRestrictions
        {
            get { return extraRestrictions; }
            set { extraRestrictions = value; }
        }

        public string RedcareMessage( string messageFieldDelimiter, RedcareRadix radix, RedcareAddress redcareAddress, int? taNumber )
        {
            // Monitor locks are reentrant, so the recursive call at the end re-enters this lock on
            // the same thread without blocking.
            lock (redcareMessageLock)
            {
            // Fast path once the template exists: at most one value is inserted, and the address
            // takes priority over the TA number. With neither available, the template comes back
            // unchanged with its slots empty.
            if (redcareMessage != null && redcareMessage.Length > 0)
            {
                if (redcareIdPositionInMessage != 0 && redcareAddress != null)
                    return this.redcareMessage.Insert(redcareIdPositionInMessage, redcareAddress.ToString());

                else if (taNumberPositionInMessage != 0 && taNumber.HasValue)
                {
                    // Decimal writes the TA number with ToString(), and any other radix gives
                    // uppercase hex, e.g. 255 becomes "FF".
                    if (radix == RedcareRadix.Decimal)
                        return redcareMessage.Insert(taNumberPositionInMessage, taNumber.Value.ToString());
                    else
                        return redcareMessage.Insert(taNumberPositionInMessage, taNumber.Value.ToString("X"));
                }
                else
                    return redcareMessage;

            }

            // The template starts with a delimiter, the message id and another delimiter, e.g.
            // ",A1," for delimiter "," and id "A1". The delimiter passed on this first call fixes
            // the layout for all later calls.
            redcareMessage = messageFieldDelimiter + RedcareMessageId + messageFieldDelimiter;

            // The highest field number sets how many positions are emitted. Fields numbered 0 or
            // below never appear.
            int lastFieldNumber = 0;
            foreach (FieldEntry field in Fields)
            {
                if (field.FieldNumber > lastFieldNumber)
                    lastFieldNumber = field.FieldNumber;
            }

            int redcareIdFieldNumber = 0;
            int commandSequenceNumberFieldNumber = 0;
            int taNumberFieldNumber = 0;
            for (int i = 1; i <= lastFieldNumber; i++)
            {
                // A fresh FieldEntry has FieldNumber 0, which never equals i. So when no listed
                // field has number i, the check below falls to the empty-field branch. With
                // duplicate numbers, the first in the list wins.
                FieldEntry fieldEntry = new FieldEntry();
                foreach (FieldEntry entry in Fields)
                {
                    if (entry.FieldNumber == i)
                    {
                        fieldEntry = entry;
                        break;
                    }
                }

                if (fieldEntry.FieldNumber == i)
                {
                    if (fieldEntry.IsRedcareId)
                    {
                        redcareIdFieldNumber = i;
                        // The offset is taken before the delimiter is added, so the inserted
                        // address lands inside this field. With ",A1,X," built so far the offset
                        // is 6, the text becomes ",A1,X,," and inserting "ADDR" at 6 gives
                        // ",A1,X,ADDR,".
                        redcareIdPositionInMessage = redcareMessage.Length;
                        redcareMessage += messageFieldDelimiter;
                    }
                    else if (fieldEntry.IsCommandSequenceNumber)
                    {
                        // The command sequence number slot is left empty, and its position is only
                        // reported in the trailer; this method never fills it.
                        commandSequenceNumberFieldNumber = i;
                        redcareMessage += messageFieldDelimiter;
                    }
                    else if (fieldEntry.IsTANumber)
                    {
                        taNumberFieldNumber = i;
                        taNumberPositionInMessage = redcareMessage.Length;
                        redcareMessage += messageFieldDelimiter;
                    }
                    else
                    {
                        // A plain field writes its fixed value, or nothing when the value is null,
                        // then the delimiter.
                        if (fieldEntry.FieldValue != null)
                            redcareMessage = redcareMessage + fieldEntry.FieldValue + messageFieldDelimiter;
                        else
                            redcareMessage += messageFieldDelimiter;
                    }
                }
                else //Add empty field
                {
                    redcareMessage += messageFieldDelimiter;
                }
            }

            // Trailer of three field numbers, for the Redcare id, command sequence number and TA
            // number, each 0 when no field carries that flag. Invariant culture keeps the digits
            // plain. Continuing the example, the full template is ",A1,X,,2,0,0,".
            redcareMessage = redcareMessage + redcareIdFieldNumber.ToString( CultureInfo.InvariantCulture ) + messageFieldDelimiter;

            redcareMessage = redcareMessage + commandSequenceNumberFieldNumber.ToString( CultureInfo.InvariantCulture ) + messageFieldDelimiter;

            redcareMessage = redcareMessage + taNumberFieldNumber.ToString( CultureInfo.InvariantCulture ) + messageFieldDelimiter;

            // With the template now cached, the recursive call takes the fast path above to insert
            // the caller's values.
            return RedcareMessage( messageFieldDelimiter, radix, redcareAddress, taNumber );
            }
        }
    }
}
