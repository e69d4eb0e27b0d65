/*
 * Stores the three template ids that configure the IxneDex message format, and converts them to
 * and from stored property entries. GetPropertiesXml writes a MessageFormat marker and then one
 * child Property element per id. SetProperties walks a table of PropertyName/PropertyValue rows
 * and parses matching ids back, so both methods must use identical entry names. ToString gives the
 * localized label for the format, and VerifyData reports no problems.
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
    /// <summary>
    /// Settings for the IxneDex receiver message format. Each value is a template
    /// id, shown in the property editor through its own converter and stored as a child property
    /// entry.
    /// </summary>
    [Serializable]
    [TypeConverter(typeof (PropertySorter))]
    [CLSCompliant(false)]
    public sealed class ExternalConnectionIxneDexFormat : ExternalConnectionFormat
    {
        #region Member Variables

        /// <summary>
        /// Stays zero until a setter or SetProperties assigns it, because the constructor sets
        /// nothing.
        /// </summary>
        private int addressMappingTemplateId;

        /// <summary>
        /// This id and the next are saved under DigitalRx entry names, not IxneDex ones.
        /// </summary>
        private int openSolroviaToIxneDexConversionTemplateId;
        private int ixneDexToOpenSolroviaConversionTemplateId;

        #endregion

        #region Constructor

        /// <summary>
        /// Only hands the parent to the base class, so all three ids start at zero.
        /// </summary>
        public ExternalConnectionIxneDexFormat(ExternalConnection parent) : base(parent)
        {
            
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// The attribute arguments are resource keys for the property editor. PropertyOrder 1 to 3
        /// fixes the order in which the three ids appear within their shared category.
        /// </summary>
        [LocDisplayName("ProtocolServiceProperty_Display_IxneDexAddressMappingTemplate")]
        [LocCategory("ProtocolServiceProperty_Display_IxneDexConversion")]
        [PropertyOrder(1)]
        [TypeConverter(typeof(IxneDexAddressMappingTemplateIdConverter))]
        [LocDescription("ProtocolServiceProperty_Description_IxneDexAddressMappingTemplate")]
        public int AddressMappingTemplateId
        {
            get { return addressMappingTemplateId; }
            set { addressMappingTemplateId = value; }
        }

        [LocDisplayName("ProtocolServiceProperty_Display_OpenSolroviaToIxneDexConversionTemplate")]
        [LocCategory("ProtocolServiceProperty_Display_IxneDexConversion")]
        [PropertyOrder(2)]
        [TypeConverter(typeof(OpenSolroviaToIxneDexConversionTemplateIdConverter))]
        [LocDescription("ProtocolServiceProperty_Description_OpenSolroviaToIxneDexConversionTemplate")]
        public int OpenSolroviaToIxneDexConversionTemplateId
        {
            get { return openSolroviaToIxneDexConversionTemplateId; }
            set { openSolroviaToIxneDexConversionTemplateId = value; }
        }

        [LocDisplayName("ProtocolServiceProperty_Display_IxneDexToOpenSolroviaConversionTemplate")]
        [LocCategory("ProtocolServiceProperty_Display_IxneDexConversion")]
        [PropertyOrder(3)]
        [TypeConverter(typeof (IxneDexToOpenSolroviaConversionTemplateIdConverter))]
        [LocDescription("ProtocolServiceProperty_Description_IxneDexToOpenSolroviaConversionTemplate")]
        public int IxneDexToOpenSolroviaConversionTemplateId
        {
            get { return ixneDexToOpenSolroviaConversionTemplateId; }
            set { ixneDexToOpenSolroviaConversionTemplateId = value; }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Returns Property elements joined with no root element around them. Each element has
        /// ChildProperty="True", and the MessageFormat entry comes first.
        /// </summary>
        public override string GetPropertiesXml()
        {
            // The entry value is the string form of MessageFormat.IxneDex. SetProperties does not
            // read it back.
            string propertiesXml =
                "<Property PropertyName=\"MessageFormat\" PropertyValue=\"" +
                MessageFormat.IxneDex+ "\" ChildProperty=\"True\" />";

            // Writing with the invariant culture matches the invariant parse in SetProperties. For
            // example, an id of 42 becomes PropertyValue="42" and reads back as 42.
            propertiesXml += "<Property PropertyName=\"DigitalRxAddressMappingTemplateId\" PropertyValue=\"" +
                               AddressMappingTemplateId.ToString(CultureInfo.InvariantCulture) +
                               "\" ChildProperty=\"True\" />";
            propertiesXml += "<Property PropertyName=\"DigitalRxOpenSolroviaToDigitalRxConversionTemplateId\" PropertyValue=\"" +
                OpenSolroviaToIxneDexConversionTemplateId.ToString(CultureInfo.InvariantCulture) +
                               "\" ChildProperty=\"True\" />";
            propertiesXml += "<Property PropertyName=\"DigitalRxDigitalRxToOpenSolroviaConversionTemplateId\" PropertyValue=\"" +
                IxneDexToOpenSolroviaConversionTemplateId.ToString(CultureInfo.InvariantCulture) +
                               "\" ChildProperty=\"True\" />";

            return propertiesXml;
        }

        /// <summary>
        /// The table needs PropertyName and PropertyValue columns, because every row is indexed by
        /// those names.
        /// </summary>
        public override void SetProperties(DataTable properties)
        {
            // Rows are handled in table order. Names that match none of the three entries, such as
            // MessageFormat, are skipped. If a name appears twice, the last row wins. An id with
            // no row keeps its current value.
            foreach (DataRow row in properties.Rows)
            {
                // The ordinal compare is case-sensitive, so "digitalRxAddressMappingTemplateId"
                // would be ignored.
                if (string.CompareOrdinal(row["PropertyName"].ToString(), "DigitalRxAddressMappingTemplateId") == 0)
                {
                    // int.Parse throws FormatException on text that is not a number, including the
                    // empty text a DBNull value gives. It throws OverflowException outside the int
                    // range. Nothing catches either exception, so rows applied before the failing
                    // row stay applied.
                    AddressMappingTemplateId = int.Parse(row["PropertyValue"].ToString(), CultureInfo.InvariantCulture);
                }
                else if (string.CompareOrdinal(row["PropertyName"].ToString(),
                                               "DigitalRxOpenSolroviaToDigitalRxConversionTemplateId") == 0)
                {
                    OpenSolroviaToIxneDexConversionTemplateId = int.Parse(row["PropertyValue"].ToString(), CultureInfo.InvariantCulture);
                }
                else if (string.CompareOrdinal(row["PropertyName"].ToString(),
                                               "DigitalRxDigitalRxToOpenSolroviaConversionTemplateId") == 0)
                {
                    IxneDexToOpenSolroviaConversionTemplateId = int.Parse(row["PropertyValue"].ToString(), CultureInfo.InvariantCulture);
                }
            }
        }

        /// <summary>
        /// Returns the localized format name instead of the type name wherever the object is shown
        /// as text.
        /// </summary>
        public override string ToString()
        {
            return ResourceManager.GetString("ProtocolServiceProperty_IxneDexFormat");
        }

        /// <summary>
        /// Returns an empty string for every state, since no value is checked.
        /// </summary>
        public override string VerifyData()
        {
            const string strError = "";

            return strError;
        }

        #endregion
    }
}
