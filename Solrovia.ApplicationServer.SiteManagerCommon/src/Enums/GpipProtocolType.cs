namespace Solrovia.ApplicationServer.SiteManagerCommon.Enums
{
	#region Using Directives


	#endregion

	/// <summary>
	/// Defines the ProtocolType enum 
	/// </summary>
	public enum GpipProtocolType
	{
		/// <summary>
		/// Unused
		/// </summary>
		Unused = 0,

		/// <summary>
		/// OnSafe
		/// </summary>
		OnSafe = 1,

		/// <summary>
		/// Inovonics
		/// </summary>
		Inovonics = 2,

		/// <summary>
		/// IPSeriesLock
		/// </summary>
		IPSeriesLock = 3,

		/// <summary>
		/// SpiderLock
		/// </summary>
		SpiderLock = 4,

		/// <summary>
		/// VisionPlus
		/// </summary>
		VisionPlus = 5,

		/// <summary>
		/// ContactId
		/// </summary>
		ContactId = 6,

		/// <summary>
		/// Secure Intelligent Access
		/// </summary>
		Sia = 7,

		/// <summary>
		/// Axis IPCamera
		/// </summary>
		AxisIPCamera = 8,
		
		/// <summary>
		/// Eyelock IPCamera
		/// </summary>
		EyeLock = 9,
		// Names the translation configuration (066) uses.
		Onsafe = OnSafe,
		SeriesLock = 11,
		NoProtocol = 12,
		ContactIdAudio = 13,
	}
}
