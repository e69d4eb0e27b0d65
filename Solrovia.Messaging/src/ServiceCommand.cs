namespace Solrovia.Messaging
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Text;

    using Solrovia.Attributes;
    using Solrovia.Core.Contracts;
    using Solrovia.Messaging.Enums;

    /// <summary>
    /// Service Command message.
    /// </summary>
    [Serializable]
    public abstract class ServiceCommand : CommandMessage
    {
        #region Constructors and Destructors

        /// <summary>
        /// Initializes a new instance of the <see cref="ServiceCommand"/> class.
        /// </summary>
        protected ServiceCommand()
            : base(OpenAlveVikType.Undefined)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ServiceCommand"/> class.
        /// </summary>
        /// <param name="logicalSourceAddress">
        /// The logical source address.
        /// </param>
        /// <param name="logicalTargetAddress">
        /// The logical target address.
        /// </param>
        /// <param name="timeToLive">
        /// The time to live.
        /// </param>
        /// <param name="objectType">
        /// The object Type.
        /// </param>
        /// <param name="objectId">
        /// The Id of the Thing this command is targeted at.
        /// </param>
        protected ServiceCommand(LogicalAddress logicalSourceAddress, LogicalAddress logicalTargetAddress, TimeSpan timeToLive, OpenAlveVikType objectType, ushort objectId)
            : base(logicalSourceAddress, logicalTargetAddress, timeToLive, objectType, objectId, MessageFormat.None, null)
        {
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets the description of the status.
        /// </summary>
        /// <returns>
        /// The description of the alarm.
        /// </returns>
        [DoNotLog]
        public override string DefaultDescription
        {
            // Uses the virtual CommandTypeString, so each derived service command supplies its own
            // prefix here.
            get
            {
                var messageDescription = new StringBuilder();
                messageDescription.Append("Command: ");
                messageDescription.Append(this.CommandTypeString);

                // Enum ToString never returns an empty string, so this branch always runs.
                if (this.ObjectType.ToString().Length > 0)
                {
                    messageDescription.Append(" - ");
                    messageDescription.Append(this.ObjectType);
                }

                // ObjectId is written between spaces; for id 0 the text ends " 0 ".
                messageDescription.AppendFormat(" {0} ", this.ObjectId);

                return messageDescription.ToString();
            }
        }

        /// <summary>
        /// Gets the Command type. 
        /// </summary>
        [RequiredForLookup]
        public override OpenSolroviaCommandType CommandType
        {
            // Every service command reports Others unless a derived class overrides this again.
            get
            {
                return OpenSolroviaCommandType.Others;
            }
        }

        #endregion
    }
}
