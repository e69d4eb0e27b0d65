using System;
using System.ComponentModel;
using System.Data;
using Solrovia.ApplicationServer.Common;
using Solrovia.Serialization;

namespace Solrovia.ApplicationServer.SiteManagerCommon.ProtocolService
{
    /// <summary>
    /// Properties of the link protocol object - abstract
    /// </summary>
    [Serializable]
    [TypeConverter(typeof(PropertySorter))]
	[CLSCompliant(false)]
	public abstract class ExternalConnectionLinkProtocol : ExternalSubPropertyObject
	{
		// LinkProtocol property name
		public const string LinkProtocolTag = "LinkProtocol";

		/// <summary>
		/// Gets the XML string from the property pages.
		/// </summary>
		/// <returns>String containing XML data
		/// </returns>
		public abstract string GetPropertiesXml();

		/// <summary>
		/// Set the properties of this Device Transport based on the properties in the database.
		/// </summary>
		/// <param name="properties">Data table containing the properties.
		/// </param>
		public abstract void SetProperties(DataTable properties);

		/// <summary>
		/// Verifies that the user has entered valid data.
		/// </summary>
		/// <returns>String containing the error message if any.
		/// Empty string if no errors.
		/// </returns>
		public abstract string VerifyData();

		/// <summary>
		/// Initializes a new instance of the ExternalConnectionLinkProtocol class.
		/// </summary>
		protected ExternalConnectionLinkProtocol(ExternalConnection parent) : base(parent)
		{
		}

		/// <summary>
		/// Override ToString. Prevent property names from showing in status bar
		/// </summary>
		/// <returns>Empty string</returns>
		public override string ToString()
		{
			// Returning an empty string keeps the property grid from showing the type name as the
			// object's summary text; subclasses replace it with a protocol name.
			return string.Empty;
		}
	}
}
