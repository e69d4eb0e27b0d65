/*
 * Reader memory model codes: 0 to 3 for the legacy and sized models, 4 to 7 for 1K to 8K.
 */
namespace Solrovia.Emcs.Translation.Zendenex.Commands.Reader {
	public enum ModelType {
		LegacyGmsMode = 0,
		SmallMemoryModel = 1,
		MediumMemoryModel = 2,
		LargeMemoryModel = 3,

		// Names the Zendenex translators (077) use.
		Model1K = 4,
		Model2K = 5,
		Model4K = 6,
		Model8K = 7,
	}
}
