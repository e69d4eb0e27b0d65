/*
 * Holds the settings of the digital-receiver message format for an external connection: four
 * template ids plus a receiver number and a line number. The properties carry localized display
 * attributes and PropertyOrder values 1 to 6 in one shared category. GetPropertiesXml writes the
 * values as Property elements, and SetProperties reads them back from a table of name/value rows
 * using the same key strings. VerifyData checks that the four template ids are positive.
 */
#region using

using System;
using System.Data;
using System.Globalization;
using System.ComponentModel;

using Solrovia.ApplicationServer.Common;
using Solrovia.Messaging.Enums;

using Solrovia.ResourceManagement;


#endregion using

namespace Solrovia.ApplicationServer.SiteManagerCommon.ProtocolService
{
    [Serializable]
    [CLSCompliant(false)]
    [TypeConverterAttribute(typeof(PropertySorter))]
    public sealed class ExternalConnectionDigitalRXFormat : ExternalConnectionFormat
    {
        /// <summary>
        /// All six fields start at 0. VerifyData treats 0 as invalid for the four template ids, so
        /// a new instance fails verification until those ids are set. Receiver and line numbers are
        /// never range-checked.
        /// </summary>
        private int openSolroviaToDigitalReceiverConversionTemplateId;
        private int digitalReceiverProtocolTemplateId;
        private int digitalReceiverToOpenSolroviaConversionTemplateId;
        private int addressMappingTemplateId;
        private int receiverNumber;
        private int lineNumber;

        /// <summary>
        /// Only the parent is passed to the base class. No field is initialized here, so every id
        /// and number begins at 0.
        /// </summary>
        public ExternalConnectionDigitalRXFormat(ExternalConnection parent)
            : base(parent)
        {
        }

        [LocDisplayName("ProtocolServiceProperty_Display_DigitalReceiverProtocolTemplate")]
        [LocCategory("ProtocolServiceProperty_Display_DigitalReceiverConversion")]
        [PropertyOrder(1)]
        [TypeConverter(typeof(DigitalReceiverProtocolTemplateIdConverter))]
        [LocDescription("ProtocolServiceProperty_Description_DigitalReceiverProtocolTemplate")]
        public int DigitalReceiverProtocolTemplateId
        {
            get { return this.digitalReceiverProtocolTemplateId; }
            set { this.digitalReceiverProtocolTemplateId = value; }
        }

        [LocDisplayName("ProtocolServiceProperty_Display_AddressMappingTemplate")]
        [LocCategory("ProtocolServiceProperty_Display_DigitalReceiverConversion")]
        [PropertyOrder(2)]
        [TypeConverter(typeof(AddressMappingTemplateIdConverter))]
        [LocDescription("ProtocolServiceProperty_Description_AddressMappingTemplate")]
        public int AddressMappingTemplateId
        {
            get { return this.addressMappingTemplateId; }
            set { this.addressMappingTemplateId = value; }
        }

        [LocDisplayName("ProtocolServiceProperty_Display_OpenSolroviaToDigitalReceiverConversionTemplate")]
        [LocCategory("ProtocolServiceProperty_Display_DigitalReceiverConversion")]
        [PropertyOrder(3)]
        [TypeConverter(typeof(OpenSolroviaToDigitalReceiverConversionTemplateIdConverter))]
        [LocDescription("ProtocolServiceProperty_Description_OpenSolroviaToDigitalReceiverConversionTemplate")]
        public int OpenSolroviaToDigitalReceiverConversionTemplateId
        {
            get { return this.openSolroviaToDigitalReceiverConversionTemplateId; }
            set { this.openSolroviaToDigitalReceiverConversionTemplateId = value; }
        }

