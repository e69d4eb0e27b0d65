/*
 * Picks the conversion entry that applies to one incoming message. Candidates are the entries
 * grouped under the key of message type, event type and restore flag, kept in the order
 * BuildLookupTable added them. Each candidate is checked against enabled state, object id range,
 * classic address flag and optional property restrictions read from the message by reflection. The
 * first one that passes every check is returned.
 */
namespace Solrovia.Emcs.Translation.Redcare
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using System.Reflection;
    using Solrovia.Messaging;

    [SuppressMessage("Microsoft.Usage", "CA2237:MarkISerializableTypesWithSerializable", Justification = "Never gets serialized.")]
    public class OpenSolroviaConversionDictionary : Dictionary<OpenSolroviaMessagePrimaryKey, List<OpenSolroviaToRedcareConversionTemplateEntry>>
    {
        /// <summary>
        /// Returns null if the key is absent or if no entry in its list passes every filter.
        /// </summary>
        public OpenSolroviaToRedcareConversionTemplateEntry FindMatch(bool isClassicRedcare, string messageType, string eventType, bool restore, uint objectId, Message message)
        {
            OpenSolroviaToRedcareConversionTemplateEntry match = null;

            List<OpenSolroviaToRedcareConversionTemplateEntry> entries;
            if (TryGetValue(new OpenSolroviaMessagePrimaryKey(messageType, eventType, restore), out entries))
            {
                foreach (OpenSolroviaToRedcareConversionTemplateEntry entry in entries)
                {
                    if (!entry.Enabled)
                    {
                        continue;
                    }
                    
                    // Both bounds are inclusive: with minimum 10 and maximum 20, ids 10 and 20
                    // pass and 21 is skipped.
                    if (objectId < entry.ObjectIdMinimum || objectId > entry.ObjectIdMaximum)
                    {
                        continue;
                    }

                    // The entry's classic address flag must equal the caller's isClassicRedcare,
                    // so classic and non-classic entries never match each other's messages.
                    if (entry.ContainsClassicAddressField != isClassicRedcare)
                    {
                        continue;
                    }

                    // Each restriction names a public property of the message's runtime type, and
                    // its value is a comma-separated list of accepted strings. Every restriction
                    // must hold, and any one listed value is enough for that restriction: Value
                    // "1,2" matches a property whose ToString() gives "2".
                    if (entry.ExtraRestrictions.Count > 0)
                    {
                        Type t = message.GetType();
                        bool currentMatch = true;
                        foreach (SerializableKeyValuePair kvp in entry.ExtraRestrictions)
                        {
                            // A restriction with an empty key is ignored, so an entry whose
                            // restrictions all have empty keys matches like an unrestricted one.
                            if (string.IsNullOrEmpty(kvp.Key))
                            {
                                continue;
                            }

                            bool found = false;

                            PropertyInfo prop = t.GetProperty(kvp.Key);
                            if (prop != null)
                            {
                                // Split does not trim, so "1, 2" yields " 2", which does not match
                                // "2".
                                string[] values = kvp.Value.Split(',');

                                var array = prop.GetValue(message, null);

                                foreach (string val in values)
                                {
                                    if (array != null && val == array.ToString())
                                    {
                                        found = true;
                                        break;
                                    }
                                }
                            }

                            // A missing property or a null property value also leaves found false
                            // and rejects the entry.
                            if (!found) currentMatch = false;
                        }

                        // A rejected entry falls through to the next candidate in the list.
                        if (currentMatch)
                        {
                            match = entry;
                            break;
                        }
                    }
                    else
                    {
                        match = entry;
                        break;
                    }
                }
            }

            return match;
        }
    }
}
