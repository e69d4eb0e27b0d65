namespace Solrovia.Messaging
{
    using System;
	using System.Text;

    using Solrovia.Attributes;
	using Solrovia.Commands.CommandsCommon;
	using Solrovia.Messaging.Enums;

    /// <summary>
    /// Area Set Count Command.
    /// </summary>
    [Serializable]
	[SimulateMessage]
    [FormatMessageDescription]
    public class AreaSetCountsCommand : CommandMessage
	{
        /// <summary>Target Area Number - Logging/Description Tag.</summary>
        public const string TargetAreaNumberTag = "TargetAreaNumber";

        /// <summary>Count To - Logging/Description Tag.</summary>
        public const string CountToTag = "CountTo";

        #region Constructors
        /// <summary>
		/// Initializes a new instance of the <see cref="AreaSetCountsCommand"/> class.
		/// </summary>
		public AreaSetCountsCommand()
			: base(OpenAlveVikType.Area)
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="AreaSetCountsCommand"/> class.
		/// </summary>
		/// <param name="logicalSourceAddress">The logical source address.</param>
		/// <param name="logicalTargetAddress">The logical target address.</param>
		/// <param name="timeToLive">Length of time to live.</param>
		/// <param name="objectId">The object id.</param>
		/// <param name="targetAreaNumber">The target area number.</param>
		/// <param name="countTo">The count to.</param>
		public AreaSetCountsCommand(LogicalAddress logicalSourceAddress, LogicalAddress logicalTargetAddress, TimeSpan timeToLive,
            int objectId, uint targetAreaNumber, uint countTo)
            : this(
			logicalSourceAddress,
			logicalTargetAddress, 
			timeToLive, 
			objectId,
			targetAreaNumber,
			countTo,
			CauseType.RemoteCommand,
			MessageFormat.None,
			null)
        {
        }

		/// <summary>
		/// Initializes a new instance of the <see cref="AreaSetCountsCommand"/> class.
		/// </summary>
		/// <param name="logicalSourceAddress">The logical source address.</param>
		/// <param name="logicalTargetAddress">The logical target address.</param>
		/// <param name="timeToLive">Length of time to live.</param>
		/// <param name="objectId">The object id.</param>
		/// <param name="targetAreaNumber">The target area number.</param>
		/// <param name="countTo">The count to.</param>
		/// <param name="cause">The cause.</param>
		/// <param name="format">The message format.</param>
		/// <param name="payload">The command parameters.</param>
        public AreaSetCountsCommand(LogicalAddress logicalSourceAddress, LogicalAddress logicalTargetAddress, 
			TimeSpan timeToLive, 
            int objectId,  
			uint targetAreaNumber, 
			uint countTo,
			CauseType cause, MessageFormat format, byte[] payload)
            : base(logicalSourceAddress, logicalTargetAddress, timeToLive, OpenAlveVikType.Area, objectId, cause, format, payload)
        {
            // Both values are unsigned and set as given, with no range check; order does not
            // matter, as both are plain properties.
            CountTo = countTo;
            TargetAreaNumber = targetAreaNumber;
        }

        #endregion

        /// <summary>
        /// Gets or sets the target area number.
        /// </summary>
        /// <value>
        /// The target area number.
        /// </value>
		[PropertyPrivateImplementer(TargetAreaNumberTag)]
		[DescriptionFormatProperty(false)]
		public uint TargetAreaNumber { get; set; }

		/// <summary>
		/// Gets or sets counts to.
		/// </summary>
		/// <value>
		/// The counts to.
		/// </value>
		[PropertyPrivateImplementer(CountToTag)]
		[DescriptionFormatProperty(false)]
		public uint CountTo { get; set; }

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
			// Reported as Others; this class overrides no WrappedType, so the wrapped type comes
			// from CommandMessage.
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

	        builder.Append("className=AreaSetCountsCommand");
	        builder.Append(';');
	    }

	    private static string getCommandType()
	    {
	        return "TransactionProvider_AreaSetCountsCommand";
	    }
	}
}
