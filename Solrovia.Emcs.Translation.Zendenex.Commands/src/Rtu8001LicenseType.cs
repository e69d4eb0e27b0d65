/*
 * Rtu8001 license type codes: Spare members hold 0, 4, 6 and 12 among the features 0 to 12,
 * DisableAll is 16, and later names continue 17 to 26.
 */
using System.Diagnostics.CodeAnalysis;

namespace Solrovia.Emcs.Translation.Zendenex.Commands {
	/// <summary>
	/// Silences the analyzer rule that asks for [Flags]; members are used as single codes, not bit
	/// combinations.
	/// </summary>
	[SuppressMessage("Microsoft.Design", "CA1027:MarkEnumsWithFlags")]
	public enum Rtu8001LicenseType {
		Spare1 = 0,
		LargeModel = 1,
		MediumModel = 2,
		ElevatorHli = 3,
		Spare2 = 4,
		DualReporting = 5,
		Spare3 = 6,
		PeerToPeer = 7,
		Inovonics = 8,
		HostHli = 9,
		RemoteMaintenance = 10,
		GenericDvrInterface = 11,
		Spare4 = 12,
		DisableAll = 16,

		// Names the Zendenex translators (077) use.
		BackupController10To15 = 17,
		DisasterModeLicense = 18,
		DownloadAllMemoryReadersLicense = 19,
		ElevatorDestinationLicense = 20,
		EmcsSecurityLicense = 21,
		GlobalMimic2Ditto = 22,
		MacroLicense = 23,
		NonVolatileAlarmLoggingLicense = 24,
		TelephoneExtensionLicense = 25,
		TimeBasedLicense = 26,
	}
}
