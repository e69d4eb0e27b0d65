using System;
using Solrovia.Attributes;
using Solrovia.Messaging.Enums;

namespace Solrovia.Messaging
{
	/// <summary>
	/// Base class for any P1 Commands specific to Egress objects.
	/// Only supported by Solrovia Servers with version 4.112.1171 and higher.
	/// </summary>
	[Serializable]
	public abstract class EgressCommand : CommandMessage
	{
		/// <summary>
		/// Tag name for the Restore property of egress commands.
		/// </summary>
		public const string RestoreTag = "Restore";

		/// <summary>
		/// Default constructor used for serialization.
		/// </summary>
		protected EgressCommand()
			: base(OpenAlveVikType.Egress)
		{
		}

		/// <summary>
		/// Initializes the Message.
		/// </summary>
		/// <param name="logicalSourceAddress">The logical address of the sending application.</param>
		/// <param name="logicalTargetAddress">The logical address of the receiving application.</param>
		/// <param name="timeToLive">The length of time the message should exist before it expires.</param>
		/// <param name="objectId">The object Id of the type specified in the derived class.</param>
		/// <param name="restore">True if restore</param>
		/// <param name="cause">The reason for the command, used for reinstatements.</param>
		/// <param name="format">The format of the message contents.</param>
		/// <param name="payload">The command contents.</param>
		protected EgressCommand(
			LogicalAddress logicalSourceAddress,
			LogicalAddress logicalTargetAddress,
			TimeSpan timeToLive,
			ushort objectId,
			bool restore,
			CauseType cause,
			MessageFormat format,
			byte[] payload)
			: base(
				logicalSourceAddress,
				logicalTargetAddress,
				timeToLive,
				OpenAlveVikType.Egress,
				objectId,
				cause,
				format,
				payload)
		{
			// Sets the nullable Restore declared below, not the hidden base member, so the base's
			// own Restore is never set from this constructor.
			this.Restore = restore;
		}

		//Some Users use a "Default Action" which is "Do what was done in the past"
		//Which means a null should be allowed.
		public new bool? Restore { get; set; }

		#region Overrides of CommandMessage

		/// <summary>
		/// RequiredForLookup makes this part of the lookup key; all egress commands report Others
		/// unless a subclass overrides it.
		/// </summary>
		[RequiredForLookup]
		[DescriptionFormatProperty(isDescriptionValueIncluded: false)]
		public override OpenSolroviaCommandType CommandType
		{
			get { return OpenSolroviaCommandType.Others; }
		}
		#endregion
	}
}
