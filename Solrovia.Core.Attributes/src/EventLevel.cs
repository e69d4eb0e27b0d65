namespace Solrovia.Core.Attributes
{
	/// <summary>
	///   Event levels.
	/// </summary>
	public enum EventLevel
	{
		/// <summary>
		/// The underlying values rise with severity, from None as 0 to Fail as 5. Reordering would
		/// change both comparisons and stored numbers.
		/// </summary>
		None,
		Good,
		Info,
		Warning,
		Alarm,
		Fail,

		// Names used by the configuration, contract and event classes.
		/// <summary> Activity </summary>
		Activity,

		/// <summary> Alarm Level2 </summary>
		AlarmLevel2,

		/// <summary> Alarm Level3 </summary>
		AlarmLevel3,

		/// <summary> Alarm Level4 </summary>
		AlarmLevel4,

		/// <summary> Basic Event </summary>
		BasicEvent,

		/// <summary> Diagnostic </summary>
		Diagnostic,

		/// <summary> Error Event </summary>
		ErrorEvent,

		/// <summary> Fault </summary>
		Fault,

		/// <summary> Fault Event </summary>
		FaultEvent,

		/// <summary> Information </summary>
		Information,

		/// <summary> Trouble </summary>
		Trouble,

		/// <summary> Warning Event </summary>
		WarningEvent,
	}
}
