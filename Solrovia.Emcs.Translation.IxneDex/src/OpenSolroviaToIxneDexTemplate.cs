/*
 * Holds a conversion template, an id plus a list of entries, in a form XmlSerializer can fill, and
 * groups those entries into a dictionary keyed by message type and restore flag.
 * OpenSolroviaMessagePrimaryKey is that key; its hash and equality both depend on the type string
 * and the nullable flag, so entries sharing a pair end up in one list.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

namespace Solrovia.Emcs.Translation.IxneDex
{
    [Serializable]
    public class OpenSolroviaToIxneDexTemplate
    {
        private string templateId;
        private List<OpenSolroviaToIxneDexConversionTemplateEntry> conversionEntries;

        /// <summary>
        /// XmlSerializer uses this public parameterless constructor and the read/write properties
        /// to create and fill the object from XML.
        /// </summary>
        public OpenSolroviaToIxneDexTemplate() { }
        
        [SuppressMessage("Microsoft.Design", "CA1002:DoNotExposeGenericLists")]
        public OpenSolroviaToIxneDexTemplate(string templateId, List<OpenSolroviaToIxneDexConversionTemplateEntry> conversionEntries)
        {
            this.templateId = templateId;
            this.conversionEntries = conversionEntries;
        }

        public string TemplateId
        {
            get { return templateId; }
            set { templateId = value; }
        }

        [SuppressMessage("Microsoft.Design", "CA1002:DoNotExposeGenericLists")]
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly")]
        public List<OpenSolroviaToIxneDexConversionTemplateEntry> ConversionEntries
        {
            get { return conversionEntries; }
            set { conversionEntries = value; }
        }

        [SuppressMessage("Microsoft.Design", "CA1006:DoNotNestGenericTypesInMemberSignatures")]
        public OpenSolroviaConversionDictionary BuildLookupTable()
        {
            OpenSolroviaConversionDictionary conversionDictionary = new OpenSolroviaConversionDictionary();

            // Throws NullReferenceException if ConversionEntries was never set. Within each list,
            // entries keep their input order. Example: A("Alarm", true), B("Alarm", true) and
            // C("Alarm", null) give ("Alarm", true) → [A, B] and ("Alarm", null) → [C].
            foreach (OpenSolroviaToIxneDexConversionTemplateEntry entry in conversionEntries)
            {
                List<OpenSolroviaToIxneDexConversionTemplateEntry> list;

                OpenSolroviaMessagePrimaryKey key = new OpenSolroviaMessagePrimaryKey(entry.OpenSolroviaMessageType, entry.Restore);
                if (conversionDictionary.TryGetValue(key, out list))
                {
                    //if found directly set if not found build set and add
                    list.Add(entry);
                }
                else
                {
                    list = new List<OpenSolroviaToIxneDexConversionTemplateEntry>();
                    list.Add(entry);
                    conversionDictionary.Add(key, list);
                }
            }

            return conversionDictionary;
        }
    }
    public struct OpenSolroviaMessagePrimaryKey
    {
        private string openSolroviaMessageType;
        /// <summary>
        /// Null is a third state here, distinct from true and false in both hashing and equality.
        /// </summary>
        private Nullable<bool> restore;

        public OpenSolroviaMessagePrimaryKey(string openSolroviaMessageType, Nullable<bool> restore)
        {
            this.openSolroviaMessageType = openSolroviaMessageType;
            this.restore = restore;
        }

        public string OpenSolroviaMessageType
        {
            get { return openSolroviaMessageType; }
            set { openSolroviaMessageType = value; }
        }

        public Nullable<bool> Restore
        {
            get { return restore; }
            set { restore = value; }
        }

        public override int GetHashCode()
        {
            // Hashes the joined string: type "Alarm" with restore true hashes "AlarmTrue", with
            // null "AlarmNULL". Keys equal under Equals build the same string, so equal keys get
            // equal hashes.
            return (openSolroviaMessageType + (restore.HasValue ? restore.Value.ToString() : "NULL")).GetHashCode();
        }

        public override bool Equals(object obj)
        {
            if (obj is OpenSolroviaMessagePrimaryKey)
            {
                OpenSolroviaMessagePrimaryKey that = (OpenSolroviaMessagePrimaryKey)obj;
                // Strings compare by value and Restore uses lifted nullable equality, so two null
                // flags match while null and false differ.
                return this.OpenSolroviaMessageType == that.OpenSolroviaMessageType && this.Restore == that.Restore;
            }
            return false;
        }

        public static bool operator == (OpenSolroviaMessagePrimaryKey key1, OpenSolroviaMessagePrimaryKey key2)
        {
            // Both keys are structs boxed for ReferenceEquals, so neither check sees null and the
            // result comes from Equals.
            if (object.ReferenceEquals(key1, null) && object.ReferenceEquals(key2, null))
                return true;
            else if (!object.ReferenceEquals(key1, null))
                return key1.Equals(key2);
            else
                return false;
        }

        public static bool operator != (OpenSolroviaMessagePrimaryKey key1, OpenSolroviaMessagePrimaryKey key2)
        {
            // As with ==, the null checks never match, so this is the negation of Equals.
            if (object.ReferenceEquals(key1, null) && object.ReferenceEquals(key2, null))
                return false;
            else if (!object.ReferenceEquals(key1, null))
                return !key1.Equals(key2);
            else
                return true;
        }

    }
}
