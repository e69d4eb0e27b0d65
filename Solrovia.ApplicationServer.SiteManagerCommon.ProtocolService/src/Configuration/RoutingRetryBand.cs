using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using Solrovia.ApplicationServer.Common;
using Solrovia.Diagnostics;
using Solrovia.ResourceManagement;

namespace Solrovia.ApplicationServer.SiteManagerCommon.Configuration
{
	/// <summary>
	/// ConfigurationData for routing retry bands.
	/// </summary>
	[Serializable]
	[TypeConverter(typeof(PropertySorter))]
    public class RoutingRetryBand
	{
        /// <summary>
        /// A new band defaults to a minimum cost of 1 and four retries; the property grid shows
        /// these values until the user edits them.
        /// </summary>
        public RoutingRetryBand()
        {
            MinimumCost = 1;
            Retries = 4;
        }

		/// <summary>
		/// Gets or sets the routing retry band minimum cost.
		/// </summary>
		/// <value>The routing retry band minimum cost.</value>
		[LocDisplayName("RoutingRetryBand_Display_MinimumCost")]
		[LocCategory("RoutingRetryBand_Category_Retries", 1)]
		[Browsable(true)]
		[PropertyOrder(1)]
		[MainProperty(true)]
		[LocDescription("RoutingRetryBand_Description_MinimumCost")]
		public int MinimumCost { get; set; }

		/// <summary>
		/// Gets or sets the retries.
		/// </summary>
		/// <value>The retries.</value>
		[LocDisplayName("RoutingRetryBand_Display_Retries")]
		[LocCategory("RoutingRetryBand_Category_Retries", 1)]
		[Browsable(true)]
		[PropertyOrder(2)]
		[MainProperty(true)]
		[LocDescription("RoutingRetryBand_Description_Retries")]
		public int Retries { get; set; }

		/// <summary>
		/// Gets or sets the routing retry band description.
		/// </summary>
		/// <value>The routing retry band description.</value>
		[LocDisplayName("RoutingRetryBand_Display_Description")]
		[LocCategory("RoutingRetryBand_Category_Retries", 1)]
		[Browsable(true)]
		[PropertyOrder(3)]
		[MainProperty(true)]
		[LocDescription("RoutingRetryBand_Description_Description")]
		public string Description { get; set; }

		/// <summary>
		/// Returns a <see cref="T:System.String"/> that represents the current <see cref="T:System.Object"/>.
		/// </summary>
		/// <returns>
		/// A <see cref="T:System.String"/> that represents the current <see cref="T:System.Object"/>.
		/// </returns>
		public override string ToString()
		{
			// Null and empty descriptions are treated alike, so a band with a blank description
			// omits the trailing colon.
			if (string.IsNullOrEmpty(Description))
			{
				// Invariant culture keeps the numbers the same on every locale, e.g. cost 5 and 3
				// retries give "Metric(5+), Retry(x3)".
				return string.Format(CultureInfo.InvariantCulture,
									"Metric({0}+), Retry(x{1})",
									MinimumCost,
									Retries);
			}
			else
			{
				// With a description the text becomes, for example, "Metric(5+), Retry(x3): Slow
				// link".
				return string.Format(CultureInfo.InvariantCulture,
					"Metric({0}+), Retry(x{1}): {2}",
					MinimumCost,
					Retries,
					Description);
			}
		}
	}

	/// <summary>
	/// Collection of messagebus retry bands.
	/// </summary>
	[Serializable]
	[XmlRoot("RoutingRetryBands")]
    public class RoutingRetryBandCollection : System.ComponentModel.BindingList<RoutingRetryBand>
	{
		/// <summary>
		/// Creates the collection from XML.
		/// </summary>
		/// <param name="xml">The XML.</param>
		/// <returns></returns>
		public static RoutingRetryBandCollection FromXml(string xml)
		{
			// The result is null if the root element deserializes to some other type, because the
			// cast uses "as" rather than a hard cast.
			RoutingRetryBandCollection bands;
			// The XmlRoot attribute on this class makes the expected root element
			// "RoutingRetryBands".
			var serializer = new XmlSerializer(typeof(RoutingRetryBandCollection));

			using (var stringReader = new StringReader(xml))
			{
				bands = serializer.Deserialize(stringReader) as RoutingRetryBandCollection;
			}

			// Malformed XML throws InvalidOperationException from Deserialize instead of returning
			// null; a null xml string throws from the StringReader constructor.
			return bands;
		}

		/// <summary>
		/// Converts to XML.
		/// </summary>
		/// <returns></returns>
		public string ToXml()
		{
			var serializer = new XmlSerializer(typeof(RoutingRetryBandCollection));

			StringBuilder text = new StringBuilder();
			XmlWriterSettings settings = new XmlWriterSettings();
			// Leaving out the declaration lets the result be stored or embedded as a plain XML
			// fragment inside other settings text.
			settings.OmitXmlDeclaration = true;
			// The writer must be disposed before the builder is read, because disposing flushes
			// any buffered output into the builder.
			using (var stringWriter = XmlWriter.Create(text, settings))
			{
				serializer.Serialize(stringWriter, this);
			}

			return text.ToString();
		}
	}

	/// <summary>
	/// Collection editor for the retry bands, with its own help topic and localized title.
	/// </summary>
	public class RoutingRetryBandCollectionEditor : CollectionEditorBase
	{
		private static readonly SolroviaLogger log = SolroviaLogger.GetLogger(
			   System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

		public RoutingRetryBandCollectionEditor(Type type)
			: base(type)
		{
			HelpString = "ConfiguringMessageBus#RoutingRetryBandsDB";
			Title = ResourceManager.GetString("RoutingRetryBand_Display_RoutingRetryBands");
		}

		[SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
		protected override void DestroyInstance(object instance)
		{
			// Removal assumes the edited object is a MessagebusSettingsData; any cast failure is
			// logged and swallowed so the editor stays open.
			try
			{
				((MessagebusSettingsData)Context.Instance).RoutingRetryBands.Remove((RoutingRetryBand)instance);
			}
			catch (Exception exc)
			{
				log.Error("Exception destroying instance.", exc);
			}
		}

		protected override Type CreateCollectionItemType()
		{
			// Every new item the editor adds is a RoutingRetryBand with the constructor defaults.
			return typeof(RoutingRetryBand);
		}
	}
}
