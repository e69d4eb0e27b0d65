/*
 * Defines a door command carrying an optional disable time, where Restore selects between an
 * enable name and a disable name for the egress button. The disableTime constructor fixes Restore
 * to false, and the restore constructor passes a null time. Both reach the full constructor with
 * MessageFormat.None and a null payload, and that constructor calls DoorCommand with
 * CauseType.RemoteCommand before storing DisableTime.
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
    [ResultingEvent("DoorEventType.EgressDisable")]
    public class DoorDisableEgressCommand : DoorCommand
	{
		public DoorDisableEgressCommand()
		{}

		public DoorDisableEgressCommand(LogicalAddress logicalSourceAddress,
						LogicalAddress logicalTargetAddress,
						TimeSpan timeToLive,
						ushort objectId,
						Nullable<TimeSpan> disableTime)
			: this(logicalSourceAddress,
						logicalTargetAddress,
						timeToLive,
						objectId,
						false,
						disableTime,
						MessageFormat.None,
						null)
		{}
		
		/// <summary>
		/// A restoring command needs no time, so null is passed as the disable time.
		/// </summary>
		public DoorDisableEgressCommand(LogicalAddress logicalSourceAddress,
						LogicalAddress logicalTargetAddress,
						TimeSpan timeToLive,
						ushort objectId,
						bool restore)
			: this(logicalSourceAddress,
						logicalTargetAddress,
						timeToLive,
						objectId,
						restore,
						null,
						MessageFormat.None,
						null)
		{}

		public DoorDisableEgressCommand(LogicalAddress logicalSourceAddress,
						LogicalAddress logicalTargetAddress,
						TimeSpan timeToLive,
						ushort objectId,
						bool restore,
						Nullable<TimeSpan> disableTime,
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
					// Null and non-positive spans are stored unchanged, since nothing checks the
					// range.
					DisableTime = disableTime;
				}

		protected override void GetTopic(StringBuilder builder)
		{
			base.GetTopic(builder);
			builder.Append("className=DoorDisableEgressCommand");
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
                // Builds 'Command: ', the Restore-dependent name, ' - ' and the object type if its
                // text is non-empty, then the object id between spaces. DisableTime is not part of
                // the text.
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

                /// <summary>
                /// Here the tag constant and property sit after the description members. The
                /// constant matches the PropertyPrivateImplementer argument.
                /// </summary>
                public const string DisableTimeTag = "DisableTime";
        [PropertyPrivateImplementer("DisableTime")]
        [DescriptionFormatProperty(false)]
		public Nullable<TimeSpan> DisableTime { get; set; }

		private string getCommandType()
        {
			// Read on each call, so toggling Restore after construction switches the reported name
			// between EnableEgressButton and DisableEgressButton.
			return Restore
						? "TransactionProvider_EnableEgressButton"
						: "TransactionProvider_DisableEgressButton";
		}
	}
}
