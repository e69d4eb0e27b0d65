/*
 * Flags for which latched alarms to reset; None is 0 and the others are distinct bits (1, 2, 4, 8,
 * 0x40, 0x80) that combine with OR.
 */
using System;

namespace Solrovia.Emcs.Translation.Zendenex.Commands {
	[Flags]
	public enum ResetLatchedAlarmsOptions {
		ResetOutputs = 1,
		ResetInputs = 2,
		ResetCamerasFromInput = 0x40,
		ResetCamerasFromReader = 0x80,

		// Names the Zendenex translators (077) use.
		None = 0,
		AreaAlarm = 4,
		InputDevice = 8,
	}
}
