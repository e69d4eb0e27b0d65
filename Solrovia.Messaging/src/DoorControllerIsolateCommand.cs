/*
 * Defines a door-controller isolate command built on BaseIsolateDeviceCommand, which takes the
 * Restore flag and an EventSourceLatchOrIsolateType option. The two short constructors forward to
 * the full one with CauseType.RemoteCommand, MessageFormat.None and a null payload, the first with
 * Restore false. getCommandType combines the Restore-dependent name with the option text and feeds
 * CommandTypeString and DefaultDescription. CommandType reports Isolate.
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
    [ResultingEvent("DoorControllerEventType.Isolate")]
    public class DoorControllerIsolateCommand : BaseIsolateDeviceCommand
	{
		public DoorControllerIsolateCommand()
			: base(OpenAlveVikType.DoorController)
		{}

		/// <summary>
		/// Passes restore false, so the name starts with TransactionProvider_Isolate.
		/// </summary>
		public DoorControllerIsolateCommand(LogicalAddress logicalSourceAddress,
						LogicalAddress logicalTargetAddress,
						TimeSpan timeToLive,
						int objectId,
						EventSourceLatchOrIsolateType isolatedOptions)
			: this(logicalSourceAddress,
						logicalTargetAddress,
						timeToLive,
						objectId,
						false,
						isolatedOptions,
						CauseType.RemoteCommand,
						MessageFormat.None,
						null)
		{}

		public DoorControllerIsolateCommand(LogicalAddress logicalSourceAddress,
						LogicalAddress logicalTargetAddress,
						TimeSpan timeToLive,
						int objectId,
						bool restore,
						EventSourceLatchOrIsolateType isolatedOptions)
			: this(logicalSourceAddress,
						logicalTargetAddress,
						timeToLive,
						objectId,
						restore,
						isolatedOptions,
						CauseType.RemoteCommand,
						MessageFormat.None,
						null)
		{}

		public DoorControllerIsolateCommand(LogicalAddress logicalSourceAddress,
						LogicalAddress logicalTargetAddress,
						TimeSpan timeToLive,
						int objectId,
						bool restore,
						EventSourceLatchOrIsolateType isolatedOptions,
						CauseType cause,
						MessageFormat format,
						byte[] payload)
			: base(logicalSourceAddress,
						logicalTargetAddress,
						timeToLive,
						OpenAlveVikType.DoorController,
						objectId,
						restore,
						isolatedOptions,
						cause,
						format,
						payload)
		{
							}

		private string getCommandType()
        {
            // The result is the Restore-dependent name, one space, then the option's name unless
            // the option is None. With Restore false and None the text is
            // 'TransactionProvider_Isolate ' with a trailing space.
            StringBuilder builder = new StringBuilder();
			string type = Restore ? "TransactionProvider_Deisolate" : "TransactionProvider_Isolate";
            builder.Append(type);
            builder.Append(" ");
            if(IsolatedOptions != EventSourceLatchOrIsolateType.None) builder.Append(IsolatedOptions.ToString());

            return builder.ToString();
		}

		protected override void GetTopic(StringBuilder builder)
		{
			base.GetTopic(builder);
			builder.Append("className=DoorControllerIsolateCommand");
			builder.Append(';');
		}
				[RequiredForLookup]
		[DescriptionFormatProperty(false)]
        public override OpenSolroviaCommandType CommandType
        {
            get
            {
				                // Reports Isolate rather than the Others used by most commands
				                // here, and is marked RequiredForLookup.
				                return OpenSolroviaCommandType.Isolate;
            }
        }
        
        [DoNotLog]
        public override string DefaultDescription
        {
            get
            {
                // The description embeds the same combined text, so the option name, or the
                // trailing space, appears there too. It is followed by ' - ', the object type if
                // non-empty, and the object id between spaces.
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

        [DoNotLog]
        public override string CommandTypeString
        {
            get { return getCommandType(); }
        }
	}
}
