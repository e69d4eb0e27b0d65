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
		Days,

	    // Names used by the configuration, contract and event classes.
	    /// <summary> Both </summary>
	    Both,

	    /// <summary> Hour Minute </summary>
	    HourMinute,

	    /// <summary> Hours Minutes And Seconds </summary>
	    HoursMinutesAndSeconds,

	    /// <summary> Hundred Milliseconds </summary>
	    HundredMilliseconds,

	    /// <summary> In Milli Seconds </summary>
	    InMilliSeconds,

	    /// <summary> In Minutes </summary>
	    InMinutes,

	    /// <summary> In Seconds </summary>
	    InSeconds,

	    /// <summary> Long </summary>
	    Long,

	    /// <summary> Milli Seconds </summary>
	    MilliSeconds,

	    /// <summary> Milliseconds As Days Hours Minutes Seconds </summary>
	    MillisecondsAsDaysHoursMinutesSeconds,

	    /// <summary> Minutes Seconds </summary>
	    MinutesSeconds,

	    /// <summary> Seconds And Milliseconds </summary>
	    SecondsAndMilliseconds,

	    /// <summary> Use Hours Minutes </summary>
	    UseHoursMinutes,

	    /// <summary> Use Milliseconds </summary>
	    UseMilliseconds,

	    /// <summary> Use Minutes Seconds </summary>
	    UseMinutesSeconds,
	}
}
