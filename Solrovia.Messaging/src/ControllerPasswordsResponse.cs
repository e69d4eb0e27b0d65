namespace Solrovia.Messaging
{
	using System;
	using System.Text;
	using Solrovia.Messaging.Enums;
	using Solrovia.Attributes;
	using Solrovia.Diagnostics;
	using Solrovia.Messaging;

	/// <summary>
	/// Contains the passwords of a controller
	/// </summary>
	[Serializable]
	[FormatMessageDescription]
	public class ControllerPasswordsResponse : ResponseMessage
	{
		#region constructors
		/// <summary>
		/// Initializes a new instance of the <see cref="ControllerPasswordsResponse" /> class.
		/// </summary>
		public ControllerPasswordsResponse()
			: base(MessageType.Command)
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="ControllerPasswordsResponse" /> class.
		/// </summary>
		/// <param name="logicalSourceAddress"><see cref="LogicalAddress" /> of the sender.</param>
		/// <param name="logicalTargetAddress"><see cref="LogicalAddress" /> of the receiver.</param>
		/// <param name="passwordBytes">The <see cref="Byte"/> array containing the passwords of the controller.</param>
		/// <param name="format">The format of the attachment. You can combine these items by using bitwise OR.</param>
		/// <param name="payload">The <see cref="BaseMessage" /> to use as the payload.</param>
		public ControllerPasswordsResponse(LogicalAddress logicalSourceAddress, LogicalAddress logicalTargetAddress, byte[] passwordBytes, MessageFormat format, byte[] payload)
			: base(logicalSourceAddress, logicalTargetAddress, true, false, MessageType.Command, ReasonType.None, DateTime.UtcNow, format, payload)
		{
			// The password bytes are stored as given; the property is marked DoNotLog so they stay
			// out of logs.
			this.PasswordBytes = passwordBytes;
		}
		#endregion

		#region properties
		/// <summary>
		/// Gets or sets the password bytes.
		/// </summary>
        [PropertyPrivateImplementer("passwordBytes"), DescriptionFormatProperty(false), DoNotLog]
		public byte[] PasswordBytes { get; set; }
        #endregion

        #region methods
        /// <summary>
        /// Gets the the default description of the object.
        /// </summary>
        [DoNotLog]
		public override string DefaultDescription
		{
			get
			{
				// The description only ever holds the fixed key, so the password bytes never reach
				// the description text.
				var builder = new StringBuilder();
				builder.Append("TransactionProvider_ControllerPasswordsResponse");
				return builder.ToString();
			}
		}
		/// <summary>
		/// Get the topic for this response
		/// </summary>
		/// <param name="builder"><see cref="StringBuilder" /> with which to build up the topic.</param>
		protected override void GetTopic(StringBuilder builder)
		{
			// Base topic parts come first; the class name appended after lets subscribers filter
			// for this response type.
			base.GetTopic(builder);
			
			builder.Append("responseClassName=ControllerPasswordsResponse");
			builder.Append(';');
		}
		#endregion methods
	}
}
