/*
 * Flags for time values; None is 0 and TimeInMinutesMask marks bit 0x80.
 */
using System;

namespace Solrovia.Emcs.Translation.Zendenex.Commands {
	[Flags]
	public enum TimeMasks {
		None = 0,
		TimeInMinutesMask = 0x80,
	}
}
