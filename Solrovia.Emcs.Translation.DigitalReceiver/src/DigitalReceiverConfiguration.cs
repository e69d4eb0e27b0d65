using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Runtime.Serialization;
using System.Security.Permissions;
using System.Xml.Serialization;
using Solrovia.Diagnostics;
using Solrovia.Emcs.ProtocolService.CommonProtocol;
using Solrovia.Messaging;

namespace Solrovia.Emcs.Translation.DigitalReceiver
{
    /// <summary>
    /// Digital receiver message format configuration. It is built from the port's settings, whose
    /// keys are "DigitalRx" plus a tag: the four template ids with their XML, and the default
    /// receiver and line numbers. The templates are turned into the translator's lookup tables
    /// once, at construction; a template that is absent leaves its own tables null.
    /// </summary>
    [Serializable]
    public sealed class DigitalReceiverConfiguration : IConfiguration, ISerializable
    {
        private static readonly SolroviaLogger log = SolroviaLogger.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        private const string DigitalRxString = "DigitalRx";

        private const string ProtocolTemplateTag = "ProtocolTemplateId";
        private const string AddressMappingTemplateTag = "AddressMappingTemplateId";
        private const string DigitalReceiverToOpenSolroviaConversionTemplateTag = "DigitalRxToOpenSolroviaConversionTemplateId";
        private const string OpenSolroviaToDigitalReceiverConversionTemplateTag = "OpenSolroviaToDigitalRxConversionTemplateId";
        private const string ProtocolTemplateXMLTag = "ProtocolTemplateXML";
        private const string AddressMappingTemplateXMLTag = "AddressMappingTemplateXML";
        private const string DigitalReceiverToOpenSolroviaConversionTemplateXMLTag = "DigitalRxToOpenSolroviaConversionTemplateXML";
        private const string OpenSolroviaToDigitalReceiverConversionTemplateXMLTag = "OpenSolroviaToDigitalRxConversionTemplateXML";
        private const string DefaultReceiverTag = "DefaultReceiver";
        private const string DefaultLineTag = "DefaultLine";

        private readonly int protocolTemplateId = -1;
        private readonly int addressMappingTemplateId = -1;
        private readonly int digitalReceiverToOpenSolroviaConversionTemplateId = -1;
        private readonly int openSolroviaToDigitalReceiverConversionTemplateId = -1;
        private readonly string protocolTemplateXML = string.Empty;
        private readonly string addressMappingTemplateXML = string.Empty;
        private readonly string digitalReceiverToOpenSolroviaConversionTemplateXML = string.Empty;
        private readonly string openSolroviaToDigitalReceiverConversionTemplateXML = string.Empty;
        private readonly int defaultReceiverNumber;
        private readonly int defaultLineNumber;

        private List<DigitalReceiverProtocol> protocolList = new List<DigitalReceiverProtocol>();
        private string outputProtocol;
        private string terminatingCharacters;
        private Dictionary<DigitalReceiverAddress, AddressMappingTemplateEntry> digitalReceiverAddressLookupTable;
        private Dictionary<LogicalAddress, AddressMappingTemplateEntry> openSolroviaAddressLookupTable;
        private Dictionary<string, List<DigitalReceiverToOpenSolroviaConversionTemplateEntry>> digitalReceiverConversionLookupTable;
        private OpenSolroviaConversionDictionary openSolroviaConversionLookupTable;

        /// <summary>
        /// Deserialization constructor. It reads back the values and rebuilds the lookup tables
        /// from them.
        /// </summary>
        private DigitalReceiverConfiguration(SerializationInfo info, StreamingContext context)
        {
            if (info == null) throw new ArgumentNullException("info");

            protocolTemplateId = info.GetInt32(ProtocolTemplateTag);
            addressMappingTemplateId = info.GetInt32(AddressMappingTemplateTag);
            digitalReceiverToOpenSolroviaConversionTemplateId = info.GetInt32(DigitalReceiverToOpenSolroviaConversionTemplateTag);
            openSolroviaToDigitalReceiverConversionTemplateId = info.GetInt32(OpenSolroviaToDigitalReceiverConversionTemplateTag);
            protocolTemplateXML = info.GetString(ProtocolTemplateXMLTag);
            addressMappingTemplateXML = info.GetString(AddressMappingTemplateXMLTag);
            digitalReceiverToOpenSolroviaConversionTemplateXML = info.GetString(DigitalReceiverToOpenSolroviaConversionTemplateXMLTag);
            openSolroviaToDigitalReceiverConversionTemplateXML = info.GetString(OpenSolroviaToDigitalReceiverConversionTemplateXMLTag);
            defaultReceiverNumber = info.GetInt32(DefaultReceiverTag);
            defaultLineNumber = info.GetInt32(DefaultLineTag);

            processConfiguration();
        }

