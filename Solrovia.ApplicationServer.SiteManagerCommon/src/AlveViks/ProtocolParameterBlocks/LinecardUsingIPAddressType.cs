using System;
using System.ComponentModel;
using System.Data;
using Solrovia.ApplicationServer.Common;
using Solrovia.ApplicationServer.SiteManagerCommon.Enums;
using Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.CommunicationProtocols;

namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.ProtocolParameterBlocks
{
	/// <summary>
	/// A line card for IP-based protocols that also stores the use-alternate-router flag.
	/// </summary>
	[Serializable]
	public class LinecardUsingIPAddressType : Linecard
    {
        private bool useAlternateRouterAddress;

        /// <summary>
        /// Initializes a new instance of the <see cref="LinecardUsingIPAddressType"/> class.
        /// </summary>
        public LinecardUsingIPAddressType()
		{
		}

        /// <summary>
        /// Initializes a new instance of the <see cref="LinecardUsingIPAddressType"/> class.
        /// </summary>
        /// <param name="protocolUsed">The protocol used.</param>
        public LinecardUsingIPAddressType(SolroviaDefinedProtocol protocolUsed) : base(protocolUsed)
        {
        }

		/// <summary>
		///   Gets or sets a value indicating whether [use alternate router address].
		/// </summary>
		/// <value><c>true</c> if [use alternate router address]; otherwise, <c>false</c>.</value>
        [ReadOnly(false)]
        [LocDisplayName("Linecard_Display_UseAlternateRouterAddress")]
        [MainProperty(true)]
        [PropertyOrder(5)]
        [DefaultValue(false)]
        [TypeConverter(typeof(AddressTypeDependantBoolConverter))]
        [LocDescription("Linecard_Description_UseAlternateRouterAddress")]
        [RtuConfigurationBlock("RN18", 60, 17)]
        public bool UseAlternateRouterAddress
        {
            get { return useAlternateRouterAddress; }
            set { useAlternateRouterAddress = value; }
        }

        /// <summary>
        /// Gets the properties to save.
        /// </summary>
        /// <param name="propertyPath">The property path.</param>
        /// <param name="propertiesToFill">The properties to fill.</param>
        public override void GetPropertiesToSave(string propertyPath, DataTable propertiesToFill)
        {
            AlveVik.AddPropertyValue(propertiesToFill, propertyPath, "__ClassName", GetType().FullName);
            AlveVik.AddPropertyValue(propertiesToFill, propertyPath, "Line1AddressType", Line1AddressType.ToString());
            AlveVik.AddPropertyValue(propertiesToFill, propertyPath, "Line1Address", Line1Address);
            AlveVik.AddPropertyValue(propertiesToFill, propertyPath, "Line2AddressType", Line2AddressType.ToString());
            AlveVik.AddPropertyValue(propertiesToFill, propertyPath, "Line2Address", Line2Address);
            // Written after the base fields, so the saved rows match the base set plus this flag.
            AlveVik.AddPropertyValue(propertiesToFill, propertyPath, "UseAlternateRouterAddress", UseAlternateRouterAddress);
        }

        /// <summary>
        ///   Validates the data.
        /// </summary>
        /// <returns></returns>
        public override bool ValidateData()
        {
            bool allOk = true;
            // Validation is the base address check alone; the router flag has no constraint, and
            // the message the base call set is left in place.
            if (!base.ValidateData())
            {
                ErrorMessage = ErrorMessage;
				allOk = false;
            }
            return allOk;
        }
    }
}
