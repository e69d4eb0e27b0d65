/*
 * Defines a digital-receiver command that adds no data of its own beyond what CommandMessage
 * holds. Both public constructors end in the base constructor with the DigitalReceiver object
 * type; the short one supplies MessageFormat.None and a null payload. CommandType is Others and is
 * marked for lookup and description formatting, while the fixed name string drives
 * CommandTypeString and DefaultDescription.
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
    public class DigitalReceiverSetTimeCommand : CommandMessage
	{
		public DigitalReceiverSetTimeCommand()
			: base(OpenAlveVikType.DigitalReceiver)
		{}

		public DigitalReceiverSetTimeCommand(LogicalAddress logicalSourceAddress,
						LogicalAddress logicalTargetAddress,
						TimeSpan timeToLive,
						int objectId)
			: this(logicalSourceAddress,
						logicalTargetAddress,
						timeToLive,
						objectId,
						MessageFormat.None,
						null)
		{}

		/// <summary>
		/// No members are set here, so the command's whole state is whatever the base constructor
		/// stores from these arguments.
		/// </summary>
		public DigitalReceiverSetTimeCommand(LogicalAddress logicalSourceAddress,
						LogicalAddress logicalTargetAddress,
						TimeSpan timeToLive,
						int objectId,
						MessageFormat format,
						byte[] payload)
			: base(logicalSourceAddress,
						logicalTargetAddress,
						timeToLive,
						OpenAlveVikType.DigitalReceiver,
						objectId,
						format,
						payload)
		{
							}

				[RequiredForLookup]
		[DescriptionFormatProperty(false)]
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
            // Builds 'Command: ' plus the fixed name, adds ' - ' and the object type only for
            // non-empty text, and ends with the object id between spaces, for example ' 7 ' for
            // ObjectId 7.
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
			// The base entries are written first, then 'className=DigitalReceiverSetTimeCommand;'
			// is appended.
			base.GetTopic(builder);
			builder.Append("className=DigitalReceiverSetTimeCommand");
			builder.Append(';');
		}

        private static string getCommandType()
        {
			            return "TransactionProvider_DigitalReceiverSetTimeCommand";
		    }
	}
}
