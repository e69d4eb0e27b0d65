/*
 * Translates between the IxneDex panel protocol, carried as ASCII XML, and Solrovia messages in
 * both directions. ToMessage parses an incoming document and maps the panel serial to a site
 * address through the configuration's address table. It then turns alarm, area/zone, user-response
 * and clock documents into messages; area/zone alarms go through a per-site override template
 * first and the vendor table second, and are built by reflection. GetBytes goes the other way,
 * turning time-set, PIN pass-through, port and template-mapped commands into request XML. Inbound
 * failures are logged and return the messages already collected, and outbound commands with
 * nothing to send return null.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Xml;
using System.Xml.Serialization;
using Solrovia.Diagnostics;
using Solrovia.Emcs.ConfigurationContracts;
using Solrovia.Emcs.ProtocolService.Contracts;
using Solrovia.Messaging;
using Solrovia.Messaging.Enums;
using Solrovia.Server.Configuration;

namespace Solrovia.Emcs.Translation.IxneDex
{
    /// <summary>
    /// All fields are assigned once in the constructor and only read afterwards. The two caches
    /// supply per-site override templates by the name stored in each address mapping entry.
    /// </summary>
    public class IxneDexTranslator : IPackedMessageTranslator<Message>
    {
        private static readonly SolroviaLogger log = SolroviaLogger.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Used as the source address of inbound template-built messages in setAddress, and as the
        /// source of SetClockRequest acknowledgements, whose target is the EMCS server node of the
        /// same system.
        /// </summary>
        private readonly LogicalAddress commandSource;
        private readonly Assembly solroviaMessagingAssembly;

        /// <summary>
        /// Supplies the serial-to-address and address-to-serial mapping tables. It also holds the
        /// vendor-wide conversion tables, used when a site has no override or its override has no
        /// match.
        /// </summary>
        private readonly IxneDexConfiguration configuration;
        private readonly IxneDexOverrideTemplateCache ixneDexTemplateCache;
        private readonly OpenSolroviaOverrideTemplateCache openSolroviaTemplateCache;

        private readonly ISiteTimeZones timeZoneConfiguration;

        /// <summary>
        /// ASCII is used both to decode inbound bytes and to encode outbound XML; with the standard
        /// ASCII encoding, bytes above 127 decode to '?' and non-ASCII characters encode as '?'.
        /// </summary>
        private readonly System.Text.Encoding stringEncoder = System.Text.Encoding.ASCII;

        [SuppressMessage("Microsoft.Design", "CA1006:DoNotNestGenericTypesInMemberSignatures")]
        public IxneDexTranslator(IxneDexConfiguration configuration, ISiteTimeZones timeZoneConfiguration, LogicalAddress commandSource, IxneDexOverrideTemplateCache ixneDexTemplateCache, OpenSolroviaOverrideTemplateCache openSolroviaTemplateCache)
        {
            this.configuration = configuration;
            this.timeZoneConfiguration = timeZoneConfiguration;
            this.commandSource = commandSource;
            this.ixneDexTemplateCache = ixneDexTemplateCache;
            this.openSolroviaTemplateCache = openSolroviaTemplateCache;
            // Inbound conversion templates name message types by simple class name, which
            // createOpenSolroviaMessage resolves inside this assembly under the
            // "Solrovia.Messaging." namespace.
            this.solroviaMessagingAssembly = Assembly.Load("Solrovia.Messaging");
        }

        public ICollection<Message> ToMessage(byte[] data)
        {
            // A null array throws before the try block, so it is the one inbound failure that the
            // outer catch does not swallow.
            if (data == null) throw new ArgumentNullException("data");

            var messageList = new List<Message>();

            try
            {
                XmlDocument xmlDocument = new XmlDocument();
                // With no resolver, external DTDs or entities named in the document are not
                // fetched while loading.
                xmlDocument.XmlResolver = null;
                string dataString = this.stringEncoder.GetString(data);
                // The document is read twice: LoadXml parses the string only to pick the root
                // element name, and this separate reader feeds the XmlSerializer for the chosen
                // document class.
                TextReader reader = new StringReader(dataString);
                xmlDocument.LoadXml(dataString);

                // Dispatches on the name of the document's first node; any other name falls to the
                // default case and becomes an untranslated event.
                switch (xmlDocument.FirstChild.Name)
                {
                    case "Alarm":
                        XmlSerializer serializer = new XmlSerializer(typeof(AlarmDocument));
                        AlarmDocument mainDocument = (AlarmDocument)serializer.Deserialize(reader);

                        string serial = mainDocument.Serial;

                        LogicalAddress siteAddress = null;
                        AddressMappingTemplateEntry addressEntry = null;

                        try
                        {
                            // A serial missing from the address table, or a missing table, ends
                            // translation with an empty list, so unknown panels produce no
                            // untranslated event either.
                            if (configuration.IxneDexAddressLookupTable != null &&
                                configuration.IxneDexAddressLookupTable.ContainsKey(serial))
                                addressEntry = configuration.IxneDexAddressLookupTable[serial];
                            else
                                return messageList;
                            siteAddress = addressEntry.OpenSolroviaAddress;
                        }
                        catch
                        {
                        }

                        // In the Alarm format, Data holds a single numeric message id; int.Parse
                        // throws on anything else, and the outer catch logs it.
                        if (mainDocument.Format == (int)IxneDexEventFormat.Alarm)
                        {
                            // we don't need to worry about locale related problems here since All this data comes out of an XML document, not a display channel.
                            int messageId = int.Parse(mainDocument.Data);

                            // Ids not listed here produce no message. Every case builds a
                            // panel-level ThirdPartyDeviceEventMessage from the site to itself
                            // with the raw bytes as payload, and only the event type and the flag
                            // after it vary. For example, AlarmCleared is AlarmStarted with that
                            // flag true, and the three test results share SelfTest.
                            switch (messageId)
                            {
                                case (int)AlarmMessageId.AlarmStarted:
                                    messageList.Add(new ThirdPartyDeviceEventMessage(siteAddress, siteAddress, DateTime.UtcNow, 0, null, null, CauseType.Unspecified, null, ThirdPartyDeviceEventType.Alarm, false, ThirdPartyDeviceHardwareType.Panel, MessageFormat.IxneDex, data));
                                    break;
                                case (int)AlarmMessageId.AlarmCleared:
                                    messageList.Add(new ThirdPartyDeviceEventMessage(siteAddress, siteAddress, DateTime.UtcNow, 0, null, null, CauseType.Unspecified, null, ThirdPartyDeviceEventType.Alarm, true, ThirdPartyDeviceHardwareType.Panel, MessageFormat.IxneDex, data));
                                    break;
                                case (int)AlarmMessageId.ToneTestStarted:
                                    messageList.Add(new ThirdPartyDeviceEventMessage(siteAddress, siteAddress, DateTime.UtcNow, 0, null, null, CauseType.Unspecified, null, ThirdPartyDeviceEventType.ComponentTamper, false, ThirdPartyDeviceHardwareType.Panel, MessageFormat.IxneDex, data));
                                    break;
                                case (int)AlarmMessageId.ToneTestPassed:
                                case (int)AlarmMessageId.ToneTestFailed:
                                case (int)AlarmMessageId.AutoTestCompleted:
                                    messageList.Add(new ThirdPartyDeviceEventMessage(siteAddress, siteAddress, DateTime.UtcNow, 0, null, null, CauseType.Unspecified, null, ThirdPartyDeviceEventType.SelfTest, false, ThirdPartyDeviceHardwareType.Panel, MessageFormat.IxneDex, data));
                                    break;
                                case (int)AlarmMessageId.WaitingForOperator:
                                    messageList.Add(new ThirdPartyDeviceEventMessage(siteAddress, siteAddress, DateTime.UtcNow, 0, null, null, CauseType.Unspecified, null, ThirdPartyDeviceEventType.Troubled, false, ThirdPartyDeviceHardwareType.Panel, MessageFormat.IxneDex, data));
                                    break;
                            }
                        }
                        else if (mainDocument.Format == (int)IxneDexEventFormat.AreaZone)
                        {
                            // In the AreaZone format, Data is pipe-separated as area|zone|symbol;
                            // for example "2|14|X" gives area 2, zone 14 and symbol "X". Fields
                            // after the third are ignored, and fewer than three fields produce no
                            // message.
                            string alarmData = mainDocument.Data;
                            string[] alarmDataSplit = alarmData.Split(new[] { "|" }, StringSplitOptions.None);
                            if (alarmDataSplit.Length >= 3)
                            {
                                // we don't need to worry about locale related problems here since All this data comes out of an XML document, not a display channel.
                                int area = int.Parse(alarmDataSplit[0]);
                                int zone = int.Parse(alarmDataSplit[1]);
                                string alarmSymbol = alarmDataSplit[2];

                                // Both tables key on the alarm symbol and hold candidate entries
                                // that createOpenSolroviaMessage filters by area and zone range.
                                Dictionary<string, List<IxneDexToOpenSolroviaConversionTemplateEntry>> conversionTable = null;
                                // If we've got a vendor override, that's first preference to determine what should be in the conversion table. 
                                if (!string.IsNullOrEmpty(addressEntry.IxneDexOverrideTemplate))
                                    conversionTable = ixneDexTemplateCache.GetConversionLookupTable(addressEntry.IxneDexOverrideTemplate);

                                List<IxneDexToOpenSolroviaConversionTemplateEntry> conversionEntries = null;
                                if (conversionTable != null && conversionTable.ContainsKey(alarmSymbol))
                                    conversionEntries = conversionTable[alarmSymbol];

                                // The vendor table is tried only when no enabled entry in the
                                // override matched the area and zone. A matching entry whose
                                // message could not be built still counts, because it has already
                                // added an untranslated event, so it does not fall through.
                                if (!createOpenSolroviaMessage(conversionEntries, area, zone, siteAddress, data, messageList))
                                {
                                    // second preference for conversion table is that for this vendor. 
                                    if (configuration.IxneDexConversionLookupTable.ContainsKey(alarmSymbol))
                                    {
                                        conversionEntries = configuration.IxneDexConversionLookupTable[alarmSymbol];
                                        createOpenSolroviaMessage(conversionEntries, area, zone, siteAddress, data, messageList);
                                    }
                                }
                            }
                        }
                        break;
                    case "UserResponse":
                        XmlSerializer userResponseSerializer = new XmlSerializer(typeof(UserResponseDocument));
                        UserResponseDocument userResponseDocument = (UserResponseDocument)userResponseSerializer.Deserialize(reader);
                        // The serial comes from the request echoed inside the response, so the
                        // acknowledgement is addressed to the site mapped from that request's
                        // serial.
                        string userResponseSerial = userResponseDocument.UserRequest.Serial;

                        LogicalAddress userResponseSiteAddress = null;
                        try
                        {
                            AddressMappingTemplateEntry userResponseAddressEntry;
                            if (configuration.IxneDexAddressLookupTable != null &&
                                configuration.IxneDexAddressLookupTable.ContainsKey(userResponseSerial))
                                userResponseAddressEntry = configuration.IxneDexAddressLookupTable[userResponseSerial];
                            else
                                return messageList;

                            userResponseSiteAddress = userResponseAddressEntry.OpenSolroviaAddress;
                        }
                        catch {
                        }

                        // Error 0 means success. Any other value yields one failed ResponseMessage
                        // with ErrorServerInternalError and no status updates.
                        if (userResponseDocument.Error == 0)
                        {
                            bool isSuccessMessage = true;
                            ReasonType reason = ReasonType.None;

                            // The acknowledgement is added before the status block, so a failure
                            // swallowed there still leaves it in the list.
                            messageList.Add(new ResponseMessage(userResponseSiteAddress, new LogicalAddress(userResponseSiteAddress.SystemId, NodeType.EmcsServer), isSuccessMessage, false, MessageType.Command, reason, DateTime.UtcNow, MessageFormat.IxneDex, data));

                            try
                            {
                                // check if this was a user request to do an get "SiteStatus" command. (i.e SSTS|)
                                // if this was a response to that command, create status update message(s) to let the server know the current state of the panel/zones/areas
                                if (userResponseDocument.UserRequest.GetDerivedType() == typeof(ExchangeDataWithRemoteUnitUserRequest))
                                {
                                    ExchangeDataWithRemoteUnitUserRequest userRequest = (ExchangeDataWithRemoteUnitUserRequest)userResponseDocument.UserRequest.DerivedDocument;
                                    // Only a response to this exact site-status request text gets
                                    // status updates; other exchange-data responses produce only
                                    // the acknowledgement.
                                    if (userRequest.Data == "SSTS|")
                                    {
                                        if (userResponseDocument.FromDevice != null)
                                        {
                                            string fromDeviceResponseData = userResponseDocument.FromDevice.ResponseData;
                                            if (fromDeviceResponseData != null && fromDeviceResponseData.Length > 0) {
                                                // ResponseData holds one character per area, with
                                                // '1' meaning in alarm and any other character
                                                // meaning normal. The string is walked from its last
                                                // character, which becomes object id 1, so ids count
                                                // from the right. For "0110" the messages are id 1
                                                // Normal, 2 InAlarm, 3 InAlarm and 4 Normal, added
                                                // in that order.
                                                for (int zoneIndex = fromDeviceResponseData.Length - 1; zoneIndex >= 0; zoneIndex--) {
                                                    AreaEventType areaEventType = AreaEventType.NormalOperation;
                                                    if (fromDeviceResponseData[zoneIndex] == '1') 
                                                        areaEventType = AreaEventType.InAlarm;

                                                    uint objectId = (uint)(fromDeviceResponseData.Length - zoneIndex);

                                                    AreaEventMessage areaEventMessage = new AreaEventMessage(userResponseSiteAddress, new LogicalAddress(userResponseSiteAddress.SystemId, NodeType.EmcsServer), DateTime.UtcNow, objectId, null, null, CauseType.Unspecified, 
                                                        null, areaEventType, false, 0, AreaUserType.Area, MessageFormat.IxneDex, data);

                                                    messageList.Add(areaEventMessage);
                                                }
                                            }
                                        }
                                    }
                                }
                            } catch { 
                            }
                        }
                        else
                        {
                            bool isSuccessMessage = false;
                            ReasonType reason = ReasonType.ErrorServerInternalError;

                            messageList.Add(new ResponseMessage(userResponseSiteAddress, new LogicalAddress(userResponseSiteAddress.SystemId, NodeType.EmcsServer), isSuccessMessage, false, MessageType.Command, reason, DateTime.UtcNow, MessageFormat.IxneDex, data));
                        }
                        break;
                    case "SetClockRequest":
                        // The acknowledgement is built without reading the document. It reports
                        // success from commandSource to the server node, with a null reason and
                        // payload and the default message format.
                        messageList.Add(new ResponseMessage(commandSource, new LogicalAddress(commandSource.SystemId, NodeType.EmcsServer), true, false, MessageType.Command, null, DateTime.UtcNow, default(MessageFormat), null));
                        break;
                    default:
                        // Unrecognised root names are passed on untranslated, addressed to this
                        // system's System node.
                        messageList.Add(createUntranslatedEventMessage(null, data));
                        break;
                }
            }
            catch (Exception ex)
            {
                // Any failure inside the try, including XML parse errors, failed enum parses and
                // int.Parse errors, is logged. The method then returns the messages gathered so
                // far, which may be empty or partial; the logging call is itself guarded so it
                // cannot throw out.
                try
                {
                    log.Error("Unhandled exception while trying to parse incoming IxneDex data in the translation layer : " + ex.Message, ex);
                }
                catch
                {
                }
            }

            return messageList;
        }

        /// <summary>
        /// Returns null, not an empty collection, when the stream is already at its end. The buffer
        /// is sized from the bytes remaining after the current Position, and reading repeats until
        /// the buffer is full or the stream ends.
        /// </summary>
        public ICollection<Message> ToMessage(Stream data)
        {
            if (data.Position >= data.Length) {
                return null;
            }

            // Position and Length are both read, so the stream must support seeking; the buffer
            // holds only the bytes after the current position.
            var dataBytes = new byte[data.Length - data.Position];
            int offset = 0;
            int read;
            while (offset < dataBytes.Length && (read = data.Read(dataBytes, offset, dataBytes.Length - offset)) > 0)
                offset += read;
            // Shrinks the buffer when the stream ended before Length bytes were read, so no
            // trailing zero bytes reach the XML parser.
            if (offset < dataBytes.Length)
                Array.Resize(ref dataBytes, offset);

            return ToMessage(dataBytes);
        }

        [SuppressMessage("Microsoft.Performance", "CA1809:AvoidExcessiveLocals")]
        public byte[] GetBytes(Message message)
        {
            if (message == null) throw new ArgumentNullException("message");

            string outgoingMessage = null;

            // A time-set command is not routed by its target. One SetClockRequest lists every
            // mapped panel whose SendTimeSetCommands is unset or true.
            if (message is DigitalReceiverSetTimeCommand)
            {
                SetClockRequest request = new SetClockRequest();

                foreach (KeyValuePair<string, AddressMappingTemplateEntry> entry in configuration.IxneDexAddressLookupTable)
                {
                    if (!entry.Value.SendTimeSetCommands.HasValue || entry.Value.SendTimeSetCommands.Value == true)
                    {
                        TimeZoneInfo tzi = timeZoneConfiguration.GetTimeZone(entry.Value.OpenSolroviaAddress.NodeId);
                        // The offset is the site time zone's current UTC offset in whole minutes,
                        // so any daylight saving in effect now is included; for example UTC+05:30
                        // gives 330 and UTC-03:00 gives -180.
                        PanelSerialNumberAndOffset panelEntry = new PanelSerialNumberAndOffset(entry.Value.IxneDexPanelSerialNumber, (int)tzi.GetUtcOffset(DateTime.UtcNow).TotalMinutes);
                        request.PanelEntry.Add(panelEntry);
                    }
                }

                // With no eligible panels nothing is sent, and GetBytes returns null.
                if (request.PanelEntry.Count > 0)
                    outgoingMessage = request.ToString();
            }
            else if(message is PassThroughCommandMessage)
            {
                PassThroughCommandMessage commandMessage = message as PassThroughCommandMessage;
                if (commandMessage != null)
                {
                    // Only the two PIN command types are translated; any other pass-through type
                    // leaves outgoingMessage null.
                    if (commandMessage.PassThroughCommandType == "Change User Pin" || commandMessage.PassThroughCommandType == "Reset User Pin")
                    {
                        var commandData = new Dictionary<string, string>();
                        // PassThroughCommand is a semicolon-separated list of key=value pairs,
                        // e.g. "User=12;Pin=4321", which gives "UCCH|12|4321|". Parts without
                        // exactly one '=' are dropped, a repeated key throws ArgumentException,
                        // and a missing User or Pin key throws KeyNotFoundException below. None of
                        // these exceptions is caught in GetBytes.
                        var splits = commandMessage.PassThroughCommand.Split(new[] { ';' });
                        foreach (var split in splits)
                        {
                            var valuesplit = split.Split(new[] { '=' });
                            if (valuesplit.Length == 2)
                                commandData.Add(valuesplit[0], valuesplit[1]);
                        }

                        var exchangeData = string.Empty;
                        if (commandMessage.PassThroughCommandType == "Change User Pin")
                        {
                            // UCCH|<User ID>|<User Pin>|
                            exchangeData = "UCCH|" + commandData["User"] + "|" + commandData["Pin"] + "|";
                        }
                        else if (commandMessage.PassThroughCommandType == "Reset User Pin")
                        {
                            // UCRS|<User ID>|
                            exchangeData = "UCRS|" + commandData["User"] + "|";
                        }

                        if (exchangeData.Length > 0)
                        {
                            // The target must be in the address table, or the indexer throws
                            // KeyNotFoundException. The general command branch instead returns
                            // null for unmapped targets.
                            var destinationAddressEntry = configuration.OpenSolroviaAddressLookupTable[commandMessage.LogicalTargetAddress];
                            var command = new ExchangeDataWithRemoteUnitUserRequest { Serial = destinationAddressEntry.IxneDexPanelSerialNumber, Code = 0 };
                            command.Data = exchangeData;
                            outgoingMessage = command.ToString();
                        }
                    }
                }
            }
            else if (message.Type == MessageType.Command)
            {
                CommandMessage commandMessage = message as CommandMessage;

                // Commands to an unmapped target produce no bytes, and GetBytes returns null.
                if (configuration.OpenSolroviaAddressLookupTable.ContainsKey(commandMessage.LogicalTargetAddress))
                {
                    AddressMappingTemplateEntry destinationAddressEntry = configuration.OpenSolroviaAddressLookupTable[commandMessage.LogicalTargetAddress];

                    // Restore Commands are handled by a bool member parameter,
                    //  so we need to look above that and get down to the type of command that actually needs to be sent

                    string messageType = message.GetType().Name;

                    // restore stays null for commands that are not RestorableCommand. It forms the
                    // template lookup key together with the runtime class name.
                    bool? restore = null;
                    if (commandMessage is RestorableCommand)
                        restore = ((RestorableCommand)commandMessage).Restore;

                    int objectId = commandMessage.ObjectId;

                    // Port offline commands bypass the templates: Restore true commissions the
                    // panel, false decommissions it, and the bytes are returned at once.
                    if (commandMessage is PortOfflineCommand)
                    {
                        PortOfflineCommand portOfflineCommand = commandMessage as PortOfflineCommand;
                        if (portOfflineCommand != null)
                        {
                            CommissionRemoteUnitUserRequest command;
                            if (portOfflineCommand.Restore)
                            {
                                command = new CommissionRemoteUnitUserRequest() { Serial = destinationAddressEntry.IxneDexPanelSerialNumber };
                                return stringEncoder.GetBytes(command.ToString());
                            }

                            var decommissionCommand = new DecommissionRemoteUnitUserRequest() { Serial = destinationAddressEntry.IxneDexPanelSerialNumber };
                            return stringEncoder.GetBytes(decommissionCommand.ToString());
                        }
                    }

                    // Looks in the site's override template first and the vendor table second; a
                    // command with no matching entry produces no bytes.
                    OpenSolroviaToIxneDexConversionTemplateEntry conversionEntry = getOpenSolroviaConversionEntry(destinationAddressEntry, messageType, restore, (uint)objectId, message);

                    if (conversionEntry == null) return null;

                    ExchangeDataWithRemoteUnitUserRequest exchangeCommand = new ExchangeDataWithRemoteUnitUserRequest() { Serial = destinationAddressEntry.IxneDexPanelSerialNumber, Code = 0 };

                    // Data is the template's message id followed by the numbered fields, each
                    // terminated by '|'.
                    exchangeCommand.Data = conversionEntry.IxneDexMessageId + "|";

                    int maximumFieldNumber = 0;

                    Dictionary<int, string> fieldDictionary = new Dictionary<int, string>();

                    foreach (FieldEntry field in conversionEntry.Fields)
                    {
                        if (field.FieldNumber > maximumFieldNumber)
                            maximumFieldNumber = field.FieldNumber;

                        // Literal fields copy FieldValue verbatim. Other fields start from
                        // FieldOffset and add the integer value of the message property named by
                        // FieldValue. A missing property or a null value leaves just the offset,
                        // and an empty FieldValue adds no field at all. A repeated FieldNumber
                        // throws ArgumentException from Add.
                        if (field.IsLiteral)
                        {
                            fieldDictionary.Add(field.FieldNumber, field.FieldValue);
                        }
                        else
                        {
                            int value = field.FieldOffset;

                            if (!string.IsNullOrEmpty(field.FieldValue))
                            {
                                Type t = message.GetType();
                                PropertyInfo info = t.GetProperty(field.FieldValue);

                                if (info != null)
                                {
                                    object fieldValue = info.GetValue(message, null);
                                    if (fieldValue != null)
                                        value += int.Parse(fieldValue.ToString(), CultureInfo.InvariantCulture);
                                }

                                fieldDictionary.Add(field.FieldNumber, value.ToString(CultureInfo.InvariantCulture));
                            }
                        }
                    }

                    // Fields 1 to the highest number are written in order, and a number with no
                    // entry leaves an empty slot. For message id "M", field 1 literal "7" and
                    // field 3 from ObjectId 5 with offset 1, Data becomes "M|7||6|".
                    for (int i = 1; i <= maximumFieldNumber; i++)
                    {
                        if (fieldDictionary.ContainsKey(i))
                            exchangeCommand.Data += fieldDictionary[i];

                        exchangeCommand.Data += "|";
                    }

                    outgoingMessage = exchangeCommand.ToString();
                }
            }

            // outgoingMessage is still null when a branch found nothing to send, and the caller
            // then receives null.
            if (outgoingMessage != null)
                return stringEncoder.GetBytes(outgoingMessage);

            return null;
        }

        public MessageFormat Encoding { get { return MessageFormat.IxneDex; } }

        /// <summary>
        /// Returns the override template's match when the site names a template, the cache resolves
        /// it and it contains a match. Otherwise it returns the vendor table's match, which may
        /// also be null.
        /// </summary>
        private OpenSolroviaToIxneDexConversionTemplateEntry getOpenSolroviaConversionEntry(AddressMappingTemplateEntry addressEntry, string messageType, bool? restore, uint objectId, Message message)
        {
            OpenSolroviaToIxneDexConversionTemplateEntry conversionEntry = null;

            if (!string.IsNullOrEmpty(addressEntry.OpenSolroviaOverrideTemplate))
            {
                OpenSolroviaConversionDictionary conversionTemplate = openSolroviaTemplateCache.GetConversionLookupTable(addressEntry.OpenSolroviaOverrideTemplate);
                if (conversionTemplate != null)
                    conversionEntry = conversionTemplate.FindMatch(messageType, restore, objectId, message);
            }

            if (conversionEntry == null)
                conversionEntry = configuration.OpenSolroviaConversionLookupTable.FindMatch(messageType, restore, objectId, message);

            return conversionEntry;
        }

        /// <summary>
        /// With no site address, the event is attributed to this system's System node, used as both
        /// source and event address; otherwise the site address fills both.
        /// </summary>
        private static UntranslatedEventMessage createUntranslatedEventMessage(LogicalAddress siteAddress, byte[] data)
        {
            LogicalAddress systemStatusAddress;
            if (siteAddress == null)
                systemStatusAddress = new LogicalAddress(ComponentIdentification.Current.SystemId, NodeType.System);
            else
                systemStatusAddress = siteAddress;

            return new UntranslatedEventMessage(systemStatusAddress, systemStatusAddress, DateTime.UtcNow, null, MessageFormat.IxneDex, data);


        }

        /// <summary>
        /// Every enabled entry whose ranges contain the area and zone produces its own message, so
        /// overlapping entries yield several. A range applies only when both its minimum and
        /// maximum are set: zone limits 1 to 8 accept zone 8 and reject zone 9, and an entry with
        /// no maximum ignores the zone. Returns true when at least one entry matched, whether or
        /// not its message could be built.
        /// </summary>
        private bool createOpenSolroviaMessage(List<IxneDexToOpenSolroviaConversionTemplateEntry> conversionEntries, int area, int zone, LogicalAddress siteAddress, byte[] byteData, List<Message> messageList)
        {
            bool conversionFound = false;

            if (conversionEntries != null)
            {
                foreach (IxneDexToOpenSolroviaConversionTemplateEntry conversionEntry in conversionEntries)
                {
                    if (conversionEntry.Enabled &&
                        (conversionEntry.ZoneRangeMinimum == null || conversionEntry.ZoneRangeMaximum == null || (zone >= conversionEntry.ZoneRangeMinimum && zone <= conversionEntry.ZoneRangeMaximum)) &&
                        (conversionEntry.AreaRangeMinimum == null || conversionEntry.AreaRangeMaximum == null || (area >= conversionEntry.AreaRangeMinimum && area <= conversionEntry.AreaRangeMaximum)))
                    {
                        createOpenSolroviaMessage(area, zone, siteAddress, conversionEntry, byteData, messageList);
                        conversionFound = true;
                    }
                }
            }

            return conversionFound;
        }

        /// <summary>
        /// Instantiates the template's message class by reflection and fills it step by step. The
        /// setters are chained with &amp;&amp; so the first one that fails stops the rest, and the
        /// result is either the built message or an untranslated event carrying the raw bytes. Only
        /// the listed reflection, cast and overflow exceptions are logged and downgraded here;
        /// other exceptions reach ToMessage's outer handler.
        /// </summary>
        private void createOpenSolroviaMessage(int area, int zone, LogicalAddress siteAddress, IxneDexToOpenSolroviaConversionTemplateEntry conversionEntry, byte[] byteData, List<Message> messageList)
        {
            bool success = true;

            try
            {
                // The template names the class without a namespace and it is looked up under
                // Solrovia.Messaging in the assembly loaded by the constructor; an unknown name
                // yields null and so an untranslated event.
                Type messageType = solroviaMessagingAssembly.GetType("Solrovia.Messaging." + conversionEntry.OpenSolroviaMessageType);

                if (messageType != null)
                {
                    // Only classes with a public parameterless constructor can be built; their
                    // properties are then set one by one.
                    ConstructorInfo constructor = messageType.GetConstructor(new Type[] { });
                    if (constructor != null)
                    {
                        object messageObject = constructor.Invoke(null);

                        if (setEventType(messageType, messageObject, conversionEntry.OpenSolroviaEventType)
                            && setAddress(messageType, messageObject, siteAddress)
                            && setRestore(messageType, messageObject, conversionEntry.Restore)
                            && setFromIxneDexField(messageType, messageObject, area, conversionEntry.AreaFieldName, conversionEntry.AreaOffset)
                            && setFromIxneDexField(messageType, messageObject, zone, conversionEntry.ZoneFieldName, conversionEntry.ZoneOffset)
                            && setExtraParameters(messageType, messageObject, conversionEntry.ExtraParameters)
                            && setPayload(messageType, messageObject, byteData)
                            && setFormat(messageType, messageObject))
                        {
                            messageList.Add((Message)messageObject);
                        }
                        else
                        {
                            success = false;
                        }
                    }
                    else
                    {
                        success = false;
                    }
                }
                else
                {
                    success = false;
                }
            }
            catch (ArgumentException ex)
            {
                log.Error(ex.Message);
                success = false;
            }
            catch (TargetException ex)
            {
                log.Error(ex.Message);
                success = false;
            }
            catch (MethodAccessException ex)
            {
                log.Error(ex.Message);
                success = false;
            }
            catch (InvalidCastException ex)
            {
                log.Error(ex.Message);
                success = false;
            }
            catch (TargetInvocationException ex)
            {
                log.Error(ex.Message);
                success = false;
            }
            catch (OverflowException ex)
            {
                log.Error(ex.Message);
                success = false;
            }

            if (!success)
                messageList.Add(createUntranslatedEventMessage(siteAddress, byteData));
        }

        private static bool setEventType(Type messageType, object messageObject, string openSolroviaEventType)
        {
            // An empty event type in the template leaves the message's default and counts as
            // success.
            if (string.IsNullOrEmpty(openSolroviaEventType))
            {
                return true;
            }

            PropertyInfo headerPropertyInfo = messageType.GetProperty("EventType");
            if (headerPropertyInfo != null)
            {
                // Requires a public enum property named EventType. The template text is parsed by
                // name, case-sensitively, and an unknown name throws ArgumentException, which the
                // caller logs before adding an untranslated event.
                if (headerPropertyInfo.PropertyType.IsEnum)
                {
                    object value = Enum.Parse(headerPropertyInfo.PropertyType, openSolroviaEventType);
                    headerPropertyInfo.SetValue(messageObject, value, null);

                    return true;
                }
            }

            return false;
        }

        private bool setAddress(Type messageType, object messageObject, LogicalAddress siteAddress)
        {
            // Reads the constructed message's Type property to choose the address pair. An Event
            // gets LogicalSourceAddress from commandSource and EventAddress from the site; a
            // Command gets the same source and LogicalTargetAddress from the site. Any other Type
            // value, or a missing property, returns false, and the source may already have been
            // set by then.
            PropertyInfo headerPropertyInfo = messageType.GetProperty("Type");
            if (headerPropertyInfo != null)
            {
                object messageTypEnumName = headerPropertyInfo.GetValue(messageObject, null);

                switch (messageTypEnumName.ToString())
                {
                    case "Event":
                        PropertyInfo logicalSourceEventInfo = messageType.GetProperty("LogicalSourceAddress");
                        if (logicalSourceEventInfo == null)
                        {
                            break;
                        }
                        logicalSourceEventInfo.SetValue(messageObject, this.commandSource, null);

                        PropertyInfo eventAddressInfo = messageType.GetProperty("EventAddress");
                        if (eventAddressInfo != null)
                        {
                            eventAddressInfo.SetValue(messageObject, siteAddress, null);
                            return true;
                        }
                        break;
                    case "Command":
                        PropertyInfo logicalSourceCommandInfo = messageType.GetProperty("LogicalSourceAddress");
                        if (logicalSourceCommandInfo == null)
                        {
                            break;
                        }
                        logicalSourceCommandInfo.SetValue(messageObject, commandSource, null);

                        PropertyInfo logicalTargetCommandInfo = messageType.GetProperty("LogicalTargetAddress");
                        if (logicalTargetCommandInfo != null)
                        {
                            logicalTargetCommandInfo.SetValue(messageObject, siteAddress, null);
                            return true;
                        }
                        break;
                }
            }

            return false;
        }

        private static bool setFromIxneDexField(Type messageType, object messageObject, int value, string fieldName, int? fieldOffset)
        {
            // A null field name means the template does not map this value, which counts as
            // success.
            if (fieldName != null)
            {
                PropertyInfo fieldPropertyInfo = messageType.GetProperty(fieldName);
                if (fieldPropertyInfo != null)
                {
                    int fieldValue = value;
                    if (fieldOffset != null)
                    {
                        fieldValue += fieldOffset.Value;
                    }

                    // A negative raw value is passed through without the offset; zone 5 with
                    // offset -1 gives 4, while area -1 with offset 10 stays -1.
                    if (value < 0) fieldValue = value;

                    Type convertType = fieldPropertyInfo.PropertyType;
                    Type nullableType = Nullable.GetUnderlyingType(convertType);
                    if (nullableType != null)
                        convertType = nullableType;

                    // Nullable properties are converted to their underlying type. A TimeSpan
                    // property takes the value as seconds, so 90 becomes 00:01:30. Other types go
                    // through Convert.ChangeType, where a negative value into an unsigned property
                    // throws OverflowException, which the caller catches.
                    if (convertType == typeof(TimeSpan))
                        fieldPropertyInfo.SetValue(messageObject, new TimeSpan(0, 0, fieldValue), null);
                    else
                        fieldPropertyInfo.SetValue(messageObject, Convert.ChangeType(fieldValue, convertType, CultureInfo.InvariantCulture), null);
                    return true;
                }
                return false;
            }

            return true;
        }

        private static bool setRestore(Type messageType, object messageObject, bool restore)
        {
            // A message class without a Restore property can only accept a template whose Restore
            // is false; a true Restore there fails the build.
            PropertyInfo restorePropertyInfo = messageType.GetProperty("Restore");
            if (restorePropertyInfo == null)
            {
                if (restore)
                    return false;
                return true;
            }

            if (restore)
            {
                restorePropertyInfo.SetValue(messageObject, true, null);
            }
            else
            {
                restorePropertyInfo.SetValue(messageObject, false, null);
            }

            return true;
        }

        private static bool setExtraParameters(Type messageType, object messageObject, List<SerializableKeyValuePair> extraParameters)
        {
            // Each pair sets the public property named by its key from its text value, and pairs
            // with an empty key are skipped. A key naming no property fails the build, as does a
            // type that is not string or enum and has no static Parse(string). Properties already
            // set stay on the discarded object.
            if (extraParameters != null)
            {
                foreach (SerializableKeyValuePair serializableKeyValuePair in extraParameters)
                {
                    if (!string.IsNullOrEmpty(serializableKeyValuePair.Key))
                    {
                        PropertyInfo propertyinfo = messageType.GetProperty(serializableKeyValuePair.Key);

                        if (propertyinfo != null)
                        {
                            Type convertType = propertyinfo.PropertyType;
                            Type nullableType = Nullable.GetUnderlyingType(convertType);
                            if (nullableType != null)
                            {
                                convertType = nullableType;
                            }

                            if (convertType == typeof(string))
                            {
                                propertyinfo.SetValue(messageObject, serializableKeyValuePair.Value, null);
                            }
                            else if (convertType.IsEnum)
                            {
                                object enumValue = Enum.Parse(convertType, serializableKeyValuePair.Value);
                                propertyinfo.SetValue(messageObject, enumValue, null);
                            }
                            else
                            {
                                // Covers types such as int, bool or DateTime. A value that fails
                                // to parse surfaces as TargetInvocationException, which the caller
                                // catches.
                                MethodInfo parseMethodInfo = convertType.GetMethod("Parse", new[] { typeof(string) });
                                if (parseMethodInfo != null)
                                {
                                    object parseValue = parseMethodInfo.Invoke(null, new object[] { serializableKeyValuePair.Value });
                                    propertyinfo.SetValue(messageObject, parseValue, null);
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

        private static bool setPayload(Type messageType, object messageObject, byte[] payload)
        {
            // Message classes without a public Payload property cannot be built from templates;
            // the raw inbound bytes are stored as given.
            PropertyInfo headerPropertyInfo = messageType.GetProperty("Payload");
            if (headerPropertyInfo != null)
            {
                headerPropertyInfo.SetValue(messageObject, payload, null);
                return true;
            }

            return false;
        }

        private static bool setFormat(Type messageType, object messageObject)
        {
            // As with Payload, a missing Format property fails the build; otherwise the format is
            // fixed to IxneDex.
            PropertyInfo headerPropertyInfo = messageType.GetProperty("Format");
            if (headerPropertyInfo != null)
            {
                headerPropertyInfo.SetValue(messageObject, MessageFormat.IxneDex, null);
                return true;
            }

            return false;
        }
    }
}