        [LocDisplayName("ProtocolServiceProperty_Display_DigitalReceiverToOpenSolroviaConversionTemplate")]
        [LocCategory("ProtocolServiceProperty_Display_DigitalReceiverConversion")]
        [PropertyOrder(4)]
        [TypeConverter(typeof(DigitalReceiverToOpenSolroviaConversionTemplateIdConverter))]
        [LocDescription("ProtocolServiceProperty_Description_DigitalReceiverToOpenSolroviaConversionTemplate")]
        public int DigitalReceiverToOpenSolroviaConversionTemplateId
        {
            get { return this.digitalReceiverToOpenSolroviaConversionTemplateId; }
            set { this.digitalReceiverToOpenSolroviaConversionTemplateId = value; }
        }

        /// <summary>
        /// Stored under the key "DigitalRxDefaultReceiver", not under the property's own name, so a
        /// rename must change both GetPropertiesXml and SetProperties.
        /// </summary>
        [LocDisplayName("ProtocolServiceProperty_Display_ReceiverNumber")]
        [LocCategory("ProtocolServiceProperty_Display_DigitalReceiverConversion")]
        [PropertyOrder(5)]
        [LocDescription("ProtocolServiceProperty_Description_ReceiverNumber")]
        public int ReceiverNumber
        {
            get { return this.receiverNumber; }
            set { this.receiverNumber = value; }
        }

        /// <summary>
        /// Stored under the key "DigitalRxDefaultLine". Any int is accepted, including 0 and
        /// negatives.
        /// </summary>
        [LocDisplayName("ProtocolServiceProperty_Display_LineNumber")]
        [LocCategory("ProtocolServiceProperty_Display_DigitalReceiverConversion")]
        [PropertyOrder(6)]
        [LocDescription("ProtocolServiceProperty_Description_LineNumber")]
        public int LineNumber
        {
            get { return this.lineNumber; }
            set { this.lineNumber = value; }
        }

        /// <summary>
        /// Returns a fragment of sibling Property elements with no enclosing root. Numbers use the
        /// invariant culture so that the int.Parse in SetProperties reads them back unchanged. For
        /// example, ReceiverNumber 3 becomes PropertyValue="3" under DigitalRxDefaultReceiver. The
        /// leading MessageFormat element is written, but SetProperties has no branch for it, so it
        /// is not read back here.
        /// </summary>
        public override string GetPropertiesXml()
        {
            // Each key string here must match, character for character, the key compared in
            // SetProperties, or that value is silently lost on reload.
            return "<Property PropertyName=\"MessageFormat\" PropertyValue=\"" + MessageFormat.DigitalReceiver.ToString() + "\" ChildProperty=\"True\" />" +
                   "<Property PropertyName=\"DigitalRxProtocolTemplateId\" PropertyValue=\"" + this.DigitalReceiverProtocolTemplateId.ToString(CultureInfo.InvariantCulture) +
                        "\" ChildProperty=\"True\" />" +
                   "<Property PropertyName=\"DigitalRxAddressMappingTemplateId\" PropertyValue=\"" + this.AddressMappingTemplateId.ToString(CultureInfo.InvariantCulture) +
                        "\" ChildProperty=\"True\" />" +
                   "<Property PropertyName=\"DigitalRxOpenSolroviaToDigitalRxConversionTemplateId\" PropertyValue=\"" + this.OpenSolroviaToDigitalReceiverConversionTemplateId.ToString(CultureInfo.InvariantCulture) +
                        "\" ChildProperty=\"True\" />" +
                    "<Property PropertyName=\"DigitalRxDigitalRxToOpenSolroviaConversionTemplateId\" PropertyValue=\"" + this.DigitalReceiverToOpenSolroviaConversionTemplateId.ToString(CultureInfo.InvariantCulture) +
                        "\" ChildProperty=\"True\" />" +
                    "<Property PropertyName=\"DigitalRxDefaultReceiver\" PropertyValue=\"" + this.ReceiverNumber.ToString(CultureInfo.InvariantCulture) +
                        "\" ChildProperty=\"True\" />" +
                    "<Property PropertyName=\"DigitalRxDefaultLine\" PropertyValue=\"" + this.LineNumber.ToString(CultureInfo.InvariantCulture) +
                        "\" ChildProperty=\"True\" />";
        }

