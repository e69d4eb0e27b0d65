/*
 * Indexes outbound conversion entries by message class name and restore flag, each key holding an
 * ordered list of candidate entries. FindMatch returns the first enabled entry in that list whose
 * object id range and extra property restrictions accept the given message. It returns null when
 * the key is absent or nothing qualifies, so list order decides between overlapping entries.
 */
using System.Diagnostics.CodeAnalysis;
using System.Reflection;
using Solrovia.Messaging;

namespace Solrovia.Emcs.Translation.IxneDex
{
    [SuppressMessage("Microsoft.Usage", "CA2237:MarkISerializableTypesWithSerializable", Justification = "Never gets serialized.")]
    public class OpenSolroviaConversionDictionary : System.Collections.Generic.Dictionary<OpenSolroviaMessagePrimaryKey, System.Collections.Generic.List<OpenSolroviaToIxneDexConversionTemplateEntry>>
    {
        public OpenSolroviaToIxneDexConversionTemplateEntry FindMatch(string messageType, bool? restore, uint objectId, Message message)
        {
            OpenSolroviaToIxneDexConversionTemplateEntry conversionEntry = null;

            System.Collections.Generic.List<OpenSolroviaToIxneDexConversionTemplateEntry> entries;
            if (TryGetValue(new OpenSolroviaMessagePrimaryKey(messageType, restore), out entries))
            {
                foreach (OpenSolroviaToIxneDexConversionTemplateEntry entry in entries)
                {
                    if (entry.Enabled)
                    {
                        // ObjectIdMaximum -1 means no upper bound. With minimum 3 and maximum -1,
                        // object id 2 is rejected and any id from 3 upward is accepted.
                        if (objectId >= entry.ObjectIdMinimum && (entry.ObjectIdMaximum == -1 || objectId <= entry.ObjectIdMaximum))
                        {
                            // If there's secondary restriction(s) matching against internal values, check here
                            if (entry.ExtraRestrictions.Count > 0)
                            {
                                // Get the message's type (class name, like PortOnlineCommand etc
                                System.Type messageTypeType = message.GetType();
                                // Every restriction with a non-empty key must match, while the
                                // comma-separated values within one restriction are alternatives.
                                // An entry whose restrictions fail is skipped and the search
                                // continues with the next entry.
                                bool iAmOk = true;

                                foreach (SerializableKeyValuePair keyValuePair in entry.ExtraRestrictions)
                                {
                                    if (!string.IsNullOrEmpty(keyValuePair.Key))
                                    {
                                        bool propertyValueMatch = false;
                                        PropertyInfo propertyInfo = messageTypeType.GetProperty(keyValuePair.Key);

                                        if (propertyInfo != null)
                                        {
                                            // Values are split on commas without trimming and
                                            // compared exactly with the property's ToString. "1,2"
                                            // accepts a property value of 2, but "1, 2" does not,
                                            // since its second value is " 2". A key naming no
                                            // property counts as a mismatch.
                                            string[] allowedRestrictionValues = keyValuePair.Value.Split(new[] { ',' });
                                            // A null property value counts as a mismatch.
                                            object restrictionValue = propertyInfo.GetValue(message, null);

                                            foreach (string allowedRestrictionValue in allowedRestrictionValues)
                                            {
                                                if (restrictionValue != null && allowedRestrictionValue == restrictionValue.ToString())
                                                {
                                                    propertyValueMatch = true;
                                                    break;
                                                }
                                            }
                                        }

                                        if (!propertyValueMatch) iAmOk = false;
                                    }
                                }

                                if (iAmOk)
                                {
                                    conversionEntry = entry;
                                    break;
                                }
                            }
                            else
                            {
                                conversionEntry = entry;
                                break;
                            }
                        }
                    }
                }
            }

            return conversionEntry;
        }
    }
}
