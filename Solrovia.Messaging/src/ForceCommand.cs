namespace Solrovia.Messaging
{
    using System;

    using Solrovia.Attributes;
	using Solrovia.Commands.CommandsCommon;
	using Solrovia.Messaging.Enums;

    /// <summary>
    /// Force command.
    /// </summary>
    /// <typeparam name="T">Type of the force level</typeparam>
    [Serializable]
    [FormatMessageDescription]
    public abstract class ForceCommand<T> : RestorableCommand
        where T : struct
    {
        /// <summary>
        /// Tags are private, unlike the other commands, so only code inside this class can refer to
        /// them.
        /// </summary>
        private const string ForceTimeTag = "forceTime";
        private const string ForceLevelTag = "forceLevel";

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="ForceCommand&lt;T&gt;"/> class.
        /// </summary>
        /// <param name="objectType">Type of the object.</param>
        protected ForceCommand(OpenAlveVikType objectType)
            : base(objectType)
        {            
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ForceCommand&lt;T&gt;"/> class.
        /// </summary>
        /// <param name="logicalSourceAddress">The logical source address.</param>
        /// <param name="logicalTargetAddress">The logical target address.</param>
        /// <param name="timeToLive">Length of time to live.</param>
        /// <param name="objectType">Type of the object.</param>
        /// <param name="objectId">The object id.</param>
        /// <param name="forceLevel">The force level.</param>
        /// <param name="forceTime">The force time.</param>
        protected ForceCommand(LogicalAddress logicalSourceAddress, LogicalAddress logicalTargetAddress, TimeSpan timeToLive,
            OpenAlveVikType objectType, ushort objectId, T forceLevel, TimeSpan? forceTime)
            :
            this(logicalSourceAddress, logicalTargetAddress, timeToLive, objectType, objectId, false, forceLevel, forceTime, MessageFormat.None, null)
        {
            
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ForceCommand&lt;T&gt;"/> class.
        /// </summary>
        /// <param name="logicalSourceAddress">The logical source address.</param>
        /// <param name="logicalTargetAddress">The logical target address.</param>
        /// <param name="timeToLive">Length of time to live.</param>
        /// <param name="objectType">Type of the object.</param>
        /// <param name="objectId">The object id.</param>
        /// <param name="forceLevel">The force level.</param>
        /// <param name="restore">Restore Force.</param>
        protected ForceCommand(LogicalAddress logicalSourceAddress, LogicalAddress logicalTargetAddress, TimeSpan timeToLive,
            OpenAlveVikType objectType, int objectId, T forceLevel, bool restore)
            :
            this(logicalSourceAddress, logicalTargetAddress, timeToLive, objectType, objectId, restore, forceLevel, null, MessageFormat.None, null)
        {

        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ForceCommand&lt;T&gt;"/> class.
        /// </summary>
        /// <param name="logicalSourceAddress">The logical source address.</param>
        /// <param name="logicalTargetAddress">The logical target address.</param>
        /// <param name="timeToLive">Length of time to live.</param>
        /// <param name="objectType">Type of the object.</param>
        /// <param name="objectId">The object id.</param>
        /// <param name="restore">Restore Force.</param>
        /// <param name="forceLevel">The force level.</param>
        /// <param name="forceTime">The force time.</param>
        /// <param name="format">The message format.</param>
        /// <param name="payload">The command parameters.</param>
        protected ForceCommand(LogicalAddress logicalSourceAddress, LogicalAddress logicalTargetAddress,
                TimeSpan timeToLive, OpenAlveVikType objectType, int objectId, bool restore, T forceLevel, TimeSpan? forceTime, MessageFormat format, byte[] payload)
            : base(logicalSourceAddress, logicalTargetAddress, timeToLive, objectType, objectId, restore,  CauseType.RemoteCommand, format, payload)
        {
            // A null force time is kept as null, not converted to zero as in the activate command.
            ForceTime = forceTime;
            ForceLevel = forceLevel;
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
            // Sealed so every force level type T maps to the same wire ForceCommand.
            get { return typeof(Solrovia.Commands.CommandsCommon.ForceCommand); }
        }

        /// <summary>
        /// Gets or sets the force time.
        /// </summary>
        /// <value>
        /// The force time.
        /// </value>
		[PropertyPrivateImplementer(ForceTimeTag)]
		[DescriptionFormatProperty(false)]
		public TimeSpan? ForceTime { get; set; }

        /// <summary>
        /// Gets or sets the force level.
        /// </summary>
        /// <value>
        /// The force level.
        /// </value>
		[PropertyPrivateImplementer(ForceLevelTag)]
		[DescriptionFormatProperty(false)]
		public T ForceLevel { get; set; }

		/// <summary>
        /// Gets the type of the command.
        /// </summary>
        /// <value>
        /// The type of the command.
        /// </value>
        public override OpenSolroviaCommandType CommandType
        {
            // Not marked RequiredForLookup, unlike the other commands, and always Others.
            get { return OpenSolroviaCommandType.Others; }
        }
    }
}
