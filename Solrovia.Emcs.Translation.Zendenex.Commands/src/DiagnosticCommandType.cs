/*
 * Diagnostic command codes; apart from None at 0, the values are sparse hex codes from 0x55 to
 * 0x90.
 */
namespace Solrovia.Emcs.Translation.Zendenex.Commands {
	public enum DiagnosticCommandType {
		None = 0,
		ClearAlarmPanelSetting = 0x55,
		LogTriggerEvents = 0x80,
		RtuLicense = 0x81,
		RtuLicenseCount = 0x84,
		ClearMasterKey = 0x85,
		ProgramEndOfLineResistor = 0x90,
	}
}
