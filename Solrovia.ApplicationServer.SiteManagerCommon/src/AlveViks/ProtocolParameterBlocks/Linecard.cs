using System;
using System.ComponentModel;
using System.Data;
using System.Diagnostics.CodeAnalysis;
using System.Text;
using System.Text.RegularExpressions;
using Solrovia.ApplicationServer.Common;
using Solrovia.ApplicationServer.SiteManagerCommon.Enums;
using Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.CommunicationProtocols;
using Solrovia.ResourceManagement;

namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.ProtocolParameterBlocks
{
    /// <summary>
    ///   Single Line address
    /// </summary>

    [Serializable]
    public class Linecard : ProtocolParameterBlock
    {
        /// <summary>
        /// Longest SNA LU name ValidateData accepts, in characters: an eight-character name passes
        /// and a nine-character one fails. An empty string has length zero and passes.
        /// </summary>
        private const int MaxSnaLuname = 8;
        /// <summary>
        /// Longest X25 address ValidateData accepts, in characters; only the length is checked, so
        /// any sixteen characters pass and seventeen fail.
        /// </summary>
        private const int MaxX25Address = 16;
        private const string ValidIpAddressRegEx = @"^[0-9]{1,3}\.[0-9]{1,3}\.[0-9]{1,3}\.[0-9]{1,3}?$";
        private const string ValidLlcAddressRegEx = @"^[A-Fa-f0-9]{1,2}\.[A-Fa-f0-9]{1,2}\.[A-Fa-f0-9]{1,2}\.[A-Fa-f0-9]{1,2}?$";
        /// <summary>
        /// Backing fields for the four line properties; the address strings start null, and
        /// ValidateData treats null as invalid for every type it checks.
        /// </summary>
        private AddressType line1AddressType;
        private string line1Address;
        private AddressType line2AddressType;
        private string line2Address;
        /// <summary>
        /// Set by the protocol constructor or the ProtocolUsed property; GetPropertiesToSave does
        /// not write it.
        /// </summary>
        private SolroviaDefinedProtocol protocolUsed;

        /// <summary>
        ///   Initializes a new instance of the <see cref="Linecard" /> class.
        /// </summary>
        public Linecard()
        {
        }

        /// <summary>
        /// LinecardAddress uses this constructor when it creates a missing card, so the card starts
        /// out tied to the parent's protocol; the parameterless constructor leaves the protocol
        /// null.
        /// </summary>
        public Linecard(SolroviaDefinedProtocol protocolUsed)
        {
            this.protocolUsed = protocolUsed;
        }

        /// <summary>
        ///   Gets or sets the type of the address.
        /// </summary>
        /// <value>The type of the address.</value>
        [LocDisplayName("Linecard_Display_Line1AddressType")]
        [MainProperty(true)]
        [TypeConverter(typeof(AddressTypeConverter))]
        [PropertyOrder(1)]
        [DefaultValue(AddressType.Unused)]
        [RefreshProperties(RefreshProperties.All)]
        [LocDescription("Linecard_Description_Line1AddressType")]
        [RtuConfigurationBlock("RN18", 0, 41, CheckRelevantBytesOnly = true)]
        public AddressType Line1AddressType
        {
            get { return line1AddressType; }
            set { line1AddressType = value; }
        }
        /// <summary>
        ///   Gets or sets the address.
        /// </summary>
        /// <value>The address.</value>
        [LocDisplayName("Linecard_Display_Line1Address")]
        [MainProperty(true)]
        [TypeConverter(typeof(AddressTypeDependantStringConverter))]
        [PropertyOrder(2)]
        [LocDescription("Linecard_Description_Line1Address")]
        [RtuConfigurationBlock("RN18", 1, 49)]
        public string Line1Address
        {
            get { return line1Address; }
            set { line1Address = value; }
        }
        /// <summary>
        ///   Gets or sets the type of the address.
        /// </summary>
        /// <value>The type of the address.</value>
        [LocDisplayName("Linecard_Display_Line2AddressType")]
        [MainProperty(true)]
        [TypeConverter(typeof(AddressTypeConverter))]
        [PropertyOrder(3)]
        [DefaultValue(AddressType.Unused)]
        [RefreshProperties(RefreshProperties.All)]
        [LocDescription("Linecard_Description_Line2AddressType")]
        [RtuConfigurationBlock("RN18", 10, 41, CheckRelevantBytesOnly = true)]
        public AddressType Line2AddressType
        {
            get { return line2AddressType; }
            set { line2AddressType = value; }
        }
        /// <summary>
        ///   Gets or sets the address.
        /// </summary>
        /// <value>The address.</value>
        [LocDisplayName("Linecard_Display_Line2Address")]
        [MainProperty(true)]
        [TypeConverter(typeof(AddressTypeDependantStringConverter))]
        [PropertyOrder(4)]
        [LocDescription("Linecard_Description_Line2Address")]
        [RtuConfigurationBlock("RN18", 11, 49)]
        public string Line2Address
        {
            get { return line2Address; }
            set { line2Address = value; }
        }

        /// <summary>
        /// Gets or sets the protocol used.
        /// </summary>
        /// <value>The protocol used.</value>
        [Browsable(false)]
        public SolroviaDefinedProtocol ProtocolUsed
        {
            // LinecardAddress assigns its own protocol here whenever this is null at the moment it
            // hands out the card.
            get { return protocolUsed; }
            set { protocolUsed = value; }
        }

        /// <summary>
        /// Gets the properties to save.
        /// </summary>
        /// <param name="propertyPath">The property path.</param>
        /// <param name="propertiesToFill">The properties to fill.</param>
        public override void GetPropertiesToSave(string propertyPath, DataTable propertiesToFill)
        {
            // The class name row comes first, then the lines in display order. Address types are
            // stored by enum name, and addresses are passed as they are, null included.
            AlveVik.AddPropertyValue(propertiesToFill, propertyPath, "__ClassName", GetType().FullName);
            AlveVik.AddPropertyValue(propertiesToFill, propertyPath, "Line1AddressType", Line1AddressType.ToString());
            AlveVik.AddPropertyValue(propertiesToFill, propertyPath, "Line1Address", Line1Address);
            AlveVik.AddPropertyValue(propertiesToFill, propertyPath, "Line2AddressType", Line2AddressType.ToString());
            AlveVik.AddPropertyValue(propertiesToFill, propertyPath, "Line2Address", Line2Address);
        }

        /// <summary>
        ///   Validates the data.
        /// </summary>
        /// <returns></returns>
        public override bool ValidateData()
        {
            // A single else-if chain: only the first failing check sets ErrorMessage, so a bad
            // second line is reported only once the first line passes. Types without a branch,
            // such as Unused, skip their line entirely.
            bool allOk = true;

            // An unset (null) address fails validation for any address type that uses it.
            if (Line1AddressType == AddressType.IPAddress && (Line1Address == null || !Regex.Match(Line1Address, ValidIpAddressRegEx).Success))
            {
                ErrorMessage = ResourceManager.GetString("Linecard_Error_Line1IPAddress");
                allOk = false;
            }
            else if (Line1AddressType == AddressType.LlcAddress && (Line1Address == null || !Regex.Match(Line1Address, ValidLlcAddressRegEx).Success))
            {
                ErrorMessage = ResourceManager.GetString("Linecard_Error_Line1LlcAddress");
                allOk = false;
            }
            else if (Line1AddressType == AddressType.SnaLuname && (Line1Address == null || Line1Address.Length > MaxSnaLuname))
            {
                // This branch checks length only and accepts any characters: "LU01" passes and a
                // nine-character name fails.
                ErrorMessage = ResourceManager.GetString("Linecard_Error_Line1SnaLuname");
                allOk = false;
            }
            else if (Line1AddressType == AddressType.X25Address && (Line1Address == null || Line1Address.Length > MaxX25Address))
            {
                ErrorMessage = ResourceManager.GetString("Linecard_Error_Line1X25Address");
                allOk = false;
            }
            else if (Line2AddressType == AddressType.IPAddress && (Line2Address == null || !Regex.Match(Line2Address, ValidIpAddressRegEx).Success))
            {
                // The second line's checks mirror the first line's, with the same patterns and
                // limits.
                ErrorMessage = ResourceManager.GetString("Linecard_Error_Line2IPAddress");
                allOk = false;
            }
            else if (Line2AddressType == AddressType.LlcAddress && (Line2Address == null || !Regex.Match(Line2Address, ValidLlcAddressRegEx).Success))
            {
                ErrorMessage = ResourceManager.GetString("Linecard_Error_Line2LlcAddress");
                allOk = false;
            }
            else if (Line2AddressType == AddressType.SnaLuname && (Line2Address == null || Line2Address.Length > MaxSnaLuname))
            {
                ErrorMessage = ResourceManager.GetString("Linecard_Error_Line2SnaLuname");
                allOk = false;
            }
            else if (Line2AddressType == AddressType.X25Address && (Line2Address == null || Line2Address.Length > MaxX25Address))
            {
                ErrorMessage = ResourceManager.GetString("Linecard_Error_Line2X25Address");
                allOk = false;
            }

            // True when no branch matched; in that case this method does not assign ErrorMessage.
            return allOk;
        }
    }
}
