namespace Solrovia.Messaging
{
    using System;
	using System.Text;

    using Solrovia.Attributes;
	using Solrovia.Commands.CommandsCommon;
	using Solrovia.Messaging.Enums;

    /// <summary>
    /// Area Reset Count Command.
    /// </summary>
    [Serializable]
	[SimulateMessage]
    [FormatMessageDescription]
    public class AreaResetCountsCommand : CommandMessage
	{
        /// <summary>From Area Number - Logging/Description Tag.</summary>
        public const string FromAreaTag = "FromArea";
        
        /// <summary>To Area Number - Logging/Description Tag.</summary>
        public const string ToAreaTag = "ToArea";

        #region Constructor

        /// <summary>
		/// Initializes a new instance of the <see cref="AreaResetCountsCommand"/> class.
		/// </summary>
		public AreaResetCountsCommand()
			: base(OpenAlveVikType.Area)
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="AreaResetCountsCommand"/> class.
		/// </summary>
		/// <param name="logicalSourceAddress">The logical source address.</param>
		/// <param name="logicalTargetAddress">The logical target address.</param>
		/// <param name="timeToLive">Length of time to live.</param>
		/// <param name="objectId">The object id.</param>
		/// <param name="fromArea">The from area.</param>
		/// <param name="toArea">To area.</param>
		public AreaResetCountsCommand(LogicalAddress logicalSourceAddress, LogicalAddress logicalTargetAddress, TimeSpan timeToLive, int objectId, uint fromArea, uint toArea)
            : this(
			logicalSourceAddress,
			logicalTargetAddress, 
			timeToLive, 
			objectId,
			fromArea,
			toArea,
			CauseType.RemoteCommand,
			MessageFormat.None,
			null)
        {
        }

		/// <summary>
		/// Initializes a new instance of the <see cref="AreaResetCountsCommand"/> class.
		/// </summary>
		/// <param name="logicalSourceAddress">The logical source address.</param>
		/// <param name="logicalTargetAddress">The logical target address.</param>
		/// <param name="timeToLive">Length of time to live.</param>
		/// <param name="objectId">The object id.</param>
		/// <param name="fromArea">The from area.</param>
		/// <param name="toArea">The to area.</param>
		/// <param name="cause">The cause.</param>
		/// <param name="format">The message format.</param>
		/// <param name="payload">The command parameters.</param>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
		public AreaResetCountsCommand(LogicalAddress logicalSourceAddress, 
			LogicalAddress logicalTargetAddress, 
			TimeSpan timeToLive, 
			int objectId,
			uint fromArea,
			uint toArea,  
			CauseType cause, MessageFormat format, byte[] payload)
            : base(logicalSourceAddress, logicalTargetAddress, timeToLive, OpenAlveVikType.Area, objectId, cause, format, payload)
        {
            // Both bounds are unsigned and stored as given; nothing here checks that FromArea is
            // no greater than ToArea.
            FromArea = fromArea;
            ToArea = toArea;
        }

        #endregion

        /// <summary>
        /// Gets or sets the from area.
        /// </summary>
        /// <value>
        /// The from area.
        /// </value>
		[PropertyPrivateImplementer(FromAreaTag)]
		[DescriptionFormatProperty(false)]
		public uint FromArea { get; set; }

        /// <summary>
        /// Gets or sets to the area.
        /// </summary>
        /// <value>
        /// To the area.
        /// </value>
		[PropertyPrivateImplementer(ToAreaTag)]
		[DescriptionFormatProperty(false)]
		public uint ToArea { get; set; }

		/// <summary>
		/// Gets the type of the command.
		/// </summary>
		/// <value>
		/// The type of the command.
        /// 
        /// This atribute is only use looking up problem type 
		/// </value>
		[RequiredForLookup]
		[DescriptionFormatProperty(false)]
		public override OpenSolroviaCommandType CommandType
		{
			// This class overrides no WrappedType, so the wrapped type comes from CommandMessage.
			get { return OpenSolroviaCommandType.Others; }
		}

        /// <summary>
        /// Gets the type of the command.
        /// </summary>
        /// <value>
        /// The command type.
        /// </value>
		[DoNotLog]
		public override string CommandTypeString
		{
		    get { return getCommandType(); }
		}

        /// <summary>
        /// Gets the default description.
        /// </summary>
        /// <value>
        /// The default description.
        /// </value>
		[DoNotLog]
		public override string DefaultDescription
		{
			get
			{
			    var sb = new StringBuilder();
				sb.Append("Command: ");
				sb.Append(getCommandType());
				
				// Skips the " - " separator when the object type's name is empty; ObjectId is
				// always appended.
				if (ObjectType.ToString().Length > 0)
				{
					sb.Append(" - ");
					sb.Append(this.ObjectType.ToString());
				}
				sb.AppendFormat(" {0} ", ObjectId);

				return sb.ToString();
			}
		}

	    /// <summary>
	    /// Gets the topic.
	    /// </summary>
	    /// <param name="builder">The string builder.</param>
	    protected override void GetTopic(StringBuilder builder)
	    {
	        // The base topic goes first, then this class's key=value pair ending in ';'.
	        base.GetTopic(builder);

	        builder.Append("className=AreaResetCountsCommand");
	        builder.Append(';');
	    }

	    private static string getCommandType()
	    {
	        return "TransactionProvider_AreaResetCountsCommand";
	    }
	}
}
