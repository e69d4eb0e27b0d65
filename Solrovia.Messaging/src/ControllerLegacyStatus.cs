namespace Solrovia.Messaging
{
	using System;
	using System.Collections;
	using System.Collections.Generic;
	using System.Linq;
	using Solrovia.Messaging.Enums;

	/// <summary>
	/// A class that represents the legacy controller status
	/// </summary>
	[Serializable]
	public sealed class ControllerLegacyStatus
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="ControllerLegacyStatus" /> class.
		/// </summary>
		public ControllerLegacyStatus()
		{
		}

		/// <summary>
		/// Initializes a new instance of the ControllerLegacyStatus class.
		/// </summary>
		/// <param name="siteNumber">The site number</param>
		/// <param name="graphicStatus">Masked value for the graphic status</param>
		/// <param name="communicationsStatus">Masked value for the communications status</param>
		public ControllerLegacyStatus(int siteNumber, SystemStatusMasks graphicStatus, CommunicationsStatusTypeMasks communicationsStatus)
		{
			this.SiteNumber = siteNumber;
			this.GraphicStatus = graphicStatus;
			this.CommunicationsStatus = communicationsStatus;
		}

		#region methods
		/// <summary>
		/// Returns a list of all the individual flags set in the input
		/// </summary>
		/// <param name="input">the input to look at to find the flags</param>
		/// <returns>the flags set in the input</returns>
		private static IEnumerable<Enum> GetFlags(Enum input)
		{
			// Every enum value whose bits are all set in the input is returned, including None
			// (zero), because HasFlag(0) is always true.
			return Enum.GetValues(input.GetType()).Cast<Enum>().Where(input.HasFlag);
		}

		/// <summary>
		/// Gets the system status and the communications staus joined in a string
		/// </summary>
		/// <returns>the system status and the computications status as a string</returns>
		public override string ToString()
		{
			// Removing "None|" drops the leading None that zero always contributes. Example: flags
			// A and B give "None|A|B" and print as "A|B". When only None matches, the text stays
			// "None".
			return string.Format("{0} : {1}, {2}", this.SiteNumber, string.Join("|", GetFlags(this.GraphicStatus)).Replace("None|", string.Empty), string.Join("|", GetFlags(this.CommunicationsStatus)).Replace("None|", string.Empty));
		}
		#endregion

		#region properties
		/// <summary>
		/// Gets or sets the site number
		/// </summary>
		public int SiteNumber { get; set; }

		/// <summary>
		/// Gets or sets the graphic status of the site 
		/// </summary>
		public SystemStatusMasks GraphicStatus { get; set; }

		/// <summary>
		/// Gets or sets the communications status of the site 
		/// </summary>
		public CommunicationsStatusTypeMasks CommunicationsStatus { get; set; } 
		#endregion
	}
}
