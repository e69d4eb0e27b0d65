namespace Solrovia.Messaging
{
    using System;
	using System.Text;

    using Solrovia.Attributes;
	using Solrovia.Commands.CommandsCommon;
	using Solrovia.Messaging.Enums;

    /// <summary>
    /// Area state change Command.
    /// </summary>
    [Serializable]
	[SimulateMessage]
    [FormatMessageDescription]
	[ExternalApplicationUse("Unison.P1")]
    public class AreaIsolateInputPointClassCommand : RestorableCommand
	{
		/// <summary>Class Number - Logging/Description Tag.</summary>
		public const string PointClassTag = "PointClass";
		
		/// <summary>All Areas - Logging/Description Tag.</summary>
		public const string AllAreasTag = "AllAreas";

        #region Constructor

 		/// <summary>
		/// Initializes a new instance of the <see cref="AreaIsolateInputPointClassCommand"/> class.
		/// </summary>
		public AreaIsolateInputPointClassCommand()
			: base(OpenAlveVikType.Area)
		{
		}
    
		/// <summary>
		/// Initializes a new instance of the <see cref="AreaIsolateInputPointClassCommand"/> class.
		/// </summary>
		/// <param name="logicalSourceAddress">The logical source address.</param>
		/// <param name="logicalTargetAddress">The logical target address.</param>
		/// <param name="timeToLive">Length of time to live.</param>
		/// <param name="objectId">The object id.</param>
		/// <param name="restore">Restore Isolate.</param>
		/// <param name="pointClass">Class Number.</param>
		/// <param name="allAreas">Affects all areas.</param>
        public AreaIsolateInputPointClassCommand(LogicalAddress logicalSourceAddress, LogicalAddress logicalTargetAddress, TimeSpan timeToLive, int objectId, bool restore, InputPointClass pointClass, bool allAreas)
            : this(
			logicalSourceAddress,
			logicalTargetAddress,
			timeToLive,
			objectId,
			restore,
			pointClass,
			allAreas,
			CauseType.RemoteCommand,
			MessageFormat.None,
			null)
        {
        }

		/// <summary>
		/// Initializes a new instance of the <see cref="AreaIsolateInputPointClassCommand"/> class.
		/// </summary>
		/// <param name="logicalSourceAddress">The logical source address.</param>
		/// <param name="logicalTargetAddress">The logical target address.</param>
		/// <param name="timeToLive">Length of time to live.</param>
		/// <param name="objectId">The object id.</param>
		/// <param name="restore">Restore Isolate.</param>
		/// <param name="pointClass">Class Number.</param>
		/// <param name="allAreas">Affects all areas.</param>
		/// <param name="cause">The cause.</param>
		/// <param name="format">The message format.</param>
		/// <param name="payload">The command parameters.</param>
		public AreaIsolateInputPointClassCommand(LogicalAddress logicalSourceAddress, LogicalAddress logicalTargetAddress, TimeSpan timeToLive, int objectId, bool restore, InputPointClass pointClass, bool allAreas, CauseType cause, MessageFormat format, byte[] payload)
            : base(logicalSourceAddress, logicalTargetAddress, timeToLive, OpenAlveVikType.Area, objectId, restore, cause, format, payload)
        {
            // Point class and all-areas flag are plain properties, so setting them here does not
            // touch the wrapped command.
            PointClass = pointClass;
            AllAreas = allAreas;
        }

        #endregion

        /// <summary>
        /// Gets the type of the wrapped type.
        /// </summary>
        /// <value>
        /// The type of the wrapped.
        /// </value>
		[DoNotLog]
		public override Type WrappedType
        {
            // The wrapped type is IsolateCommand for both directions; Restore alone separates
            // isolate from de-isolate.
            get { return typeof(IsolateCommand); }
        }

		/// <summary>
		/// Gets or sets the class number.
		/// </summary>
		/// <value>
		/// The class number.
		/// </value>
		[PropertyPrivateImplementer(PointClassTag)]
		[DescriptionFormatProperty(false)]
		public InputPointClass PointClass { get; set; }

        /// <summary>
        /// Gets or sets the all areas.
        /// </summary>
        /// <value>
        /// The all areas.
        /// </value>
		[PropertyPrivateImplementer(AllAreasTag)]
		[DescriptionFormatProperty(false)]
		public bool AllAreas { get; set; }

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
			// Reports Others rather than a dedicated type; only lookups keyed on this value see
			// it.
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
			    // Skips the " - " separator when the object type's name is empty; the object id is
			    // appended either way.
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
	        // The base topic goes first, then this class's key=value pair ending in ';', so
	        // routing can match on the class name.
	        base.GetTopic(builder);

	        builder.Append("className=AreaIsolateInputPointClassCommand");
	        builder.Append(';');
	    }

        private string getCommandType()
	    {
	        // Restore true gives the de-isolate text, false the isolate text; the same string
	        // feeds CommandTypeString and the description.
	        return Restore 
                ? "TransactionProvider_DeisolatePointClass"
                : "TransactionProvider_IsolatePointClass";
	    }
	}
}
