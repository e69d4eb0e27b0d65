using System.Diagnostics.CodeAnalysis;

namespace Solrovia.Emcs.Translation.Zendenex.Commands {
	/// <summary>
	/// Command codes are indexes with gaps, not bit flags, which is why the flags warning is
	/// suppressed; gaps must stay unused because each number is fixed by the panel protocol, and
	/// values such as 6, 9 and 13 have no member here.
	/// </summary>
	[SuppressMessage("Microsoft.Design", "CA1027:MarkEnumsWithFlags")]
	public enum SystemCommandType {
		SoftwareReset = 0,
		GoOnline = 1,
		GoOffline = 2,
		GoToDayMode = 3,
		GoToNightMode = 4,
		SetPanelType = 5,
		RequestDialupTest = 7,
		RequestSerialNumber = 8,
		ResetLatchAlarms = 10,
		ResetLatchOutput = 11,
		WriteEeprom = 12,
		ResetAllPortErrorStatus = 14,
		ResetAlarmPanelErrorStatus = 15,
		ResetPrimaryPortErrorStatus = 16,
		ResetStbPortErrorStatus = 17,
		RequestRtuBlockSize = 18,
		LockoutKeypad = 19,
		ResetLockoutKeypad = 20,
		ForceExitMode = 22,
		ForceEntryMode = 23,
		ForceOffDialup = 24,
		ResetPspToIdle = 29,
		ChangeLineConnection = 30,
		ResetInput = 31,
		RequestSummaryStatus = 32,
		IsolateGroupPoints = 33,
		SetTimeZoneReference = 34,
		RequestTimeZoneData = 35,
		AccessControlCommand = 36,
		SetFacilityCode = 37,
		DialOutCommand = 38,
		RemotePanelCommand = 39,
		CctvCommand = 40,
		ResetAccessControlErrors = 41,
		GetZoneStatus = 42,
		ResetPortErrorStats = 43,
		DownloadHolidayChange = 44,
		RequestBmsConfig = 45,
		RequestBatteryTest = 47,
		RequestElevatorStatus = 53,
		RequestPeopleCount = 54,
		ProgramInovonicsTX = 55,
		ShutdownWitnessDisk = 56,
		EnableRemoteCommand = 57,
		PerformPowerMonitorLoadTest = 59,
		PerformRemoteMaintenanceTest = 60,
		VaultControllerCommand = 61,
		ConfigChangeNotify = 64,

		// The names the command type dispatch uses.
		AccessControl = AccessControlCommand,
		Inovonics = ProgramInovonicsTX,
	}
}
