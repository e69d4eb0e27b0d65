/*
 * Translates pass-through events only outward to Zendenex; the inbound direction returns null.
 * ToZendenex splits the event string into key=value pairs separated by semicolons. The sub type
 * then picks a Redcare operator message built from those keys, or a third-party panel status
 * response built from a hex string. Any other sub type returns null.
 */
using System;
using System.Collections.Generic;
using Solrovia.Emcs.ConfigurationContracts;
using Solrovia.Emcs.Translation.Zendenex.CommonUse;
using Solrovia.Emcs.Translation.Zendenex.Events;
using Solrovia.Emcs.Translation.Zendenex.Responses;
using Solrovia.Messaging;
using Solrovia.Messaging.Enums;

namespace Solrovia.Emcs.Translation.Zendenex.Translation
{
    /// <summary>
    /// Translate pass-through events to Zendenex
    /// </summary>
    internal class PassThroughEventTranslator : EventTranslatorBase
    {
        /// <summary>
        /// Used as the target service identifier when addressing operator messages.
        /// </summary>
        private int protocolServiceId;

        public PassThroughEventTranslator(int controllerOffset, int systemId, int protocolServiceId, ISiteTimeZones timeZoneData)
            :base(controllerOffset, systemId, timeZoneData)
        {
            this.protocolServiceId = protocolServiceId;
        }

        public override ICollection<Message> ToOpenSolrovia(ZendenexMessage message, LogicalAddress sourceAddress, int sequenceId, bool sequenceIdReset)
        {
            return null;
        }

        public override ZendenexMessage ToZendenex(Message message)
        {
            var passThroughEvent = message as PassThroughEventMessage;
            var passSubType = passThroughEvent.PassThroughEventType;

            var parts = new Dictionary<string, string>();
            // Only pieces with exactly one '=' are kept: "Text=Hi;Final=No" gives {Text: Hi,
            // Final: No}, while "a=b=c" or "x" are dropped. A repeated key makes Dictionary.Add
            // throw.
            foreach (var section in passThroughEvent.PassThroughEvent.Split(';'))
            {
                var sections = section.Split('=');
                if (sections.Length == 2)
                    parts.Add(sections[0], sections[1]);
            }
            
            switch (passSubType)
            {
                case "Operator Message":
                    {// Operator Message (Red Care)
                        // Extract the text.
                        var sequence = 0U;
                        // These defaults apply when a key is absent: sequence 0, final true, and
                        // placeholder text.
                        var final = true;
                        var text = "Could not retrieve text!";

                        if (parts.ContainsKey("Command Sequence"))
                            sequence = UInt32.Parse(parts["Command Sequence"], System.Globalization.CultureInfo.InvariantCulture);
                        if (parts.ContainsKey("Final"))
                        {
                            // Only the first character is checked: "No" or "n" gives false, and
                            // any other value leaves final true.
                            if (parts["Final"][0] == 'N' || parts["Final"][0] == 'n') 
                                final = false;
                        }
                        if (parts.ContainsKey("Text"))
                            text = parts["Text"];

                        var operatorMessageBytes = new RedcareOperatorMessageEvent(message.UtcTimestamp, sequence, final, text);
                        // Operator messages go to the Red5470 network element using the stored
                        // protocol service identifier, not an RTU number.
                        return new ZendenexMessage(NetworkElementType.Red5470, 0, protocolServiceId, 0, false, false, operatorMessageBytes);
                    }
                case "Panel Status":
                    {
                        // Extract passthrough status
                        if (parts.ContainsKey("Status"))
                        {
                            byte[] result = null;
                            var hexValues = parts["Status"];
                            // Status must be non-empty and of even length: "0A1F" gives bytes
                            // {0x0A, 0x1F}, while an odd length skips conversion and falls through
                            // to null.
                            if (parts["Status"].Length > 0 && hexValues.Length % 2 == 0)
                            {
                                result = new byte[hexValues.Length/2];
                                for (var i = 0; i < hexValues.Length; i += 2)
                                    result[i/2] = Convert.ToByte(hexValues.Substring(i, 2), 16);

                                var thirdpartyStatus = new ThirdPartyPanelStatusResponse(result);
                                // Unlike operator messages, the panel status response is addressed
                                // by the event's RTU number.
                                return new ZendenexMessage(DetermineRtuNumber(passThroughEvent), 0, false, false, thirdpartyStatus);
                            }
                        }
                        break;
                    }
            }

            // This is reached for unknown sub types and for panel status with a missing or
            // odd-length Status value.
            return null;
        }
    }
}
