/*
 * Names classes of points for isolation as sequential codes, from Pirs at 0 to Zone at 9.
 */
namespace Solrovia.Emcs.Translation.Zendenex.Commands {
	public enum IsolatePointClass {
		Pirs = 0,
		PerimeterPirs = 1,
		PerimeterPoints = 2,
		VibrationPoints = 3,
		VaultPoints = 4,

		// Names the Zendenex translators (077) use.
		Fire = 5,
		IrpZone = 6,
		LineMonitor = 7,
		MicroDoorContact = 8,
		Zone = 9,
	}
}
