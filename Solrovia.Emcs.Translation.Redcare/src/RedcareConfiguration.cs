/*
 * Builds the translation configuration either from a key/value settings dictionary or from
 * serialized data. It holds three template ids with their XML text, two delimiters, a radix and a
 * pin encoding. Both constructors end in processConfiguration, which deserializes each XML
 * template and turns it into the lookup tables exposed as properties. The address mapping template
 * yields the panel address, TA number and logical address tables, and the RedcareToOpenSolrovia
 * template yields the ALS and ALM tables. The OpenSolroviaToRedcare template yields one conversion
 * dictionary. A template whose id is negative or whose XML is empty is skipped, and its tables
 * stay null.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Reflection;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using Solrovia.Diagnostics;
using Solrovia.Emcs.ProtocolService.CommonProtocol;
using OpenSolrovia = Solrovia.Messaging;

namespace Solrovia.Emcs.Translation.Redcare
{
    [Serializable]
    public sealed partial class RedcareConfiguration : IConfiguration, ISerializable
    {
        private static readonly SolroviaLogger log = SolroviaLogger.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        private Dictionary<RedcareAddress, AddressMappingTemplateEntry> redcareAddressLookupTable;
        private Dictionary<int, AddressMappingTemplateEntry> redcareTAAddressLookupTable;
        private Dictionary<OpenSolrovia.LogicalAddress, AddressMappingTemplateEntry> openSolroviaAddressLookupTable;
        /// <summary>
        /// Inbound conversion entries grouped by ALS string position and by ALM pin number. Both
        /// tables are built from the same template XML.
        /// </summary>
        private Dictionary<int, List<RedcareToOpenSolroviaConversionTemplateEntry>> redcareAlsConversionLookupTable;
        private Dictionary<int, List<RedcareToOpenSolroviaConversionTemplateEntry>> redcareAlmConversionLookupTable;
        private OpenSolroviaConversionDictionary openSolroviaConversionLookupTable;

        private const string RedcareString = "Redcare";
        private const string DigitalRxString = "DigitalRx";

        // Serialization tags
        private const string AddressMappingTemplateTag = "AddressMappingTemplateId";
        /// <summary>
        /// The conversion tags carry DigitalRx wording in their text although the constants use
        /// Redcare names. The settings dictionary key is DigitalRxString followed by this text,
        /// while serialized data uses the text alone.
        /// </summary>
        private const string RedcareToOpenSolroviaConversionTemplateTag = "DigitalRxToOpenSolroviaConversionTemplateId";
        private const string OpenSolroviaToRedcareConversionTemplateTag = "OpenSolroviaToDigitalRxConversionTemplateId";

        // Serialization tags
        private const string AddressMappingTemplateXMLTag = "AddressMappingTemplateXML";
        private const string RedcareToOpenSolroviaConversionTemplateXMLTag = "DigitalRxToOpenSolroviaConversionTemplateXML";
        private const string OpenSolroviaToRedcareConversionTemplateXMLTag = "OpenSolroviaToDigitalRxConversionTemplateXML";
        /// <summary>
        /// In the settings dictionary these four tags are prefixed with Name, not DigitalRxString;
        /// for example, the radix is read from Name + RadixTag.
        /// </summary>
        private const string MessageFieldDelimiterTag = "MessageFieldDelimiter";
        private const string PinStatusDelimiterTag = "PinStatusDelimiter";
        private const string RadixTag = "Radix";
        private const string PinEncodingTag = "PinEncoding";

        /// <summary>
        /// A negative id marks a template as not configured. The matching get method returns null,
        /// and processConfiguration leaves the matching tables null.
        /// </summary>
        private readonly int addressMappingTemplateId = -1;
        private readonly int redcareToOpenSolroviaConversionTemplateId = -1;
        private readonly int openSolroviaToRedcareConversionTemplateId = -1;
        /// <summary>
        /// Empty XML for a configured id is logged as invalid and also yields no tables.
        /// </summary>
        private readonly string addressMappingTemplateXML = string.Empty;
        private readonly string redcareToOpenSolroviaConversionTemplateXML = string.Empty;
        private readonly string openSolroviaToRedcareConversionTemplateXML = string.Empty;

        // Serialization fields
        private readonly string messageFieldDelimiter = "|";
        private readonly string pinStatusDelimiter = ":";
        private readonly RedcareRadix radix = RedcareRadix.Octal;
        private readonly RedcarePinEncoding pinEncoding = RedcarePinEncoding.TwoBytesPerPin;

        /// <summary>
        /// Deserialization constructor. It reads back the values and then calls
        /// processConfiguration, so the lookup tables are rebuilt.
        /// </summary>
        private RedcareConfiguration(SerializationInfo info, StreamingContext context)
        {
            // Every value is read by its bare tag, without the prefixes the settings dictionary
            // uses. A missing tag or an unknown enum name throws out of this constructor, since,
            // unlike the dictionary constructor, it has no handlers.
            if (info == null) throw new ArgumentNullException("info");

            this.addressMappingTemplateId = info.GetInt32(AddressMappingTemplateTag);
            this.redcareToOpenSolroviaConversionTemplateId = info.GetInt32(
                RedcareToOpenSolroviaConversionTemplateTag);
            this.openSolroviaToRedcareConversionTemplateId = info.GetInt32(
                OpenSolroviaToRedcareConversionTemplateTag);
            this.addressMappingTemplateXML = info.GetString(AddressMappingTemplateXMLTag);
            this.redcareToOpenSolroviaConversionTemplateXML = info.GetString(
                RedcareToOpenSolroviaConversionTemplateXMLTag);
            this.openSolroviaToRedcareConversionTemplateXML = info.GetString(
                OpenSolroviaToRedcareConversionTemplateXMLTag);
            this.messageFieldDelimiter = info.GetString(MessageFieldDelimiterTag);
            this.pinStatusDelimiter = info.GetString(PinStatusDelimiterTag);
            // Radix and pin encoding are stored as enum names and parsed back here. Enum.Parse is
            // case-sensitive and throws ArgumentException for an unknown name.
            this.radix = (RedcareRadix)Enum.Parse(typeof(RedcareRadix), info.GetString(RadixTag));
            this.pinEncoding = (RedcarePinEncoding)Enum.Parse(typeof(RedcarePinEncoding),
                info.GetString(PinEncodingTag));

            // Must run after all the fields above are assigned, because it reads the template ids
            // and XML to build the tables.
            this.processConfiguration();
        }

        public RedcareConfiguration(
            [SuppressMessage("Microsoft.Design", "CA1006:DoNotNestGenericTypesInMemberSignatures")]
            IDictionary<string, object> data)
        {
            if (data == null) throw new ArgumentNullException("data");
            // Cast, argument and invalid-operation failures are logged and swallowed. The object
            // then keeps whatever fields were read before the failure, and any table not yet built
            // stays null. XmlSerializer reports malformed template XML as
            // InvalidOperationException, which lands in the third handler.
            try
            {
                // Values pass through Convert with the invariant culture, so an id may arrive as
                // an int or as a numeric string; "12" becomes 12. An object that cannot convert
                // raises InvalidCastException, which is logged below.
                if (data.ContainsKey(DigitalRxString + AddressMappingTemplateTag))
                    this.addressMappingTemplateId = System.Convert.ToInt32(data[DigitalRxString + 
                        AddressMappingTemplateTag], System.Globalization.CultureInfo.InvariantCulture);
                if (data.ContainsKey(DigitalRxString + RedcareToOpenSolroviaConversionTemplateTag))
                    this.redcareToOpenSolroviaConversionTemplateId = System.Convert.ToInt32(data[DigitalRxString + 
                        RedcareToOpenSolroviaConversionTemplateTag], System.Globalization.CultureInfo.InvariantCulture);
                if (data.ContainsKey(DigitalRxString + OpenSolroviaToRedcareConversionTemplateTag))
                    this.openSolroviaToRedcareConversionTemplateId = System.Convert.ToInt32(data[DigitalRxString + 
                        OpenSolroviaToRedcareConversionTemplateTag], System.Globalization.CultureInfo.InvariantCulture);
                if (data.ContainsKey(DigitalRxString + AddressMappingTemplateXMLTag))
                    this.addressMappingTemplateXML = System.Convert.ToString(data[DigitalRxString +
                        AddressMappingTemplateXMLTag], System.Globalization.CultureInfo.InvariantCulture);
                if (data.ContainsKey(DigitalRxString + RedcareToOpenSolroviaConversionTemplateXMLTag))
                    this.redcareToOpenSolroviaConversionTemplateXML = System.Convert.ToString(data[DigitalRxString + 
                        RedcareToOpenSolroviaConversionTemplateXMLTag], System.Globalization.CultureInfo.InvariantCulture);
                if (data.ContainsKey(DigitalRxString + OpenSolroviaToRedcareConversionTemplateXMLTag))
                    this.openSolroviaToRedcareConversionTemplateXML = System.Convert.ToString(data[DigitalRxString + 
                        OpenSolroviaToRedcareConversionTemplateXMLTag], System.Globalization.CultureInfo.InvariantCulture);
                // Name returns RedcareString and uses no instance state, so calling it during
                // construction gives the same prefix as later.
                if (data.ContainsKey(this.Name + MessageFieldDelimiterTag))
                    this.messageFieldDelimiter = System.Convert.ToString(data[this.Name + 
                        MessageFieldDelimiterTag], System.Globalization.CultureInfo.InvariantCulture);
                if (data.ContainsKey(this.Name + PinStatusDelimiterTag))
                    this.pinStatusDelimiter = System.Convert.ToString(data[this.Name +
                        PinStatusDelimiterTag], System.Globalization.CultureInfo.InvariantCulture);
                if (data.ContainsKey(this.Name + RadixTag))
                    this.radix = (RedcareRadix)Enum.Parse(typeof(RedcareRadix), System.Convert.ToString(
                        data[this.Name + RadixTag], System.Globalization.CultureInfo.InvariantCulture));
                if (data.ContainsKey(this.Name + PinEncodingTag))
                    this.pinEncoding = (RedcarePinEncoding)Enum.Parse(typeof(RedcarePinEncoding), 
                        System.Convert.ToString(data[this.Name + PinEncodingTag], 
                        System.Globalization.CultureInfo.InvariantCulture));
                // Runs only after every setting has been read. If reading throws first, this call
                // is skipped and every lookup table stays null.
                this.processConfiguration();
            }
            catch (InvalidCastException ex)
            {
                log.Error("Invalid Redcare configuration cast : ", ex);
            }
            catch (ArgumentException ex)
            {
                log.Error("Invalid Redcare configuration argument : ", ex);
            }
            catch (InvalidOperationException ex)
            {
                log.Error("Error during de-serialization : ", ex);
            }
        }

        public string MessageFieldDelimiter { get { return this.messageFieldDelimiter; } }
        public string PinStatusDelimiter { get { return this.pinStatusDelimiter; } }
        public RedcareRadix Radix { get { return this.radix; } }
        public RedcarePinEncoding PinEncoding { get { return this.pinEncoding; } }
        /// <summary>
        /// The table properties return the dictionaries themselves, not copies, so a caller that
        /// changes one changes the configuration's table. Each is null when its template was not
        /// configured or failed to load.
        /// </summary>
        public Dictionary<RedcareAddress, AddressMappingTemplateEntry> RedcareAddressLookupTable 
        { get { return this.redcareAddressLookupTable; } }
        public Dictionary<int, AddressMappingTemplateEntry> RedcareTAAddressLookupTable
        { get { return this.redcareTAAddressLookupTable; } }
        public Dictionary<OpenSolrovia.LogicalAddress, AddressMappingTemplateEntry> OpenSolroviaAddressLookupTable 
        { get { return this.openSolroviaAddressLookupTable; } }

        [SuppressMessage("Microsoft.Design", "CA1006:DoNotNestGenericTypesInMemberSignatures")]
        public Dictionary<int, List<RedcareToOpenSolroviaConversionTemplateEntry>> RedcareAlsConversionLookupTable 
        { get { return this.redcareAlsConversionLookupTable; } }

        [SuppressMessage("Microsoft.Design", "CA1006:DoNotNestGenericTypesInMemberSignatures")]
        public Dictionary<int, List<RedcareToOpenSolroviaConversionTemplateEntry>> RedcareAlmConversionLookupTable 
        { get { return this.redcareAlmConversionLookupTable; } }

        [SuppressMessage("Microsoft.Design", "CA1006:DoNotNestGenericTypesInMemberSignatures")]
        public OpenSolroviaConversionDictionary OpenSolroviaConversionLookupTable 
        { get { return this.openSolroviaConversionLookupTable; } }

        /// <returns>Configured Redcare <see cref="RedcareAddressMappingTemplate"/></returns>
        private RedcareAddressMappingTemplate getAddressMappingTemplate()
        {
            // Unlike the two conversion getters, a missing address id is logged as a warning. The
            // id is only checked for sign and used in log text; the mapping itself comes entirely
            // from addressMappingTemplateXML.
            if (this.addressMappingTemplateId < 0)
            {
                log.Warn("Missing AddressMappingTemplateId");
                return null;
            }
            else
            {
                // Load Redcare Address Maps
                string addressMapXml = this.addressMappingTemplateXML;
                if (string.IsNullOrEmpty(addressMapXml))
                {
                    log.Warn("Invalid AddressMappingTemplateId : " + 
                        this.addressMappingTemplateId.ToString());
                    return null;
                }
                else
                {
                    // The XML must match the shape XmlSerializer expects for
                    // RedcareAddressMappingTemplate, which fills TemplateId and AddressMappingList
                    // through their setters. Malformed XML makes Deserialize throw
                    // InvalidOperationException to the caller.
                    XmlSerializer xs = new XmlSerializer(typeof(RedcareAddressMappingTemplate));
                    TextReader reader = new StringReader(addressMapXml);
                    RedcareAddressMappingTemplate addressMapTemplate =
                        (RedcareAddressMappingTemplate)xs.Deserialize(reader);
                    return addressMapTemplate;
                }
            }
        }

        /// <returns>Configured Redcare <see cref="RedcareToOpenSolroviaConversionTemplate"/></returns>
        private RedcareToOpenSolroviaConversionTemplate getRedcareToOpenSolroviaConversionTemplate()
        {
            // A negative id returns null without logging. Only empty XML for a configured id
            // produces a warning.
            if (this.redcareToOpenSolroviaConversionTemplateId < 0)
                return null;
            else
            {
                // Load Redcare To Open Solrovia Conversion Template
                string redcareToOpenSolroviaXml = this.redcareToOpenSolroviaConversionTemplateXML;
                if (string.IsNullOrEmpty(redcareToOpenSolroviaXml))
                {
                    log.Warn("Invalid RedcareToOpenSolroviaConversionTemplateId : " +
                        this.redcareToOpenSolroviaConversionTemplateId.ToString());
                    return null;
                }
                else
                {
                    // A new serializer and result are created on each call. processConfiguration
                    // uses the result once to build both the ALS and the ALM tables.
                    XmlSerializer xs = new XmlSerializer(typeof(RedcareToOpenSolroviaConversionTemplate));
                    TextReader reader = new StringReader(redcareToOpenSolroviaXml);
                    RedcareToOpenSolroviaConversionTemplate redcareToOpenSolroviaConvTemplate =
                        (RedcareToOpenSolroviaConversionTemplate)xs.Deserialize(reader);
                    return redcareToOpenSolroviaConvTemplate;
                }
            }
        }

        /// <returns>Configured Redcare <see cref="OpenSolroviaToRedcareConversionTemplate"/></returns>
        private OpenSolroviaToRedcareConversionTemplate getOpenSolroviaToRedcareConversionTemplate()
        {
            // Follows the same rules as the inbound getter: a negative id gives null silently, and
            // empty XML gives null with a warning.
            if (this.openSolroviaToRedcareConversionTemplateId < 0)
                return null;
            else
            {
                // Open Solrovia To Redcare Conversion Template
                string openSolroviaToRedcareXml = this.openSolroviaToRedcareConversionTemplateXML;
                if (string.IsNullOrEmpty(openSolroviaToRedcareXml))
                {
                    log.Warn("Invalid OpenSolroviaToRedcareConversionTemplateId : " +
                        this.openSolroviaToRedcareConversionTemplateId.ToString());
                    return null;
                }
                else
                {
                    XmlSerializer xs = new XmlSerializer(typeof(OpenSolroviaToRedcareConversionTemplate));
                    TextReader reader = new StringReader(openSolroviaToRedcareXml);
                    OpenSolroviaToRedcareConversionTemplate openSolroviaToRedcareConvTemplate =
                        (OpenSolroviaToRedcareConversionTemplate)xs.Deserialize(reader);
                    return openSolroviaToRedcareConvTemplate;
                }
            }
        }

        /// <summary>
        /// Builds the tables in a fixed order: address mapping, then RedcareToOpenSolrovia, then
        /// OpenSolroviaToRedcare. An exception in one step stops the later ones, so earlier tables
        /// can be set while later ones stay null.
        /// </summary>
        private void processConfiguration()
        {
            RedcareAddressMappingTemplate addressTemplate = this.getAddressMappingTemplate();
            if (addressTemplate != null)
            {
                // Wraps the deserialized TemplateId and the same entry list, so all three address
                // tables are built from that one list and share its entry objects.
                var redcareAddressMapTemplate = new RedcareAddressMappingTemplate(
                    addressTemplate.TemplateId, addressTemplate.AddressMappingList);
                // Two different lookup tables for panel addresses and TA numbers.
                this.redcareAddressLookupTable = redcareAddressMapTemplate.CreateRedcareAddressLookupTable();
                this.redcareTAAddressLookupTable = redcareAddressMapTemplate.CreateRedcareTAAddressLookupTable();
                this.openSolroviaAddressLookupTable = redcareAddressMapTemplate.CreateOpenSolroviaAddressLookupTable();
            }

            RedcareToOpenSolroviaConversionTemplate redcareToOpenSolroviaConversionTemplate = 
                this.getRedcareToOpenSolroviaConversionTemplate();
            if (redcareToOpenSolroviaConversionTemplate != null)
            {
                // Both tables come from one template, and an entry with both an ALS position and
                // an ALM pin appears in each.
                this.redcareAlsConversionLookupTable = redcareToOpenSolroviaConversionTemplate.BuildAlsLookupTable();
                this.redcareAlmConversionLookupTable = redcareToOpenSolroviaConversionTemplate.BuildAlmLookupTable();
            }

            OpenSolroviaToRedcareConversionTemplate openSolroviaToDigitalRxConversionTemplate =
                this.getOpenSolroviaToRedcareConversionTemplate();
            if (openSolroviaToDigitalRxConversionTemplate != null)
            {
                this.openSolroviaConversionLookupTable = openSolroviaToDigitalRxConversionTemplate.BuildLookupTable();
            }
        }

        /// <summary>
        /// Fixed value used as the key prefix for the scalar settings in the dictionary
        /// constructor.
        /// </summary>
        public string Name
        {
            get { return RedcareString; }
        }
    }
}
