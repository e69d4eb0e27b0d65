/*
 * Defines a door command with no data of its own and a single fixed name. Both constructors end in
 * DoorCommand with restore false and CauseType.RemoteCommand, and the short one supplies
 * MessageFormat.None and a null payload.
 */
namespace Solrovia.Messaging
{
    using System;
    using System.Text;
    using Solrovia.Attributes;
    using Solrovia.Messaging.Enums;
    using Solrovia.Core.Contracts;

    [Serializable]
    [SimulateMessage]
    [FormatMessageDescription]
    [ExternalApplicationUse("Unison.P2")]
    [ResultingEvent("DoorEventType.Accessed")]
    public class DoorExtendedAccessCommand : DoorCommand
	{
		public DoorExtendedAccessCommand()
		{}

		public DoorExtendedAccessCommand(LogicalAddress logicalSourceAddress,
						LogicalAddress logicalTargetAddress,
						TimeSpan timeToLive,
						ushort objectId)
			: this(logicalSourceAddress,
						logicalTargetAddress,
						timeToLive,
						objectId,
						MessageFormat.None,
						null)
		{}

		/// <summary>
		/// Restore is always passed as false here, so the base setter's change check finds no
		/// change and skips SetNewCommandMessageBase during construction.
		/// </summary>
		public DoorExtendedAccessCommand(LogicalAddress logicalSourceAddress,
						LogicalAddress logicalTargetAddress,
						TimeSpan timeToLive,
						ushort objectId,
						MessageFormat format,
						byte[] payload)
			: base(logicalSourceAddress,
						logicalTargetAddress,
						timeToLive,
						objectId,
						false,
						CauseType.RemoteCommand,
						format,
						payload)
		{
						}

		protected override void GetTopic(StringBuilder builder)
		{
			base.GetTopic(builder);
			builder.Append("className=DoorExtendedAccessCommand");
			builder.Append(';');
		}
		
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
                // Because the name is fixed, the description ignores Restore, even though the
                // public setter still lets callers change it. The text is 'Command:
                // TransactionProvider_DoorExtendedAccessCommand', an optional ' - ' and object
                // type, then the object id between spaces.
                StringBuilder builder = new StringBuilder();
                builder.Append("Command: ");
                builder.Append(getCommandType());
                if (ObjectType.ToString().Length > 0)
                {
                    builder.Append(" - ");
                    builder.Append(ObjectType.ToString());
                }

                builder.AppendFormat(" {0} ", ObjectId);
                return builder.ToString();
            }
        }

        private static string getCommandType()
        {
			            return "TransactionProvider_DoorExtendedAccessCommand";
		    }
		
	}
}
