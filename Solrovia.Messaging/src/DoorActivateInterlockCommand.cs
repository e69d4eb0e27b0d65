/*
 * Defines a door command with no data beyond DoorCommand, where Restore alone selects between an
 * activate name and a deactivate name. The four-argument constructor fixes Restore to false and
 * the five-argument one takes it from the caller. Both reach the full constructor with
 * MessageFormat.None and a null payload, and the full one passes CauseType.RemoteCommand to the
 * base.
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
    [ExternalApplicationUse("Unison.P1")]
    [ResultingEvent("DoorEventType.Interlocked")]
    public class DoorActivateInterlockCommand : DoorCommand
	{
		public DoorActivateInterlockCommand()
		{}

		/// <summary>
		/// Without a restore argument the command is built with Restore false, so it reports
		/// TransactionProvider_ActivateInterlock.
		/// </summary>
		public DoorActivateInterlockCommand(LogicalAddress logicalSourceAddress,
						LogicalAddress logicalTargetAddress,
						TimeSpan timeToLive,
						ushort objectId)
			: this(logicalSourceAddress,
						logicalTargetAddress,
						timeToLive,
						objectId,
						false,
						MessageFormat.None,
						null)
		{}
		
		public DoorActivateInterlockCommand(LogicalAddress logicalSourceAddress,
						LogicalAddress logicalTargetAddress,
						TimeSpan timeToLive,
						ushort objectId,
						bool restore)
			: this(logicalSourceAddress,
						logicalTargetAddress,
						timeToLive,
						objectId,
						restore,
						MessageFormat.None,
						null)
		{}

		public DoorActivateInterlockCommand(LogicalAddress logicalSourceAddress,
						LogicalAddress logicalTargetAddress,
						TimeSpan timeToLive,
						ushort objectId,
						bool restore,
						MessageFormat format,
						byte[] payload)
			: base(logicalSourceAddress,
						logicalTargetAddress,
						timeToLive,
						objectId,
						restore,
						CauseType.RemoteCommand,
						format,
						payload)
		{
						}

        [DoNotLog]
        public override string CommandTypeString
        {
            get { return getCommandType(); }
        }
        
        [DoNotLog]
        public override string DefaultDescription
        {
            // The text is 'Command: ', the Restore-dependent name, ' - ' and the object type when
            // non-empty, then the object id between spaces.
            get
            {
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

		protected override void GetTopic(StringBuilder builder)
		{
			base.GetTopic(builder);
			builder.Append("className=DoorActivateInterlockCommand");
			builder.Append(';');
		}

		private string getCommandType()
        {
			// Read on every call, so changing Restore later also changes CommandTypeString and the
			// description. True gives the deactivate name, false the activate name.
			return Restore
						? "TransactionProvider_DeactivateInterlock"
						: "TransactionProvider_ActivateInterlock";
		}
	}
}
