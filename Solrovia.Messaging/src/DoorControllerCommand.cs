namespace Solrovia.Messaging
{
    using System;

    using Solrovia.Attributes;
    using Solrovia.Messaging.Enums;

    /// <summary>
    /// Represents a command message sent to the door controller
    /// </summary>
    /// <seealso cref="CommandMessage" />
    [Serializable]
    public abstract class DoorControllerCommand : CommandMessage
    {
        /// <summary>
        /// The restore tag.
        /// </summary>
        public const string RestoreTag = "Restore";

        /// <summary>
        ///   Initializes a new instance of the <see cref="DoorControllerCommand" /> class.
        /// </summary>
        protected DoorControllerCommand()
            : base(OpenAlveVikType.DoorController)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DoorControllerCommand"/> class.
        /// </summary>
        /// <param name="logicalSourceAddress">The logical source address.</param>
        /// <param name="logicalTargetAddress">The logical target address.</param>
        /// <param name="timeToLive">The time to live.</param>
        /// <param name="objectId">The target object Id.</param>
        /// <param name="restore">if set to <c>true</c> we should restore the message.</param>
        /// <param name="format">The message format.</param>
        /// <param name="payload">The message payload.</param>
        protected DoorControllerCommand(
            LogicalAddress logicalSourceAddress,
            LogicalAddress logicalTargetAddress,
            TimeSpan timeToLive,
            ushort objectId,
            bool restore,
            MessageFormat format,
            byte[] payload)
            : base(logicalSourceAddress, logicalTargetAddress, timeToLive, OpenAlveVikType.DoorController, objectId, format, payload)
        {
            // Restore is nullable, but this constructor always sets a value; only the
            // parameterless constructor leaves it null.
            Restore = restore;
        }

        /// <summary>
        /// Gets or sets a value indicating whether we should restore.
        /// </summary>
        public bool? Restore { get; set; }
    }
}
