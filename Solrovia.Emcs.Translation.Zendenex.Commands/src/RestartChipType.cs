/*
 * Chip choice for a restart; UseVersionNumber at 0xFF (255) stands apart from the sequential codes
 * 0 to 5.
 */
namespace Solrovia.Emcs.Translation.Zendenex.Commands {
	public enum RestartChipType {
		LatestVersion = 0,
		Chip1 = 1,
		Chip2 = 2,
		UseVersionNumber = 0xFF,

		// Names the Zendenex translators (077) use.
		LegacySystemChip = 3,
		LegacySystemSecurityChip = 4,
		MasterChip = 5,
	}
}
