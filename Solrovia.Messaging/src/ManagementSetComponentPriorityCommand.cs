using System;
using System.Text;
using Solrovia.Messaging.Enums;
using Solrovia.Attributes;

namespace Solrovia.Messaging
{
    /// <summary>
    /// Carries one priority value in NewPriority; the base object id is always 0.
    /// </summary>
    [Serializable]
    [SimulateMessage]
    [FormatMessageDescription]
    public class ManagementSetComponentPriorityCommand : CommandMessage
    {
        /// <summary>
        /// This field's name is what the PropertyPrivateImplementer attribute on NewPriority refers
        /// to.
        /// </summary>
        private int newPriority;

        /// <summary>
        /// Initializes a new instance of the <see cref="ManagementSetComponentPriorityCommand"/> class.
        /// </summary>
        public ManagementSetComponentPriorityCommand()
            : base(OpenAlveVikType.Management)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ManagementSetComponentPriorityCommand"/> class.
        /// </summary>
        /// <param name="logicalSourceAddress">The logical source address.</param>
        /// <param name="logicalTargetAddress">The logical target address.</param>
        /// <param name="timeToLive">The time to live.</param>
        /// <param name="newPriority">The new priority.</param>
        public ManagementSetComponentPriorityCommand(LogicalAddress logicalSourceAddress, LogicalAddress logicalTargetAddress, TimeSpan timeToLive, int newPriority)
            : base(logicalSourceAddress, logicalTargetAddress, timeToLive, OpenAlveVikType.Management, 0, MessageFormat.None, null)
        {
            // There is no range check, so any int, including zero or a negative number, is stored
            // as given.
            this.newPriority = newPriority;
        }

        /// <summary>
        /// Must equal the backing field's name exactly.
        /// </summary>
        [PropertyPrivateImplementer("newPriority")]
        [DescriptionFormatProperty(false)]
        public int NewPriority
        {
            get
            {
                return newPriority;
            }
            set
            {
                this.newPriority = value;
            }
        }

        /// <summary>
        /// Gets the type of the command.
        /// </summary>
        /// <value>The type of the command.</value>
        [RequiredForLookup]
        [DescriptionFormatProperty]
        public override OpenSolroviaCommandType CommandType
        {
            get { return OpenSolroviaCommandType.Others; }
        }

        [DoNotLog]
        public override string CommandTypeString
        {
            get { return getCommandType(); }
        }

        /// <summary>
        /// Gets the default description.
        /// </summary>
        /// <value>The default description.</value>
        [DoNotLog]
        public override string DefaultDescription
        {
            get
            {
                StringBuilder returnStr = new StringBuilder();
                returnStr.Append("Command: " + getCommandType());

                if (ObjectType.ToString().Length > 0)
                {
                    returnStr.Append(" - ");
                    returnStr.Append(ObjectType);
                }

                // ObjectId is always 0 here, so the description ends in " 0 ".
                returnStr.AppendFormat(" {0} ", ObjectId);
                return returnStr.ToString();
            }
        }

        /// <summary>
        /// Retrieves the Wire topic to send on
        /// </summary>
        /// <param name="builder">Builder to add topics to</param>
        protected override void GetTopic(StringBuilder builder)
        {
            base.GetTopic(builder);
            // Receivers match this exact class name in the topic.
            builder.Append("className=ManagementSetComponentPriorityCommand");
            builder.Append(';');
        }

        //The same as the RTN it's replaced for
        private static string getCommandType()
        {
            return "TransactionProvider_ManagementSetComponentPriorityCommand";
        }
    }
}
