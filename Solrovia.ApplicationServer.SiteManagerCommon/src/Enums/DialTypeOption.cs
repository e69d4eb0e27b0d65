namespace Solrovia.ApplicationServer.SiteManagerCommon.Enums
{
	/// <summary>
	/// Defines the DialTypeOption enum
	/// </summary>
	public enum DialTypeOption
	{
		/// <summary>
		/// Tone Dial
		/// </summary>
		ToneDial = 0,

		/// <summary>
		/// Pulse Dial
		/// </summary>
		PulseDial = 1,
		// Names the translation configuration (066) uses.
		TouchTone = 2,
		TonePulse = 3,
		PulsePulse = 4,
	}
}
