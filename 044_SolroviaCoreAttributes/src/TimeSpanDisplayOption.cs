namespace Solrovia.Core.Attributes
{
	/// <summary> TimeSpan display options </summary>
	public enum TimeSpanDisplayOption
	{
	    /// <summary> Undefined </summary>
	    Undefined,

	    /// <summary> Milliseconds</summary>
	    Milliseconds,

	    /// <summary> Seconds</summary>
	    Seconds,

	    /// <summary> Minutes</summary>
	    Minutes,

	    /// <summary> Hours</summary>
	    Hours,

	    /// <summary> Days </summary>
		Days
	}
}
