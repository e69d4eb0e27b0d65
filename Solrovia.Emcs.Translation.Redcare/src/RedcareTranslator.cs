namespace Solrovia.Emcs.Translation.Redcare
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using System.Globalization;
    using System.IO;
    using System.Reflection;
    using System.Text;
    using Solrovia.Diagnostics;
    using Solrovia.Emcs.ProtocolService.CommonProtocol;
    using Solrovia.Emcs.ProtocolService.Contracts;
    using Solrovia.Messaging;
    using Solrovia.Messaging.Enums;
    using Solrovia.Server.Configuration;

    /// <summary>
    /// Provides a toolkit of methods to translate Redcare messages into
    /// Solrovia events and commands and vice versa.
    /// </summary>
    public class RedcareTranslator : IPackedMessageTranslator<Message>
    {
        /// <summary>
        /// The logger instance.
        /// </summary>
        private static readonly SolroviaLogger log = SolroviaLogger.GetLogger( MethodBase.GetCurrentMethod().DeclaringType );

        /// <summary>
        /// Provides access to the configuration instance holding all configurable properties
        /// </summary>
        private readonly RedcareConfiguration configuration;

        /// <summary>
        /// The solrovia passthrough and source address for command messages 
        /// </summary>
        private readonly LogicalAddress commandSource;

        /// <summary>
        /// This assembly is required when building Solrovia messages
        /// </summary>
        private readonly Assembly solroviaMessagingAssembly;

        /// <summary>
        /// The Redcare Override Template Cache is required to quickly look up all available Redcare rules and configurations
        /// </summary>
        private readonly RedcareOverrideTemplateCache redcareTemplateCache;

        /// <summary>
        /// The Openpacom Override Template Cache is required to quickly look up all available Openpacom rules and configurations
        /// </summary>
        private readonly OpenSolroviaOverrideTemplateCache openSolroviaTemplateCache;

        /// <summary>
        /// Initializes a new instance of the <see cref="RedcareTranslator"/> class. 
        /// </summary>
        /// <param name="configuration">
        /// The configuration.
        /// </param>
        /// <param name="commandSource">
        /// The command source.
        /// </param>
        /// <param name="redcareTemplateCache">
        /// The redcare template cache.
        /// </param>
        /// <param name="openSolroviaTemplateCache">
        /// The open solrovia template cache.
        /// </param>
        [SuppressMessage( "Microsoft.Design","CA1006:DoNotNestGenericTypesInMemberSignatures" )]
        public RedcareTranslator( RedcareConfiguration configuration, LogicalAddress commandSource,
            RedcareOverrideTemplateCache redcareTemplateCache, OpenSolroviaOverrideTemplateCache openSolroviaTemplateCache )
        {
            this.configuration = configuration;
            this.commandSource = commandSource;
            this.redcareTemplateCache = redcareTemplateCache;
            this.openSolroviaTemplateCache = openSolroviaTemplateCache;
            // Message types named in conversion templates are resolved from this assembly by name,
            // so it is loaded once here rather than on every conversion.
            this.solroviaMessagingAssembly = Assembly.Load( "Solrovia.Messaging" );
        }

        /// <summary>
        /// Translates a <see cref="T:System.Byte[]" /> into a <see cref="T:Solrovia.Messaging.Message" />.
        /// </summary>
        /// <param name="data">
        /// An array of bytes to convert into a Message or a single UntranslatedEventMessage if a valid Redcare Message could not be translated.
        /// </param>
        /// <returns>
        /// A Message generated from the byte data.
        /// </returns>
        /// <exception cref="ArgumentNullException">The data is not assigned.</exception>
        [SuppressMessage( "Microsoft.Performance","CA1809:AvoidExcessiveLocals" )]
        public ICollection<Message> ToMessage( byte[] data )
        {
            // Translates one delimited Redcare frame into zero or more messages. The result is
            // never null; it is empty when the frame does not start with the delimiter, or when
            // its panel or TA address is not in the lookup tables.
            if ( data == null ) throw new ArgumentNullException( "data" );

            var ret = new List<Message>();

            // Bytes above 0x7F decode as '?', so every character below is under 0x80.
            var message = System.Text.Encoding.ASCII.GetString( data );

            // Only frames that begin with the field delimiter are translated; anything else
            // returns an empty list rather than an untranslated message.
            if ( message.IndexOf( this.configuration.MessageFieldDelimiter ) == 0 )
            {
                // Empty fields are kept so that field positions stay fixed. Because the frame
                // starts with the delimiter, fields[0] is always empty and fields[1] always exists
                // and holds the message code.
                var fields = message.Split( new[] { this.configuration.MessageFieldDelimiter }, StringSplitOptions.None );

                switch ( fields[ 1 ] )
                {
                    // Uses fields 3 (date), 4 (time), 9 (alarm type), 12 (panel address) and 15
                    // (state string). A shorter frame throws IndexOutOfRangeException out of
                    // ToMessage.
                    case "ALS":
                    {
                        // fields[3] is read as DDMMYYYY and fields[4] as HHMM. These Substring
                        // calls sit outside the try, so a date shorter than 8 characters or a time
                        // shorter than 4 throws out of ToMessage.
                        string receivedDateTimeDay = fields[ 3 ].Substring( 0, 2 );
                        string receivedDateTimeMonth = fields[ 3 ].Substring( 2, 2 );
                        string receivedDateTimeYear = fields[ 3 ].Substring( 4, 4 );
                        string receivedDateTimeHour = fields[ 4 ].Substring( 0, 2 );
                        string receivedDateTimeMinute = fields[ 4 ].Substring( 2, 2 );
                        // Falls back to the receive time when the date values do not form a valid
                        // DateTime. A parsed value has DateTimeKind.Unspecified and is used as UTC
                        // as is.
                        DateTime messageUTC = DateTime.UtcNow;
                        try
                        {
                            messageUTC = new DateTime( int.Parse( receivedDateTimeYear ), int.Parse( receivedDateTimeMonth ), int.Parse( receivedDateTimeDay ), int.Parse( receivedDateTimeHour ), int.Parse( receivedDateTimeMinute ), 0 );
                        }
                        catch ( Exception exception )
                        {
                            log.Error( "Redcare parse DateTime error : " + exception );
                        }

                        var address = new RedcareAddress( fields[ 12 ] );

                        // An unknown panel address ends processing with nothing added, not even an
                        // untranslated message.
                        if ( this.configuration.RedcareAddressLookupTable == null || !this.configuration.RedcareAddressLookupTable.ContainsKey( address ) ) break;                        

                        AddressMappingTemplateEntry addressEntry = this.configuration.RedcareAddressLookupTable[ address ];
                        LogicalAddress siteAddress = addressEntry.OpenSolroviaAddress;

                        Dictionary<int, List<RedcareToOpenSolroviaConversionTemplateEntry>> overrideConversionEntry = null;
                        // A per-site override template is tried before the global ALS table for
                        // every character.
                        if ( !string.IsNullOrEmpty( addressEntry.RedcareOverrideTemplate ) ) overrideConversionEntry = this.redcareTemplateCache.GetAlsConversionLookupTable( addressEntry.RedcareOverrideTemplate );

                        // Each character of fields[15] is one state, and character position index
                        // maps to table key index + 1. For "NAC", 'N' is looked up under key 1 and
                        // 'C' under key 3.
                        for ( int index = 0; index < fields[ 15 ].Length; index++ )
                        {
                            List<RedcareToOpenSolroviaConversionTemplateEntry> conversionEntries = null;
                            if ( overrideConversionEntry != null && overrideConversionEntry.ContainsKey( index + 1 ) ) conversionEntries = overrideConversionEntry[ index + 1 ];
                            // The global table is consulted only when the override has no matching
                            // entry. A match whose message could not be built still counts,
                            // because an untranslated message has already been added for it.
                            if ( !this.createAlsOpenSolroviaMessage( conversionEntries, fields, index, siteAddress, messageUTC, data, ret ) )
                            {
                                // This table is read without a null check, so it must always be
                                // configured.
                                if ( this.configuration.RedcareAlsConversionLookupTable.ContainsKey( index + 1 ) )
                                {
                                    conversionEntries = this.configuration.RedcareAlsConversionLookupTable[ index + 1 ];
                                    this.createAlsOpenSolroviaMessage( conversionEntries, fields, index, siteAddress, messageUTC, data, ret );
                                }
                            }
                        }


                        // Matches the text anywhere in the decoded frame, not a particular field.
                        if ( message.Contains( "PollResponse" ) )
                        {
                            // Layout of the 21 values: [0] is the character code of the first
                            // character of fields[9] (so fields[9] must not be empty), [1] is
                            // fixed at 19, [2..18] hold up to 17 states from fields[15], and [19]
                            // and [20] are fixed at 255. Slots with no matching character stay 0.
                            var intArray = new int[21];

                            intArray[0] = fields[9][0];
                            intArray[1] = 19;

                            // The bound allows writes up to index 20. Lines below overwrite
                            // indexes 19 and 20, so only the first 17 state characters survive.
                            for ( int pollResponsefield = 0; pollResponsefield < fields[15].Length && pollResponsefield + 2 < intArray.Length; pollResponsefield++ )
                            {
                                switch ( fields[15][pollResponsefield] )
                                {
                                    case 'N':
                                    case 'R':
                                        intArray[pollResponsefield + 2] = 0;
                                        break;

                                    case 'A':
                                    case 'L':
                                    case 'O':
                                        intArray[pollResponsefield + 2] = 1;
                                        break;

                                    case 'C':
                                        intArray[pollResponsefield + 2] = 2;
                                        break;

                                    // Any state character not listed above is reported as 255.
                                    default:
                                        intArray[pollResponsefield + 2] = 255;
                                        break;
                                }
                            }

                            intArray[19] = 255;
                            intArray[20] = 255;

                            string panelArrangement = string.Empty;

                            // Each value becomes two hex digits, so the string is always 42
                            // characters. For example, fields[9] starting with 'P' and fields[15]
                            // = "NAC" gives "50130001020000…FFFF".
                            for ( int index = 0; index < intArray.Length; index++ ) panelArrangement += string.Format( "{0:X2}", intArray[index] );

                            // Only this diagnostic message carries the site as its source; the
                            // text is "Status=<hex>;".
                            ret.Add( new PassThroughEventMessage( siteAddress, this.commandSource, messageUTC, 1u, null, null, CauseType.None, null, PassThroughType.Diagnostic, false, "Panel Status", "Status=" + panelArrangement + ";", MessageFormat.RedcareMessaging, data ) );
                        }

                        break;
                    }

                    // Uses fields 3, 4, 9, 11 (TA address), 13 (input count) and 14 onwards (one
                    // field per input).
                    case "ALM":
                    {
                        string receivedDateTimeDay = fields[ 3 ].Substring( 0, 2 );
                        string receivedDateTimeMonth = fields[ 3 ].Substring( 2, 2 );
                        string receivedDateTimeYear = fields[ 3 ].Substring( 4, 4 );
                        string receivedDateTimeHour = fields[ 4 ].Substring( 0, 2 );
                        string receivedDateTimeMinute = fields[ 4 ].Substring( 2, 2 );
                        DateTime messageUTC = DateTime.UtcNow;
                        try
                        {
                            messageUTC = new DateTime( int.Parse( receivedDateTimeYear ), int.Parse( receivedDateTimeMonth ), int.Parse( receivedDateTimeDay ), int.Parse( receivedDateTimeHour ), int.Parse( receivedDateTimeMinute ), 0 );
                        }
                        catch ( Exception exception )
                        {
                            log.Error( "Redcare DateTime parse error : " + exception );
                        }

                        // AllowHexSpecifier accepts hex digits without a "0x" prefix. None accepts
                        // plain decimal digits only, with no sign or whitespace.
                        var numberbaseStyle = ( this.configuration.Radix == RedcareRadix.Hexadecimal ) ? NumberStyles.AllowHexSpecifier : NumberStyles.None;
                        // This parse is not guarded, so a malformed TA address throws out of
                        // ToMessage.
                        int recivedTAaddress = int.Parse( fields[ 11 ], numberbaseStyle );

                        // An unknown TA address ends processing with nothing added.
                        if ( this.configuration.RedcareTAAddressLookupTable == null || !this.configuration.RedcareTAAddressLookupTable.ContainsKey( recivedTAaddress ) ) break;

                        AddressMappingTemplateEntry addressEntry = this.configuration.RedcareTAAddressLookupTable[ recivedTAaddress ];
                        LogicalAddress siteAddress = addressEntry.OpenSolroviaAddress;

                        Dictionary<int, List<RedcareToOpenSolroviaConversionTemplateEntry>> overrideConversionEntry = null;
                        if ( !string.IsNullOrEmpty( addressEntry.RedcareOverrideTemplate ) ) overrideConversionEntry = this.redcareTemplateCache.GetAlmConversionLookupTable( addressEntry.RedcareOverrideTemplate );

                        // The count in fields[13] is honoured only as far as fields actually
                        // exist; zero or a negative count yields no messages.
                        int inputs = int.Parse( fields[ 13 ], numberbaseStyle );
                        for ( int input = 14; input - 14 < inputs && input < fields.Length; input++ )
                        {
                            int inputNumber;
                            int inputState;
                            if ( this.configuration.PinEncoding == RedcarePinEncoding.BCD )
                            {
                                // BCD mode expects "<number><PinStatusDelimiter><state>". With
                                // delimiter '-' and decimal radix, "12-3" gives input 12 and state
                                // 3. A field without the delimiter throws
                                // IndexOutOfRangeException.
                                string[] pinInfo = fields[ input ].Split( new[] { this.configuration.PinStatusDelimiter }, StringSplitOptions.None );
                                inputNumber = int.Parse( pinInfo[ 0 ], numberbaseStyle );
                                inputState = int.Parse( pinInfo[ 1 ], numberbaseStyle );
                            }
                            else
                            {
                                // Packed mode splits one number into input (value / 16) and state
                                // (low 4 bits). Hex "3A" and decimal "58" both give input 3 and
                                // state 10.
                                var inputISCP = int.Parse( fields[ input ], numberbaseStyle );
                                inputNumber = inputISCP / 16;
                                inputState = inputISCP % 16;
                            }

                            List<RedcareToOpenSolroviaConversionTemplateEntry> conversionEntries = null;
                            // ALM tables are keyed by the input number itself, unlike ALS, which
                            // keys by position + 1.
                            if ( overrideConversionEntry != null && overrideConversionEntry.ContainsKey( inputNumber ) ) conversionEntries = overrideConversionEntry[ inputNumber ];
                            if ( !this.createAlmOpenSolroviaMessage( conversionEntries, fields, inputState, siteAddress, messageUTC, data, ret ) )
                            {
                                if ( this.configuration.RedcareAlmConversionLookupTable.ContainsKey( inputNumber ) )
                                {
                                    conversionEntries = this.configuration.RedcareAlmConversionLookupTable[ inputNumber ];
                                    this.createAlmOpenSolroviaMessage( conversionEntries, fields, inputState, siteAddress, messageUTC, data, ret );
                                }
                            }
                        }

                        break;
                    }

                    // Uses fields 3 to 7. The message is addressed from and to the command source,
                    // because no site lookup is made.
                    case "MSG":
                    {
                        string messageDateTimeDay = fields[ 3 ].Substring( 0, 2 );
                        string messageDateTimeMonth = fields[ 3 ].Substring( 2, 2 );
                        string messageDateTimeYear = fields[ 3 ].Substring( 4, 4 );
                        string messageDateTimeHour = fields[ 4 ].Substring( 0, 2 );
                        string messageDateTimeMinute = fields[ 4 ].Substring( 2, 2 );
                        DateTime messageUTC = DateTime.UtcNow;
                        try
                        {
                            messageUTC = new DateTime( int.Parse( messageDateTimeYear ), int.Parse( messageDateTimeMonth ), int.Parse( messageDateTimeDay ), int.Parse( messageDateTimeHour ), int.Parse( messageDateTimeMinute ), 0 );
                        }
                        catch ( Exception exception )
                        {
                            log.Error( "Redcare DateTime parse error : " + exception );
                        }

                        // Parsed with the invariant culture into a uint. Failure throws out of
                        // ToMessage.
                        uint objectId = ( this.configuration.Radix == RedcareRadix.Hexadecimal ) ? uint.Parse( fields[ 5 ], NumberStyles.AllowHexSpecifier, CultureInfo.InvariantCulture ) : uint.Parse( fields[ 5 ], CultureInfo.InvariantCulture );

                        // The sequence is written back in decimal, so hex "1A" appears as "Command
                        // Sequence=26".
                        string text = "Command Sequence=" + objectId + ";Final=" + fields[ 6 ] + ";Text=" + fields[ 7 ] + ";";
                        ret.Add( new PassThroughEventMessage( this.commandSource, this.commandSource, messageUTC, 1u, null, null, CauseType.None, null, PassThroughType.Diagnostic, false, "Operator Message", text, MessageFormat.RedcareMessaging, data ) );
                        break;
                    }

                    case "CER" :
                    case "ACC":
                    case "REJ":
                        {
                        if ( fields.Length < 5 ) break;  // this is just a ACK/NAK to our command

                        LogicalAddress sitelAddress = null;
                        try
                        {
                            // A third-from-last field of exactly 9 characters is taken as a panel
                            // address. Otherwise the second-from-last field is tried as a TA
                            // address.
                            if ( fields[ fields.Length - 3 ].Length == 9 )
                            {
                                var address = new RedcareAddress( fields[ fields.Length - 3 ] );

                                // This break leaves the switch, so an unknown panel address
                                // returns nothing and the TA address is not tried. Only an
                                // exception here falls through to the TA lookup.
                                if ( this.configuration.RedcareAddressLookupTable == null || !this.configuration.RedcareAddressLookupTable.ContainsKey( address ) ) break;

                                AddressMappingTemplateEntry stateAddressEntry = this.configuration.RedcareAddressLookupTable[ address ];
                                sitelAddress = stateAddressEntry.OpenSolroviaAddress;
                            }
                        }
                        catch ( Exception e )
                        {
                            log.Error( "Redcare parse error : " + e );
                        }

                        if ( sitelAddress == null )
                        {
                            try
                            {
                                int taAddress = ( this.configuration.Radix == RedcareRadix.Hexadecimal ) ? int.Parse( fields[ fields.Length - 2 ], NumberStyles.AllowHexSpecifier ) : int.Parse( fields[ fields.Length - 2 ] );

                                // This break also leaves the switch, so an unknown TA address adds
                                // nothing.
                                if ( configuration.RedcareTAAddressLookupTable == null || !this.configuration.RedcareTAAddressLookupTable.ContainsKey( taAddress ) ) break;
                                AddressMappingTemplateEntry stateAddressEntry = this.configuration.RedcareTAAddressLookupTable[ taAddress ];
                                sitelAddress = stateAddressEntry.OpenSolroviaAddress;
                            }
                            catch ( Exception e )
                            {
                                log.Error( "Redcare parse error : " + e );
                            }
                        }

                        // Reached only when the TA parse or lookup threw. A clean miss in either
                        // table has already left the switch.
                        if ( sitelAddress == null )
                        {
                            ret.Add( createUntranslatedEventMessage( null, data ) );
                            break;
                        }

                        bool status;
                        ReasonType reason;
                        
                        // ACC maps to success, CER to NotSupported and REJ to Rejected.
                        if ( fields[ 1 ] == "ACC" )
                        {
                            status = true;
                            reason = ReasonType.Acknowledged;
                        }
                        else if ( fields[ 1 ] == "CER" )
                        {
                            status = false;
                            reason = ReasonType.NotSupported;
                        }
                        else
                        {
                            status = false;
                            reason = ReasonType.Rejected;
                        }

                        // The response goes from the site to the CommandService node of the site's
                        // own system. It is stamped with the receive time, because these frames
                        // carry no parsed time.
                        ret.Add( new ResponseMessage( sitelAddress, new LogicalAddress( sitelAddress.SystemId, NodeType.CommandService, 0, OpenAlveVikType.NotApplicable, 0 ), status, false, MessageType.Command, reason, DateTime.UtcNow, MessageFormat.RedcareMessaging, data ) );
                        break;
                        }

                    default:
                        // A code that is not recognised still produces an untranslated message,
                        // sourced from this system's EventService node.
                        ret.Add( createUntranslatedEventMessage( null, data ) );
                        break;
                }
            }

            return ret;
        }

        /// <summary>
        /// Translates a <see cref="T:System.IO.Stream" /> into: a <see cref="T:Solrovia.Messaging.EventMessage" /> or a single UntranslatedEventMessage if a valid Redcare Message could not be translated.
        /// </summary>
        /// <param name="data">
        /// The Stream of data to convert into a Message
        /// </param>
        /// <returns>
        /// A Message generated from the stream data.
        /// </returns>
        public ICollection<Message> ToMessage( Stream data )
        {
            // Unlike the byte overload, this returns null when nothing is left to read. Length and
            // Position require a seekable stream.
            if ( data.Position >= data.Length ) return null;

            var messageContents = new byte[data.Length - data.Position];
            int offset = 0;
            int read;
            // Read may return fewer bytes than asked, so it loops until the buffer is full or the
            // stream reports its end.
            while ( offset < messageContents.Length && ( read = data.Read( messageContents, offset, messageContents.Length - offset ) ) > 0 )
                offset += read;
            // Trims the buffer when the stream ended before the length it reported.
            if ( offset < messageContents.Length )
                Array.Resize( ref messageContents, offset );

            return this.ToMessage( messageContents );
        }

        /// <summary>
        /// Translates a <see cref="T:Solrovia.Messaging.Message" /> into an array of bytes..
        /// </summary>
        /// <param name="message">
        /// A Message to convert into an array of bytes.
        /// </param>
        /// <returns>
        /// A byte array generated from the Message
        /// </returns>
        /// <exception cref="ArgumentNullException">
        /// The message is not assigned.
        /// </exception>
        public byte[] GetBytes( Message message )
        {
            // Only command messages whose target has an address mapping are encoded. Every other
            // message returns null.
            if ( message == null ) throw new ArgumentNullException( "message" );

            string redcareMessage = null;

            if ( message.Type == MessageType.Command )
            {
                var cmdMessage = message as CommandMessage;
                if ( this.configuration.OpenSolroviaAddressLookupTable.ContainsKey( cmdMessage.LogicalTargetAddress ) )
                {
                    AddressMappingTemplateEntry address = this.configuration.OpenSolroviaAddressLookupTable[ cmdMessage.LogicalTargetAddress ];

                    var messageType = message.GetType().Name;
                    // Commands that are not RestorableCommand are matched as non-restore.
                    var restore = ( cmdMessage is RestorableCommand ) ? ( ( RestorableCommand )cmdMessage ).Restore : false;
                    uint objectId = ( uint )cmdMessage.ObjectId;

                    // Entries are matched on the message class name; no event type is used for
                    // commands.
                    var conversionEntry = this.getOpenSolroviaConversionEntry( address, messageType, null, restore, objectId,message);
                    // A command with no matching entry produces no bytes.
                    if ( conversionEntry == null ) return null;

                    redcareMessage = conversionEntry.RedcareMessage( this.configuration.MessageFieldDelimiter, this.configuration.Radix, address.RedcarePanelAddress, address.TANumber );
                }
            }

            // Characters outside ASCII are written as '?'.
            return redcareMessage != null ? System.Text.Encoding.ASCII.GetBytes( redcareMessage ) : null;
        }

        /// <summary>
        /// Gets the message format type that this translator implementation handles.
        /// </summary>
        /// <value>
        /// The encoding.
        /// </value>
        public MessageFormat Encoding
        {
            get
            {
                return MessageFormat.RedcareMessaging;
            }
        }

        /// <summary>
        /// Gets an existing conversion entry
        /// </summary>
        /// <param name="addressEntry">
        /// The address entry.
        /// </param>
        /// <param name="messageType">
        /// The message type.
        /// </param>
        /// <param name="eventType">
        /// The event type.
        /// </param>
        /// <param name="restore">
        /// The restore.
        /// </param>
        /// <param name="objectId">
        /// The object id.
        /// </param>
        /// <param name="message">
        /// The message.
        /// </param>
        /// <returns>
        /// The <see cref="OpenSolroviaToRedcareConversionTemplateEntry" />.
        /// </returns>
        private OpenSolroviaToRedcareConversionTemplateEntry getOpenSolroviaConversionEntry( AddressMappingTemplateEntry addressEntry, string messageType, string eventType, bool restore, uint objectId, Message message )
        {
            // A matching entry in the override template wins. The global table is used only when
            // there is no override, the cache returns no dictionary, or the dictionary has no
            // match.
            OpenSolroviaToRedcareConversionTemplateEntry returnEntry = null;
            // Sites with a panel address are matched against connective entries and the rest
            // against the others.
            var isConnective = addressEntry.RedcarePanelAddress != null;
            if ( !string.IsNullOrEmpty( addressEntry.OpenSolroviaOverrideTemplate ) )
            {
                OpenSolroviaConversionDictionary conversionDictionary = this.openSolroviaTemplateCache.GetConversionLookupTable( addressEntry.OpenSolroviaOverrideTemplate );
                if ( conversionDictionary != null ) returnEntry = conversionDictionary.FindMatch( isConnective, messageType, eventType, restore, objectId, message );
            }

            // The global table is read without a null check, so it must always be configured.
            if ( returnEntry == null ) returnEntry = this.configuration.OpenSolroviaConversionLookupTable.FindMatch( isConnective, messageType, eventType, restore, objectId, message );

            return returnEntry;
        }

        /// <summary>
        /// Creates a Solrovia UntranslatedEventMessage
        /// </summary>
        /// <param name="siteAddress">
        /// The site address.
        /// </param>
        /// <param name="data">
        /// The data.
        /// </param>
        /// <returns>
        /// The <see cref="UntranslatedEventMessage" />.
        /// </returns>
        private static UntranslatedEventMessage createUntranslatedEventMessage( LogicalAddress siteAddress, byte[] data )
        {
            LogicalAddress sourceAddress;
            // Without a site, the message is attributed to this system's EventService node. Source
            // and target are always the same address.
            if ( siteAddress == null )
                sourceAddress = new LogicalAddress( ComponentIdentification.Current.SystemId, NodeType.EventService, 0, OpenAlveVikType.NotApplicable, 0 );
            else
                sourceAddress = siteAddress;

            return new UntranslatedEventMessage( sourceAddress, sourceAddress, DateTime.UtcNow, null, MessageFormat.RedcareMessaging, data );
        }

        /// <summary>
        /// Builds an ALS Solrovia message
        /// </summary>
        /// <param name="conversionEntries">
        /// The conversion entries.
        /// </param>
        /// <param name="fields">
        /// The fields.
        /// </param>
        /// <param name="alsStringIndex">
        /// The als string index.
        /// </param>
        /// <param name="siteAddress">
        /// The site address.
        /// </param>
        /// <param name="messageUTC">
        /// The message utc.
        /// </param>
        /// <param name="byteData">
        /// The byte data.
        /// </param>
        /// <param name="messageList">
        /// The message list.
        /// </param>
        /// <returns>
        /// The <see cref="bool" />.
        /// </returns>
        private bool createAlsOpenSolroviaMessage( IEnumerable<RedcareToOpenSolroviaConversionTemplateEntry> conversionEntries, string[] fields, int alsStringIndex, LogicalAddress siteAddress, DateTime messageUTC, byte[] byteData, List<Message> messageList )
        {
            // Returns true on the first entry whose state matches, whether or not the message
            // could be built, so the caller does not fall back to the global table. Returns false
            // for null or non-matching entries.
            if ( conversionEntries != null )
            {
                foreach ( var conversionEntry in conversionEntries )
                {
                    // A null TypeOfAlarm matches any alarm type in fields[9].
                    if ( ( conversionEntry.AlsStringValue == fields[ 15 ][ alsStringIndex ].ToString() ) && ( conversionEntry.TypeOfAlarm == null || conversionEntry.TypeOfAlarm == fields[ 9 ] ) )
                    {
                        this.createOpenSolroviaMessage( siteAddress, messageUTC, conversionEntry, byteData, messageList );
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Builds an ALM Solrovia message
        /// </summary>
        /// <param name="conversionEntries">
        /// The conversion entries.
        /// </param>
        /// <param name="fields">
        /// The fields.
        /// </param>
        /// <param name="almPinState">
        /// The alm pin state.
        /// </param>
        /// <param name="siteAddress">
        /// The site address.
        /// </param>
        /// <param name="messageUTC">
        /// The message utc.
        /// </param>
        /// <param name="byteData">
        /// The byte data.
        /// </param>
        /// <param name="messageList">
        /// The message list.
        /// </param>
        /// <returns>
        /// The <see cref="bool" />.
        /// </returns>
        private bool createAlmOpenSolroviaMessage( IEnumerable<RedcareToOpenSolroviaConversionTemplateEntry> conversionEntries, string[] fields, int almPinState, LogicalAddress siteAddress, DateTime messageUTC, byte[] byteData, List<Message> messageList )
        {
            // Same contract as the ALS variant, matching on the decoded pin state instead of a
            // state character.
            if ( conversionEntries != null )
            {
                foreach ( RedcareToOpenSolroviaConversionTemplateEntry conversionEntry in conversionEntries )
                {
                    if ( ( conversionEntry.AlmPinState == almPinState ) && ( conversionEntry.TypeOfAlarm == null || conversionEntry.TypeOfAlarm == fields[ 9 ] ) )
                    {
                        this.createOpenSolroviaMessage( siteAddress, messageUTC, conversionEntry, byteData, messageList );
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Creates a OpenSolrovia Message suitable for publishing onto the OpenSolrovia Bus
        /// </summary>
        /// <param name="siteAddress">
        /// The site address.
        /// </param>
        /// <param name="messageUTC">
        /// The message utc.
        /// </param>
        /// <param name="conversionEntry">
        /// The conversion entry.
        /// </param>
        /// <param name="byteData">
        /// The byte data.
        /// </param>
        /// <param name="messageList">
        /// The message list.
        /// </param>
        private void createOpenSolroviaMessage( LogicalAddress siteAddress, DateTime messageUTC, RedcareToOpenSolroviaConversionTemplateEntry conversionEntry, byte[] byteData, List<Message> messageList )
        {
            // False means an UntranslatedEventMessage is added at the end. It stays true only when
            // the built message was added to the list.
            bool addFailedMessage = true;

            try
            {
                // The template names a type inside the Solrovia.Messaging namespace, e.g. "X"
                // resolves to "Solrovia.Messaging.X". An unknown name gives null and an
                // untranslated message.
                var messageType = this.solroviaMessagingAssembly.GetType( "Solrovia.Messaging." + conversionEntry.OpenSolroviaMessageType );
                if ( messageType != null )
                {
                    // The type needs a public parameterless constructor.
                    var constructor = messageType.GetConstructor( Type.EmptyTypes );
                    if ( constructor != null )
                    {
                        var eventObject = constructor.Invoke( null );

                        // The setters short-circuit, and a half-filled object is discarded on the
                        // first failure. Extra parameters run after ObjectId and the earlier
                        // setters, so they can override those properties; Payload and Format are
                        // set after them and cannot be overridden.
                        if ( setEventType( messageType, eventObject, conversionEntry.OpenSolroviaEventType )
                            && setAddress( messageType, eventObject, siteAddress )
                            && setRestore( messageType, eventObject, conversionEntry.Restore )
                            && setTime( messageType, eventObject, messageUTC )
                            && setObjectId( messageType, eventObject, conversionEntry.ObjectId )
                            && setExtraParameters( messageType, eventObject, conversionEntry.ExtraParameters )
                            && setPayload( messageType, eventObject, byteData )
                            && setFormat( messageType, eventObject ))
                        {
                            messageList.Add( ( Message )eventObject );
                        }
                        else
                        {
                            addFailedMessage = false;
                        }
                    }
                    else
                    {
                        addFailedMessage = false;
                    }
                }
                else
                {
                    addFailedMessage = false;
                }
            }
            catch ( ArgumentException argex )
            {
                log.Error( argex.Message );
                addFailedMessage = false;
            }
            catch ( TargetException texc )
            {
                log.Error( texc.Message );
                addFailedMessage = false;
            }
            catch ( MethodAccessException maexc )
            {
                log.Error( maexc.Message );
                addFailedMessage = false;
            }
            catch ( InvalidCastException ex )
            {
                log.Error( ex.Message );
                addFailedMessage = false;

            }
            catch ( TargetInvocationException tiex )
            {
                log.Error( tiex.Message );
                addFailedMessage = false;
            }

            if ( !addFailedMessage ) messageList.Add( createUntranslatedEventMessage( siteAddress, byteData ) );
        }

        /// <summary>
        /// Sets the Message event type property
        /// </summary>
        /// <param name="messageType">
        /// The message type.
        /// </param>
        /// <param name="messageObject">
        /// The message object.
        /// </param>
        /// <param name="openSolroviaEventType">
        /// The open solrovia event type.
        /// </param>
        /// <returns>
        /// The <see cref="bool"/>.
        /// </returns>
        /// <exception cref="ArgumentException">The open solrovia event type is not a member of the event type enumeration</exception>
        /// <exception cref="TargetException">The event type property set value has an error condition.</exception>
        private static bool setEventType( Type messageType, object messageObject, string openSolroviaEventType )
        {
            // No event type in the template means there is nothing to set, which counts as
            // success.
            if ( string.IsNullOrEmpty( openSolroviaEventType ) ) return true;

            var eventTypeProperty = messageType.GetProperty( "EventType" );
            if ( eventTypeProperty != null && eventTypeProperty.PropertyType.IsEnum )
            {
                // Case-sensitive. An unknown name throws ArgumentException, which the caller
                // catches.
                var eventTypeValue = Enum.Parse( eventTypeProperty.PropertyType, openSolroviaEventType );
                eventTypeProperty.SetValue( messageObject, eventTypeValue, null );
                return true;
            }

            // Fails when the template names an event type but the message has no enum EventType
            // property.
            return false;
        }

        /// <summary>
        /// Sets the Message Source and destination logical address property
        /// </summary>
        /// <param name="messageType">
        /// Type of the message.
        /// </param>
        /// <param name="messageObject">
        /// The message object.
        /// </param>
        /// <param name="siteAddress">
        /// The site address.
        /// </param>
        /// <exception cref="TargetException">Thrown when the property value has an error condition.</exception>
        private bool setAddress( Type messageType, object messageObject, LogicalAddress siteAddress )
        {
            // The new object's own Type property decides which address properties are set. Any
            // value other than Event or Command fails.
            var typeProperty = messageType.GetProperty( "Type" );
            if ( typeProperty != null )
            {
                var eventTypeValue = typeProperty.GetValue( messageObject, null );
                switch ( eventTypeValue.ToString() )
                {
                    case "Event":
                        var sourceAddressProperty = messageType.GetProperty( "LogicalSourceAddress" );
                        if ( sourceAddressProperty != null )
                        {
                            sourceAddressProperty.SetValue( messageObject, this.commandSource, null );
                            var eventAddressProperty = messageType.GetProperty( "EventAddress" );
                            if ( eventAddressProperty != null )
                            {
                                eventAddressProperty.SetValue( messageObject, siteAddress, null );
                                return true;
                            }
                        }

                        break;

                    case "Command":
                        var source = messageType.GetProperty( "LogicalSourceAddress" );
                        if ( source != null )
                        {
                            source.SetValue( messageObject, this.commandSource, null );
                            var eventAddressProperty = messageType.GetProperty( "LogicalTargetAddress" );
                            if ( eventAddressProperty != null )
                            {
                                eventAddressProperty.SetValue( messageObject, siteAddress, null );
                                return true;
                            }
                        }
                        
                        break;
                }

            }

            return false;
        }

        /// <summary>
        /// Sets the Message restore property
        /// </summary>
        /// <param name="messageType">
        /// Type of the message.
        /// </param>
        /// <param name="messageObject">
        /// The message object.
        /// </param>
        /// <param name="restore">
        /// The restore.
        /// </param>
        /// <exception cref="TargetException">The restore property set value has an error condition.</exception>
        private static bool setRestore( Type messageType, object messageObject, bool restore )
        {
            var restoreProperty = messageType.GetProperty( "Restore" );
            // A missing Restore property is acceptable only when the template does not ask for
            // restore.
            if ( restoreProperty == null ) return restore ? false : true;

            if ( restore )
            {
                restoreProperty.SetValue( messageObject, true, null );
            }
            else
            {
                restoreProperty.SetValue( messageObject, false, null );
            }

            return true;
        }

        /// <summary>
        /// Sets the Message timestamp property
        /// </summary>
        /// <param name="messageType">
        /// Type of the message.
        /// </param>
        /// <param name="messageObject">
        /// The message object.
        /// </param>
        /// <param name="messageUTC">
        /// The message utc.
        /// </param>
        /// <exception cref="TargetException">Thrown when the UTC timestamp property set value has an error condition.</exception>
        private static bool setTime( Type messageType, object messageObject, DateTime messageUTC )
        {
            var datetimeProperty = messageType.GetProperty( "UtcTimestamp" );
            if ( datetimeProperty != null )
            {
                datetimeProperty.SetValue( messageObject, messageUTC, null );
                return true;
            }

            return false;
        }

        /// <summary>
        /// Sets the Message Objectid property
        /// </summary>
        /// <param name="messageType">
        /// Type of the message.
        /// </param>
        /// <param name="messageObject">
        /// The message object.
        /// </param>
        /// <param name="objectId">
        /// The object id.
        /// </param>
        /// <exception cref="TargetException">Thrown when the ObjectId property set value has an error condition.</exception>
        private static bool setObjectId( Type messageType, object messageObject, int objectId )
        {
            // Missing UtcTimestamp, ObjectId, Payload or Format properties each fail the whole
            // message, as here.
            var objectIdProperty = messageType.GetProperty( "ObjectId" );
            if ( objectIdProperty != null )
            {
                // The target property must be ushort, or SetValue throws ArgumentException. In an
                // unchecked context, values above 65535 wrap, e.g. 70000 becomes 4464.
                objectIdProperty.SetValue( messageObject, ( ushort )objectId, null );
                return true;
            }

            return false;
        }

        /// <summary>
        /// Sets the Message extra parameters
        /// </summary>
        /// <param name="messageType">
        /// Type of the message.
        /// </param>
        /// <param name="messageObject">
        /// The message object.
        /// </param>
        /// <param name="extraParameters">
        /// The extra parameters.
        /// </param>
        /// <exception cref="ArgumentNullException">The value is a null reference and the property holds an enum type.</exception>
        /// <exception cref="TargetException">The method has an error condition.</exception>
        private static bool setExtraParameters( Type messageType, object messageObject, List<SerializableKeyValuePair> extraParameters )
        {
            // A null list means no extra parameters, which counts as success.
            if ( extraParameters != null )
            {
                foreach ( var kvPair in extraParameters )
                {
                    // Entries with a null or empty key are skipped silently.
                    if ( !string.IsNullOrEmpty( kvPair.Key ) )
                    {
                        // A key that names no property fails the whole message.
                        var messageProperty = messageType.GetProperty( kvPair.Key );
                        if ( messageProperty != null )
                        {
                            var dataType = messageProperty.PropertyType;
                            var nullableUnderlyingType = Nullable.GetUnderlyingType( dataType );
                            // Nullable properties are parsed as their underlying type, so an empty
                            // value is not turned into null; Parse throws instead.
                            if ( nullableUnderlyingType != null )
                            {
                                dataType = nullableUnderlyingType;
                            }

                            if ( dataType == typeof( string ) )
                            {
                                messageProperty.SetValue( messageObject, kvPair.Value, null );
                            }
                            else if ( dataType.IsEnum )
                            {
                                // Case-sensitive. A null value throws ArgumentNullException, which
                                // the caller's ArgumentException handler catches.
                                var value = Enum.Parse( dataType, kvPair.Value );
                                messageProperty.SetValue( messageObject, value, null );
                            }
                            else
                            {
                                // Only types with a public static Parse(string) are supported. It
                                // parses with the current culture.
                                var parseMethod = dataType.GetMethod( "Parse", new[] { typeof( string ) } );
                                if ( parseMethod != null )
                                {
                                    var value = parseMethod.Invoke( null, new object[] { kvPair.Value } );
                                    messageProperty.SetValue( messageObject, value, null );
                                }
                                else
                                {
                                    // Fails when the property type has no usable Parse method.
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
        /// Sets the Message byte data property
        /// </summary>
        /// <param name="messageType">
        /// Type of the message.
        /// </param>
        /// <param name="messageObject">
        /// The message object.
        /// </param>
        /// <param name="payload">
        /// The payload.
        /// </param>
        /// <exception cref="TargetException">Thrown when the payload property set value has an error condition.</exception>
        private static bool setPayload( Type messageType, object messageObject, byte[] payload )
        {
            var payloadProperty = messageType.GetProperty( "Payload" );
            if ( payloadProperty != null )
            {
                payloadProperty.SetValue( messageObject, payload, null );
                return true;
            }

            return false;
        }

        /// <summary>
        /// Sets the Message format type
        /// </summary>
        /// <param name="messageType">
        /// Type of the message.
        /// </param>
        /// <param name="messageObject">
        /// The message object.
        /// </param>
        /// <exception cref="TargetException">Thrown when the format property set value has an error condition.</exception>
        private static bool setFormat( Type messageType, object messageObject )
        {
            var formatProperty = messageType.GetProperty( "Format" );
            if ( formatProperty != null )
            {
                // Always RedcareMessaging, whatever the template says.
                formatProperty.SetValue( messageObject, MessageFormat.RedcareMessaging, null );
                return true;
            }

            return false;
        }
    }
}
