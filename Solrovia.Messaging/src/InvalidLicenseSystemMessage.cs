namespace Solrovia.Messaging
{
	using System;
	using Solrovia.Attributes;
	using Solrovia.Configuration;

	/// <summary>
	/// Reports that the license is invalid.
	/// </summary>
	[Serializable]
	public class InvalidLicenseSystemMessage : LicenseSystemMessage
	{
		/// <summary>
		/// The reason defaults to Unknown when the parameterless constructor is used.
		/// </summary>
		private InvalidLicenseType reasonInvalid = InvalidLicenseType.Unknown;

		/// <summary>
		/// Initializes a new instance of the InvalidLicenseSystemMessage class.
		/// </summary>
		public InvalidLicenseSystemMessage()
		{
		}

		/// <summary>
		/// Initializes a new instance of the InvalidLicenseSystemMessage class.
		/// </summary>
		/// <param name="gracePeriodBegins">the time of which the grace period of invalid license has begun</param>
		/// <param name="reasonInvalid">the reason that the license is invalid</param>
		public InvalidLicenseSystemMessage(DateTime gracePeriodBegins, InvalidLicenseType reasonInvalid)
			: base(gracePeriodBegins)
		{
			this.reasonInvalid = reasonInvalid;
		}

		#region properties
		/// <summary>
		/// Gets or sets the reason that the license is invalid.
		/// </summary>
		[PropertyPrivateImplementer("reasonInvalid")]
		public InvalidLicenseType ReasonInvalid
		{
			get { return this.reasonInvalid; }
			set { this.reasonInvalid = value; }
		}
		#endregion
		#region GetTopic
		/// <summary>
		/// A method to return the topic as it relates to different pieces of information in
		/// the base message.
		/// </summary>
		/// <param name="builder">Builder that appends topics to it as it is ran through.</param>
		protected override void GetTopic(System.Text.StringBuilder builder)
		{
			// Base topic parts come first; the class name appended after identifies the invalid
			// licence message.
			base.GetTopic(builder);

			builder.Append("className=InvalidLicenseSystemMessage");
			builder.Append(';');
		}
		#endregion GetTopic
	}
}
