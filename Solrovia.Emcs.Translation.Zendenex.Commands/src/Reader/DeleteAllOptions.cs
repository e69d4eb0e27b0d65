/*
 * Bit flags selecting what a delete-all removes; each member is one distinct bit from 1 up to
 * 16384 (0x4000), so options combine with bitwise OR, for example Cards | TimeZones == 3.
 */
using System;

namespace Solrovia.Emcs.Translation.Zendenex.Commands.Reader {
	[Flags]
	public enum DeleteAllOptions {
		Cards = 1,
		TimeZones = 2,
		FloorAccessGroups = 4,
		ReaderAndAreaConfig = 8,
		MasterPin = 0x10,
		ElevatorGroups = 0x20,
		MalGroups = 0x40,
		Unused1 = 0x80,

		// Names the Zendenex translators (077) use.
		ClearRealmTamperAlarms = 256,
		ClearTamperAlarms = 512,
		DeleteOffline = 1024,
		DoubleSwipeTest = 2048,
		LocalTamperAlarms = 4096,
		PowerUpAtStart = 8192,
		RestrictDuress = 16384,
	}
}
