using System;
using System.ComponentModel;
using System.Data;
using System.Globalization;
using System.Resources;
using System.Security.Permissions;
using System.Text;
using Solrovia.ApplicationServer.Common;
using Solrovia.Emcs.ConfigurationContracts;
using Solrovia.Serialization;
using ResourceManager = Solrovia.ResourceManagement.ResourceManager;

namespace Solrovia.ApplicationServer.SiteManagerCommon.ProtocolService
{
    /// <summary>
    /// Properties for the ExternalConnectionOpenSolrovia object
    /// </summary>
    [Serializable]
    [TypeConverter(typeof(PropertySorter))]
	[CLSCompliant(false)]
	public sealed class ExternalConnectionOpenSolrovia : ExternalConnectionSessionProtocol
	{
		private int retries;
		private int timeout;
		private int idleTime;
		private int keepAliveTime;
		private bool keepAliveIndefinitely;

		// OpenSolroviaProtocol property names used on device page
		public const string OpenSolroviaRetriesTag = "OpenSolroviaRetries";
		public const string OpenSolroviaTimeoutTag = "OpenSolroviaTimeout";
		public const string OpenSolroviaIdleTimeTag = "OpenSolroviaIdleTime";
		public const string OpenSolroviaEventKeepAliveTimeTag = "OpenSolroviaEventKeepAliveTime";
		public const string OpenSolroviaEventKeepAliveIndefinitelyTag = "OpenSolroviaEventKeepAliveIndefinitely";

		/// <summary>
		/// Initializes a new instance of the ExternalConnectionOpenSolrovia class.
		/// </summary>
		public ExternalConnectionOpenSolrovia(ExternalConnection parent)
			: base(parent)
		{
			// These defaults match the DefaultValue attributes below, so the property grid shows
			// them as unmodified; change both together.
			this.retries = 3;
			this.timeout = 5000;
			this.idleTime = 20000;
			this.keepAliveTime = 20000;
		}

		/// <summary>
		/// Gets or sets the number of retries.
		/// </summary>
		[LocDisplayName("ProtocolServiceProperty_Display_OpenSolroviaRetries")]
		[LocCategory("ProtocolServiceProperty_Display_OpenSolrovia")]
		[Browsable(true)]
		[PropertyOrder(1)]
		[DefaultValue(3)]
		[LocDescription("ProtocolServiceProperty_Description_OpenSolroviaRetries")]
		public int Retries
		{
			get { return this.retries; }
			set { this.retries = value; }
		}

		/// <summary>
		/// Gets or sets the response timeout.
		/// </summary>
		[LocDisplayName("ProtocolServiceProperty_Display_OpenSolroviaTimeout")]
		[LocCategory("ProtocolServiceProperty_Display_OpenSolrovia")]
		[PropertyOrder(2)]
		[DefaultValue(5000)]
		[LocDescription("ProtocolServiceProperty_Description_OpenSolroviaTimeout")]
		public int Timeout
		{
			get { return this.timeout; }
			set { this.timeout = value; }
		}

		/// <summary>
		/// Gets or sets the idle time.
		/// </summary>
		[LocDisplayName("ProtocolServiceProperty_Display_OpenSolroviaIdleTime")]
		[LocCategory("ProtocolServiceProperty_Display_OpenSolrovia")]
		[Browsable(true)]
		[PropertyOrder(3)]
		[DefaultValue(20000)]
		[LocDescription("ProtocolServiceProperty_Description_OpenSolroviaIdleTime")]
		public int IdleTime
		{
			get { return this.idleTime; }
			set { this.idleTime = value; }
		}

		/// <summary>
		/// Gets or sets the keep alive time.
		/// </summary>
		[LocDisplayName("ProtocolServiceProperty_Display_OpenSolroviaKeepAliveTime")]
		[LocCategory("ProtocolServiceProperty_Display_OpenSolrovia")]
		[Browsable(true)]
		[PropertyOrder(4)]
		[DefaultValue(20000)]
		[TypeConverter(typeof(OpenSolroviaKeepAliveTimeConverter))]
		[LocDescription("ProtocolServiceProperty_Description_OpenSolroviaKeepAliveTime")]
		public int KeepAliveTime
		{
			get { return this.keepAliveTime; }
			set { this.keepAliveTime = value; }
		}

		/// <summary>
		/// Gets or sets a value indicating whether gets or sets the keep alive indefinitely.
		/// </summary>
		[LocDisplayName("ProtocolServiceProperty_Display_OpenSolroviaKeepAliveIndefinitely")]
		[LocCategory("ProtocolServiceProperty_Display_OpenSolrovia")]
		[Browsable(true)]
		[PropertyOrder(5)]
		[DefaultValue(false)]
		[RefreshProperties(RefreshProperties.All)]
		[LocDescription("ProtocolServiceProperty_Description_OpenSolroviaKeepAliveIndefinitely")]
		public bool KeepAliveIndefinitely
		{
			get { return this.keepAliveIndefinitely; }
			set { this.keepAliveIndefinitely = value; }
		}

