using System;
using System.ComponentModel;
using System.Data;
using System.Globalization;
using System.Security.Permissions;
using System.Text;
using Solrovia.ApplicationServer.Common;
using Solrovia.Cryptography;
using Solrovia.Emcs.ConfigurationContracts;
using Solrovia.Serialization;

namespace Solrovia.ApplicationServer.SiteManagerCommon.ProtocolService
{
    /// <summary>
    /// Properties of the ECPC protocol.
    /// </summary>
    [Serializable]
    [TypeConverter(typeof(PropertySorter))]
	[CLSCompliant(false)]
	public sealed class ExternalConnectionEpcpProtocol : ExternalConnectionLinkProtocol
	{
		#region Data Members

		private int portNumber;
		private int retries;
		private int responseTimeout;
		private int pollFrequencyConnected;
		private int pollFrequencyDisconnected;
		private int serialOverIPConnectionId;
		private string serialOverIPPassphrase;

		#endregion

        /// <summary>
        /// Initializes a new instance of the ExternalConnectionEpcpProtocol class.
        /// </summary>
        public ExternalConnectionEpcpProtocol(ExternalConnection parent)
            : base(parent)
        {
            // These defaults match the DefaultValue attributes below. The passphrase goes through
            // the property setter rather than the field, so the default is stored in encrypted
            // form.
            this.portNumber = 8;
            this.retries = 3;
            this.responseTimeout = 2000;
            this.pollFrequencyConnected = 15000;
            this.pollFrequencyDisconnected = 10000;
            this.serialOverIPConnectionId = 1;
            //Default Encryption string Standard "Solrovia01"
            this.SerialOverIPPassphrase = "Solrovia01";
        }

		/// <summary>
		/// Gets or sets the port number to listen to.
		/// </summary>
        [LocDisplayName("ProtocolServiceProperty_Display_EpcpPortNumber")]
        [LocCategory("ProtocolServiceProperty_Display_Epcp")]
		[PropertyOrder(1)]
		[DefaultValue(8)]
		[TypeConverter(typeof(EpcpPortNumberConverter))]
        [LocDescription("ProtocolServiceProperty_Description_EpcpPortNumber")]
        public int PortNumber
		{
			get { return this.portNumber; }
			set { this.portNumber = value; }
		}

		/// <summary>
		/// Gets or sets the maximum number of retries.
		/// </summary>
        [LocDisplayName("ProtocolServiceProperty_Display_EpcpRetries")]
        [LocCategory("ProtocolServiceProperty_Display_Epcp")]
		[PropertyOrder(2)]
		[DefaultValue(3)]
		[TypeConverter(typeof(EpcpRetriesConverter))]
        [LocDescription("ProtocolServiceProperty_Description_EpcpRetries")]
        public int Retries
		{
			get { return this.retries; }
			set { this.retries = value; }
		}

		/// <summary>
		/// Gets or sets the response timeout.
		/// </summary>
        [LocDisplayName("ProtocolServiceProperty_Display_EpcpResponseTimeout")]
        [LocCategory("ProtocolServiceProperty_Display_Epcp")]
		[PropertyOrder(3)]
		[DefaultValue(2000)]
		[TypeConverter(typeof(EpcpResponseTimeoutConverter))]
        [LocDescription("ProtocolServiceProperty_Description_EpcpResponseTimeout")]
        public int ResponseTimeout
		{
			get { return this.responseTimeout; }
			set { this.responseTimeout = value; }
		}

		/// <summary>
		/// Gets or sets the poll frequency when connected.
		/// </summary>
        [LocDisplayName("ProtocolServiceProperty_Display_EpcpPollFrequencyConnected")]
        [LocCategory("ProtocolServiceProperty_Display_Epcp")]
		[PropertyOrder(4)]
		[DefaultValue(15000)]
		[TypeConverter(typeof(EpcpPollFrequencyConnectedConverter))]
        [LocDescription("ProtocolServiceProperty_Description_EpcpPollFrequencyConnected")]
        public int PollFrequencyConnected
		{
			get { return this.pollFrequencyConnected; }
			set { this.pollFrequencyConnected = value; }
		}

