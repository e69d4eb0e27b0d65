/*
 * Defines a controller command that carries no fields beyond addressing, format and payload, and
 * both addressed constructors fix the object type to Controller. The shorter constructor supplies
 * a None format and a null payload. DefaultDescription joins the fixed command-type string with
 * the object type and id, and GetTopic adds the class name after the base topic fields.
 */
using Solrovia.Messaging.Enums;
using System;
using System.Text;
using Solrovia.Attributes;

namespace Solrovia.Messaging
{
    /// <summary>
    /// Forces the controller's dial-up line to hang up; it carries no fields beyond addressing.
    /// </summary>
    [Serializable]
    [SimulateMessage]
    [FormatMessageDescription]
    public class ControllerForceOffDialupCommand : CommandMessage
    {
        /// <summary>
        /// CommandTypeString and DefaultDescription both read getCommandType, so changing that
        /// string changes both.
        /// </summary>
        [DoNotLog]
        public override string CommandTypeString => getCommandType();

        /// <summary>
        /// Only the object type is passed to the base here; no addressing or id is set.
        /// </summary>
        public ControllerForceOffDialupCommand()
            : base(OpenAlveVikType.Controller)
        {
        }

        /// <summary>
        /// Defaults the format to None and the payload to null.
        /// </summary>
        public ControllerForceOffDialupCommand(LogicalAddress logicalSourceAddress,
            LogicalAddress logicalTargetAddress,
            TimeSpan timeToLive,
            int objectId)
            : this(logicalSourceAddress, logicalTargetAddress, timeToLive, objectId, MessageFormat.None, null)
        {
        }

        /// <summary>
        /// The object type is fixed to Controller.
        /// </summary>
        public ControllerForceOffDialupCommand(LogicalAddress logicalSourceAddress,
            LogicalAddress logicalTargetAddress,
            TimeSpan timeToLive,
            int objectId,
            MessageFormat format,
            byte[] payload)
            : base(logicalSourceAddress, logicalTargetAddress, timeToLive, OpenAlveVikType.Controller, objectId, format, payload)
        {
        }

        [DoNotLog]
        public override string DefaultDescription
        {
            get
            {
                var defaultDescriptionBuilder = new StringBuilder();

                defaultDescriptionBuilder.Append("Command: ");
                defaultDescriptionBuilder.Append(getCommandType());
                // The object type's text is checked for zero length, and when it is empty both the
                // ' - ' separator and the type are left out.
                if (ObjectType.ToString().Length > 0)
                {
                    defaultDescriptionBuilder.Append(" - ");
                    defaultDescriptionBuilder.Append(ObjectType.ToString());
                }
                // Yields text such as "Command:
                // TransactionProvider_ControllerForceOffDialupCommand - Controller 3 ".
                defaultDescriptionBuilder.AppendFormat(" {0} ", ObjectId);

                return defaultDescriptionBuilder.ToString();
            }
        }

        protected override void GetTopic(StringBuilder builder)
        {
            base.GetTopic(builder);
            // Runs after base.GetTopic, so the className entry always follows the base fields in
            // the topic.
            builder.Append("className="); builder.Append("ControllerForceOffDialupCommand"); builder.Append(';');
        }

        /// <summary>
        /// Reports Others and, unlike several sibling commands, has no RequiredForLookup attribute.
        /// </summary>
        public override OpenSolroviaCommandType CommandType => OpenSolroviaCommandType.Others;

        private static string getCommandType()
        {
            return "TransactionProvider_ControllerForceOffDialupCommand";
        }
    }
}