		/// <summary>
		/// Gets the XML string from the property pages.
		/// </summary>
		/// <returns>String containing XML data
		/// </returns>
		public override string GetPropertiesXml()
		{
			// Protocol Service
			StringBuilder propStr = new StringBuilder();

			// The protocol tag is written first so the session protocol type leads the property
			// list; the values below are all invariant-culture text so SetProperties can parse
			// them back.
			propStr.Append(
				string.Format(CultureInfo.InvariantCulture,
					FormatXmlString,
					SessionProtocolTag, SessionLayerProtocol.OpenSolrovia));

			// Open Solrovia
			propStr.Append(
				string.Format(CultureInfo.InvariantCulture,
					FormatXmlString,
					OpenSolroviaRetriesTag, this.Retries.ToString(CultureInfo.InvariantCulture)));
			propStr.Append(
				string.Format(CultureInfo.InvariantCulture,
					FormatXmlString,
					OpenSolroviaTimeoutTag, this.Timeout.ToString(CultureInfo.InvariantCulture)));
			propStr.Append(
				string.Format(CultureInfo.InvariantCulture,
					FormatXmlString,
					OpenSolroviaIdleTimeTag, this.IdleTime.ToString(CultureInfo.InvariantCulture)));
			propStr.Append(
				string.Format(CultureInfo.InvariantCulture,
					FormatXmlString,
					OpenSolroviaEventKeepAliveTimeTag, this.KeepAliveTime.ToString(CultureInfo.InvariantCulture)));
			// bool.ToString gives "True" or "False", which bool.Parse in SetProperties accepts
			// regardless of case.
			propStr.Append(
				string.Format(CultureInfo.InvariantCulture,
					FormatXmlString,
					OpenSolroviaEventKeepAliveIndefinitelyTag, this.KeepAliveIndefinitely.ToString(CultureInfo.InvariantCulture)));

			return propStr.ToString();
		}

		/// <summary>
		/// Set the properties of this Session Protocol based on the properties in the database.
		/// </summary>
		/// <param name="properties">Data table containing the properties.
		/// </param>
		public override void SetProperties(DataTable properties)
		{
			// Rows whose PropertyName matches none of these tags are ignored, so a shared table
			// holding other protocols' properties can be passed in. A missing tag leaves the
			// constructor default in place.
			foreach (DataRow row in properties.Rows)
			{
				string propValue = row["PropertyValue"].ToString();

				switch (row["PropertyName"].ToString())
				{
					// Open Solrovia
					case ExternalConnectionOpenSolrovia.OpenSolroviaRetriesTag:
						// int.Parse throws on an empty or non-numeric value and on numbers outside
						// the Int32 range; nothing here catches it, so one bad row stops the load
						// partway with earlier fields already set.
						this.Retries = int.Parse(propValue, CultureInfo.InvariantCulture);
						break;
					case ExternalConnectionOpenSolrovia.OpenSolroviaTimeoutTag:
						this.Timeout = int.Parse(propValue, CultureInfo.InvariantCulture);
						break;
					case ExternalConnectionOpenSolrovia.OpenSolroviaIdleTimeTag:
						this.IdleTime = int.Parse(propValue, CultureInfo.InvariantCulture);
						break;
					case ExternalConnectionOpenSolrovia.OpenSolroviaEventKeepAliveTimeTag:
						this.KeepAliveTime = int.Parse(propValue, CultureInfo.InvariantCulture);
						break;
					case ExternalConnectionOpenSolrovia.OpenSolroviaEventKeepAliveIndefinitelyTag:
						// bool.Parse throws unless the text is "True" or "False", ignoring case
						// and surrounding white space.
						this.KeepAliveIndefinitely = bool.Parse(propValue);
						break;
				}
			}
		}

		/// <summary>
		/// Verifies that the user has entered valid data.
		/// </summary>
		/// <returns>String containing the error message if any.
		/// Empty string if no errors.
		/// </returns>
		public override string VerifyData()
		{
			string errorMsg = string.Empty;
			// The same general range message is reused for every field, formatted with the field's
			// display name and its minimum and maximum, for example "Timeout", 100, 30000.
			string formatString = ResourceManager.GetString("ProtocolServiceProperty_PortError_General");

			// Checks run in order and only the first failing field is reported, so a user with
			// several bad values sees them one at a time.
			if (this.Retries < 0 || this.Retries > 9)
			{
				errorMsg = string.Format(CultureInfo.InvariantCulture, formatString, ResourceManager.GetString("ProtocolServiceProperty_Display_OpenSolroviaRetries"), 0, 9);
			}
			else if (this.Timeout < 100 || this.Timeout > 30000)
			{
				errorMsg = string.Format(CultureInfo.InvariantCulture, formatString, ResourceManager.GetString("ProtocolServiceProperty_Display_OpenSolroviaTimeout"), 100, 30000);
			}
			else if (this.IdleTime < 1000 || this.IdleTime > 60000)
			{
				errorMsg = string.Format(CultureInfo.InvariantCulture, formatString, ResourceManager.GetString("ProtocolServiceProperty_Display_OpenSolroviaIdleTime"), 1000, 60000);
			}
			else if (!this.KeepAliveIndefinitely && (this.KeepAliveTime < 1000 || this.KeepAliveTime > 600000))
			{
				errorMsg = string.Format(CultureInfo.InvariantCulture, formatString, ResourceManager.GetString("ProtocolServiceProperty_Display_OpenSolroviaKeepAliveTime"), 1000, 600000);
			}

			// Empty string means every checked value is in range; callers test for that rather
			// than null.
			return errorMsg;
		}

		/// <summary>
		/// Returns the name of the protocol.
		/// </summary>
		/// <returns>Protocol name as specified in the shared resource file for localization.
		/// </returns>
		public override string ToString()
		{
			// The display name comes from localized resources, so it differs by UI culture and is
			// not suitable as a stored key.
			return ResourceManager.GetString("ProtocolServiceProperty_OpenSolroviaSession");
		}
	}
}
