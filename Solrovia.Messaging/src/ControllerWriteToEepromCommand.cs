/*
 * Defines a controller command message whose only extra data is an EepromNumberType value. The
 * short constructor forwards to the full one with MessageFormat.None and a null payload. The full
 * one passes the Controller object type to CommandMessage before storing the number type.
 * CommandType reports Others, and one fixed name string drives CommandTypeString and
 * DefaultDescription.
 */
namespace Solrovia.Messaging
{
    using System;
    using System.Text;
    using Solrovia.Attributes;
    using Solrovia.Messaging.Enums;

    [Serializable]
    [SimulateMessage]
    [FormatMessageDescription]
    [ExternalApplicationUse("Unison.P2")]
    public class ControllerWriteToEepromCommand : CommandMessage
	{
		public ControllerWriteToEepromCommand()
			: base(OpenAlveVikType.Controller)
		{}

		public ControllerWriteToEepromCommand(LogicalAddress logicalSourceAddress,
						LogicalAddress logicalTargetAddress,
						TimeSpan timeToLive,
						int objectId,
						EepromNumberType numberType)
			: this(logicalSourceAddress,
						logicalTargetAddress,
						timeToLive,
						objectId,
						numberType,
						MessageFormat.None,
						null)
		{}

		public ControllerWriteToEepromCommand(LogicalAddress logicalSourceAddress,
						LogicalAddress logicalTargetAddress,
						TimeSpan timeToLive,
						int objectId,
						EepromNumberType numberType,
						MessageFormat format,
						byte[] payload)
			: base(logicalSourceAddress,
						logicalTargetAddress,
						timeToLive,
						OpenAlveVikType.Controller,
						objectId,
						format,
						payload)
		{
					// Set after the base constructor runs; the enum value is stored without any
					// check.
					NumberType = numberType;
					}

                /// <summary>
                /// Matches the PropertyPrivateImplementer argument, giving code a constant for the
                /// property name.
                /// </summary>
                public const string NumberTypeTag = "NumberType";
        [PropertyPrivateImplementer("NumberType")]
        [DescriptionFormatProperty(false)]
		public EepromNumberType NumberType { get; set; }

				        public override OpenSolroviaCommandType CommandType
        {
            get
            {
				                return OpenSolroviaCommandType.Others;
            }
        }

        [DoNotLog]
        public override string CommandTypeString
        {
            get { return getCommandType(); }
        }
        
        [DoNotLog]
        public override string DefaultDescription
        {
            // Follows the same layout as the other commands: 'Command: ' and the fixed name, then
            // ' - ' and the object type if its text is non-empty, then the object id between
            // spaces; ObjectId 3 gives a trailing ' 3 '.
            get
            {
                string defaultDescription = string.Empty;
                StringBuilder builder = new StringBuilder();
                builder.Append("Command: ");
                builder.Append(getCommandType());
                builder.Append(defaultDescription);
                if (ObjectType.ToString().Length > 0)
                {
                    builder.Append(" - ");
                    builder.Append(ObjectType.ToString());
                }

                builder.AppendFormat(" {0} ", ObjectId);
                return builder.ToString();
            }
        }
		
		protected override void GetTopic(StringBuilder builder)
		{
			// Appends 'className=ControllerWriteToEepromCommand;' after the base topic entries.
			base.GetTopic(builder);
			builder.Append("className=ControllerWriteToEepromCommand");
			builder.Append(';');
		}

        private static string getCommandType()
        {
			            return "TransactionProvider_ControllerWriteToEepromCommand";
		    }
	}
}
