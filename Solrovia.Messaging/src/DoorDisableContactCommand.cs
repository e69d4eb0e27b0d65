/*
 * Defines a door command with an optional disable time held in a nullable auto-property. The
 * disableTime constructor fixes Restore to false, and the restore constructor passes a null time.
 * Both reach the full constructor with MessageFormat.None and a null payload, and the full one
 * calls DoorCommand with CauseType.RemoteCommand, then stores the time. Restore picks between a
 * disabled name and a disabled-reset name.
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
    [ResultingEvent("DoorEventType.DoorContactDisabled")]
    public class DoorDisableContactCommand : DoorCommand
	{
		public DoorDisableContactCommand()
		{}

		public DoorDisableContactCommand(LogicalAddress logicalSourceAddress,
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
		/// Passes a null disable time, since only Restore decides the reported name.
		/// </summary>
		public DoorDisableContactCommand(LogicalAddress logicalSourceAddress,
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

		public DoorDisableContactCommand(LogicalAddress logicalSourceAddress,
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
					// Stored as given, null included; there is no range check, so zero or negative
					// spans are kept.
					DisableTime = disableTime;
				}

		protected override void GetTopic(StringBuilder builder)
		{
			base.GetTopic(builder);
			builder.Append("className=DoorDisableContactCommand");
			builder.Append(';');
		}

                /// <summary>
                /// Matches the PropertyPrivateImplementer argument below.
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
                // Follows the same layout: 'Command: ', the Restore-dependent name, an optional '
                // - ' and object type, then the object id between spaces. DisableTime does not
                // appear in the text.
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
			// Evaluated on each read, so later changes to Restore show up in CommandTypeString and
			// the description.
			return Restore
						? "TransactionProvider_DoorContactDisabledReset"
						: "TransactionProvider_DoorContactDisabled";
		}
	}
}
