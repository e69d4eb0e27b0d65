/*
 * Provides the shared base for the door commands. It fixes the object type to Door, keeps a
 * Restore flag, and builds the description from the subclass's CommandTypeString. Changing Restore
 * calls SetNewCommandMessageBase.
 */
namespace Solrovia.Messaging
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Text;
    using Solrovia.Attributes;
    using Solrovia.Messaging.Enums;

    [Serializable]
    public abstract class DoorCommand : CommandMessage
	{
		public const string RestoreTag = "Restore";
		private bool restore;

		protected DoorCommand()
			: base(OpenAlveVikType.Door)
		{}

		/// <summary>
		/// The constructor assigns Restore through its setter, which can call
		/// SetNewCommandMessageBase; the attribute silences the analysis rule about overridable
		/// calls in constructors.
		/// </summary>
		[SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
		protected DoorCommand(LogicalAddress logicalSourceAddress,
						LogicalAddress logicalTargetAddress,
						TimeSpan timeToLive,
						ushort objectId,
						bool restore,
						CauseType cause,
						MessageFormat format,
						byte[] payload)
			: base(logicalSourceAddress,
						logicalTargetAddress,
						timeToLive,
						OpenAlveVikType.Door,
						objectId,
						cause,
						format,
						payload)
		{
					Restore = restore;
				}

        public bool Restore
        {
			get
			{
					                return restore;
			}
			set
			{
				// The comparison is made before the field is overwritten, so assigning the current
				// value again does nothing. In the constructor, a restore of false matches the
				// default field and skips the call.
				bool replacementCommandMessage = restore != value;
					                restore = value;
				
				if (replacementCommandMessage) SetNewCommandMessageBase();
			}
		}

		[RequiredForLookup]
        public override OpenSolroviaCommandType CommandType
        {
            get
            {
				                return OpenSolroviaCommandType.Others;
            }
        }
        
        [DoNotLog]
        public override string DefaultDescription
        {
            get
            {
                StringBuilder builder = new StringBuilder();
                builder.Append("Command: ");
                // Uses the virtual CommandTypeString, so the name comes from the subclass even
                // though this base has no name of its own.
                builder.Append(this.CommandTypeString);
                if (ObjectType.ToString().Length > 0)
                {
                    builder.Append(" - ");
                    builder.Append(ObjectType.ToString());
                }

                builder.AppendFormat(" {0} ", ObjectId);
                return builder.ToString();
            }
        }
		
	}
}