        /// <summary>
        /// Every key is optional. A conversion or template failure is logged and swallowed, so
        /// construction still succeeds with the tables built so far.
        /// </summary>
        public DigitalReceiverConfiguration(IDictionary<string, object> data)
        {
            if (data == null) throw new ArgumentNullException("data");
            try
            {
                protocolTemplateId = readInt(data, ProtocolTemplateTag, protocolTemplateId);
                addressMappingTemplateId = readInt(data, AddressMappingTemplateTag, addressMappingTemplateId);
                digitalReceiverToOpenSolroviaConversionTemplateId = readInt(data, DigitalReceiverToOpenSolroviaConversionTemplateTag, digitalReceiverToOpenSolroviaConversionTemplateId);
                openSolroviaToDigitalReceiverConversionTemplateId = readInt(data, OpenSolroviaToDigitalReceiverConversionTemplateTag, openSolroviaToDigitalReceiverConversionTemplateId);
                protocolTemplateXML = readString(data, ProtocolTemplateXMLTag, protocolTemplateXML);
                addressMappingTemplateXML = readString(data, AddressMappingTemplateXMLTag, addressMappingTemplateXML);
                digitalReceiverToOpenSolroviaConversionTemplateXML = readString(data, DigitalReceiverToOpenSolroviaConversionTemplateXMLTag, digitalReceiverToOpenSolroviaConversionTemplateXML);
                openSolroviaToDigitalReceiverConversionTemplateXML = readString(data, OpenSolroviaToDigitalReceiverConversionTemplateXMLTag, openSolroviaToDigitalReceiverConversionTemplateXML);
                defaultReceiverNumber = readInt(data, DefaultReceiverTag, 0);
                defaultLineNumber = readInt(data, DefaultLineTag, 0);

                processConfiguration();
            }
            catch (InvalidCastException ex)
            {
                log.Error("Invalid digital receiver configuration cast : ", ex);
            }
            catch (ArgumentException ex)
            {
                log.Error("Invalid digital receiver configuration argument : ", ex);
            }
            catch (InvalidOperationException ex)
            {
                log.Error("Error during de-serialization : ", ex);
            }
        }

        public string Name
        {
            get { return DigitalRxString; }
        }

        public IList<DigitalReceiverProtocol> ProtocolList { get { return protocolList; } }

        public string OutputProtocol { get { return outputProtocol; } }

        /// <summary>Null when the protocol template names none; the translator then keeps its default.</summary>
        public string TerminatingCharacters { get { return terminatingCharacters; } }

        public int DefaultReceiverNumber { get { return defaultReceiverNumber; } }

        public int DefaultLineNumber { get { return defaultLineNumber; } }

        public IDictionary<DigitalReceiverAddress, AddressMappingTemplateEntry> DigitalReceiverAddressLookupTable
        {
            get { return digitalReceiverAddressLookupTable; }
        }

        public IDictionary<LogicalAddress, AddressMappingTemplateEntry> OpenSolroviaAddressLookupTable
        {
            get { return openSolroviaAddressLookupTable; }
        }

        [SuppressMessage("Microsoft.Design", "CA1006:DoNotNestGenericTypesInMemberSignatures")]
        public IDictionary<string, List<DigitalReceiverToOpenSolroviaConversionTemplateEntry>> DigitalReceiverConversionLookupTable
        {
            get { return digitalReceiverConversionLookupTable; }
        }

        public OpenSolroviaConversionDictionary OpenSolroviaConversionLookupTable
        {
            get { return openSolroviaConversionLookupTable; }
        }

