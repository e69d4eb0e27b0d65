namespace Solrovia.Messaging
{
	using System;
	using System.Text;
	using Solrovia.Messaging.Enums;
	using Solrovia.Attributes;
	using Solrovia.Diagnostics;
	using Solrovia.Messaging;

	/// <summary>
	/// Contains information about the hardware of a controller.
	/// </summary>
	[Serializable]
	[Solrovia.Serialization.Formatters.Asn1.Asn1Class(Solrovia.Serialization.Formatters.Asn1.UniversalType.Set)]
	public class HardwareVersionData
	{
        /// <summary>
        /// Parameterless constructor used when the object is rebuilt by serialization.
        /// </summary>
        public HardwareVersionData()
        { }

        public HardwareVersionData(string hardwareType, string revision)
	    {
	        this.HardwareType = hardwareType;
            this.Revision = revision;
	    }

		#region properties
		/// <summary>
		/// Gets or sets the hardware type of this controller.
		/// </summary>
		public string HardwareType { get; set; }

		/// <summary>
		/// Gets or sets the revision of this controller.
		/// </summary>
		public string Revision { get; set; }
		#endregion
	}

	/// <summary>
	/// Contains information about the software of a controller.
	/// </summary>
	[Serializable]
	public class SoftwareVersionData
	{
        /// <summary>
        /// Parameterless constructor used when the object is rebuilt by serialization.
        /// </summary>
        public SoftwareVersionData()
        { }

        public SoftwareVersionData(string softwareType, string version, int softwareSize, string softwareId)
	    {
	        this.SoftwareType = softwareType;
	        this.Version = version;
	        SoftwareByteSize = softwareSize;
	        Id = softwareId;
	    }

		#region properties
		/// <summary>
		/// Gets or sets the software type of this controller.
		/// </summary>
		public string SoftwareType { get; set; }

		/// <summary>
		/// Gets or sets the software version of this controller.
		/// </summary>
		public string Version { get; set; }

		/// <summary>
		/// Gets or sets the size (in bytes) of the software of this controller.
		/// </summary>
		public int SoftwareByteSize { get; set; }

		/// <summary>
		/// Gets or sets the id of the software of this controller.
		/// </summary>
		public string Id { get; set; }
		#endregion
	}

	/// <summary>
	/// This message is the response for the retrieval of hardware version and software
	/// version of a controller.
	/// </summary>
	[Serializable]
	[SimulateMessage]
	[FormatMessageDescription]
	public class ControllerRequestVersionResponse : ResponseMessage
	{
		/// <summary>
		/// This is the name it will be serialized to an array as a key-value pair
		/// </summary>
		public const string ActiveChipTag = "ActiveChip";

		/// <summary>
		/// This is the name it will be serialized to an array as a key-value pair
		/// </summary>
		public const string SoftwareVersionListTag = "SoftwareVersionList";

		/// <summary>
		/// This is the name it will be serialized to an array as a key-value pair
		/// </summary>
		public const string HardwareVersionDataTag = "HardwareVersionData";

        #region constructors
        /// <summary>
        /// Default constructors, Needed for reflection
        /// </summary>
        public ControllerRequestVersionResponse()
            : base(MessageType.Command)
        {
        }

		/// <summary>
		/// Initializes a new instance of the <see cref="ControllerRequestVersionResponse" /> class.
		/// </summary>
		/// <param name="command">The Command this message is a response to</param>
		/// <param name="hardwareVersionData">The hardware of the controller</param>
		/// <param name="activeChip">For the EPC controllers. Indicates if softawre bank '0' or softwarebank '1' is active</param>
		/// <param name="softwareVersionList">The software versions of the controller</param>
		public ControllerRequestVersionResponse(ControllerRequestVersionCommand command, HardwareVersionData hardwareVersionData, int activeChip, SoftwareVersionData[] softwareVersionList)
			: this(
				command.LogicalTargetAddress,
				command.LogicalSourceAddress,
				hardwareVersionData,
				activeChip,
				softwareVersionList,
				MessageFormat.None,
				null)
		{
			
		}

		/// <summary>
		/// Initializes a new instance of the ControllerRequestVersionResponse class.
		/// </summary>
		/// <param name="logicalSourceAddress"><see cref="LogicalAddress" /> of the sender.</param>
		/// <param name="logicalTargetAddress"><see cref="LogicalAddress" /> of the receiver.</param>
		/// <param name="hardwareVersionData">The hardware of the controller.</param>
		/// <param name="activeChip">For the EPC controllers. Indicates if softawre bank '0' or softwarebank '1' is active</param>
		/// <param name="softwareVersionList">The software versions of the controller.</param>
		/// <param name="format">The format of the attachment. You can combine these items by using bitwise OR.</param>
		/// <param name="payload">The <see cref="BaseMessage" /> to use as the payload.</param>
		public ControllerRequestVersionResponse(
			LogicalAddress logicalSourceAddress,
			LogicalAddress logicalTargetAddress,
			HardwareVersionData hardwareVersionData,
			int activeChip,
			SoftwareVersionData[] softwareVersionList,
			MessageFormat format,
			byte[] payload)
			: base(logicalSourceAddress, logicalTargetAddress, true, false, MessageType.Command, ReasonType.None, DateTime.UtcNow, format, payload)
		{
			this.HardwareVersionData = hardwareVersionData;
			this.ActiveChip = activeChip;
			this.SoftwareVersionList = softwareVersionList;
		}
		#endregion

		#region properties
		/// <summary>
		/// Gets or sets the hardware information of the controller.
		/// </summary>
        [PropertyPrivateImplementer("hardwareVersionData"), DescriptionFormatProperty(false), DoNotLog]
		public HardwareVersionData HardwareVersionData { get; set; }

		/// <summary>
		/// Gets or sets for the EPC controllers - indicates if softawre bank '0' or softwarebank '1' is active
		/// </summary>
        [PropertyPrivateImplementer("activeChip"), DescriptionFormatProperty(false)]
		public int ActiveChip { get; set; }

		/// <summary>
		/// Gets or sets the information about the software of the controller.
		/// </summary>
        [PropertyPrivateImplementer("softwareVersionList"), DescriptionFormatProperty(false), DoNotLog]
		public SoftwareVersionData[] SoftwareVersionList { get; set; }
        #endregion

        #region methods
        /// <summary>
        /// Gets the the default description of the object.
        /// </summary>
        [DoNotLog]
        public override string DefaultDescription
        {
            get
            {
                var builder = new StringBuilder();
                builder.Append("TransactionProvider_ControllerRequestVersionResponse");

                // A null list just leaves the description as the bare key.
                if (this.SoftwareVersionList != null)
                {
                    // With two or more entries the active chip picks the version: ActiveChip 1
                    // shows the first entry, any other value shows the second. The first two
                    // entries are dereferenced without a null check.
                    if (this.SoftwareVersionList.Length >= 2)
                    {
                        var soft1 = this.SoftwareVersionList[0].Version;
                        var soft2 = this.SoftwareVersionList[1].Version;

                        builder.Append(" : ");
                        builder.Append(this.ActiveChip == 1 ? soft1 : soft2);
                    }
                    else if (this.SoftwareVersionList.Length > 0 && this.SoftwareVersionList[0] != null)
                    {
                        var soft1 = this.SoftwareVersionList[0];
                        builder.Append(" : ");
                        builder.Append(soft1.Version);
                    }
                }

                return builder.ToString();
            }
        }
		/// <summary>
		/// Get the topic for this response
		/// </summary>
		/// <param name="builder"><see cref="StringBuilder" /> with which to build up the topic.</param>
		protected override void GetTopic(StringBuilder builder)
		{
			// Base topic parts come first so the appended class name only narrows the match.
			base.GetTopic(builder);
			
			builder.Append("responseClassName=ControllerRequestVersionResponse");
			builder.Append(';');
		}
        #endregion
    }
}
