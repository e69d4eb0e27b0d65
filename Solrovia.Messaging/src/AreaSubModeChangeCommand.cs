namespace Solrovia.Messaging
{
	using System;
  	using System.Globalization;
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
    public class AreaSubModeChangeCommand : CommandMessage
	{
		/// <summary>Area State - Logging/Description Tag.</summary>
		public const string AreaSubStateTag = "AreaSubState";

		/// <summary>All Areas - Logging/Description Tag.</summary>
		public const string AllAreasTag = "AllAreas";

		/// <summary>Restore flag - Logging/Description Tag.</summary>
		public const string RestoreTag = "Restore";

        /// <summary>
		/// Initializes a new instance of the <see cref="AreaSubModeChangeCommand"/> class.
		/// </summary>
		public AreaSubModeChangeCommand()
			: base(OpenAlveVikType.Area)
		{
		}
		
		/// <summary>
		/// Initializes a new instance of the <see cref="AreaSubModeChangeCommand"/> class.
		/// </summary>
		/// <param name="logicalSourceAddress">The logical source address.</param>
		/// <param name="logicalTargetAddress">The logical target address.</param>
		/// <param name="timeToLive">Length of time to live.</param>
		/// <param name="objectId">The object id.</param>
		/// <param name="restore">Restore flag.</param>
		/// <param name="areaSubState">New state of Area.</param>
		/// <param name="allAreas">Affects all areas.</param>
		public AreaSubModeChangeCommand(LogicalAddress logicalSourceAddress, LogicalAddress logicalTargetAddress, TimeSpan timeToLive, 
			int objectId, bool restore, AreaSubState areaSubState,bool allAreas)
			: this(
			logicalSourceAddress,
			logicalTargetAddress, 
			timeToLive, 
			objectId,
			restore,
			areaSubState,
			allAreas,
			CauseType.RemoteCommand,
			MessageFormat.None,
			null)
        {
        }
		
		/// <summary>
		/// Initializes a new instance of the <see cref="AreaSubModeChangeCommand"/> class.
		/// </summary>
		/// <param name="logicalSourceAddress">The logical source address.</param>
		/// <param name="logicalTargetAddress">The logical target address.</param>
		/// <param name="timeToLive">Length of time to live.</param>
		/// <param name="objectId">The object id.</param>
		/// <param name="restore">Restore flag.</param>
		/// <param name="areaSubState">New substate of the Area.</param>
		/// <param name="allAreas">Affects all areas.</param>
		/// <param name="cause">The cause.</param>
		/// <param name="format">The message format.</param>
		/// <param name="payload">The command parameters.</param>
		public AreaSubModeChangeCommand(LogicalAddress logicalSourceAddress, LogicalAddress logicalTargetAddress, 
			TimeSpan timeToLive, 
            int objectId, 
			bool restore,
			AreaSubState areaSubState,  
			bool allAreas,
			CauseType cause, MessageFormat format, byte[] payload)
            : base(logicalSourceAddress, logicalTargetAddress, timeToLive, OpenAlveVikType.Area, objectId, cause, format, payload)
        {
            AreaSubState = areaSubState;
            AllAreas = allAreas;
			// Restore here is this class's own property, since it derives from CommandMessage
			// rather than RestorableCommand. It is set last and does not affect the wrapped
			// command.
			Restore = restore;
        }
        
		/// <summary>
		/// Gets or sets a value indicating whether to restore.
		/// </summary>
		/// <value>
		///   <c>true</c> if restore; otherwise, <c>false</c>.
		/// </value>
		[PropertyPrivateImplementer(RestoreTag)]
		[DescriptionFormatProperty(false)]
		public bool Restore { get; set; }

		/// <summary>
		/// Gets or sets the state of the area.
		/// </summary>
		/// <value>
		/// The state of the area.
		/// </value>
		[PropertyPrivateImplementer(AreaSubStateTag)]
		[DescriptionFormatProperty(false)]
		public AreaSubState AreaSubState { get; set; }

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
        /// This attribute is only use looking up problem type 
		/// </value>
		[RequiredForLookup]
		[DescriptionFormatProperty(false)]
		public override OpenSolroviaCommandType CommandType
		{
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
				string message = string.Empty;
				// Only the listed sub-states add " in <sub-state> "; any other value leaves the
				// message empty.
				switch ( AreaSubState )
				{
				case AreaSubState.Engineering:
					message = string.Format(CultureInfo.CurrentCulture, " in {0} ", AreaSubState.ToString());
					break;
				case AreaSubState.Maintenance:
					message = string.Format(CultureInfo.CurrentCulture, " in {0} ", AreaSubState.ToString());
					break;
				case AreaSubState.Cleaner:
					message = string.Format(CultureInfo.CurrentCulture, " in {0} ", AreaSubState.ToString());
					break;
				case AreaSubState.Atm:
					message = string.Format(CultureInfo.CurrentCulture, " in {0} ", AreaSubState.ToString());
					break;
				case AreaSubState.Duress:
					message = string.Format(CultureInfo.CurrentCulture, " in {0} ", AreaSubState.ToString());
					break;
				case AreaSubState.Management:
					message = string.Format(CultureInfo.CurrentCulture, " in {0} ", AreaSubState.ToString());
					break;
				case AreaSubState.Courier:
					message = string.Format(CultureInfo.CurrentCulture, " in {0} ", AreaSubState.ToString());
					break;
				case AreaSubState.Guard:
					message = string.Format(CultureInfo.CurrentCulture, " in {0} ", AreaSubState.ToString());
					break;
				case AreaSubState.Aux1:
					message = string.Format(CultureInfo.CurrentCulture, " in {0} ", AreaSubState.ToString());
					break;
				case AreaSubState.Aux2:
					message = string.Format(CultureInfo.CurrentCulture, " in {0} ", AreaSubState.ToString());
					break; 
				}
				var sb = new StringBuilder();
				sb.Append("Command: ");
				sb.Append(getCommandType());
				sb.Append(message);
				// AllAreas and Restore do not appear in the text, so setting and clearing the same
				// sub-mode describe alike.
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

	        builder.Append("className=AreaSubModeChangeCommand");
	        builder.Append(';');
	    }

	    private static string getCommandType()
	    {
	        return "TransactionProvider_AreaSubModeChangeCommand";
	    }
	}
}
