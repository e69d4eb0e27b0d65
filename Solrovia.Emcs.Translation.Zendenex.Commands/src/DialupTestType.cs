/*
 * Selects which dial-up number a test uses: AllNumbers is 0, single numbers 1 to 6, Controller 7.
 */
namespace Solrovia.Emcs.Translation.Zendenex.Commands {
	public enum DialupTestType {
		AllNumbers = 0,
		Communications1Number = 1,
		Communications2Number = 2,
		Alarm1Number = 3,
		Alarm2Number = 4,
		Disaster1Number = 5,
		Disaster2Number = 6,

		// Names the Zendenex translators (077) use.
		Controller = 7,
	}
}
