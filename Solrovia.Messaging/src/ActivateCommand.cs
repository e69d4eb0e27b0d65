namespace Solrovia.Messaging
{
    using System;
	using System.Text;

    using Solrovia.Attributes;
	using Solrovia.Commands.CommandsCommon;
	using Solrovia.Messaging.Enums;
    using Solrovia.Serialization.Formatters.Asn1;

    /// <summary>
    /// Base class for message for activate commands.
    /// </summary>
    [Serializable]
	[SimulateMessage]
    [FormatMessageDescription]
    public abstract class ActivateCommand : RestorableCommand
	{
        /// <summary>Does Command have a duration - Logging/Description tag</summary>
        public const string HasDurationTag = "HasDuration";

        /// <summary>Duration - Logging/Description tag.</summary>
        public const string DurationTag = "Duration";

        #region Constructor

		/// <summary>
		/// Initializes a new instance of the <see cref="ActivateCommand"/> class.
		/// </summary>
		/// <param name="objectType">The open SOLROVIA object type.</param>
		protected ActivateCommand(OpenAlveVikType objectType)
			: base(objectType)
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="ActivateCommand"/> class.
		/// </summary>
		/// <param name="commandMessage">The command message.</param>
		protected ActivateCommand(Solrovia.Commands.CommandsCommon.ActivateCommand commandMessage)
			: base(commandMessage)
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="ActivateCommand"/> class.
		/// </summary>
		/// <param name="logicalSourceAddress">The logical source address.</param>
		/// <param name="logicalTargetAddress">The logical target address.</param>
		/// <param name="timeToLive">Length of time to live.</param>
		/// <param name="objectType">Type of the object.</param>
		/// <param name="objectId">The object id.</param>
		/// <param name="restore">Restore Shunted.</param>
		/// <param name="activationTime">The activation time.</param>
		/// <param name="cause">The cause.</param>
		/// <param name="format">The message format.</param>
		/// <param name="payload">The command parameters.</param>
		protected ActivateCommand(
			LogicalAddress logicalSourceAddress,
			LogicalAddress logicalTargetAddress,
			TimeSpan timeToLive,
			OpenAlveVikType objectType,
			int objectId,
			bool restore,
			TimeSpan? activationTime,
			CauseType cause,
			MessageFormat format,
			byte[] payload)
			: base(logicalSourceAddress, logicalTargetAddress, timeToLive, objectType, objectId, restore, cause, format, payload)
		{
			// A null activation time is stored as a zero duration, so null and TimeSpan.Zero end
			// up the same here; ActivationTime maps zero back to null.
			Duration = activationTime.GetValueOrDefault();
		}

        #endregion

        /// <summary>
        /// Gets the type of the wrapped type.
        /// </summary>
        /// <value>
        /// The type of the wrapped.
        /// </value>
	    [DoNotLog]
	    public sealed override Type WrappedType
		{
			// Sealed so every activate subclass wraps the same wire command type, whatever object
			// type it targets.
			get { return typeof(Solrovia.Commands.CommandsCommon.ActivateCommand); }
		}

		/// <summary>
		/// Gets or sets the duration of the activation.
		/// </summary>
		/// <value>
		/// The duration.
		/// </value>
		[PropertyPrivateImplementer(DurationTag)]
		[DescriptionFormatProperty(false)]
		public TimeSpan Duration
		{
		    get
		    {
                // The duration lives on the wrapped wire command, not on this object, so the
                // wrapped command must implement ICommandContainsDuration or this cast throws
                // InvalidCastException.
                return ((ICommandContainsDuration)CommandMessageBase).Duration;
		    }
		    set
		    {
                ((ICommandContainsDuration)CommandMessageBase).Duration = value;
		    }
		}   

		/// <summary>
		/// Gets or sets the duration of the activation. Null if command shouldn't reset the timer.
		/// </summary>
		/// <value>
		/// The activation time.
		/// </value>
        [Asn1Ignore]
	    [DoNotLog]
        public TimeSpan? ActivationTime
		{
		    get
		    {
		        // Zero duration reads as null, meaning the command leaves the timer alone. An
		        // explicit zero duration cannot be told apart from "no timer reset".
		        return Duration == default(TimeSpan)
		        ? (TimeSpan?)null
		        : Duration;
		    }
		    set
		    {
		        // Setting null writes a zero duration to the wrapped command; ActivationTime and
		        // Duration are two views of one stored value.
		        Duration = value.GetValueOrDefault();
		    }
		}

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
			get { return OpenSolroviaCommandType.Activate; }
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
					sb.Append(this.ObjectType);
				}
				sb.AppendFormat(" {0} ", ObjectId);

				return sb.ToString();
			}
		}

		private string getCommandType()
		{
            // The Restore flag picks the text, so a restoring activate command is described and
            // typed as a deactivate.
            return Restore ? "TransactionProvider_Deactivate" : "TransactionProvider_Activate";
		}
	}
}
