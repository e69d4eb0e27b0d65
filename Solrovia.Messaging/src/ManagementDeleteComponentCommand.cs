/*
 * Defines a management command that names one component, by its logical address, in
 * ComponentToDelete. The full constructor passes the base an object id of 0, no message format and
 * no payload, so that property is the command's only data. CommandTypeString, DefaultDescription
 * and GetTopic all identify the message by fixed text. DefaultDescription does not include the
 * component address.
 */
using System;
using System.Text;
using Solrovia.Messaging.Enums;
using Solrovia.Attributes;

namespace Solrovia.Messaging
{
    [Serializable]
    [SimulateMessage]
    [FormatMessageDescription]
    public class ManagementDeleteComponentCommand : CommandMessage
    {
        /// <summary>
        /// Sets only the object type. Addresses, time to live and ComponentToDelete stay unset
        /// until they are filled in afterwards.
        /// </summary>
        public ManagementDeleteComponentCommand()
            : base(OpenAlveVikType.Management)
        {
        }

        /// <summary>
        /// The object id given to the base is always 0, so the target component travels only in
        /// ComponentToDelete.
        /// </summary>
        public ManagementDeleteComponentCommand(LogicalAddress logicalSourceAddress, LogicalAddress logicalTargetAddress, TimeSpan timeToLive, LogicalAddress componentToDelete)
            : base(logicalSourceAddress, logicalTargetAddress, timeToLive, OpenAlveVikType.Management, 0, MessageFormat.None, null)
        {
            ComponentToDelete = componentToDelete;
        }

        [PropertyPrivateImplementer("componentToDelete")]
        [DescriptionFormatProperty(false)]
        public LogicalAddress ComponentToDelete { get; set; }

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

                // The " - " separator and the type text are added only when the object type's text
                // is non-empty.
                if (ObjectType.ToString().Length > 0)
                {
                    returnStr.Append(" - ");
                    returnStr.Append(ObjectType);
                }

                // For instances built by the full constructor this writes " 0 ", leaving a
                // trailing space at the end of the description.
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
            // The base class's topic entries come first, then this class's className entry, ending
            // in ';'.
            base.GetTopic(builder);
            builder.Append("className=ManagementDeleteComponentCommand");
            builder.Append(';');
        }

        //The same as the RTN it's replaced for
        private static string getCommandType()
        {
            // This one string feeds both CommandTypeString and the start of DefaultDescription.
            return "TransactionProvider_ManagementDeleteComponentCommand";
        }
    }
}