        private static int readInt(IDictionary<string, object> data, string tag, int defaultValue)
        {
            object value;
            return data.TryGetValue(DigitalRxString + tag, out value)
                ? Convert.ToInt32(value, CultureInfo.InvariantCulture) : defaultValue;
        }

        private static string readString(IDictionary<string, object> data, string tag, string defaultValue)
        {
            object value;
            return data.TryGetValue(DigitalRxString + tag, out value)
                ? Convert.ToString(value, CultureInfo.InvariantCulture) : defaultValue;
        }

        /// <summary>
        /// A template is read only when its id is set (not negative) and its XML is present; an id
        /// without XML is logged.
        /// </summary>
        private static T readTemplate<T>(int templateId, string xml, string templateName) where T : class
        {
            if (templateId < 0)
                return null;
            if (string.IsNullOrEmpty(xml))
            {
                log.Warn("Invalid " + templateName + " : " + templateId.ToString(CultureInfo.InvariantCulture));
                return null;
            }
            var serializer = new XmlSerializer(typeof(T));
            using (TextReader reader = new StringReader(xml))
                return (T)serializer.Deserialize(reader);
        }

        private void processConfiguration()
        {
            var protocolTemplate = readTemplate<DigitalReceiverProtocolTemplate>(protocolTemplateId, protocolTemplateXML, "ProtocolTemplateId");
            if (protocolTemplate != null)
            {
                if (protocolTemplate.ProtocolList != null)
                    protocolList = protocolTemplate.ProtocolList;
                outputProtocol = protocolTemplate.OutputProtocol;
                terminatingCharacters = protocolTemplate.TerminatingCharacters;
            }

            var addressTemplate = readTemplate<AddressMappingTemplate>(addressMappingTemplateId, addressMappingTemplateXML, "AddressMappingTemplateId");
            if (addressTemplate != null)
            {
                digitalReceiverAddressLookupTable = addressTemplate.CreateDigitalReceiverAddressLookupTable();
                openSolroviaAddressLookupTable = addressTemplate.CreateOpenSolroviaAddressLookupTable();
            }

            var inboundTemplate = readTemplate<DigitalReceiverToOpenSolroviaConversionTemplate>(digitalReceiverToOpenSolroviaConversionTemplateId,
                digitalReceiverToOpenSolroviaConversionTemplateXML, "DigitalReceiverToOpenSolroviaConversionTemplateId");
            if (inboundTemplate != null)
                digitalReceiverConversionLookupTable = inboundTemplate.BuildLookupTable();

            var outboundTemplate = readTemplate<OpenSolroviaToDigitalReceiverConversionTemplate>(openSolroviaToDigitalReceiverConversionTemplateId,
                openSolroviaToDigitalReceiverConversionTemplateXML, "OpenSolroviaToDigitalReceiverConversionTemplateId");
            if (outboundTemplate != null)
                openSolroviaConversionLookupTable = outboundTemplate.BuildLookupTable();
        }

        [SecurityPermission(SecurityAction.Demand, SerializationFormatter = true)]
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            if (info == null) throw new ArgumentNullException("info");

            info.AddValue(ProtocolTemplateTag, protocolTemplateId);
            info.AddValue(AddressMappingTemplateTag, addressMappingTemplateId);
            info.AddValue(DigitalReceiverToOpenSolroviaConversionTemplateTag, digitalReceiverToOpenSolroviaConversionTemplateId);
            info.AddValue(OpenSolroviaToDigitalReceiverConversionTemplateTag, openSolroviaToDigitalReceiverConversionTemplateId);
            info.AddValue(ProtocolTemplateXMLTag, protocolTemplateXML);
            info.AddValue(AddressMappingTemplateXMLTag, addressMappingTemplateXML);
            info.AddValue(DigitalReceiverToOpenSolroviaConversionTemplateXMLTag, digitalReceiverToOpenSolroviaConversionTemplateXML);
            info.AddValue(OpenSolroviaToDigitalReceiverConversionTemplateXMLTag, openSolroviaToDigitalReceiverConversionTemplateXML);
            info.AddValue(DefaultReceiverTag, defaultReceiverNumber);
            info.AddValue(DefaultLineTag, defaultLineNumber);
        }
    }
}
