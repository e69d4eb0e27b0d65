/*
 * Defines an IO-device command with no data of its own that reports CommandType Restore and names
 * RestoreCommand as its wrapped type. The short constructor forwards with MessageFormat.None and a
 * null payload. The full one passes the IODevice object type and CauseType.RemoteCommand to
 * CommandMessage. A fixed name string drives CommandTypeString and DefaultDescription.
 */
namespace Solrovia.Messaging
{
    using System;
    using System.Text;
    using Solrovia.Attributes;
	using Solrovia.Commands.CommandsCommon;
    using Solrovia.Messaging.Enums;

    [Serializable]
    [SimulateMessage]
    [FormatMessageDescription]
    public class IODeviceRestoreCommand : CommandMessage
	{
		#region constructors

		public IODeviceRestoreCommand()	: base(OpenAlveVikType.IODevice){}

		public IODeviceRestoreCommand(LogicalAddress logicalSourceAddress,
									LogicalAddress logicalTargetAddress,
									TimeSpan timeToLive,
									ushort objectId) 
			: this(logicalSourceAddress, logicalTargetAddress, timeToLive, objectId, MessageFormat.None, null){}

		public IODeviceRestoreCommand(LogicalAddress logicalSourceAddress,
									LogicalAddress logicalTargetAddress,
									TimeSpan timeToLive,
									ushort objectId,
									MessageFormat format,
									byte[] payload)
			: base(logicalSourceAddress,
					logicalTargetAddress,
					timeToLive,
					OpenAlveVikType.IODevice,
					objectId,
					CauseType.RemoteCommand,
					format,
					payload)
		{}

		#endregion

		protected override void GetTopic(StringBuilder builder)
		{
			// The base topic comes first, then 'className=IODeviceRestoreCommand;' is appended.
			base.GetTopic(builder);
			builder.Append("className=IODeviceRestoreCommand");
			builder.Append(';');
		}
		#region properties

		[RequiredForLookup]
		[DescriptionFormatProperty(false)]
        public override OpenSolroviaCommandType CommandType
        {
            get { return OpenSolroviaCommandType.Restore; }
        }
		
		/// <summary>
		/// Sealed, so subclasses cannot report a different wrapped type.
		/// </summary>
		[DoNotLog]
        public sealed override Type WrappedType
        {
            get { return typeof(RestoreCommand); }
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
                // Builds 'Command: TransactionProvider_Restore', then ' - ' and the object type
                // when its text is non-empty, then the object id between spaces, for example ' 42
                // '.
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
		#endregion
		
		// Private methods

        private static string getCommandType()
        {
			// Returns the same name for every instance; nothing here varies with the object id or
			// any state.
			return "TransactionProvider_Restore";
		}
	}
}