		/// <summary>
		/// Gets or sets the poll frequency when disconnected.
		/// </summary>
        [LocDisplayName("ProtocolServiceProperty_Display_EpcpPollFrequencyDisconnected")]
        [LocCategory("ProtocolServiceProperty_Display_Epcp")]
		[PropertyOrder(5)]
		[DefaultValue(10000)]
		[TypeConverter(typeof(EpcpPollFrequencyDisconnectedConverter))]
        [LocDescription("ProtocolServiceProperty_Description_EpcpPollFrequencyDisconnected")]
        public int PollFrequencyDisconnected
		{
			get { return this.pollFrequencyDisconnected; }
			set { this.pollFrequencyDisconnected = value; }
		}

		/// <summary>
		/// Gets or sets the connection ID for this connection
		/// </summary>
        [LocDisplayName("ProtocolServiceProperty_Display_SerialOverIPConnectionID")]
        [LocCategory("ProtocolServiceProperty_Display_Epcp")]
		[PropertyOrder(6)]
        [LocDescription("ProtocolServiceProperty_Description_SerialOverIPConnectionID")]
        public int SerialOverIPConnectionId
		{
			get { return this.serialOverIPConnectionId; }
			set { this.serialOverIPConnectionId = value; }
		}

		/// <summary>
		/// Gets or sets the passphrase supplied by the Serial Over IP Comms Device
		/// </summary>
        [LocDisplayName("ProtocolServiceProperty_Display_SerialOverIPPassphrase")]
        [LocCategory("ProtocolServiceProperty_Display_Epcp")]
		[PropertyOrder(7)]
		[PasswordPropertyText(true)]
        [LocDescription("ProtocolServiceProperty_Description_SerialOverIPPassphrase")]
        public string SerialOverIPPassphrase
		{
			// The getter always returns the stored form, which is encrypted unless empty;
			// GetPropertiesXml and the grid see that form, never the plain passphrase.
			get { return this.serialOverIPPassphrase; }
			set
			{
				/*
				 * Test to see if the string is already encrypted
				 * Allow user to only change password if they would like to
				 * Else assume the string being passed in is just an encrypted password
				 * that hasn't been changed
				 */
				if (!string.IsNullOrEmpty(value))
				{
					// A value already recognized as encrypted is kept as is, so a passphrase
					// loaded from the database or written back unchanged from the grid is not
					// encrypted a second time. Any other non-empty text is treated as a new plain
					// passphrase and encrypted.
					if (BasicEncrypt.IsEncryptedString(value))
					{
						this.serialOverIPPassphrase = value;
					}
					else
					{
					    var pe =  new BasicEncrypt();
						this.serialOverIPPassphrase = pe.Encrypt(value);
					}
				}
				else
				{
					// Null and empty are stored unencrypted, so the getter may return either.
					this.serialOverIPPassphrase = value;
				}
			}
		}

		/// <summary>
		/// Gets the XML string from the property pages.
		/// </summary>
		/// <returns>String containing XML data
		/// </returns>
		public override string GetPropertiesXml()
		{
			StringBuilder propStr = new StringBuilder();

			propStr.Append(
				string.Format(CultureInfo.InvariantCulture,
					FormatXmlString,
					LinkProtocolTag, LinkLayerProtocol.Epcp.ToString()));

			// The device type is a fixed value written on every save; SetProperties has no case
			// for it, so it is not read back into this object.
			propStr.Append(
				string.Format(CultureInfo.InvariantCulture,
					FormatXmlString,
					"EpcpDeviceType", "Emcs"));

			propStr.Append(
				string.Format(CultureInfo.InvariantCulture,
					FormatXmlString,
					"EpcpPortNumber", this.PortNumber.ToString(CultureInfo.InvariantCulture)));

			propStr.Append(
				string.Format(CultureInfo.InvariantCulture,
					FormatXmlString,
					"EpcpRetries", this.Retries.ToString(CultureInfo.InvariantCulture)));

			propStr.Append(
				string.Format(CultureInfo.InvariantCulture,
					FormatXmlString,
					"EpcpResponseTimeout", this.ResponseTimeout.ToString(CultureInfo.InvariantCulture)));

			propStr.Append(
				string.Format(CultureInfo.InvariantCulture,
					FormatXmlString,
					"EpcpPollFrequencyConnected", this.PollFrequencyConnected.ToString(CultureInfo.InvariantCulture)));

			propStr.Append(
				string.Format(CultureInfo.InvariantCulture,
					FormatXmlString,
					"SerialOverIPConnectionID", this.SerialOverIPConnectionId.ToString(CultureInfo.InvariantCulture)));

			// The passphrase is written in its stored, normally encrypted, form, and reading it
			// back through the setter keeps it that way.
			propStr.Append(
				string.Format(CultureInfo.InvariantCulture,
					FormatXmlString,
					"SerialOverIPPassphrase", this.SerialOverIPPassphrase));

            // PollFrequencyDisconnected is written last; SetProperties matches by name, so the
            // order of these entries does not matter on load.
            propStr.Append(
                string.Format(CultureInfo.InvariantCulture,
                    FormatXmlString,
                    "EpcpPollFrequencyDisconnected", this.PollFrequencyDisconnected.ToString(CultureInfo.InvariantCulture)));

			return propStr.ToString();
		}

