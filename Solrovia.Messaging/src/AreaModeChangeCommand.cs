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
    public class AreaModeChangeCommand : CommandMessage
	{
		/// <summary>Area State - Logging/Description Tag.</summary>
		public const string AreaStateTag = "AreaState";

		/// <summary>All Areas - Logging/Description Tag.</summary>
		public const string AllAreasTag = "AllAreas";

		/// <summary>Clear all Submodes - Logging/Description Tag.</summary>
		public const string ClearAllSubModesTag = "ClearModes";

		/// <summary>Change areastate to new state.</summary>
		private AreaState areaState;

		/// <summary>Affect all Areas.</summary>
		private bool allAreas;

        /// <summary>
        /// Initializes a new instance of the <see cref="AreaModeChangeCommand"/> class.
        /// </summary>
        public AreaModeChangeCommand()
			: base(OpenAlveVikType.Area)
		{
		}

    	/// <summary>
		/// Initializes a new instance of the <see cref="AreaModeChangeCommand"/> class.
		/// </summary>
		/// <param name="logicalSourceAddress">The logical source address.</param>
		/// <param name="logicalTargetAddress">The logical target address.</param>
		/// <param name="timeToLive">Length of time to live.</param>
		/// <param name="objectId">The object id.</param>
		/// <param name="areaState">New state of Area.</param>
		/// <param name="allAreas">Affects all areas.</param>
		public AreaModeChangeCommand(LogicalAddress logicalSourceAddress, LogicalAddress logicalTargetAddress, TimeSpan timeToLive, 
			int objectId, AreaState areaState, bool allAreas) 
            : this(
			logicalSourceAddress,
			logicalTargetAddress, 
			timeToLive, 
			objectId,
			areaState,
			allAreas,
			false,
			CauseType.RemoteCommand,
			MessageFormat.None,
			null)
        {
        }

		/// <summary>
		/// Initializes a new instance of the <see cref="AreaModeChangeCommand"/> class.
		/// </summary>
		/// <param name="logicalSourceAddress">The logical source address.</param>
		/// <param name="logicalTargetAddress">The logical target address.</param>
		/// <param name="timeToLive">Length of time to live.</param>
		/// <param name="objectId">The object id.</param>
		/// <param name="areaState">New state of Area.</param>
		/// <param name="allAreas">Affects all areas.</param>
		/// <param name="clearModes">Pass clear mode flag: Optional</param>
		public AreaModeChangeCommand(
			LogicalAddress logicalSourceAddress, 
			LogicalAddress logicalTargetAddress, 
			TimeSpan timeToLive,
            int objectId, AreaState areaState, 
			bool allAreas,
			bool clearModes)
            : this(
			logicalSourceAddress,
			logicalTargetAddress, 
			timeToLive, 
			objectId,
			areaState,
			allAreas,
			clearModes,
			CauseType.RemoteCommand,
			MessageFormat.None,
			null)
        {
        }
       
		/// <summary>
		/// Initializes a new instance of the <see cref="AreaModeChangeCommand"/> class.
		/// </summary>
		/// <param name="logicalSourceAddress">The logical source address.</param>
		/// <param name="logicalTargetAddress">The logical target address.</param>
		/// <param name="timeToLive">Length of time to live.</param>
		/// <param name="objectId">The object id.</param>
		/// <param name="areaState">New state of the Area.</param>
		/// <param name="allAreas">Affects all areas.</param>
		/// <param name="cause">The cause.</param>
		/// <param name="format">The message format.</param>
		/// <param name="payload">The command parameters.</param>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
		public AreaModeChangeCommand(LogicalAddress logicalSourceAddress, 
			LogicalAddress logicalTargetAddress, 
			TimeSpan timeToLive,
            int objectId, 
			AreaState areaState,  
			bool allAreas,
			CauseType cause, MessageFormat format, byte[] payload)
            : base(logicalSourceAddress, logicalTargetAddress, timeToLive, OpenAlveVikType.Area, objectId, cause, format, payload)
        {
            // AreaState and AllAreas are set through their setters, which can rebuild the wrapped
            // command, so the base must already be built here.
            AreaState = areaState;
            AllAreas = allAreas;
            // This overload has no clear-modes parameter, so sub-modes are never cleared through
            // it.
            ClearAllSubModes = false;
        }
        
		/// <summary>
		/// Initializes a new instance of the <see cref="AreaModeChangeCommand"/> class.
		/// </summary>
		/// <param name="logicalSourceAddress">The logical source address.</param>
		/// <param name="logicalTargetAddress">The logical target address.</param>
		/// <param name="timeToLive">Length of time to live.</param>
		/// <param name="objectId">The object id.</param>
		/// <param name="areaState">New state of the Area.</param>
		/// <param name="allAreas">Affects all areas.</param>
        /// <param name="clearAllSubModes">Flag to determine whether all submodes should be cleared as well.</param>
        /// <param name="cause">The cause.</param>
		/// <param name="format">The message format.</param>
		/// <param name="payload">The command parameters.</param>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
		public AreaModeChangeCommand(LogicalAddress logicalSourceAddress, 
			LogicalAddress logicalTargetAddress, 
			TimeSpan timeToLive,
            int objectId, 
			AreaState areaState,  
			bool allAreas,
			bool clearAllSubModes, 
			CauseType cause, 
			MessageFormat format, 
			byte[] payload)
            : base(logicalSourceAddress, logicalTargetAddress, timeToLive, OpenAlveVikType.Area, objectId, cause, format, payload)
        {
            AreaState = areaState;
            AllAreas = allAreas;
            // ClearAllSubModes is set last and has no side effects, so it survives any rebuild
            // triggered by the two lines above it.
            ClearAllSubModes = clearAllSubModes;
        }
		
		/// <summary>
		/// Gets the type of the wrapped type.
		/// </summary>
		/// <value>
		/// The type of the wrapped type.
		/// </value>
		[DoNotLog]
        public override Type WrappedType
        {
            // Test state always wraps TestCommand whatever AllAreas says; otherwise AllAreas picks
            // ArmAllCommand over ArmCommand. Armed and Disarmed both wrap an arm command and
            // differ only by its Restore flag.
            get { return AreaState == AreaState.Test ? typeof(TestCommand) : AllAreas ? typeof(ArmAllCommand) : typeof(ArmCommand); }
        }

		/// <summary>
		/// Gets or sets the state of the area.
		/// </summary>
		/// <value>
		/// The state of the area.
		/// </value>
		[PropertyPrivateImplementer(AreaStateTag)]
		[DescriptionFormatProperty(false)]
		public AreaState AreaState
        {
			get { return areaState; }
            set 
            {
                // The old value has to be compared before the field is overwritten, or the rebuild
                // check below would always see no change.
                var oldValueNotEqualsNewValue = areaState != value;

                // Needs to be set before,
				areaState = value;
				
                // Restore is kept in step with the state: only Armed clears it, so Disarmed,
                // Restricted and Test all send a restoring command. It is skipped when the wrapped
                // command is not restorable.
                var restorableCommandBase = MessageBase as RestorableCommandBase;
                if (restorableCommandBase != null)
                {
                    // This writes to the current wrapped command; if the state changed, the
                    // rebuild below follows, and it reads the field already set above.
                    restorableCommandBase.Restore = value != AreaState.Armed;
                }

                // new command need to be created.
                if (oldValueNotEqualsNewValue)
                    SetNewCommandMessageBase();
            }
        }

        /// <summary>
        /// Gets or sets the all areas.
        /// </summary>
        /// <value>
        /// The all areas.
        /// </value>
		[PropertyPrivateImplementer(AllAreasTag)]
		[DescriptionFormatProperty(false)]
		public bool AllAreas
        {
			get { return allAreas; }
            set 
            {
                // A change of AllAreas can switch the wrapped type between ArmCommand and
                // ArmAllCommand, so the wrapped command is rebuilt only on a real change.
                var oldValueNotEqualsNewValue = allAreas != value;

				// Needs to be set before,
                allAreas = value; 

                // new command need to be created.
                if (oldValueNotEqualsNewValue)
                    SetNewCommandMessageBase();
            }
        }

		/// <summary>
		/// Gets or sets the clear mode.
		/// </summary>
		/// <value>
		/// The clear modes boolean.
		/// </value>
		[PropertyPrivateImplementer(ClearAllSubModesTag)]
		[DescriptionFormatProperty(false)]
		public bool ClearAllSubModes { get; set; }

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
				// Any state not listed leaves the message empty, so the text drops the " to
				// <state> " part.
				switch (AreaState)
				{
					case AreaState.Armed:
						message = string.Format(CultureInfo.CurrentCulture, " to {0} ", AreaState);
						break;
					case AreaState.Disarmed:
						message = string.Format(CultureInfo.CurrentCulture, " to {0} ", AreaState);
						break;
					case AreaState.Restricted:
						message = string.Format(CultureInfo.CurrentCulture, " to {0} ", AreaState);
						break;
					case AreaState.Test:
						message = string.Format(CultureInfo.CurrentCulture, " to {0} ", AreaState);
						break;
				}

			    var sb = new StringBuilder();
				sb.Append("Command: ");
				sb.Append(getCommandType());
				sb.Append(message);
				sb.Append(" - ");
				// With AllAreas set, the object type and id are left out, since the command is not
				// about one area.
				if ( AllAreas )
				{
					sb.Append("All Areas");
				}
				else
				{
					sb.Append(this.ObjectType);
					sb.AppendFormat(" {0} ", ObjectId);
				}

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

	        builder.Append("className=AreaModeChangeCommand");
	        builder.Append(';');
	    }

	    private static string getCommandType()
	    {
	        return @"TransactionProvider_AreaModeChangeCommand";
	    }
	}
}