        /// <summary>
        /// Walks every row in table order and expects PropertyName and PropertyValue columns. Rows
        /// with unknown names are skipped, and a name that appears twice keeps its last value. Keys
        /// absent from the table leave the current value untouched. A non-integer or out-of-range
        /// value makes int.Parse throw, and rows already applied stay applied. A DBNull value turns
        /// into an empty string and also fails to parse.
        /// </summary>
        public override void SetProperties(DataTable properties)
        {
            foreach (DataRow row in properties.Rows)
            {
                // CompareOrdinal is an exact, case-sensitive match, so
                // "digitalrxprotocoltemplateid" would not match and that row would be ignored.
                if (string.CompareOrdinal(row["PropertyName"].ToString(), "DigitalRxProtocolTemplateId") == 0)
                {
                    this.DigitalReceiverProtocolTemplateId = int.Parse(row["PropertyValue"].ToString(), CultureInfo.InvariantCulture);
                }
                else if (string.CompareOrdinal(row["PropertyName"].ToString(), "DigitalRxAddressMappingTemplateId") == 0)
                {
                    this.AddressMappingTemplateId = int.Parse(row["PropertyValue"].ToString(), CultureInfo.InvariantCulture);
                }
                else if (string.CompareOrdinal(row["PropertyName"].ToString(), "DigitalRxOpenSolroviaToDigitalRxConversionTemplateId") == 0)
                {
                    this.OpenSolroviaToDigitalReceiverConversionTemplateId = int.Parse(row["PropertyValue"].ToString(), CultureInfo.InvariantCulture);
                }
                else if (string.CompareOrdinal(row["PropertyName"].ToString(), "DigitalRxDigitalRxToOpenSolroviaConversionTemplateId") == 0)
                {
                    this.DigitalReceiverToOpenSolroviaConversionTemplateId = int.Parse(row["PropertyValue"].ToString(), CultureInfo.InvariantCulture);
                }
                else if (string.CompareOrdinal(row["PropertyName"].ToString(), "DigitalRxDefaultReceiver") == 0)
                {
                    this.ReceiverNumber = int.Parse(row["PropertyValue"].ToString(), CultureInfo.InvariantCulture);
                }
                else if (string.CompareOrdinal(row["PropertyName"].ToString(), "DigitalRxDefaultLine") == 0)
                {
                    this.LineNumber = int.Parse(row["PropertyValue"].ToString(), CultureInfo.InvariantCulture);
                }
            }
        }

        /// <summary>
        /// Returns an empty string when valid. Otherwise it returns the localized message for the
        /// first failing template id, in the order protocol, address mapping, outbound conversion,
        /// inbound conversion. For example, with the protocol id at 5 and the address-mapping id at
        /// 0, only the address-mapping message comes back, even if the later ids are also 0. The
        /// fields are read directly, not through the properties.
        /// </summary>
        public override string VerifyData()
        {
            string message = string.Empty;

            // `<= 0` rejects both the unset default of 0 and negative ids.
            if (this.digitalReceiverProtocolTemplateId <= 0)
            {
                message = ResourceManager.GetString("ProtocolServiceProperty_PortError_DigitalReceiverProtocolTemplateId");
            }
            else if (this.addressMappingTemplateId <= 0)
            {
                message = ResourceManager.GetString("ProtocolServiceProperty_PortError_AddressMappingTemplateId");
            }
            else if (this.openSolroviaToDigitalReceiverConversionTemplateId <= 0)
            {
                message = ResourceManager.GetString("ProtocolServiceProperty_PortError_OpenSolroviaToDigitalReceiverConversionTemplateId");
            }
            else if (this.digitalReceiverToOpenSolroviaConversionTemplateId <= 0)
            {
                message = ResourceManager.GetString("ProtocolServiceProperty_PortError_DigitalReceiverToOpenSolroviaConversionTemplateId");
            }

            return message;
        }

        /// <summary>
        /// Returns the localized display name of the format rather than any property values, so two
        /// instances with different settings show the same text.
        /// </summary>
        public override string ToString()
        {
            return ResourceManager.GetString("ProtocolServiceProperty_DigitalReceiverFormat");
        }
    }
}
