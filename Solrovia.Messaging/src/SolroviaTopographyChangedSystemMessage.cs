using System;
using Solrovia.Attributes;
using Solrovia.Emcs.MessageBus;
using Solrovia.Messaging.Enums;

namespace Solrovia.Messaging
{
	/// <summary>
	/// Topography changed message
	/// </summary>
	[Serializable]
	public class SolroviaTopographyChangedSystemMessage : SystemMessageBase
	{
		#region construction
		/// <summary>
		/// Creates instance of SolroviaTopographyChangedSystemMessage
		/// </summary>
		/// <param name="objectId">Object Id</param>
		/// <param name="compoundId">Compaund Id</param>
		/// <param name="eventType">Type of event</param>
		/// <param name="deleted">True if the object was deleted</param>
		/// <param name="nodeType">NodeType</param>
		public SolroviaTopographyChangedSystemMessage(long objectId, CompoundId compoundId, RecordChangeEventType eventType, bool deleted, NodeType nodeType = NodeType.Unspecified)
		{
			// Also set by the parameterless constructor, so every instance skips logging.
			DoNotLog = true;
			ObjectId = objectId;
			CompoundId = compoundId;
			EventType = eventType;
			Deleted = deleted;
			// Unspecified when the caller omits the node type. NodeType is not part of the topic.
			NodeType = nodeType;
		}

		/// <summary>
		/// Creates instance of SolroviaTopographyChangedSystemMessage
		/// </summary>
		public SolroviaTopographyChangedSystemMessage()
		{
			// Used when the message is created without data. All other properties keep their
			// default values.
			DoNotLog = true;
		}
        #endregion

        #region implementation

        /// <summary>
        /// Gets the topic.
        /// </summary>
        /// <param name="builder">The builder.</param>
        protected override void GetTopic(System.Text.StringBuilder builder)
		{
			base.GetTopic(builder);

			// The invariant culture keeps the topic text the same on every locale. The "LogicalId"
			// tag carries the CompoundId value.
			builder.Append(string.Format(System.Globalization.CultureInfo.InvariantCulture,
				"ObjectKey:{0};LogicalId:{1};EventType:{2};Deleted:{3};className=SolroviaTopographyChangedSystemMessage", ObjectId, CompoundId, EventType, Deleted));
			builder.Append(';');
		}
		#endregion

		#region properties

		#region ObjectId
		/// <summary>
		/// Получить ObjectId
		/// </summary>
		public long ObjectId { get; private set; }
		#endregion

		#region CompoundId
		/// <summary>
		/// Получить CompoundId
		/// </summary>
		public CompoundId CompoundId { get; private set; }
		#endregion

		#region EventType
		/// <summary>
		/// Получить EventType
		/// </summary>
		public RecordChangeEventType EventType { get; private set; }
		#endregion

	    #region deleted

		/// <summary>
		/// True if the object was deleted
		/// </summary>
		public bool Deleted { get; set; }

	    #endregion

	    #region NodeType
		/// <summary>
		/// Type of the node
		/// </summary>
		public NodeType NodeType { get; private set; }
	    #endregion

	    #endregion
    }
}
