using System;
using System.ComponentModel;
using System.Data;
using Solrovia.ApplicationServer.Common;
using Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.CommunicationProtocols;

namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.ProtocolParameterBlocks
{
	/// <summary>
	/// A line card that also carries an SNA network id.
	/// </summary>
	[Serializable]
	public class LinecardUsingSnaAddressType : Linecard
	{
		private string snaNetworkId;

		/// <summary>
		/// Initializes a new instance of the <see cref="LinecardUsingSnaAddressType"/> class.
		/// </summary>
		public LinecardUsingSnaAddressType()
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="LinecardUsingSnaAddressType"/> class.
		/// </summary>
		/// <param name="protocolUsed">The protocol used.</param>
		public LinecardUsingSnaAddressType(SolroviaDefinedProtocol protocolUsed)
			: base(protocolUsed)
		{
		}

		/// <summary>
		///   Gets or sets the sna network id.
		/// </summary>
		/// <value>The sna network id.</value>
		[LocDisplayName("Linecard_Display_SnaNetworkId")]
		[MainProperty(true)]
		[TypeConverter(typeof(AddressTypeDependantStringConverter))]
		[PropertyOrder(5)]
		[LocDescription("Linecard_Description_SnaNetworkId")]
		public string SnaNetworkId
		{
			get { return snaNetworkId; }
			set { snaNetworkId = value; }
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
			// Saved with the address rows even though no configuration block attribute is declared
			// for it.
			AlveVik.AddPropertyValue(propertiesToFill, propertyPath, "SnaNetworkId", SnaNetworkId);
		}

		/// <summary>
		///   Validates the data.
		/// </summary>
		/// <returns></returns>
		public override bool ValidateData()
		{
			// Always valid: no address rules from the base are applied to this card type.
			return true;
		}
	}
}
