/*
 * Rtu105X license types as integer codes: features run 0 to 12, DisableAll sits at 16, and the
 * later license names continue sequentially from 17 to 30.
 */
namespace Solrovia.Emcs.Translation.Zendenex.Commands {
	public enum Rtu105XLicenseType {
		Ethernet = 0,
		AccessControl = 1,
		AlarmPanel = 2,
		ElevatorHli = 3,
		IrisysProtocol = 4,
		DualReporting = 5,
		MulticardFormat = 6,
		Ptz = 7,
		Inovonics = 8,
		HostHli = 9,
		RemoteMaintenance = 10,
		GenericDvrInterface = 11,
		EnhancedPapInterface = 12,
		/// <summary>
		/// Codes 13 to 15 have no name here, so a cast of those values gives an unnamed member.
		/// </summary>
		DisableAll = 16,

		// Names the Zendenex translators (077) use.
		AdvancedFunctionsLicense = 17,
		AlarmPointLicense = 18,
		BackupControllerLicense = 19,
		CapabilitiesLicense = 20,
		ControllerHardwareAlarmDetectionLicense = 21,
		DepartmentOptionLicense = 22,
		DialupLicense = 23,
		ElevatorModeLicense = 24,
		EmcsLicense = 25,
		GlobalMimicLicense = 26,
		SoftwareDownloadLicense = 27,
		TimeZonesLicense = 28,
		TimedExpiryLicense = 29,
		YearOptionLicense = 30,
	}
}