		/// <summary>
		/// Set the properties of this Link Protocol based on the properties in the database.
		/// </summary>
		/// <param name="properties">Data table containing the properties.
		/// </param>
		public override void SetProperties(DataTable properties)
		{
			foreach (DataRow row in properties.Rows)
			{
				string propValue = row["PropertyValue"].ToString();

				switch (row["PropertyName"].ToString())
				{
					// EPC over IP
					case "EpcpPortNumber":
						// int.Parse throws on empty, non-numeric or out-of-range text and is not
						// caught, so one bad row aborts the load with earlier fields already
						// changed.
						this.PortNumber = int.Parse(propValue, CultureInfo.InvariantCulture);
						break;
					case "EpcpRetries":
						this.Retries = int.Parse(propValue, CultureInfo.InvariantCulture);
						break;
					case "EpcpPollFrequencyConnected":
						this.PollFrequencyConnected = int.Parse(propValue, CultureInfo.InvariantCulture);
						break;
					case "EpcpPollFrequencyDisconnected":
						this.PollFrequencyDisconnected = int.Parse(propValue, CultureInfo.InvariantCulture);
						break;
					case "EpcpResponseTimeout":
						this.ResponseTimeout = int.Parse(propValue, CultureInfo.InvariantCulture);
						break;
					case "SerialOverIPConnectionID":
						this.SerialOverIPConnectionId = int.Parse(propValue, CultureInfo.InvariantCulture);
						break;
					case "SerialOverIPPassphrase":
						// The stored value goes through the setter, which keeps it if it is
						// already encrypted and encrypts it otherwise.
						this.SerialOverIPPassphrase = propValue;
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

			// Port number, retries and connection ID are not range-checked here; only the timeout
			// and the two poll frequencies are, checked in order so only the first error is
			// returned.
			if (this.responseTimeout < 100 || this.responseTimeout > 30000)
			{
				errorMsg = Solrovia.ResourceManagement.ResourceManager.GetString("ProtocolServiceProperty_PortError_EpcpResponseTimeout");
			}
			else if (this.pollFrequencyConnected < 1000 || this.pollFrequencyConnected > 60000)
			{
				errorMsg = Solrovia.ResourceManagement.ResourceManager.GetString("ProtocolServiceProperty_PortError_EpcpPollFrequencyConnected");
			}
            else if (this.pollFrequencyDisconnected < 1000 || this.pollFrequencyDisconnected > 60000)
            {
                errorMsg = Solrovia.ResourceManagement.ResourceManager.GetString("ProtocolServiceProperty_PortError_EpcpPollFrequencyDisconnected");
            }
			else if (this.pollFrequencyConnected <= (this.retries + 1) * this.responseTimeout)
			{
				errorMsg = Solrovia.ResourceManagement.ResourceManager.GetString("ProtocolServiceProperty_PortError_EpcpPollFrequencyConnectedTooSmall");
			}

			return errorMsg;
		}

		/// <summary>
		/// Returns the name of the protocol.
		/// </summary>
		/// <returns>Protocol name as specified in the shared resource file for localization.
		/// </returns>
		public override string ToString()
		{
			// The link name comes from localized resources, so it varies by UI culture.
			return Solrovia.ResourceManagement.ResourceManager.GetString("ProtocolServiceProperty_EcpcLink");
		}
	}
}
