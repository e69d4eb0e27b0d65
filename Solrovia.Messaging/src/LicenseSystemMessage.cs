namespace Solrovia.Messaging
{
	using System;
	using Solrovia.Attributes;
	using Solrovia.Configuration;
	using Solrovia.Core.Contracts;
	using Solrovia.Diagnostics;
	using Solrovia.Messaging;
	using Solrovia.Serialization;

	/// <summary>
	/// Base class for the licensing system messages.
	/// </summary>
	[Serializable]
	public abstract class LicenseSystemMessage : SystemMessageBase
	{
		/// <summary>
		/// Initializes a new instance of the LicenseSystemMessage class.
		/// </summary>
		protected LicenseSystemMessage()
		{
			// Licence messages are always logged, whichever constructor is used.
			this.DoNotLog = false;
		}

		/// <summary>
		/// Initializes a new instance of the LicenseSystemMessage class.
		/// </summary>
		/// <param name="gracePeriodBegins">the time that the grace period is started</param>
		protected LicenseSystemMessage(DateTime gracePeriodBegins)
		{
			this.DoNotLog = false;
			this.GracePeriodBegins = gracePeriodBegins;
		}

        [DoNotLog]
        public bool InGracePeriod
	    {
            // The grace period lasts 30 days from its start in UTC; a start of day 1 stays true up
            // to and including day 31 at the same time. A default start date counts as expired.
            get {return this.GracePeriodBegins.AddDays(30) >= DateTime.UtcNow;}
	    }
        
        #region properties
        /// <summary>
        /// Gets or sets the time that the grace period is started
        /// </summary>
        [PropertyPrivateImplementer("GracePeriodBegins")]
		public DateTime GracePeriodBegins { get; set; }
		#endregion
	}
}
