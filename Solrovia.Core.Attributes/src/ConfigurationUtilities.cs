using System;
namespace Solrovia.Core.Attributes
{
	/// <summary>
	///   Time units used by the configuration attributes, which give times in milliseconds.
	/// </summary>
	public static class ConfigurationUtilities
	{
		#region Public Constants

		/// <summary> Milliseconds in one second. </summary>
		public const Int32 MillisecondsPerSecond = 1000;

		/// <summary> Milliseconds in one minute. </summary>
		public const Int32 MillisecondsPerMinute = 60 * MillisecondsPerSecond;

		/// <summary> Milliseconds in one hour. </summary>
		public const Int32 MillisecondsPerHour = 60 * MillisecondsPerMinute;

		#endregion
	}
}
