/*
 * Holds the settings of one connection to a controller as plain fields behind properties, so the
 * same object can be edited in a property grid and round-tripped through XmlSerializer. The
 * attributes on each property give the grid localized names, categories, descriptions and
 * ordering, while the DefaultValue attributes mirror the field initializers at the bottom.
 * RetryTime is kept out of XML and carried instead by RetryTimeDuration as an ISO 8601 duration
 * string. ToString gives a one-line label built from port, address and metric.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Globalization;
using System.Linq;
using System.Xml;
using System.Xml.Serialization;

using Solrovia.ApplicationServer.Common;
using Solrovia.Messaging.Enums;

namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
    [Serializable]
    [TypeConverter(typeof(PropertySorter))]
	public class ControllerConnection
	{
		[LocDisplayName("ControllerConnection_Display_Address")]
		[LocCategory("Controller_Category_Connection", 3)]
		[Browsable(true)]
		[PropertyOrder(3), MainProperty(true)]
		[LocDescription("ControllerConnection_Description_Address")]
		public string Address { get { return address; } set { address = value; } }

		/// <summary>
		/// RefreshProperties.All makes the grid re-read every property after the port changes;
		/// DefaultValue(0) matches the field's implicit zero.
		/// </summary>
		[LocDisplayName("ControllerConnection_Display_ControllerPort")]
		[LocCategory("Controller_Category_Connection", 1)]
		[PropertyOrder(1), MainProperty(true)]
		[DefaultValue(0)]
		[RefreshProperties(RefreshProperties.All)]
        [LocDescription("ControllerConnection_Description_ControllerPort")]
		public int ControllerPortPhysicalId { get { return controllerPortPhysicalId; } set { controllerPortPhysicalId = value; } }

		/// <summary>
		/// Each DefaultValue here must equal the matching field initializer: XmlSerializer leaves
		/// out any property whose value equals its DefaultValue, and reading that XML back relies
		/// on the initializer to supply it, so a mismatch would silently change the value after a
		/// round trip.
		/// </summary>
		[LocDisplayName("ControllerPortGroupConnection_Display_DataTransferAllowed")]
		[LocCategory("ControllerConnection_Category_Settings", 10)]
		[LocDescription("ControllerPortGroupConnection_Description_DataTransferAllowed")]
		[PropertyOrder(10), MainProperty(true)]
		[DefaultValue(true)]
		public bool DataTransferAllowed { get { return dataTransferAllowed; } set { dataTransferAllowed = value; } }

		[LocDisplayName("ControllerPortGroupConnection_Display_HeartbeatType")]
		[LocCategory("ControllerConnection_Category_Settings", 9)]
		[PropertyOrder(9), MainProperty(true)]
		[DefaultValue(1)]
        [LocDescription("ControllerPortGroupConnection_Description_HeartbeatType")]
		public int HeartbeatTypeLogicalId { get { return heartbeatTypeLogicalId; } set { heartbeatTypeLogicalId = value; } }

		[LocDisplayName("ControllerPortGroupConnection_Display_HighEventsPreferred")]
		[LocCategory("ControllerConnection_Category_Settings", 8)]
		[LocDescription("ControllerPortGroupConnection_Description_HighEventsPreferred")]
		[PropertyOrder(8), MainProperty(true)]
		[DefaultValue(true)]
		public bool HighEventsPreferred { get { return highEventsPreferred; } set { highEventsPreferred = value; } }

		[LocDisplayName("ControllerPortGroupConnection_Display_LowEventsAllowed")]
		[LocCategory("ControllerConnection_Category_Settings", 9)]
		[LocDescription("ControllerPortGroupConnection_Description_LowEventsAllowed")]
		[PropertyOrder(9), MainProperty(true)]
		[DefaultValue(true)]
		public bool LowEventsAllowed { get { return lowEventsAllowed; } set { lowEventsAllowed = value; } }

		[LocDisplayName("ControllerPortGroupConnection_Display_LowEventsCount")]
		[LocCategory("ControllerConnection_Category_Settings", 10)]
		[LocDescription("ControllerPortGroupConnection_Description_LowEventsCount")]
		[PropertyOrder(10), MainProperty(true)]
		[DefaultValue(1)]
		public int LowEventsCount { get { return lowEventsCount; } set { lowEventsCount = value; } }

		[LocDisplayName("ControllerPortGroupConnection_Display_Metric")]
		[LocCategory("ControllerConnection_Category_Settings", 11)]
		[PropertyOrder(11), MainProperty(true)]
		[LocDescription("ControllerPortGroupConnection_Description_Metric")]
		[DefaultValue(1)]
		public int Metric { get { return metric; } set { metric = value; } }

		[LocDisplayName("ControllerPortGroupConnection_Display_UseAlternativeRouter")]
		[LocCategory("ControllerConnection_Category_Settings", 12)]
		[PropertyOrder(12), MainProperty(true)]
		[LocDescription("ControllerPortGroupConnection_Description_UseAlternativeRouter")]
		[DefaultValue(false)]
		public bool UseAlternativeRouter { get { return useAlternativeRouter; } set { useAlternativeRouter = value; } }


		[LocDisplayName("ControllerPortGroupConnection_Display_EnableFullDataEncryption")]
		[LocCategory("ControllerConnection_Category_Settings", 12)]
		[PropertyOrder(13), MainProperty(true)]
        [LocDescription("ControllerPortGroupConnection_Description_EnableFullDataEncryption")]
		[DefaultValue(false)]
		public bool EnableFullDataEncryption { get { return enableFullDataEncryption; } set { enableFullDataEncryption = value; } }

		/// <summary>
		/// MD5 is both the declared default and the field initializer, so an unchanged algorithm is
		/// not written to XML.
		/// </summary>
		[LocDisplayName("ControllerPortGroupConnection_Display_HashAlgorithm")]
		[LocCategory("ControllerConnection_Category_Settings", 13)]
		[PropertyOrder(14), MainProperty(true)]
        [LocDescription("ControllerPortGroupConnection_Description_HashAlgorithm")]
		[DefaultValue(HashAlgorithmType.MD5)]
		[SolroviaResourceEnum("HashAlgorithmType_Enum_{0}")]
		public HashAlgorithmType HashAlgorithm { get { return hashAlgorithm; } set { hashAlgorithm = value; } }


		[LocDisplayName("ControllerPortGroupConnection_Display_OperateInDisasterMode")]
		[LocCategory("Controller_Category_Connection", 14)]
		[PropertyOrder(15), MainProperty(true)]
		[LocDescription("ControllerPortGroupConnection_Description_OperateInDisasterMode")]
		[DefaultValue(false)]
		public bool OperateInDisasterMode { get { return operateInDisasterMode; } set { operateInDisasterMode = value; } }

		[LocDisplayName("ControllerPortGroupConnection_Display_ProtocolType")]
		[LocCategory("Controller_Category_Connection", 4)]
		[PropertyOrder(16), MainProperty(true)]
		[LocDescription("ControllerPortGroupConnection_Description_ProtocolType")]
		[DefaultValue(MessageFormat.Solrovia2000)]
		[SolroviaResourceEnum("MessageFormat_Enum_{0}")]
		public MessageFormat ProtocolType { get { return protocolType; } set { protocolType = value; } }

		/// <summary>
		/// XmlIgnore is needed because XmlSerializer does not write a TimeSpan's value, so
		/// RetryTimeDuration carries it instead. The DefaultValue string "00:05:00" is converted
		/// through the TimeSpan type, giving the same five minutes as the field.
		/// </summary>
		[LocDisplayName("ControllerPortGroupConnection_Display_RetryTime")]
		[LocCategory("ControllerConnection_Category_Settings", 7)]
		[LocDescription("ControllerPortGroupConnection_Description_RetryTime")]
		[PropertyOrder(17), MainProperty(true)]
		[DefaultValue(typeof(TimeSpan), "00:05:00")]
		[XmlIgnore]
		public TimeSpan RetryTime { get { return retryTime; } set { retryTime = value; } }
		/// <summary>
		/// Hidden from the grid and serving as the XML form of RetryTime: the default five minutes
		/// becomes "PT5M", and "PT30S" reads back as thirty seconds. A string that is not a valid
		/// duration makes the setter throw FormatException, which surfaces during deserialization.
		/// </summary>
		[Browsable(false)]
		public string RetryTimeDuration
		{
			get { return XmlConvert.ToString(retryTime); }
            set { retryTime = XmlConvert.ToTimeSpan(value); }
		}

        /// <summary>
        /// Has no display or default attributes, so XmlSerializer always writes it, including the
        /// initial 0.
        /// </summary>
        public int ProtocolServiceId { get; set; }

		public override string ToString()
		{
			// Invariant culture keeps the numbers free of locale formatting; with port 2, address
			// "X" and metric 1 the result is "Port 2: X (1)".
			string s = string.Format(CultureInfo.InvariantCulture, "Port {0}: {1} ({2})", controllerPortPhysicalId, address, metric);
			return s;
		}

		/// <summary>
		/// These initializers set a fresh connection's defaults and, because XmlSerializer builds
		/// items through the parameterless constructor, the value of any element absent from the
		/// XML. Address starts empty rather than null.
		/// </summary>
		private string address = string.Empty;
		private bool dataTransferAllowed = true;
		private int heartbeatTypeLogicalId = 1;
		private bool highEventsPreferred = true;
		private bool lowEventsAllowed = true;
		private int lowEventsCount = 1;
		private int metric = 1;
		private TimeSpan retryTime = TimeSpan.FromMinutes(5);
        private Boolean useAlternativeRouter = false;
		private Boolean operateInDisasterMode = false;
		private MessageFormat protocolType = MessageFormat.Solrovia2000;
		private int controllerPortPhysicalId;
		private Boolean enableFullDataEncryption = false;
		private HashAlgorithmType hashAlgorithm = HashAlgorithmType.MD5;
	}
}
