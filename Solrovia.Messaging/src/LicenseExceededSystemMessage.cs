namespace Solrovia.Messaging
{
	using System;
	using Solrovia.Attributes;

	using Solrovia.Configuration;

	/// <summary>
	/// Reports that a licensed quantity has been exceeded.
	/// </summary>
	[Serializable]
	public class LicenseExceededSystemMessage : LicenseSystemMessage
	{
		/// <summary>
		/// Name of the licensed item; it is null after the parameterless constructor.
		/// </summary>
		private string typeOfLicense;

		private int numberLicensed;

		/// <summary>
		/// Nothing enforces that the active count is above the licensed count.
		/// </summary>
		private int numberActive;

		/// <summary>
		/// Initializes a new instance of the LicenseExceededSystemMessage class.
		/// </summary>
		public LicenseExceededSystemMessage()
		{
		}

		/// <summary>
		/// Initializes a new instance of the LicenseExceededSystemMessage class.
		/// </summary>
		/// <param name="gracePeriodBegins">the time of which the grace period of exceeding license has begun</param>
		/// <param name="typeOfLicense">Type of license that has been exceeded</param>
		/// <param name="numberLicensed">Number of this item that is licensed</param>
		/// <param name="numberActive">Number of this item that is active</param>
		public LicenseExceededSystemMessage(DateTime gracePeriodBegins, string typeOfLicense, int numberLicensed, int numberActive)
			: base(gracePeriodBegins)
		{
			this.typeOfLicense = typeOfLicense;
			this.numberLicensed = numberLicensed;
			this.numberActive = numberActive;
		}

		#region Properties
		/// <summary>
		/// Gets or sets the type of license that has been exceeded.
		/// </summary>
		[PropertyPrivateImplementer("typeOfLicense")]
		public string TypeOfLicense
		{
			get { return this.typeOfLicense; }
			set { this.typeOfLicense = value; }
		}

		/// <summary>
		/// Gets the Number licensed
		/// </summary>
		[PropertyPrivateImplementer("numberLicensed")]
		public int NumberLicensed
		{
			get { return this.numberLicensed; }
			set { this.numberLicensed = value; }
		}

		/// <summary>
		/// Gets the NumberActive
		/// </summary>
		[PropertyPrivateImplementer("numberActive")]
		public int NumberActive
		{
			get { return this.numberActive; }
			set { this.numberActive = value; }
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
			// Base topic parts come first; the class name appended after identifies the exceeded
			// licence message.
			base.GetTopic(builder);

			builder.Append("className=LicenseExceededSystemMessage");
			builder.Append(';');
		}
		#endregion GetTopic
	}
}
