/*
 * Translates between a text-based digital receiver protocol and OpenSolrovia Message objects, in
 * both directions. On the inbound side, ToMessage decodes the bytes as ASCII and tries the
 * configured protocol regexes in order. The first protocol that matches has its named groups R, L,
 * P, E, G and Z parsed into one or more rows. Each row is resolved through the address table and
 * then the conversion table, where the address's override template comes first, and becomes a
 * Solrovia.Messaging object that is built and filled by reflection. When any step fails, the row
 * becomes an UntranslatedEventMessage that carries the raw bytes. On the outbound side, GetBytes
 * maps an event message's controller address and class or event type to a conversion entry and
 * fills the placeholders of the configured output template. All tables are taken from the
 * configuration in the constructor, and this class only reads them afterwards.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using Solrovia.Messaging;
using Solrovia.Server.Configuration;
using Solrovia.Diagnostics;
using System.Reflection;
using Solrovia.Messaging.Enums;
using Solrovia.Emcs.ProtocolService.Contracts;
using System.Diagnostics.CodeAnalysis;
using System.Text.RegularExpressions;
using System.Globalization;

namespace Solrovia.Emcs.Translation.DigitalReceiver
{
    /// <summary>
    /// Do the translator
    /// Unit test : no
    /// </summary>
    public class DigitalReceiverTranslator : IPackedMessageTranslator<Message>
    {
        /// <summary>
        /// Logger for the declaring type, shared by all instances of the translator.
        /// </summary>
        private static readonly SolroviaLogger log = SolroviaLogger.GetLogger(MethodInfo.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// Placed in LogicalSourceAddress of every message that setAddress fills, so all inbound
        /// messages appear to come from this one receiver address.
        /// </summary>
        private readonly LogicalAddress digitalReceiverSourceAddress;
        /// <summary>
        /// Tried in list order by ToMessage; only the first protocol whose RegularExpression
        /// matches is parsed.
        /// </summary>
        private readonly IList<DigitalReceiverProtocol> protocolList;
        /// <summary>
        /// Output template for GetBytes, with letter placeholders such as {RRR0} and numeric
        /// character codes such as {65}, filled in by createDigitalReceiverMessage.
        /// </summary>
        private readonly string convertedProtocol;
        /// <summary>
        /// Keyed by receiver, line and panel; getDigitalReceiverAddressEntry also probes keys with
        /// the receiver and/or line left null.
        /// </summary>
        private readonly IDictionary<DigitalReceiverAddress, AddressMappingTemplateEntry> digitalReceiverAddressLookupTable;
        /// <summary>
        /// Keyed by the address that getControllerAddress derives; used only on the outbound path.
        /// </summary>
        private readonly IDictionary<LogicalAddress, AddressMappingTemplateEntry> openSolroviaAddressLookupTable;
        /// <summary>
        /// Maps an event code string to candidate entries that are scanned in list order against
        /// zone and group ranges.
        /// </summary>
        private readonly IDictionary<string, List<DigitalReceiverToOpenSolroviaConversionTemplateEntry>> digitalReceiverConversionLookupTable;
        /// <summary>
        /// Main outbound table, consulted only after an address's override template has produced no
        /// match.
        /// </summary>
        private readonly OpenSolroviaConversionDictionary openSolroviaConversionLookupTable;
        /// <summary>
        /// Substituted for {R...} in the output when the mapped address has no receiver number.
        /// </summary>
        private readonly int defaultReceiverNumber;
        /// <summary>
        /// Substituted for {L...} in the output when the mapped address has no line number.
        /// </summary>
        private readonly int defaultLineNumber;
        /// <summary>
        /// Regex character class used as the default message terminator in the repeated-message
        /// check in ToMessage; configuration may replace it.
        /// </summary>
        private readonly string terminatingCharacters = @"[\x14\r]";
        /// <summary>
        /// Holds named override tables; an address entry selects one by its
        /// DigitalReceiverOverrideTemplate name.
        /// </summary>
        private readonly IOverrideTemplateCache<IDictionary<string, List<DigitalReceiverToOpenSolroviaConversionTemplateEntry>>> digitalReceiverTemplateCache;
        /// <summary>
        /// Holds named outbound override tables; an address entry selects one by its
        /// OpenSolroviaOverrideTemplate name.
        /// </summary>
        private readonly IOverrideTemplateCache<IOpenSolroviaTemplateDictionary> openSolroviaTemplateCache;
        /// <summary>
        /// Searched by createOpenSolroviaMessage for types named "Solrovia.Messaging." plus the
        /// template's message type.
        /// </summary>
        private readonly Assembly solroviaMessagingAssembly;

        /// <summary>
        /// Constructor for the DigitalReceiverTranslator
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1006:DoNotNestGenericTypesInMemberSignatures")]
        public DigitalReceiverTranslator(DigitalReceiverConfiguration configuration, LogicalAddress digitalReceiverSourceAddress,
            IOverrideTemplateCache<IDictionary<string, List<DigitalReceiverToOpenSolroviaConversionTemplateEntry>>> digitalReceiverTemplateCache, 
            IOverrideTemplateCache<IOpenSolroviaTemplateDictionary> openSolroviaTemplateCache)
        {
            // Stores references to the configuration's tables rather than copies; a null
            // configuration throws NullReferenceException here.
            protocolList = configuration.ProtocolList;
            convertedProtocol = configuration.OutputProtocol;
            digitalReceiverAddressLookupTable = configuration.DigitalReceiverAddressLookupTable;
            openSolroviaAddressLookupTable = configuration.OpenSolroviaAddressLookupTable;
            digitalReceiverConversionLookupTable = configuration.DigitalReceiverConversionLookupTable;
            openSolroviaConversionLookupTable = configuration.OpenSolroviaConversionLookupTable;
            defaultReceiverNumber = configuration.DefaultReceiverNumber;
            defaultLineNumber = configuration.DefaultLineNumber;
            this.digitalReceiverSourceAddress = digitalReceiverSourceAddress;
            this.digitalReceiverTemplateCache = digitalReceiverTemplateCache;
            this.openSolroviaTemplateCache = openSolroviaTemplateCache;
            // Only a non-null value overrides the default terminator class, so the value must
            // itself be a valid regex fragment.
            if (configuration.TerminatingCharacters != null)
                terminatingCharacters = configuration.TerminatingCharacters;
            // Loaded once per instance so that every inbound row resolves its message type against
            // the same assembly.
            solroviaMessagingAssembly = Assembly.Load("Solrovia.Messaging");
        }

        /// <summary>
        /// Converts a protocol supported by the DigitalReceiverTranslator to an OpenSolrovia message.
        /// </summary>
        /// <param name="data">The protocol byte data to convert.</param>
        /// <returns>An OpenSolrovia message.</returns>
        public ICollection<Message> ToMessage(byte[] data)
        {
            if (data == null)
                throw new ArgumentNullException("data");

            // .NET's ASCII decoder turns bytes above 0x7F into '?', so the regexes see only 7-bit
            // text.
            var stringData = ASCIIEncoding.ASCII.GetString(data);

            var messageList = new List<Message>();

            // Parsing adds at least one message per row whenever it returns normally, so later
            // protocols are never needed once one matches.
            foreach (DigitalReceiverProtocol protocol in protocolList)
            {
                if (Regex.IsMatch(stringData, protocol.RegularExpression))
                {
                    parseDigitalReceiverData(data, stringData, protocol, messageList);
                    break;
                }
            }

            // This is true only when no protocol matched, because a matched protocol either adds
            // messages or throws.
            if (messageList.Count == 0)
            {
                // The pattern matches any text that ends in a terminator and is immediately
                // repeated twice more. For example, "AB\r" followed by "AB\r" and "AB\r" matches,
                // but "AB\rCD\rAB\r" does not.
                string pattern = @"(?'message'.+" + this.terminatingCharacters +
                    @")\k'message'\k'message'";

                if (System.Text.RegularExpressions.Regex.IsMatch(stringData, pattern))
                {
                    // A null address gives the untranslated message the default local source
                    // address built in createUntranslatedEventMessage.
                    messageList.Add((Message)createUntranslatedEventMessage(null, data));
                }
            }

            // Empty when no protocol matched and the input was not a triple repeat.
            return messageList;
        }

        /// <summary>
        /// Converts a protocol supported by the DigitalReceiverTranslator to an OpenSolrovia message.
        /// </summary>
        /// <param name="data">The protocol data to convert.</param>
        /// <returns>An OpenSolrovia message.</returns>
        public ICollection<Message> ToMessage(Stream data)
        {
            // Returns null rather than an empty list when nothing is left to read after Position.
            if (data.Position >= data.Length)
                return null;

            // The buffer is sized from the bytes remaining after the current Position, and
            // reading repeats until the buffer is full or the stream ends.
            byte[] packet = new byte[data.Length - data.Position];
            int offset = 0;
            int read;
            while (offset < packet.Length && (read = data.Read(packet, offset, packet.Length - offset)) > 0)
                offset += read;
            // Trims the buffer when the stream ended early, so that trailing zero bytes are not
            // decoded as text.
            if (offset < packet.Length)
                Array.Resize(ref packet, offset);
            return ToMessage(packet);
        }
    
        /// <summary>
        /// Converts an OpenSolrovia message to a protocol supported by the protocol decoder.
        /// </summary>
        /// <param name="message">An OpenSolrovia message.</param>
        /// <returns>The protocol byte data to convert.</returns>
        public byte[] GetBytes(Message message)
        {
            // Returns null for every message that cannot be mapped; only a fully resolved event
            // yields bytes.
            if (message == null)
                throw new ArgumentNullException("message");

            // Only Event messages are translated outbound; commands and other types return null.
            if (message.Type == MessageType.Event)
            {
                EventMessage eventMessage = message as EventMessage;
                // Non-AIO event addresses are collapsed to AIO object 1 before the lookup, so one
                // table entry covers a whole node.
                LogicalAddress controllerAddress = getControllerAddress(eventMessage);

                AddressMappingTemplateEntry addressEntry;
                // An unmapped controller means no output, not an exception.
                if (!this.openSolroviaAddressLookupTable.TryGetValue(controllerAddress, out addressEntry))
                {
                    return null;
                }

                Type messageType = message.GetType();
                // EventType is read by reflection on the concrete type, and a message class
                // without that property cannot be converted.
                PropertyInfo eventTypeProperty = messageType.GetProperty("EventType");
                if (eventTypeProperty == null)
                    return null;
                // The value's string form is used as the event-type key for FindMatch.
                string eventType = eventTypeProperty.GetValue(message, null).ToString();
                string messageClassType = messageType.Name;
                bool restore = eventMessage.Restore;
                uint objectId = eventMessage.ObjectId;

                // Tried first with the concrete class name.
                OpenSolroviaToDigitalReceiverConversionTemplateEntry conversionEntry = getOpenSolroviaConversionEntry(addressEntry, 
                    messageClassType, eventType, restore, objectId, message);
                if (conversionEntry == null)
                {
                    // Retried once with the direct base class name, so a subclass of a mapped
                    // class can reuse that mapping; higher ancestors are not tried.
                    if (messageType.BaseType != null)
                        conversionEntry = getOpenSolroviaConversionEntry(addressEntry, messageType.BaseType.Name, 
                            eventType, restore, objectId, message);
                }
                if (conversionEntry == null)
                    return null;

                // With a field name, zone is the field's value plus the offset, clamped at 0. For
                // example, 5 with offset -1 gives 4, and 0 with offset -1 gives -1, which becomes
                // 0. Without a field name, the offset alone is the zone. A null field value counts
                // as 0. A value that does not print as an integer throws FormatException from
                // int.Parse.
                int zone = 0;
                if (!String.IsNullOrEmpty(conversionEntry.ZoneFieldName))
                {
                    PropertyInfo zoneField = messageType.GetProperty(conversionEntry.ZoneFieldName);
                    if (zoneField == null)
                        return null;
                    object zoneToken = zoneField.GetValue(message, null);
                    if (zoneToken != null)
                        zone = int.Parse(zoneToken.ToString(), CultureInfo.InvariantCulture);
                    else
                        zone = 0;
                    if (conversionEntry.ZoneOffset != null)
                    {
                        int zoneValue = zone + conversionEntry.ZoneOffset.Value;
                        zone = (zoneValue >= 0) ? zoneValue : 0;
                    }
                }
                else if (conversionEntry.ZoneOffset != null)
                {
                    zone = conversionEntry.ZoneOffset.Value;
                }

                // Same rules as zone. For example, group field 12 with offset 3 gives 15, and no
                // field with offset 2 gives a fixed group 2.
                int group = 0;
                if (!String.IsNullOrEmpty(conversionEntry.GroupFieldName))
                {
                    PropertyInfo groupField = messageType.GetProperty(conversionEntry.GroupFieldName);
                    if (groupField == null)
                        return null;
                    object groupToken = groupField.GetValue(message, null);
                    if (groupToken != null)
                        group = int.Parse(groupToken.ToString(), CultureInfo.InvariantCulture);
                    else 
                        group = 0;
                    if (conversionEntry.GroupOffset != null)
                    {
                        int groupValue = group + conversionEntry.GroupOffset.Value;
                        group = (groupValue >= 0) ? groupValue : 0;
                    }
                }
                else if (conversionEntry.GroupOffset != null)
                {
                    group = conversionEntry.GroupOffset.Value;
                }

                // An empty Qualifier is treated like null, which makes {Q...} render as pad
                // characters only.
                string qualifier = null;
                if (!String.IsNullOrEmpty(conversionEntry.Qualifier))
                {
                    qualifier = conversionEntry.Qualifier;
                }

                // A null result is never produced by createDigitalReceiverMessage in practice, but
                // the check keeps the null return path for it.
                string message10 = createDigitalReceiverMessage(addressEntry, conversionEntry, group, zone, qualifier);
                if (message10 != null)
                    return ASCIIEncoding.ASCII.GetBytes(message10);
            }

            return null;
        }

        /// <summary>
        /// Message encoding.
        /// </summary>
        public MessageFormat Encoding
        {
            // Inbound payloads and outbound bytes are both handled as ASCII text.
            get { return MessageFormat.Text; }
        }

        /// <summary>
        /// Uses EventAddress when present, otherwise LogicalSourceAddress, as the key into the
        /// OpenSolrovia address table.
        /// </summary>
        private static LogicalAddress getControllerAddress(EventMessage eventMessage)
        {
            // EventAddress is preferred; LogicalSourceAddress is used only when no event address
            // is set.
            LogicalAddress controllerAddress;
            if (eventMessage.EventAddress != null)
            {
                // SystemId, NodeType and NodeId are kept from the event address; only the object
                // part may be rewritten.
                OpenAlveVikType id = eventMessage.EventAddress.ObjectType;
                ushort addressValue = eventMessage.EventAddress.ObjectId;

                // forcing event address to AIO
                if (eventMessage.EventAddress.ObjectType != OpenAlveVikType.AIO)
                {
                    // For example, an event address whose object type is not AIO and whose id is
                    // 12 becomes AIO object 1 on the same system and node.
                    id = OpenAlveVikType.AIO;
                    addressValue = 1;
                }

                controllerAddress = new LogicalAddress(
                    eventMessage.EventAddress.SystemId,
                    eventMessage.EventAddress.NodeType,
                    eventMessage.EventAddress.NodeId,
                    id,
                    addressValue);
            }
            else
                controllerAddress = eventMessage.LogicalSourceAddress;

            return controllerAddress;
        }

        /// <summary>
        /// Resolves a receiver address from most to least specific key: exact (R,L,P), then
        /// (null,L,P) if L is given, then (R,null,P) if R is given, then (null,null,P). For
        /// example, R=2, L=3, P=45 with only (null,null,45) configured returns that entry. A null
        /// panel returns null at once. Matching depends on DigitalReceiverAddress equality in the
        /// dictionary.
        /// </summary>
        private AddressMappingTemplateEntry getDigitalReceiverAddressEntry(int? rcvrNo, int? lineNo, int? panelAddress)
        {
            // The panel is the only mandatory part of a receiver address.
            if (panelAddress == null)
                return null;
            AddressMappingTemplateEntry addressEntry;
            if (digitalReceiverAddressLookupTable.TryGetValue(new DigitalReceiverAddress(rcvrNo, lineNo, panelAddress.Value), out addressEntry))
                return addressEntry;
            if (lineNo != null)
            {
                if (digitalReceiverAddressLookupTable.TryGetValue(new DigitalReceiverAddress(null, lineNo, panelAddress.Value), out addressEntry))
                    return addressEntry;
            }
            if (rcvrNo != null)
            {
                if (digitalReceiverAddressLookupTable.TryGetValue(new DigitalReceiverAddress(rcvrNo, null, panelAddress.Value), out addressEntry))
                    return addressEntry;
            }
            // TryGetValue leaves addressEntry null on a miss, so null is returned when no key
            // matches.
            digitalReceiverAddressLookupTable.TryGetValue(new DigitalReceiverAddress(null, null, panelAddress.Value), out addressEntry);
            return addressEntry;
        }

        /// <summary>
        /// Picks the first entry for the event code whose zone and group ranges fit, searching the
        /// override table before the main table. An entry with either zone bound null accepts any
        /// zone, while a null zone fails a fully bounded entry because lifted comparisons with null
        /// are false. A null group accepts every entry. A matching but disabled entry returns null
        /// immediately, so a disabled override also hides any main-table entry.
        /// </summary>
        private DigitalReceiverToOpenSolroviaConversionTemplateEntry getDigitalReceiverConversionEntry(AddressMappingTemplateEntry addressEntry, string eventCode, int? group, int? zone)
        {
            List<DigitalReceiverToOpenSolroviaConversionTemplateEntry> conversionEntryList;

            // first the override templates
            if (!String.IsNullOrEmpty(addressEntry.DigitalReceiverOverrideTemplate))
            {
                // A template name that the cache cannot resolve falls through to the main table.
                var overrideConversionLookupTable =
                    digitalReceiverTemplateCache.GetConversionLookupTable(addressEntry.DigitalReceiverOverrideTemplate);
                if (overrideConversionLookupTable != null)
                {
                    if (overrideConversionLookupTable.TryGetValue(eventCode, out conversionEntryList))
                    {
                        foreach (DigitalReceiverToOpenSolroviaConversionTemplateEntry entry in conversionEntryList)
                        {
                            // For example, an entry with zone range 1..8 accepts zone 5 but
                            // rejects zone 9 and a missing zone.
                            if (entry.ZoneRangeMinimum == null || entry.ZoneRangeMaximum == null ||
                                (zone >= entry.ZoneRangeMinimum && zone <= entry.ZoneRangeMaximum))
                            {
                                if (group == null || entry.GroupRangeMinimum == null || entry.GroupRangeMaximum == null ||
                                    (group >= entry.GroupRangeMinimum && group <= entry.GroupRangeMaximum))
                                {
                                    // The first range match decides, so list order sets priority
                                    // between overlapping ranges.
                                    if (entry.Enabled)
                                        return entry;
                                    else
                                        return null;
                                }
                            }
                        }
                    }
                }
            }

            // now the main table
            if (digitalReceiverConversionLookupTable.TryGetValue(eventCode, out conversionEntryList))
            {
                // Same range and enabled rules as the override scan, applied to the main table.
                foreach (DigitalReceiverToOpenSolroviaConversionTemplateEntry entry in conversionEntryList)
                {
                    if (entry.ZoneRangeMinimum == null || entry.ZoneRangeMaximum == null ||
                        (zone >= entry.ZoneRangeMinimum && zone <= entry.ZoneRangeMaximum))
                    {
                        if (group == null || entry.GroupRangeMinimum == null || entry.GroupRangeMaximum == null ||
                            (group >= entry.GroupRangeMinimum && group <= entry.GroupRangeMaximum))
                        {
                            if (entry.Enabled)
                                return entry;
                            else
                                return null;
                        }
                    }
                }
            }

            // No entry for this code and range; the caller emits an untranslated message.
            return null;
        }

        /// <summary>
        /// Tries the address's outbound override table and then the main table. Unlike the inbound
        /// lookup, a null result from the override always falls through to the main table.
        /// </summary>
        private OpenSolroviaToDigitalReceiverConversionTemplateEntry getOpenSolroviaConversionEntry(AddressMappingTemplateEntry addressEntry, 
            string messageType, string eventType, bool restore, uint objectId, Message message)
        {
            OpenSolroviaToDigitalReceiverConversionTemplateEntry conversionEntry = null;
            if (!String.IsNullOrEmpty(addressEntry.OpenSolroviaOverrideTemplate))
            {
                var overrideConversionLookupTable =
                    openSolroviaTemplateCache.GetConversionLookupTable(addressEntry.OpenSolroviaOverrideTemplate);
                // FindMatch receives the whole message as well as the extracted keys.
                if (overrideConversionLookupTable != null)
                    conversionEntry = overrideConversionLookupTable.FindMatch(messageType, eventType, restore, objectId, message);
            }
            if (conversionEntry == null)
                conversionEntry = openSolroviaConversionLookupTable.FindMatch(messageType, eventType, restore, objectId, message);

            return conversionEntry;
        }

        /// <summary>
        /// Wraps raw input bytes for traffic that cannot be translated. With no mapped address, it
        /// builds an address from the current component's SystemId, a Local node with id 0, object
        /// type None and id 0. The same address is passed for both address arguments, with a UTC
        /// timestamp and the Text format.
        /// </summary>
        private static UntranslatedEventMessage createUntranslatedEventMessage(AddressMappingTemplateEntry address, byte[] data)
        {
            LogicalAddress logicalSourceAddress;
            if (address != null)
            {
                logicalSourceAddress = address.OpenSolroviaAddress;
            }
            else
            {
                logicalSourceAddress = new LogicalAddress(
                    ComponentIdentification.Current.SystemId, NodeType.Local, 0, OpenAlveVikType.None, 0);
            }
            UntranslatedEventMessage message = new UntranslatedEventMessage(
                logicalSourceAddress, logicalSourceAddress, DateTime.UtcNow, null, MessageFormat.Text, data);
            return message;
        }

        /// <summary>
        /// Parses one protocol match into one or more rows and appends exactly one message per row.
        /// Only the first regex match in the text is used. A group name that the pattern does not
        /// define has no captures, so that field becomes null.
        /// </summary>
        private void parseDigitalReceiverData(byte[] byteData, string stringData, DigitalReceiverProtocol protocol, List<Message> messageList)
        {
            Match match = Regex.Match(stringData, protocol.RegularExpression);
            // Capture collections rather than single values are kept so that repeated groups can
            // hold one value per row.
            CaptureCollection rCaptures = match.Groups["R"].Captures;
            CaptureCollection lCaptures = match.Groups["L"].Captures;
            CaptureCollection pCaptures = match.Groups["P"].Captures;
            CaptureCollection eCaptures = match.Groups["E"].Captures;
            CaptureCollection gCaptures = match.Groups["G"].Captures;
            CaptureCollection zCaptures = match.Groups["Z"].Captures;
            
            // find out how many messages there are
            int totalRows = 1;  // At least one row
            // Row count is the largest capture count of any group. The whole-match group
            // contributes 1, which gives the minimum of one row.
            foreach (Group group in match.Groups)
            {
                if (totalRows < group.Captures.Count)
                    totalRows = group.Captures.Count;
            }

            // find message markers
            int[] messagePositions = new int[totalRows];
            // Each row's marker is the largest start index among the i-th captures of groups that
            // have one capture per row. For example, P captured at 0 and 10 with E at 5 and 15
            // gives markers 5 and 15.
            if (totalRows > 1)
            {
                foreach (Group group in match.Groups)
                {
                    if (group.Captures.Count == totalRows)
                    {
                        int i = 0;
                        foreach (Capture capture in group.Captures)
                        {
                            // Taking the maximum lets the marker sit at the last per-row field, so
                            // fields that appear earlier in the same row fall at or before it.
                            if (messagePositions[i] < capture.Index)
                                messagePositions[i] = capture.Index;
                            i++;
                        }
                    }
                }
            }

            for (int messageIndex = 0; messageIndex < totalRows; messageIndex++)
            {
                // Continuing the example, row 0 takes P at 0 and E at 5, and row 1 takes P at 10
                // and E at 15. A field captured once is shared by every row.
                string rcvrNoString = chooseBestCaptureMatch(rCaptures, messagePositions[messageIndex]);
                string lineNoString = chooseBestCaptureMatch(lCaptures, messagePositions[messageIndex]);
                string panelAddressString = chooseBestCaptureMatch(pCaptures, messagePositions[messageIndex]);
                string eventNoString = chooseBestCaptureMatch(eCaptures, messagePositions[messageIndex]);
                string groupString = chooseBestCaptureMatch(gCaptures, messagePositions[messageIndex]);
                string zoneString = chooseBestCaptureMatch(zCaptures, messagePositions[messageIndex]);

                // Receiver and line numbers are parsed as hex when the protocol says so, for
                // example "1A" gives 26. Panel, group and zone are always decimal. Non-numeric
                // text throws FormatException out of ToMessage.
                int? receiverNumber = convertStringToNullableInteger(rcvrNoString, protocol.IsHex);
                int? lineNumber = convertStringToNullableInteger(lineNoString, protocol.IsHex);
                int? panelAddress = convertStringToNullableInteger(panelAddressString, false);
                int? group = convertStringToNullableInteger(groupString, false);
                int? zone = convertStringToNullableInteger(zoneString, false);

                // The event code stays a string and is used directly as the conversion table key.
                AddressMappingTemplateEntry addressMapEntry = getDigitalReceiverAddressEntry(receiverNumber, lineNumber, panelAddress);
                if (addressMapEntry == null)
                {
                    if (log != null && log.IsWarnEnabled)
                    {
                        // Missing parts show as -1 in the warning, for example "R=-1,L=3,P=45".
                        string address = String.Format(CultureInfo.InvariantCulture, "R={0},L={1},P={2}", 
                            receiverNumber ?? -1, lineNumber ?? -1, panelAddress ?? -1);
                        log.Warn("No address map entry found for Digital Receiver address : " + address);
                    }
                    // An unknown address yields an untranslated message with the default address,
                    // carrying the whole input.
                    messageList.Add((Message)createUntranslatedEventMessage(null, byteData));
                }
                else
                {
                    DigitalReceiverToOpenSolroviaConversionTemplateEntry conversionEntry = getDigitalReceiverConversionEntry(addressMapEntry,
                        eventNoString, group, zone);
                    if (conversionEntry == null)
                    {
                        // A known address without a usable conversion yields an untranslated
                        // message that keeps the mapped address.
                        messageList.Add((Message)createUntranslatedEventMessage(addressMapEntry, byteData));
                    }
                    else
                        createOpenSolroviaMessage(addressMapEntry, conversionEntry, group, zone, byteData, messageList);
                }
            }
        }

        /// <summary>
        /// Returns the trimmed text chosen for one row, or null when the group has no captures. A
        /// single capture is used for every row. With several captures, the one with the highest
        /// index at or before the row marker wins, and if all captures lie after the marker, the
        /// last capture is used.
        /// </summary>
        private static string chooseBestCaptureMatch(CaptureCollection cc, int matchPosition)
        {
            string bestCaptureMatch = null;
            if (cc.Count == 1)
            {
                bestCaptureMatch = cc[0].Value.Trim();
            }
            else if (cc.Count > 0)
            {
                Capture matchedCapture = chooseMatchWithHighestIndex(cc, matchPosition);
                if (matchedCapture != null)
                    bestCaptureMatch = matchedCapture.Value.Trim();
                else
                    bestCaptureMatch = cc[cc.Count - 1].ToString().Trim();
            }
            return bestCaptureMatch;
        }

        /// <summary>
        /// Uses a strict less-than, so among captures with equal indexes the first one found is
        /// kept. Returns null when every capture starts after maxMatchPosition.
        /// </summary>
        private static Capture chooseMatchWithHighestIndex(CaptureCollection cc, int maxMatchPosition)
        {
            Capture returnCapture = null;
            foreach (Capture c in cc)
            {
                if (c.Index <= maxMatchPosition)
                {
                    if (returnCapture == null || returnCapture.Index < c.Index)
                        returnCapture = c;
                }
            }
            return returnCapture;
        }

        /// <summary>
        /// Null text gives null, so a missing field stays distinguishable from 0.
        /// </summary>
        private static int? convertStringToNullableInteger(string value, bool isHex)
        {
            int? output;
            output = null;
            if (value != null)
            {
                if (isHex)
                    output = Convert.ToInt32(value, 16);
                else
                    output = Convert.ToInt32(value, 10);
            }
            return output;
        }

        /// <summary>
        /// Builds the message type named by the template through its public parameterless
        /// constructor and fills it with setters that short-circuit in order. The first setter that
        /// returns false stops the chain, and the partly filled object is discarded. Reflection
        /// failures of the listed kinds are logged and treated the same way. Every failure path
        /// adds an untranslated message with the mapped address, so each row still contributes one
        /// message.
        /// </summary>
        private void createOpenSolroviaMessage(AddressMappingTemplateEntry addressMapEntry, DigitalReceiverToOpenSolroviaConversionTemplateEntry conversionEntry, int? group, int? zone, byte[] byteData, List<Message> messageList)
        {
            bool isValidMessageCreated = true;
            try
            {
                // Assembly.GetType returns null for an unknown name, which is handled as a failed
                // translation rather than an exception.
                Type messageType = solroviaMessagingAssembly.GetType("Solrovia.Messaging." + conversionEntry.OpenSolroviaMessageType);
                if (messageType != null)
                {
                    ConstructorInfo myCtor = messageType.GetConstructor(Type.EmptyTypes);
                    if (myCtor != null)
                    {
                        object messageObject = myCtor.Invoke(null);

                        // An unknown enum name from Enum.Parse surfaces as ArgumentException, and
                        // a Parse failure invoked by reflection surfaces as
                        // TargetInvocationException; both are caught below.
                        if (setEventType(messageType, messageObject, conversionEntry.OpenSolroviaEventType)
                            && setAddress(messageType, messageObject, addressMapEntry)
                            && setRestore(messageType, messageObject, conversionEntry.Restore)
                            && setZone(messageType, messageObject, zone, conversionEntry.ZoneFieldName, conversionEntry.ZoneOffset)
                            && setGroup(messageType, messageObject, group, conversionEntry.GroupFieldName, conversionEntry.GroupOffset)
                            && setExtraParameters(messageType, messageObject, addressMapEntry.OpenSolroviaAddress, conversionEntry)
                            && setPayload(messageType, messageObject, byteData)
                            && setFormat(messageType, messageObject)
                            )
                        {
                            messageList.Add((Message)messageObject);
                        }
                        else
                            isValidMessageCreated = false;
                    }
                    else
                        isValidMessageCreated = false;
                }
                else
                    isValidMessageCreated = false;
            }
            catch (ArgumentException eArg)
            {
                log.Error(eArg.Message);
                isValidMessageCreated = false;
            }
            catch (TargetException eTarget)
            {
                log.Error(eTarget.Message);
                isValidMessageCreated = false;
            }
            catch (MethodAccessException eMethod)
            {
                log.Error(eMethod.Message);
                isValidMessageCreated = false;
            }
            catch (InvalidCastException eCast)
            {
                log.Error(eCast.Message);
                isValidMessageCreated = false;
            }
            catch (OverflowException eOverflow)
            {
                log.Error(eOverflow.Message);
                isValidMessageCreated = false;
            }
            catch (TargetInvocationException eInvocation)
            {
                log.Error(eInvocation.Message);
                isValidMessageCreated = false;
            }
            // Any failed path above lands here.
            if (!isValidMessageCreated)
                messageList.Add((Message)createUntranslatedEventMessage(addressMapEntry, byteData));
        }

        /// <summary>
        /// Fills the output template. A placeholder is a brace, one or more copies of its letter,
        /// one pad character and a closing brace. The width is the number of letters, which is the
        /// match length minus 3, and the pad character is the one before the closing brace. For
        /// example, {RRR0} with receiver 7 gives "007". PadLeft never truncates, so 1234 in {RRR0}
        /// stays "1234". Replace substitutes every identical occurrence of the first placeholder
        /// found.
        /// </summary>
        private string createDigitalReceiverMessage(AddressMappingTemplateEntry addressMapEntry, OpenSolroviaToDigitalReceiverConversionTemplateEntry conversionEntry, int group, int zone, string qualifier)
        {
            string outputString = this.convertedProtocol;
            Match m;

            // R : receiver number
            m = Regex.Match(outputString, @"{R+.}");
            if (m.Success)
            {
                // A receiver number missing from the mapped address falls back to the configured
                // default.
                int receiverNo = addressMapEntry.ReceiverPanelAddress.ReceiverNumber ?? this.defaultReceiverNumber;
                string tempString = receiverNo.ToString(CultureInfo.InvariantCulture).PadLeft(m.Length - 3, m.Value[m.Length - 2]);
                outputString = outputString.Replace(m.Value, tempString);
            }

            // L : line number
            m = Regex.Match(outputString, @"{L+.}");
            if (m.Success)
            {
                // A missing line number falls back to the configured default.
                int lineNo = addressMapEntry.ReceiverPanelAddress.LineNumber ?? this.defaultLineNumber;
                string tempString = lineNo.ToString(CultureInfo.InvariantCulture).PadLeft(m.Length - 3, m.Value[m.Length - 2]);
                outputString = outputString.Replace(m.Value, tempString);
            }

            // P : panel/device address
            m = Regex.Match(outputString, @"{P+.}");
            if (m.Success)
            {
                // The panel address has no default and is formatted with the invariant culture.
                string tempString = addressMapEntry.ReceiverPanelAddress.PanelAddress.ToString(CultureInfo.InvariantCulture).PadLeft(m.Length - 3, m.Value[m.Length - 2]);
                outputString = outputString.Replace(m.Value, tempString);
            }

            // E : event code
            m = Regex.Match(outputString, @"{E+.}");
            if (m.Success)
            {
                // The event code is already text and is only padded.
                string tempString = conversionEntry.EventCode.PadLeft(m.Length - 3, m.Value[m.Length - 2]);
                outputString = outputString.Replace(m.Value, tempString);
            }

            // G : group
            m = Regex.Match(outputString, @"{G+.}");
            if (m.Success)
            {
                // Group comes from GetBytes, after any offset and clamping.
                string tempString = group.ToString(CultureInfo.InvariantCulture).PadLeft(m.Length - 3, m.Value[m.Length - 2]);
                outputString = outputString.Replace(m.Value, tempString);
            }

            // Z : zone
            m = Regex.Match(outputString, @"{Z+.}");
            if (m.Success)
            {
                // Zone comes from GetBytes, after any offset and clamping.
                string tempString = zone.ToString(CultureInfo.InvariantCulture).PadLeft(m.Length - 3, m.Value[m.Length - 2]);
                outputString = outputString.Replace(m.Value, tempString);
            }

            // Q : qualifier
            m = Regex.Match(outputString, @"{Q+.}");
            if (m.Success)
            {
                // A null qualifier renders as pad characters only, for example {QQ_} gives "__".
                string tempString = qualifier ?? "";
                tempString = tempString.PadLeft(m.Length - 3, m.Value[m.Length - 2]);
                outputString = outputString.Replace(m.Value, tempString);
            }

            // transmit ASCII character
            m = Regex.Match(outputString, @"{\d+}");
            while (m.Success)
            {
                outputString = outputString.Replace(m.Value,
                    Convert.ToChar(Convert.ToInt32(m.Value.Substring(1, m.Length - 2), CultureInfo.InvariantCulture)).ToString());
                m = m.NextMatch();
            }
            return outputString;
        }

        /// <summary>
        /// Sets EventType from the template's enum name. The parse is case-sensitive, and an
        /// unknown name throws ArgumentException, which the caller catches. A type without an
        /// enum-typed EventType fails unless the template gives no event type. UserId is set to 0
        /// whenever the type has that property.
        /// </summary>
        private static bool setEventType(Type messageType, object messageObject, string openSolroviaEventType)
        {
            if (String.IsNullOrEmpty(openSolroviaEventType))
            {
                // The Message does not have an EventType parameter. OK.
                return true;
            }
            PropertyInfo eventType = messageType.GetProperty("EventType");
            if (eventType == null || !eventType.PropertyType.IsEnum)
            {
                return false;
            }
            object enumValue = Enum.Parse(eventType.PropertyType, openSolroviaEventType);
            eventType.SetValue(messageObject, enumValue, null);
            PropertyInfo userId = messageType.GetProperty("UserId");
            if (userId != null && eventType.PropertyType.IsValueType)
            {
                userId.SetValue(messageObject, 0, null);
            }
            return true;
        }

        /// <summary>
        /// Chooses the address properties from the new object's Type value. For "Event", the source
        /// is the receiver address and EventAddress is the mapped address. For "Command", the
        /// source is the receiver address and LogicalTargetAddress is the mapped address. Any other
        /// Type, or a missing property, returns false and yields an untranslated message.
        /// </summary>
        private bool setAddress(Type messageType, object messageObject, AddressMappingTemplateEntry addressMapEntry)
        {
            LogicalAddress address = addressMapEntry.OpenSolroviaAddress;

            PropertyInfo type = messageType.GetProperty("Type");
            if (type != null)
            {
                object eventType = type.GetValue(messageObject, null);
                switch (eventType.ToString())
                {
                    case "Event":
                        {
                            PropertyInfo sourceAddress = messageType.GetProperty("LogicalSourceAddress");
                            if (sourceAddress != null)
                            {
                                sourceAddress.SetValue(messageObject, digitalReceiverSourceAddress, null);
                                PropertyInfo eventAddress = messageType.GetProperty("EventAddress");
                                if (eventAddress != null)
                                {
                                    eventAddress.SetValue(messageObject, address, null);
                                    return true;
                                }
                            }
                        }
                        break;
                    case "Command":
                        {
                            PropertyInfo sourceAddress = messageType.GetProperty("LogicalSourceAddress");
                            if (sourceAddress != null)
                            {
                                sourceAddress.SetValue(messageObject, digitalReceiverSourceAddress, null);
                                PropertyInfo targetAddress = messageType.GetProperty("LogicalTargetAddress");
                                if (targetAddress != null)
                                {
                                    targetAddress.SetValue(messageObject, address, null);
                                    return true;
                                }
                            }
                        }
                        break;
                }
            }
            return false;
        }

        /// <summary>
        /// A type without a Restore property is accepted only for non-restore entries, so a restore
        /// conversion onto such a type falls back to untranslated.
        /// </summary>
        private static bool setRestore(Type messageType, object messageObject, bool restore)
        {
            PropertyInfo restoreField = messageType.GetProperty("Restore");
            if (restoreField == null)
            {
                if (restore)
                    return false;
                else
                    return true;
            }
            if (restore)
            {
                restoreField.SetValue(messageObject, true, null);
            }
            else
            {
                restoreField.SetValue(messageObject, false, null);
            }
            return true;
        }

        /// <summary>
        /// Adds the offset without the clamping that GetBytes applies, for example zone 3 with
        /// offset -5 gives -2. Nothing is set, and true is returned, when there is no zone or no
        /// field name. A named field that the type lacks returns false. Nullable property types are
        /// unwrapped because Convert.ChangeType cannot target Nullable&lt;T&gt;.
        /// </summary>
        private static bool setZone(Type messageType, object messageObject, int? zone, string zoneField, int? zoneOffset)
        {
            if (zone != null && zoneField != null)
            {
                PropertyInfo openSolroviaZoneProperty = messageType.GetProperty(zoneField);
                int zoneValue = zone.Value;
                if (zoneOffset != null)
                    zoneValue += zoneOffset.Value;
                if (openSolroviaZoneProperty != null)
                {
                    Type openSolroviaZoneNativeType = openSolroviaZoneProperty.PropertyType;
                    Type underlyingType = Nullable.GetUnderlyingType(openSolroviaZoneNativeType);
                    if (underlyingType != null)
                    {
                        openSolroviaZoneNativeType = underlyingType;
                    }
                    // Convert.ChangeType throws OverflowException when the value does not fit the
                    // property type, for example a negative zone into an unsigned field; the
                    // caller catches that exception.
                    openSolroviaZoneProperty.SetValue(messageObject, Convert.ChangeType(zoneValue, openSolroviaZoneNativeType, CultureInfo.InvariantCulture), null);
                    return true;
                }
                else
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Follows the same rules as setZone. A TimeSpan property receives the value as seconds,
        /// for example 90 becomes 1 minute 30 seconds.
        /// </summary>
        private static bool setGroup(Type messageType, object messageObject, int? group, string groupField, int? groupOffset)
        {
            if (group != null && groupField != null)
            {
                PropertyInfo openSolroviaGroupProperty = messageType.GetProperty(groupField);
                int groupValue = group.Value;
                if (groupOffset != null)
                    groupValue += groupOffset.Value;
                if (openSolroviaGroupProperty != null)
                {
                    Type openSolroviaGroupNativeType = openSolroviaGroupProperty.PropertyType;
                    Type underlyingType = Nullable.GetUnderlyingType(openSolroviaGroupNativeType);
                    if (underlyingType != null)
                    {
                        openSolroviaGroupNativeType = underlyingType;
                    }
                    if (openSolroviaGroupNativeType == typeof(TimeSpan))
                        openSolroviaGroupProperty.SetValue(messageObject, new TimeSpan(0, 0, groupValue), null);
                    else
                        openSolroviaGroupProperty.SetValue(messageObject, Convert.ChangeType(groupValue, openSolroviaGroupNativeType, CultureInfo.InvariantCulture), null);
                    return true;
                }
                else
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Applies each template key/value pair to the property named by the key, after variable
        /// substitution. A string is set as-is, an enum is parsed by name, and a LogicalAddress
        /// uses LogicalAddress.Parse, where a null result leaves the property unset. Any other type
        /// needs a public Parse(string) method, such as int.Parse. Empty keys are skipped. A
        /// missing property or a type without Parse returns false, and an exception thrown inside
        /// an invoked Parse reaches the caller as TargetInvocationException.
        /// </summary>
        private static bool setExtraParameters(Type messageType, object messageObject, 
            LogicalAddress controllerAddress, DigitalReceiverToOpenSolroviaConversionTemplateEntry conversionEntry)
        {
            if (conversionEntry.ExtraParameters != null)
            {
                foreach (SerializableKeyValuePair entry in conversionEntry.ExtraParameters)
                {
                    if (!String.IsNullOrEmpty(entry.Key))
                    {
                        string extraParameter = parseStringForVariables(entry.Value, controllerAddress);
                        PropertyInfo openSolroviaParameterProperty = messageType.GetProperty(entry.Key);
                        if (openSolroviaParameterProperty != null)
                        {
                            Type openSolroviaParameterNativeType = openSolroviaParameterProperty.PropertyType;
                            Type underlyingType = Nullable.GetUnderlyingType(openSolroviaParameterNativeType);
                            if (underlyingType != null)
                            {
                                openSolroviaParameterNativeType = underlyingType;
                            }
                            if (openSolroviaParameterNativeType == typeof(string))
                            {
                                openSolroviaParameterProperty.SetValue(messageObject, extraParameter, null);
                            }
                            else if (openSolroviaParameterNativeType.IsEnum)
                            {
                                object enumValue = Enum.Parse(openSolroviaParameterNativeType, extraParameter);
                                openSolroviaParameterProperty.SetValue(messageObject, enumValue, null);
                            }
                            else if (openSolroviaParameterNativeType == typeof(LogicalAddress))
                            {
                                var logicalAddress = LogicalAddress.Parse(extraParameter);
                                if (logicalAddress != null)
                                    openSolroviaParameterProperty.SetValue(messageObject, logicalAddress, null);
                            }
                            else
                            {
                                MethodInfo convertMethod = openSolroviaParameterNativeType.GetMethod("Parse", new Type[] { typeof(string) });
                                if (convertMethod != null)
                                {
                                    object convertedObject = convertMethod.Invoke(null, new object[] { extraParameter });
                                    openSolroviaParameterProperty.SetValue(messageObject, convertedObject, null);
                                }
                                else
                                {
                                    return false;
                                }
                            }
                        }
                        else
                        {
                            return false;
                        }
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Replaces three exact tokens with values from the mapped address: %controllerAddress
        /// gives the whole address, %controllerNumber gives ObjectId and %siteNumber gives NodeId.
        /// Any other text, including other % strings, is returned unchanged.
        /// </summary>
        private static string parseStringForVariables(string input, LogicalAddress controllerAddress)
        {
            if (!String.IsNullOrEmpty(input))
            {
                if (input.StartsWith("%", StringComparison.Ordinal))
                {
                    switch(input)
                    {
                        case "%controllerAddress":
                            return controllerAddress.ToString();
                        case "%controllerNumber":
                            return controllerAddress.ObjectId.ToString(CultureInfo.InvariantCulture);
                        case "%siteNumber":
                            return controllerAddress.NodeId.ToString(CultureInfo.InvariantCulture);
                    }
                }
            }
            return input;
        }

        /// <summary>
        /// The payload is the full input packet, so every row parsed from one packet carries the
        /// same bytes.
        /// </summary>
        private static bool setPayload(Type messageType, object messageObject, byte[] payload)
        {
            PropertyInfo payloadField = messageType.GetProperty("Payload");
            if (payloadField != null)
            {
                payloadField.SetValue(messageObject, payload, null);
                return true;
            }
            return false;
        }

        /// <summary>
        /// The format is set to Text to match the Encoding property; a type without a Format
        /// property fails the chain.
        /// </summary>
        private static bool setFormat(Type messageType, object messageObject)
        {
            PropertyInfo formatField = messageType.GetProperty("Format");
            if (formatField != null)
            {
                formatField.SetValue(messageObject, MessageFormat.Text, null);
                return true;
            }
            return false;
        }
    }
}
