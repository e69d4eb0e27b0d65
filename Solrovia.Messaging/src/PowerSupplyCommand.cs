namespace Solrovia.Messaging
{
    using System;

    using Solrovia.Attributes;
    using Solrovia.Messaging.Enums;

    /// <summary>
    /// Represents a command message sent to the power supply.
    /// </summary>
    [Serializable]
    public abstract class PowerSupplyCommand : CommandMessage
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="PowerSupplyCommand"/> class.
        /// </summary>
        protected PowerSupplyCommand()
            : base(OpenAlveVikType.PowerSupply)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PowerSupplyCommand"/> class.
        /// </summary>
        /// <param name="logicalSourceAddress">The logical source address.</param>
        /// <param name="logicalTargetAddress">The logical target address.</param>
        /// <param name="timeToLive">The time to live.</param>
        /// <param name="objectType">Type of the object.</param>
        /// <param name="objectId">The target object Id.</param>
        /// <param name="restore">if set to <c>true</c> we should restore the message.</param>
        /// <param name="cause">The cause.</param>
        /// <param name="format">The format.</param>
        /// <param name="payload">The payload.</param>
        protected PowerSupplyCommand(
            LogicalAddress logicalSourceAddress,
            LogicalAddress logicalTargetAddress,
            TimeSpan timeToLive,
            OpenAlveVikType objectType,
            int objectId, 
            bool restore,
            CauseType cause,
            MessageFormat format,
            byte[] payload)
            : base(logicalSourceAddress, logicalTargetAddress, timeToLive, objectType, objectId, cause, format, payload)
        {
            // The object type comes from the caller here, unlike the parameterless constructor,
            // which fixes PowerSupply.
            this.Restore = restore;
        }

        /// <summary>
        /// Gets or sets a value indicating whether we should restore out active message or a restore message.
        /// </summary>
        public bool? Restore { get; set; }

        /// <summary>
        /// Gets an OpenSolroviaCommandType for the Command.
        /// </summary>
        /// <returns>
        /// The <see cref="OpenSolroviaCommandType"/> type.
        /// </returns>
        [RequiredForLookup]
        public override OpenSolroviaCommandType CommandType
        {
            get
            {
                // Every power supply command uses Others unless a subclass overrides it.
                return OpenSolroviaCommandType.Others;
            }
        }
    }
}
