namespace Solrovia.Messaging
{
    using System;
	using System.Globalization;
	using System.Text;

    using Solrovia.Attributes;
	using Solrovia.Commands.CommandsCommon;
	using Solrovia.Messaging.Enums;

    /// <summary>
    /// Area state setting Command.
    /// </summary>
    [Serializable]
	[SimulateMessage]
    [FormatMessageDescription]
	[ExternalApplicationUse("Unison.P1")]
    public class AreaRestoreCommand : CommandMessage
	{
		/// <summary>Area Restore Type - Logging/Description Tag.</summary>
		public const string AreaRestoreTypeTag = "AreaRestoreType";

		/// <summary>All Areas - Logging/Description Tag.</summary>
		public const string AllAreasTag = "AllAreas";

         /// <summary>
		/// Initializes a new instance of the <see cref="AreaRestoreCommand"/> class.
		/// </summary>
		public AreaRestoreCommand()
			: base(OpenAlveVikType.Area)
		{
		}
		
		/// <summary>
		/// Initializes a new instance of the <see cref="AreaRestoreCommand"/> class.
		/// </summary>
		/// <param name="logicalSourceAddress">The logical source address.</param>
		/// <param name="logicalTargetAddress">The logical target address.</param>
		/// <param name="timeToLive">Length of time to live.</param>
		/// <param name="areaRestoreType">Type of restore message.</param>
		/// <param name="objectId">The object id.</param>
		/// <param name="allAreas">True Command Areas.</param>
        public AreaRestoreCommand(LogicalAddress logicalSourceAddress, LogicalAddress logicalTargetAddress, TimeSpan timeToLive,
            int objectId, AreaRestoreOptions areaRestoreType, bool allAreas)
			: this(logicalSourceAddress,
				logicalTargetAddress,
				timeToLive,
				objectId,
                areaRestoreType,
				allAreas,
		        CauseType.RemoteCommand,
				MessageFormat.None,
				null)
        {
        }

		/// <summary>
		/// Initializes a new instance of the <see cref="AreaRestoreCommand"/> class.
		/// </summary>
		/// <param name="logicalSourceAddress">The logical source address.</param>
		/// <param name="logicalTargetAddress">The logical target address.</param>
		/// <param name="timeToLive">Length of time to live.</param>
		/// <param name="objectId">The object id.</param>
		/// <param name="areaRestoreType">Type of restore message.</param>
		/// <param name="allAreas">True Command Areas.</param>
		/// <param name="cause">The cause.</param>
		/// <param name="format">The message format.</param>
		/// <param name="payload">The command parameters.</param>
		public AreaRestoreCommand(LogicalAddress logicalSourceAddress, LogicalAddress logicalTargetAddress, 
			TimeSpan timeToLive, 
            int objectId,
			AreaRestoreOptions areaRestoreType, 
			bool allAreas,
			CauseType cause, MessageFormat format, byte[] payload)
            : base(logicalSourceAddress, logicalTargetAddress, timeToLive, OpenAlveVikType.Area, objectId, cause, format, payload)
        {
            // Both values are plain properties, so unlike the area mode command, setting them
            // never rebuilds the wrapped command.
            AreaRestoreType = areaRestoreType;
            AllAreas = allAreas;
        }

		/// <summary>
		/// Gets the type of the wrapped type.
		/// </summary>
		/// <value>
		/// The type of the wrapped type.
		/// </value>
		[DoNotLog]
		public sealed override Type WrappedType
        {
            // Sealed so every area restore wraps the same RestoreCommand; inputs, outputs or
            // readers and doors are told apart only by AreaRestoreType.
            get { return typeof(Solrovia.Commands.CommandsCommon.RestoreCommand); }
        }

		/// <summary>
		/// Gets or sets the type of the area restore.
		/// </summary>
		/// <value>
		/// The type of the area restore.
		/// </value>
		[PropertyPrivateImplementer(AreaRestoreTypeTag)]
		[DescriptionFormatProperty(false)]
		public AreaRestoreOptions AreaRestoreType { get; set; }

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
			// The only area command here that reports Restore as its command type; the others
			// report Others.
			get { return OpenSolroviaCommandType.Restore; }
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
				// A restore type not listed gives an empty message, so the text has no " in <type>
				// " part.
				switch ( AreaRestoreType )
				{
					case AreaRestoreOptions.RestoreInputs:
						message = string.Format(CultureInfo.CurrentCulture, " in {0} ", AreaRestoreType.ToString());
						break;
					case AreaRestoreOptions.RestoreOutputs:
						message = string.Format(CultureInfo.CurrentCulture, " in {0} ", AreaRestoreType.ToString());
						break;
					case AreaRestoreOptions.RestoreReadersAndDoors:
						message = string.Format(CultureInfo.CurrentCulture, " in {0} ", AreaRestoreType.ToString());
						break;
				}
				var sb = new StringBuilder();
				sb.Append("Command: ");
				sb.Append(getCommandType());
				sb.Append(message);
				// AllAreas is not consulted, so an all-areas restore still prints the single
				// object id.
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

	        builder.Append("className=AreaRestoreCommand");
	        builder.Append(';');
	    }

	    private static string getCommandType()
	    {
	        return "TransactionProvider_AreaRestoreCommand";
	    }
	}
}
