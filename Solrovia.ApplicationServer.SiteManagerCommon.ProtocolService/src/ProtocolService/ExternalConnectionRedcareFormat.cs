/*
 * Stores the settings for the Redcare message format: two delimiter strings, a radix, a pin
 * encoding and three template ids. The constructor supplies defaults. GetPropertiesXml writes a
 * MessageFormat marker and one child Property element per setting. SetProperties parses the same
 * entry names back from PropertyName/PropertyValue rows. The template ids share their entry names
 * with the IxneDex format, and the enums round-trip through their names. ToString gives the
 * localized label, and VerifyData reports no problems.
 */
#region

using System;
using System.ComponentModel;
using System.Data;
using System.Globalization;
using Solrovia.ApplicationServer.Common;
using Solrovia.Messaging.Enums;
using Solrovia.ResourceManagement;

#endregion

namespace Solrovia.ApplicationServer.SiteManagerCommon.ProtocolService
{
    [Serializable]
    [TypeConverter(typeof (PropertySorter))]
    [CLSCompliant(false)]
    public sealed class ExternalConnectionRedcareFormat : ExternalConnectionFormat
    {
        #region Member Variables

        /// <summary>
        /// Starts as "|" and is written to the properties text exactly as stored.
        /// </summary>
        private string messageFieldDelimiter;
        private string pinStatusDelimiter;
        /// <summary>
        /// Saved as the enum name, for example "Decimal", and parsed back from that name.
        /// </summary>
        private RedcareRadix radix;
        private RedcarePinEncoding pinEncoding;
        /// <summary>
        /// These three ids stay zero until assigned, because the constructor does not set them.
        /// </summary>
        private int addressMappingTemplateId;

        private int openSolroviaToRedcareConversionTemplateId;
        private int redcareToOpenSolroviaConversionTemplateId;

        #endregion

        #region Constructor

