/*
 * Names the language choices as sequential codes, English at 0 through Stratavox at 14, with no
 * gaps or shared values.
 */
namespace Solrovia.Emcs.Translation.Zendenex.Commands {
	public enum LanguageType {
		English = 0,
		Chinese = 1,
		Swedish = 2,
		German = 3,
		Hebrew = 4,
		French = 5,
		Spanish = 6,
		Finnish = 7,
		Portuguese = 8,

		// Names the Zendenex translators (077) use.
		Dutch = 9,
		Geman = 10,
		Italian = 11,
		Pharmacy = 12,
		South_African = 13,
		Stratavox = 14,
	}
}
