/*
 * Defines a door command holding an optional disable time, where Restore selects between a
 * strike-input enabled name and a strike-input disabled name. The disableTime constructor fixes
 * Restore to false, and the restore constructor passes a null time. Both reach the full
 * constructor with MessageFormat.None and a null payload, and the full constructor hands
 * CauseType.RemoteCommand to DoorCommand before storing DisableTime.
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
    [ResultingEvent("DoorEventType.StrikeContactDisabled")]
    public class DoorDisableStrikeInputCommand : DoorCommand
	{
		public DoorDisableStrikeInputCommand()
		{}

		public DoorDisableStrikeInputCommand(LogicalAddress logicalSourceAddress,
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
		/// Passes a null disable time, since only Restore matters for the enabled name this
		/// constructor is used for.
		/// </summary>
		public DoorDisableStrikeInputCommand(LogicalAddress logicalSourceAddress,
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

		public DoorDisableStrikeInputCommand(LogicalAddress logicalSourceAddress,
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
					// Assigned after DoorCommand has set Restore, and stored unchecked: null, zero
					// and negative spans are kept as given.
					DisableTime = disableTime;
				}

		protected override void GetTopic(StringBuilder builder)
		{
			base.GetTopic(builder);
			builder.Append("className=DoorDisableStrikeInputCommand");
			builder.Append(';');
		}

                /// <summary>
                /// Holds the same text as the PropertyPrivateImplementer argument, so the property
                /// can be named by constant.
                /// </summary>
                public const string DisableTimeTag = "DisableTime";
        [PropertyPrivateImplementer("DisableTime")]
        [DescriptionFormatProperty(false)]
		public Nullable<TimeSpan> DisableTime { get; set; }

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
                // The text is 'Command: ', the Restore-dependent name, ' - ' and the object type
                // when non-empty, then the object id between spaces. For ObjectId 5 it ends in ' 5
                // ', and the disable time is left out.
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

		private string getCommandType()
        {
			// Read on each call, so a later Restore change immediately switches between
			// StrikeInputEnabled and StrikeInputDisabled.
			return Restore
						? "TransactionProvider_StrikeInputEnabled"
						: "TransactionProvider_StrikeInputDisabled";
		}
	}
}
