using System;
using Solrovia.Attributes;
using Solrovia.Core.Contracts;
using Solrovia.Events.EventsCommon;
using Solrovia.Serialization.Formatters.Asn1;
using Solrovia.Messaging;
using Solrovia.Messaging.Enums;

namespace Solrovia.Messaging
{
	/// <summary>
	/// A base class for system messages.
	/// </summary>
	[Serializable]
	public abstract class SystemMessageBase : Message
	{
		#region fields

		/// <summary>
		/// Not serialised, so it is null after deserialisation and rebuilt on the next read.
		/// </summary>
		[NonSerialized] private IMessageBase messageBase;

		#endregion

		#region construction
		/// <summary>
		/// Initialises an instance of the class.
		/// </summary>
		/// <param name="logicalSourceAddress">Logical source address of the message.</param>
		/// <param name="logicalTargetAddress">Logical target address of the message.</param>
		/// <param name="utcTimestamp">Timestamp when the message was raised.</param>
		/// <param name="format">Format of the message payload.</param>
		/// <param name="payload">The payload of the message.</param>
		protected SystemMessageBase(LogicalAddress logicalSourceAddress, LogicalAddress logicalTargetAddress, DateTime utcTimestamp, MessageFormat format, byte[] payload) : base(logicalSourceAddress, logicalTargetAddress, utcTimestamp, format, payload)
		{
		}

	    /// <summary>
	    /// Инициализация без параметров для сериализации
	    /// </summary>
	    protected SystemMessageBase()
	    {
	    }

        #endregion

        #region implementation
        /// <summary>
        /// Gets the message base.
        /// </summary>
        /// <value>The message base.</value>
        protected sealed override IMessageBase MessageBase
		{
			// Created on first access, so deserialised messages get an UndefinedEvent as well.
			get { return messageBase ?? (messageBase = new UndefinedEvent()); }
		}
		#endregion

		#region properties

		#region Type
		/// <summary>
		/// Gets the type.
		/// </summary>
		/// <value>The type.</value>
		public override MessageType Type
		{
			// Every system message reports MessageType.System, whatever its subclass.
			get { return MessageType.System; }
		}
		#endregion

		#region LogicalTargetAddress
		/// <summary>
		/// Gets or sets the logical target address.
		/// </summary>
		/// <value>The logical target address.</value>
		[PropertyPrivateImplementer("logicalTargetAddress")]
		[DescriptionFormatProperty(true)]
        [DoNotLog]
        [Asn1Ignore]
		public override LogicalAddress LogicalTargetAddress { get { return null; } set { } }
		#endregion
		#endregion

		#region implementation

		/// <summary>
		/// Gets the topic.
		/// </summary>
		/// <param name="builder">The builder.</param>
		protected override void GetTopic(System.Text.StringBuilder builder)
		{
			base.GetTopic(builder);

			// The source tag is always written. A null source address gives "tag=;" so the topic
			// keeps the same layout.
			builder.Append(LogicalSourceAddressTag);
			builder.Append('=');
			if (LogicalSourceAddress != null)
			{
				builder.Append(LogicalSourceAddress);
			}
						
			builder.Append(';');
		}
		#endregion
	}
}
