/*
 * Defines a door command whose duration lives inside the wrapped command object rather than in a
 * field of its own. Every constructor ends in DoorCommand with CauseType.RemoteCommand and then
 * writes Duration. Duration reads and writes through CommandMessageBase cast to
 * ICommandContainsDuration. AccessTime is a nullable view over Duration that treats zero as no
 * value, and Restore chooses between two name strings.
 */
namespace Solrovia.Messaging
{
    using System;
    using System.Text;
    using Solrovia.Attributes;
    using Solrovia.Messaging.Enums;
	using Solrovia.Serialization.Formatters.Asn1;
	using Solrovia.Commands.CommandsCommon;
    using Solrovia.Core.Contracts;

    [Serializable]
    [SimulateMessage]
    [FormatMessageDescription]
    [ExternalApplicationUse("Unison.P1")]
    [ResultingEvent("DoorEventType.Access")]
    public class DoorAccessCommand : DoorCommand
	{
		public DoorAccessCommand()
		{}

		public DoorAccessCommand(LogicalAddress logicalSourceAddress,
						LogicalAddress logicalTargetAddress,
						TimeSpan timeToLive,
						ushort objectId,
						bool restore,
						Nullable<TimeSpan> accessTime)
			: this(logicalSourceAddress,
						logicalTargetAddress,
						timeToLive,
						objectId,
						restore,
						accessTime,
						MessageFormat.None,
						null)
		{}
		
		public DoorAccessCommand(LogicalAddress logicalSourceAddress,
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

		public DoorAccessCommand(LogicalAddress logicalSourceAddress,
						LogicalAddress logicalTargetAddress,
						TimeSpan timeToLive,
						ushort objectId,
						bool restore,
						Nullable<TimeSpan> accessTime,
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
						// Runs after DoorCommand has applied Restore, so the duration is written
						// to whichever command object exists at that point. A null accessTime
						// writes TimeSpan.Zero.
						Duration = accessTime.GetValueOrDefault();
					}

		protected override void GetTopic(StringBuilder builder)
		{
			base.GetTopic(builder);
			builder.Append("className=DoorAccessCommand");
			builder.Append(';');
		}

				[DoNotLog]
        public override Type WrappedType
        {
            // Reports AccessCommand as the wrapped type; the Duration setter only changes the
            // duration type when MessageBase actually is an AccessCommand.
            get { return typeof(AccessCommand); }
        }
		public const string DurationTag = "Duration";
		[PropertyPrivateImplementer("Duration")]
        [DescriptionFormatProperty(false)]
		public TimeSpan Duration
		{
			get { return ((ICommandContainsDuration)this.CommandMessageBase).Duration; }
			// Zero or negative values are stored but leave DurationType as it was. Only a positive
			// value on an AccessCommand sets Durated: 5 seconds sets it, TimeSpan.Zero does not.
			set
			{
				((ICommandContainsDuration)this.CommandMessageBase).Duration = value;
				AccessCommand command = this.MessageBase as AccessCommand;
				if (command != null && value > TimeSpan.Zero)

				{
					command.DurationType = DurationType.Durated;
				}
			}
		}
		
		[DescriptionFormatProperty(false)]
		[DoNotLog]
		[Asn1Ignore]
		public Nullable<TimeSpan> AccessTime
		{
			// Setting null stores TimeSpan.Zero and reading then gives null, while setting 10
			// seconds reads back 10 seconds. A stored zero can't be told apart from no value.
			get { return Duration == default(TimeSpan)	? null : new Nullable<TimeSpan>(Duration); }
			set { Duration = value.GetValueOrDefault(); }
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
                StringBuilder builder = new StringBuilder();
                builder.Append("Command: ");
                builder.Append(getCommandType());
                if (ObjectType.ToString().Length > 0)
                {
                    builder.Append(" - ");
                    builder.Append(ObjectType);
                }

                builder.AppendFormat(" {0} ", ObjectId);
                return builder.ToString();
            }
        }
		
		private string getCommandType()
        {
			// Evaluated on each call, so changing Restore after construction switches both
			// CommandTypeString and the description.
			return Restore ? "TransactionProvider_Normal" : "TransactionProvider_Access";
		}
	}
}
