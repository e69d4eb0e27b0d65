/*
 * Defines a command message addressed to a generic controller that adds no fields of its own
 * beyond the base command message. The short constructor chains to the full one, which passes
 * everything to the base with the GenericController object type. The remaining members supply the
 * topic suffix, a fixed command-type name and a display description built from that name.
 */
using Solrovia.Attributes;
using Solrovia.Messaging.Enums;
using System;
using System.Text;

namespace Solrovia.Messaging
{
    [Serializable]
    [SimulateMessage]
    [FormatMessageDescription]
    public class ControllerResetPspToIdleCommand : CommandMessage
    {
        public ControllerResetPspToIdleCommand()
            : base(OpenAlveVikType.GenericController)
        {
        }

        /// <summary>
        /// Delegates with MessageFormat.None and a null payload, so the addresses, time to live and
        /// object id are the only content set.
        /// </summary>
        public ControllerResetPspToIdleCommand(
            LogicalAddress logicalSourceAddress, 
            LogicalAddress logicalTargetAddress, 
            TimeSpan timeToLive,
            int objectId)
            : this(
                logicalSourceAddress, 
                logicalTargetAddress, 
                timeToLive,
                objectId, 
                MessageFormat.None, 
                null)
        {
        }
       
        public ControllerResetPspToIdleCommand(LogicalAddress logicalSourceAddress,
            LogicalAddress logicalTargetAddress,
            TimeSpan timeToLive,
            int objectId,
            MessageFormat format,
            byte[] payload)
            : base(logicalSourceAddress,
            logicalTargetAddress,
            timeToLive,
            OpenAlveVikType.GenericController,
            objectId,
            format,
            payload)
        {
        }
        
        #region Overrides

        protected override void GetTopic(StringBuilder builder)
        {
            // The base topic text is written first, and this class's className pair, ended by a
            // semicolon, is appended after it.
            base.GetTopic(builder);
			
            builder.Append("className=ControllerResetPspToIdleCommand");
            builder.Append(';');
        }
		
        #endregion Overrides
		
        [DoNotLog]
        public override string CommandTypeString
        {
            get { return getCommandType(); }
        }

        [DoNotLog]
        public override string DefaultDescription
        {
            get
            {
                var displayText = new StringBuilder();
                displayText.Append("Command: ");
                displayText.Append(getCommandType());
                // The separator and object type are added only when the type's text is non-empty;
                // the object id is always added, so with id 5 the text ends in " 5 ".
                if (ObjectType.ToString().Length > 0)
                {
                    displayText.Append(" - ");
                    displayText.Append(ObjectType);
                }

                displayText.AppendFormat(System.Globalization.CultureInfo.CurrentCulture, " {0} ", ObjectId);

                return displayText.ToString();
            }
        }

        /// <summary>
        /// CommandTypeString and DefaultDescription both use this, so they always report the same
        /// name.
        /// </summary>
        private static string getCommandType()
        {
            return "TransactionProvider_ControllerResetPspToIdleCommand";
        }

        public override OpenSolroviaCommandType CommandType
        {
            get { return OpenSolroviaCommandType.Others; }
        }
    }
}
