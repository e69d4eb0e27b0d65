namespace Solrovia.ApplicationServer.SiteManagerCommon.Enums
{
	/// <summary>
	/// Defines the DialupType enum
	/// </summary>
	public enum DialupTypeOption 
	{
		/// <summary>
		/// Dialup type 1
		/// </summary>
		DialupType1 = 0,

		/// <summary>
		/// Dialup type 2
		/// </summary>
		DialupType2 = 1,

		/// <summary>
		/// Dialup type 3
		/// </summary>
		DialupType3 = 2,

		/// <summary>
		/// Dialup type 4
		/// </summary>
		DialupType4 = 3,

		/// <summary>
		/// Dialup type 5
		/// </summary>
		DialupType5 = 4,

		/// <summary>
		/// Dialup type 6
		/// </summary>
		DialupType6 = 5,

		/// <summary>
		/// Dialup type 7
		/// </summary>
		DialupType7 = 6,

		/// <summary>
		/// Dialup type 8
		/// </summary>
		DialupType8 = 7,
		// Names the translation configuration (066) uses.
		None = 8,
		Linecard = 9,
		Dialback = 10,
		PeriodicHeartbeat = 11,
		Alarm = 12,
		Disaster = 13,
		DelayPacket = 14,
		AlarmReportsHeartbeat = 15,
	}
}