        /// <summary>
        /// Sets the defaults that are used when no saved rows override them: "|" between fields,
        /// ":" between pin and status, Decimal radix and Single pin encoding.
        /// </summary>
        public ExternalConnectionRedcareFormat(ExternalConnection parent)
            : base(parent)
        {
            messageFieldDelimiter = "|";
            pinStatusDelimiter = ":";
            radix = RedcareRadix.Decimal;
            pinEncoding = RedcarePinEncoding.Single;
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// The attribute arguments are resource keys. PropertyOrder 1 to 7 lists the delimiters
        /// first, then the radix, the encoding and the three ids. The two delimiter properties use
        /// no custom converter.
        /// </summary>
        [LocDisplayName("ProtocolServiceProperty_Display_RedcareMessageFieldDelimiter")]
        [LocCategory("ProtocolServiceProperty_Display_RedcareConversion")]
        [PropertyOrder(1)]
        [LocDescription("ProtocolServiceProperty_Description_RedcareMessageFieldDelimiter")]
        public string MessageFieldDelimiter
        {
            get { return messageFieldDelimiter; }
            set { messageFieldDelimiter = value; }
        }
        [LocDisplayName("ProtocolServiceProperty_Display_RedcarePinStatusDelimiter")]
        [LocCategory("ProtocolServiceProperty_Display_RedcareConversion")]
        [PropertyOrder(2)]
        [LocDescription("ProtocolServiceProperty_Description_RedcarePinStatusDelimiter")]
        public string PinStatusDelimiter
        {
            get { return pinStatusDelimiter; }
            set { pinStatusDelimiter = value; }
        }

        [LocDisplayName("ProtocolServiceProperty_Display_RedcareRadix")]
        [LocCategory("ProtocolServiceProperty_Display_RedcareConversion")]
        [PropertyOrder(3)]
        [TypeConverter(typeof(RedcareRadixFormatConverter))]
        [LocDescription("ProtocolServiceProperty_Description_RedcareRadix")]
        public RedcareRadix Radix
        {
            get { return radix; }
            set { radix = value; }
        }

        [LocDisplayName("ProtocolServiceProperty_Display_RedcarePinEncoding")]
        [LocCategory("ProtocolServiceProperty_Display_RedcareConversion")]
        [PropertyOrder(4)]
        [TypeConverter(typeof(RedcarePinEncodingFormatConverter))]
        [LocDescription("ProtocolServiceProperty_Description_RedcarePinEncoding")]
        public RedcarePinEncoding PinEncoding
        {
            get { return pinEncoding; }
            set { pinEncoding = value; }
        }

        [LocDisplayName("ProtocolServiceProperty_Display_RedcareAddressMappingTemplate")]
        [LocCategory("ProtocolServiceProperty_Display_RedcareConversion")]
        [PropertyOrder(5)]
        [TypeConverter(typeof (RedcareAddressMappingTemplateIdConverter))]
        [LocDescription("ProtocolServiceProperty_Description_RedcareAddressMappingTemplate")]
        public int AddressMappingTemplateId
        {
            get { return addressMappingTemplateId; }
            set { addressMappingTemplateId = value; }
        }

        [LocDisplayName("ProtocolServiceProperty_Display_OpenSolroviaToRedcareConversionTemplate")]
        [LocCategory("ProtocolServiceProperty_Display_RedcareConversion")]
        [PropertyOrder(6)]
        [TypeConverter(typeof (OpenSolroviaToRedcareConversionTemplateIdConverter))]
        [LocDescription("ProtocolServiceProperty_Description_OpenSolroviaToRedcareConversionTemplate")]
        public int OpenSolroviaToRedcareConversionTemplateId
        {
            get { return openSolroviaToRedcareConversionTemplateId; }
            set { openSolroviaToRedcareConversionTemplateId = value; }
        }

        [LocDisplayName("ProtocolServiceProperty_Display_RedcareToOpenSolroviaConversionTemplate")]
        [LocCategory("ProtocolServiceProperty_Display_RedcareConversion")]
        [PropertyOrder(7)]
        [TypeConverter(typeof (RedcareToOpenSolroviaConversionTemplateIdConverter))]
        [LocDescription("ProtocolServiceProperty_Description_RedcareToOpenSolroviaConversionTemplate")]
        public int RedcareToOpenSolroviaConversionTemplateId
        {
            get { return redcareToOpenSolroviaConversionTemplateId; }
            set { redcareToOpenSolroviaConversionTemplateId = value; }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Builds Property elements with no root element, each marked ChildProperty="True". The
        /// MessageFormat entry with the Redcare value comes first.
        /// </summary>
        public override string GetPropertiesXml()
        {
            string propertiesXml =
                "<Property PropertyName=\"MessageFormat\" PropertyValue=\"" +
                                       MessageFormat.Redcare + "\" ChildProperty=\"True\" />";

            // The delimiter strings go into the attribute value as they are. What they contain
            // reaches the output unchanged.
            propertiesXml += "<Property PropertyName=\"RedcareMessageFieldDelimiter\" PropertyValue=\"" +
                                       messageFieldDelimiter + "\" ChildProperty=\"True\" />";

            propertiesXml += "<Property PropertyName=\"RedcarePinStatusDelimiter\" PropertyValue=\"" +
                                       pinStatusDelimiter + "\" ChildProperty=\"True\" />";
            // Enum ToString yields the member name. With the default radix this writes
            // PropertyValue="Decimal".
            propertiesXml += "<Property PropertyName=\"RedcareRadix\" PropertyValue=\"" + radix.ToString() +
                             "\" ChildProperty=\"True\" />";
            propertiesXml += "<Property PropertyName=\"RedcarePinEncoding\" PropertyValue=\"" + pinEncoding.ToString() +
                             "\" ChildProperty=\"True\" />";

            // These names are the same as the IxneDex entries, so the template ids
            // are told apart only by the MessageFormat entry written with them.
            propertiesXml += "<Property PropertyName=\"DigitalRxAddressMappingTemplateId\" PropertyValue=\"" +
                             AddressMappingTemplateId.ToString(CultureInfo.InvariantCulture) +
                             "\" ChildProperty=\"True\" />";
            // The invariant culture here matches the invariant parse in SetProperties, so an id of
            // 7 is written as "7" and read back as 7.
            propertiesXml += "<Property PropertyName=\"DigitalRxOpenSolroviaToDigitalRxConversionTemplateId\" PropertyValue=\"" +
                OpenSolroviaToRedcareConversionTemplateId.ToString(CultureInfo.InvariantCulture) +
                               "\" ChildProperty=\"True\" />";
            propertiesXml += "<Property PropertyName=\"DigitalRxDigitalRxToOpenSolroviaConversionTemplateId\" PropertyValue=\"" +
                RedcareToOpenSolroviaConversionTemplateId.ToString(CultureInfo.InvariantCulture) +
                               "\" ChildProperty=\"True\" />";

            return propertiesXml;
        }

        /// <summary>
        /// The table must have PropertyName and PropertyValue columns. Unmatched names, including
        /// MessageFormat, are ignored. If a name repeats, the later row wins. A setting with no row
        /// keeps its default or current value.
        /// </summary>
        public override void SetProperties(DataTable properties)
        {
            foreach (DataRow row in properties.Rows)
            {
                // Every comparison is ordinal and case-sensitive, so entry names must match the
                // strings written by GetPropertiesXml exactly.
                if (string.CompareOrdinal(row["PropertyName"].ToString(), "RedcareMessageFieldDelimiter") == 0)
                {
                    // Taken as plain text. A DBNull value becomes an empty delimiter, not the "|"
                    // default.
                    MessageFieldDelimiter = row["PropertyValue"].ToString();
                }
                else if (string.CompareOrdinal(row["PropertyName"].ToString(),"RedcarePinStatusDelimiter") == 0)
                {
                    PinStatusDelimiter = row["PropertyValue"].ToString();
                }
                else if (string.CompareOrdinal(row["PropertyName"].ToString(), "RedcareRadix") == 0)
                {
                    // Enum.Parse is called without ignoreCase, so "decimal" fails. An unknown name
                    // throws ArgumentException, which leaves any earlier rows already applied.
                    Radix = (RedcareRadix)Enum.Parse(typeof(RedcareRadix), row["PropertyValue"].ToString());
                }
                else if (string.CompareOrdinal(row["PropertyName"].ToString(), "RedcarePinEncoding") == 0)
                {
                    // Reads back the name written by pinEncoding.ToString(), for example "Single",
                    // and throws on text it cannot map to the enum.
                    PinEncoding = (RedcarePinEncoding)Enum.Parse(typeof(RedcarePinEncoding), row["PropertyValue"].ToString());
                }
                else if (string.CompareOrdinal(row["PropertyName"].ToString(), "DigitalRxAddressMappingTemplateId") == 0)
                {
                    // int.Parse throws FormatException on empty or non-numeric text and
                    // OverflowException outside the int range. Nothing here catches them.
                    AddressMappingTemplateId = int.Parse(row["PropertyValue"].ToString(), CultureInfo.InvariantCulture);
                }
                else if (string.CompareOrdinal(row["PropertyName"].ToString(),
                                               "DigitalRxOpenSolroviaToDigitalRxConversionTemplateId") == 0)
                {
                    OpenSolroviaToRedcareConversionTemplateId = int.Parse(row["PropertyValue"].ToString(), CultureInfo.InvariantCulture);
                }
                else if (string.CompareOrdinal(row["PropertyName"].ToString(),
                                               "DigitalRxDigitalRxToOpenSolroviaConversionTemplateId") == 0)
                {
                    RedcareToOpenSolroviaConversionTemplateId = int.Parse(row["PropertyValue"].ToString(), CultureInfo.InvariantCulture);
                }
            }
        }

        /// <summary>
        /// Gives the localized format label for display in place of the type name.
        /// </summary>
        public override string ToString()
        {
            return ResourceManager.GetString("ProtocolServiceProperty_RedcareFormat");
        }

        /// <summary>
        /// Returns an empty string in every case. Neither delimiter nor any id is checked.
        /// </summary>
        public override string VerifyData()
        {
            const string strError = "";

            return strError;
        }

        #endregion
    }
}
