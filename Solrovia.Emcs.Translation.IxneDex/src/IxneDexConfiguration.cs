/*
 * Holds a protocol handler's settings as three template ids and three template XML strings, taken
 * either from a key/value dictionary or from a serialization stream. Both constructors fill the
 * six readonly fields first and then call processConfiguration. That method turns each XML string
 * into a template object with XmlSerializer and builds lookup tables, which read-only properties
 * expose. GetObjectData writes only the six raw values, so a deserialized copy rebuilds its tables
 * from the XML rather than carrying them over.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using System.Xml.Serialization;
using Solrovia.Emcs.ProtocolService.CommonProtocol;
using System.Runtime.Serialization;
using System.Security.Permissions;
using System.Diagnostics.CodeAnalysis;
using Solrovia.Messaging;
using Solrovia.Diagnostics;
using Solrovia.Emcs.ProtocolService.Contracts;
using Solrovia.Messaging.Enums;

namespace Solrovia.Emcs.Translation.IxneDex
{
    /// <summary>
    /// IxneDex Configuration class. The configuration is passed into the 
    /// IxneDex protocol handler at run-time and is used to configure it.
    /// </summary>
    [Serializable]
    public sealed class IxneDexConfiguration : IConfiguration, ISerializable
    {
        /// <summary>
        /// One logger is shared by all instances and is keyed by the declaring type, found through
        /// reflection.
        /// </summary>
        private static readonly SolroviaLogger log = SolroviaLogger.GetLogger(System.Reflection.MethodInfo.GetCurrentMethod().DeclaringType);

        // Lookup tables built from the configured templates
        private Dictionary<string, AddressMappingTemplateEntry> ixneDexAddressLookupTable;
        /// <summary>
        /// Like the other three tables, this stays null until processConfiguration builds it from a
        /// template that is present and parses.
        /// </summary>
        private Dictionary<LogicalAddress, AddressMappingTemplateEntry> openSolroviaAddressLookupTable;
        /// <summary>
        /// Each key maps to a list, so one IxneDex key can carry several conversion entries.
        /// </summary>
        private Dictionary<string, List<IxneDexToOpenSolroviaConversionTemplateEntry>> ixneDexConversionLookupTable;
        private OpenSolroviaConversionDictionary openSolroviaConversionLookupTable;

        /// <summary>
        /// Returned by Name for every instance, whatever the configured templates contain.
        /// </summary>
        private const string IxneDexString = "IxneDex";

        // De-serialization tags (processed within the
        // de-serialization constructor)

        // Template Id's
        private const string AddressMappingTemplateTag = "AddressMappingTemplateId";
        /// <summary>
        /// These strings are the names used inside the serialization stream. GetObjectData and the
        /// de-serialization constructor must use the same text, so changing one changes the stream
        /// format for both.
        /// </summary>
        private const string IxneDexToOpenSolroviaConversionTemplateTag = "DigitalRxToOpenSolroviaConversionTemplateId";
        private const string OpenSolroviaToIxneDexConversionTemplateTag = "OpenSolroviaToDigitalRxConversionTemplateId";

        // Template Xml Documents
        private const string AddressMappingTemplateXMLTag = "AddressMappingTemplateXML";
        private const string IxneDexToOpenSolroviaConversionTemplateXMLTag = "DigitalRxToOpenSolroviaConversionTemplateXML";
        private const string OpenSolroviaToIxneDexConversionTemplateXMLTag = "OpenSolroviaToDigitalRxConversionTemplateXML";

        // String configuration contents
        private readonly int addressMappingTemplateId = -1;
        /// <summary>
        /// A value of -1 means not configured; each template getter treats any negative id as
        /// absent, so 0 is a valid id.
        /// </summary>
        private readonly int ixneDexToOpenSolroviaConversionTemplateId = -1;
        private readonly int openSolroviaToIxneDexConversionTemplateId = -1;

        /// <summary>
        /// Empty means not configured; each template getter treats null or empty XML as absent,
        /// even when its id is set.
        /// </summary>
        private readonly string addressMappingTemplateXML = String.Empty;
        private readonly string ixneDexToOpenSolroviaConversionTemplateXML = String.Empty;
        private readonly string openSolroviaToIxneDexConversionTemplateXML = String.Empty;

        // De-serialization Handler
        private IxneDexConfiguration(SerializationInfo info, StreamingContext context)
        {
            // This constructor is called by the formatter, which passes the values GetObjectData
            // wrote.
            if (info == null)
                throw new ArgumentNullException("info");

            // SerializationInfo throws SerializationException if any of these names is missing
            // from the stream, so all six values must have been written.
            this.addressMappingTemplateId = info.GetInt32(AddressMappingTemplateTag);
            this.ixneDexToOpenSolroviaConversionTemplateId = info.GetInt32(IxneDexToOpenSolroviaConversionTemplateTag);
            this.openSolroviaToIxneDexConversionTemplateId = info.GetInt32(OpenSolroviaToIxneDexConversionTemplateTag);

            this.addressMappingTemplateXML = info.GetString(AddressMappingTemplateXMLTag);
            this.ixneDexToOpenSolroviaConversionTemplateXML = info.GetString(IxneDexToOpenSolroviaConversionTemplateXMLTag);
            this.openSolroviaToIxneDexConversionTemplateXML = info.GetString(OpenSolroviaToIxneDexConversionTemplateXMLTag);

            // The tables are not stored in the stream and are rebuilt here. Unlike in the public
            // constructor, a parse failure is not caught and escapes from de-serialization.
            processConfiguration();

        }

        /// <summary>
        /// Each missing key keeps the -1 or empty default. The keys carry a DigitalRx prefix that
        /// the de-serialization tags do not have.
        /// </summary>
        public IxneDexConfiguration(IDictionary<string, object> data)
        {
            // A null dictionary is rejected, but a missing key is not an error.
            if (data == null)
                throw new ArgumentNullException("data");

            // Conversion and table building share one try, so a caught exception leaves every
            // field read before it in place and any table not yet built as null. A FormatException
            // or OverflowException from Convert is not among the caught types and propagates to
            // the caller.
            try
            {
                // The value is converted with the invariant culture, so the string "7" gives 7. A
                // key that is present with a null value gives 0, which counts as a configured id.
                if (data.ContainsKey("DigitalRxAddressMappingTemplateId"))
                    this.addressMappingTemplateId = Convert.ToInt32(data["DigitalRxAddressMappingTemplateId"], System.Globalization.CultureInfo.InvariantCulture);

                // The key repeats the DigitalRx prefix in front of the DigitalRx text of the name,
                // so it reads DigitalRxDigitalRx.
                if (data.ContainsKey("DigitalRxDigitalRxToOpenSolroviaConversionTemplateId"))
                    this.ixneDexToOpenSolroviaConversionTemplateId = Convert.ToInt32(data["DigitalRxDigitalRxToOpenSolroviaConversionTemplateId"], System.Globalization.CultureInfo.InvariantCulture);
                if (data.ContainsKey("DigitalRxOpenSolroviaToDigitalRxConversionTemplateId"))
                    this.openSolroviaToIxneDexConversionTemplateId = Convert.ToInt32(data["DigitalRxOpenSolroviaToDigitalRxConversionTemplateId"], System.Globalization.CultureInfo.InvariantCulture);

                // Convert.ToString turns a null value into an empty string, which the getter then
                // treats as missing XML.
                if (data.ContainsKey("DigitalRxAddressMappingTemplateXML"))
                    this.addressMappingTemplateXML = Convert.ToString(data["DigitalRxAddressMappingTemplateXML"], System.Globalization.CultureInfo.InvariantCulture);

                if (data.ContainsKey("DigitalRxDigitalRxToOpenSolroviaConversionTemplateXML"))
                    this.ixneDexToOpenSolroviaConversionTemplateXML = Convert.ToString(data["DigitalRxDigitalRxToOpenSolroviaConversionTemplateXML"], System.Globalization.CultureInfo.InvariantCulture);

                if (data.ContainsKey("DigitalRxOpenSolroviaToDigitalRxConversionTemplateXML"))
                    this.openSolroviaToIxneDexConversionTemplateXML = Convert.ToString(data["DigitalRxOpenSolroviaToDigitalRxConversionTemplateXML"], System.Globalization.CultureInfo.InvariantCulture);

                // Only runs once all values are read, because it depends on the ids and the XML.
                processConfiguration();
            }
            catch (InvalidCastException icex)
            {
                // Convert.ToInt32 throws InvalidCastException when a value does not implement
                // IConvertible.
                log.Error("Invalid IxneDex configuration cast : ", icex);
            }
            catch (ArgumentException aex)
            {
                log.Error("Invalid IxneDex configuration argument : ", aex);
            }
            catch (InvalidOperationException ex)
            {
                // XmlSerializer.Deserialize reports malformed template XML as
                // InvalidOperationException, so a bad template lands here and its tables stay
                // null.
                log.Error("Error during de-serialization : ", ex);
            }
        }

        #region Properties

        /// <summary>
        /// The same dictionary instance is returned on each call, so a change made by one caller is
        /// seen by every other user of this configuration.
        /// </summary>
        public Dictionary<string, AddressMappingTemplateEntry> IxneDexAddressLookupTable
        {
            get { return this.ixneDexAddressLookupTable; }
        }

        public Dictionary<LogicalAddress, AddressMappingTemplateEntry> OpenSolroviaAddressLookupTable
        {
            get { return this.openSolroviaAddressLookupTable; }
        }

        [SuppressMessage("Microsoft.Design", "CA1006:DoNotNestGenericTypesInMemberSignatures")]
        public Dictionary<string, List<IxneDexToOpenSolroviaConversionTemplateEntry>> IxneDexConversionLookupTable
        {
            get { return ixneDexConversionLookupTable; }
        }

        [SuppressMessage("Microsoft.Design", "CA1006:DoNotNestGenericTypesInMemberSignatures")]
        public OpenSolroviaConversionDictionary OpenSolroviaConversionLookupTable
        {
            get { return openSolroviaConversionLookupTable; }
        }



        #endregion

        #region Configuration Setup
        // This deserializes the configured address mapping template XML
        // back into a template class that this protocol handler can use
        private IxneDexAddressMappingTemplate getAddressMappingTemplate()
        {

            // A negative id gives null with a warning. The caller then leaves both address tables
            // null and goes on to the conversion templates.
            if (addressMappingTemplateId < 0)
            {
                log.Warn("Missing AddressMappingTemplateId");
                return null;
            }
            else
            {
                string xml = addressMappingTemplateXML;

                // When the id is set but the XML is empty, the warning names the id so the faulty
                // entry can be found.
                if (string.IsNullOrEmpty(xml))
                {
                    log.Warn("Invalid AddressMappingTemplateId : " + addressMappingTemplateId);
                    return null;
                }
                else
                {
                    // A serializer is created on each call. Malformed XML makes Deserialize throw
                    // InvalidOperationException, which is not caught here.
                    XmlSerializer xmlSerializer = new XmlSerializer(typeof(IxneDexAddressMappingTemplate));
                    TextReader reader = new StringReader(xml);
                    IxneDexAddressMappingTemplate template = (IxneDexAddressMappingTemplate)xmlSerializer.Deserialize(reader);
                    return template;
                }
            }
        }


        // This deserializes the configured digital to open solrovia conversion template XML
        // back into a template class that this protocol handler can use
        private IxneDexToOpenSolroviaTemplate getIxneDexToOpenSolroviaConversionTemplate()
        {

            // A negative id returns null without a warning, unlike the address mapping template.
            if (ixneDexToOpenSolroviaConversionTemplateId < 0)
                return null;

            // The id check above passed, so the text of this template's XML decides the outcome.
            string xml = ixneDexToOpenSolroviaConversionTemplateXML;

            // Same rule as the address template: a configured id with empty XML is logged and
            // treated as absent.
            if (string.IsNullOrEmpty(xml))
            {
                log.Warn("Invalid IxneDexToOpenSolroviaConversionTemplateId : " + ixneDexToOpenSolroviaConversionTemplateId);
                return null;
            }
            else
            {
                // Parse errors propagate to the constructor that called processConfiguration.
                XmlSerializer xmlSerializer = new XmlSerializer(typeof(IxneDexToOpenSolroviaTemplate));
                TextReader reader = new StringReader(xml);
                IxneDexToOpenSolroviaTemplate template = (IxneDexToOpenSolroviaTemplate)xmlSerializer.Deserialize(reader);
                return template;
            }
        }


        // This deserializes the configured open solrovia to digital conversion template XML
        // back into a template class that this protocol handler can use
        private OpenSolroviaToIxneDexTemplate getOpenSolroviaToIxneDexConversionTemplate()
        {

            // As with the other conversion template, a negative id returns null without logging a
            // warning.
            if (openSolroviaToIxneDexConversionTemplateId < 0)
                return null;

            string xml = openSolroviaToIxneDexConversionTemplateXML;

            // A configured id with empty XML is logged and gives null, so the OpenSolrovia
            // conversion table stays null.
            if (String.IsNullOrEmpty(xml))
            {
                log.Warn("Invalid OpenSolroviaToIxneDexConversionTemplateId : " + openSolroviaToIxneDexConversionTemplateId);
                return null;
            }
            else
            {
                // Parse errors propagate to the constructor that called processConfiguration.
                XmlSerializer xmlSerializer = new XmlSerializer(typeof(OpenSolroviaToIxneDexTemplate));
                TextReader reader = new StringReader(xml);
                OpenSolroviaToIxneDexTemplate template = (OpenSolroviaToIxneDexTemplate)xmlSerializer.Deserialize(reader);
                return template;
            }
        }
        /// <summary>
        /// Each of the three tables is built on its own; a template that is absent leaves only its
        /// own table null.
        /// </summary>
        private void processConfiguration()
        {
            // Try to obtain the configured templates:

            {
                // Each block has its own scope so that the name temp can be reused for a different
                // template type in each one.
                IxneDexAddressMappingTemplate temp = this.getAddressMappingTemplate();

                // Convert Address Mapping Template lists into lookup tables
                if (temp != null)
                {
                    // Copies the template into a new instance; both share the same entry list.
                    IxneDexAddressMappingTemplate tmpl = new IxneDexAddressMappingTemplate(temp.TemplateId, temp.AddressMappingList);

                    // Both address tables come from the same template, so the two directions of
                    // mapping draw on one entry list.
                    this.ixneDexAddressLookupTable = tmpl.CreateIxneDexAddressLookupTable();
                    this.openSolroviaAddressLookupTable = tmpl.CreateOpenSolroviaAddressLookupTable();
                }
            }

            {
                IxneDexToOpenSolroviaTemplate temp = this.getIxneDexToOpenSolroviaConversionTemplate();

                // Convert IxneDex-To-OpenSolrovia Conversion Template into a lookup table
                if (temp != null)
                {
                    // The table is only assigned when the template parsed. With no template the
                    // field keeps its earlier value, which is null on a new instance.
                    this.ixneDexConversionLookupTable = temp.BuildLookupTable();
                }
            }

            {
                OpenSolroviaToIxneDexTemplate temp = this.getOpenSolroviaToIxneDexConversionTemplate();

                // Convert OpenSolrovia-To-IxneDex Conversion Template into a lookup table
                if (temp != null)
                {
                    // This is the last table built. An exception raised earlier in
                    // processConfiguration leaves it null.
                    this.openSolroviaConversionLookupTable = temp.BuildLookupTable();
                }
            }
        }
        #endregion
        #region IConfiguration Members

        public string Name
        {
            // The value is a constant, so every instance reports the same name whatever its
            // templates are.
            get { return IxneDexConfiguration.IxneDexString; }
        }
        #endregion

        #region ISerializable Members

        /// <summary>
        /// Writes the same six values the de-serialization constructor reads; the tags must stay in
        /// step with that constructor.
        /// </summary>
        [SecurityPermissionAttribute(System.Security.Permissions.SecurityAction.Demand, SerializationFormatter = true)]
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // The formatter supplies info; a null one is rejected before anything is written.
            if (info == null)
                throw new ArgumentNullException("info");

            // An unset id is written as -1 and is still treated as absent after the round trip.
            info.AddValue(IxneDexConfiguration.AddressMappingTemplateTag, addressMappingTemplateId);
            info.AddValue(IxneDexConfiguration.IxneDexToOpenSolroviaConversionTemplateTag, this.ixneDexToOpenSolroviaConversionTemplateId);
            info.AddValue(IxneDexConfiguration.OpenSolroviaToIxneDexConversionTemplateTag, this.openSolroviaToIxneDexConversionTemplateId);

            // The raw XML is written instead of the built tables, so the reader must parse it
            // again in the de-serialization constructor.
            info.AddValue(IxneDexConfiguration.AddressMappingTemplateXMLTag, this.addressMappingTemplateXML);
            info.AddValue(IxneDexConfiguration.IxneDexToOpenSolroviaConversionTemplateXMLTag, this.ixneDexToOpenSolroviaConversionTemplateXML);
            info.AddValue(IxneDexConfiguration.OpenSolroviaToIxneDexConversionTemplateXMLTag, this.openSolroviaToIxneDexConversionTemplateXML);
        }

        #endregion
    }
}
