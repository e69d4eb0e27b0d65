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
		Fail
	}
}
