using System;
using System.Text;
using Solrovia.Emcs.MessageBus;
using Solrovia.Messaging.Enums;
using Solrovia.Attributes;

namespace Solrovia.Messaging
{
    /// <summary>
    /// Commands an active-active instance to refresh/restart itself.
    /// </summary>
    [Serializable]
    [SimulateMessage]
    [FormatMessageDescription]
    public class ManagementNotifyConfigurationChangedCommand : CommandMessage
    {

        /// <summary>
        /// Initializes a new instance of the <see cref="ManagementNotifyConfigurationChangedCommand"/> class.
        /// </summary>
        public ManagementNotifyConfigurationChangedCommand()
            : base(OpenAlveVikType.Management)
        {
        }

        /// <summary>
        /// The object id is fixed at 0; which service the change applies to is carried in
        /// ServiceType.
        /// </summary>
        public ManagementNotifyConfigurationChangedCommand(LogicalAddress logicalSourceAddress, LogicalAddress logicalTargetAddress, TimeSpan timeToLive, NodeType serviceType)
            : base(logicalSourceAddress, logicalTargetAddress, timeToLive, OpenAlveVikType.Management, 0, MessageFormat.None, null)
        {
            ServiceType = serviceType;
        }

        /// <summary>
        /// The lowercase name is the serialized member name for this auto-property.
        /// </summary>
        [PropertyPrivateImplementer("serviceType")]
        [DescriptionFormatProperty(false)]
        public NodeType ServiceType { get; set; }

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
            // Shares one fixed name with the description prefix.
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

                // ObjectId is always 0 for this command, so the description ends in " 0 ".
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
            // Topic filters match this exact class name, so it must follow any rename of the
            // class.
            builder.Append("className=ManagementNotifyConfigurationChangedCommand");
            builder.Append(';');
        }

        //The same as the RTN it's replaced for
        private static string getCommandType()
        {
            return "TransactionProvider_ManagementNotifyConfigurationChangedCommand";
        }
    }
}
