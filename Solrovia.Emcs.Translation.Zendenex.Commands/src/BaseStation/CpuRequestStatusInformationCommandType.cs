/*
 * Selects which status information a CPU request asks for: 0x00 to 0x03 cover card and port
 * groups, and 4 to 7 continue.
 */
namespace Solrovia.Emcs.Translation.Zendenex.Commands.BaseStation {
	public enum CpuRequestStatusInformationCommandType {
		StatusOfAllLineCardsOnACpuPort = 0x00,
		StatusOfAllDialCards = 0x01,
		StatusOfAllBackupCards = 0x02,
		StatusOfAllCpuCardPorts = 0x03,

		// Names the Zendenex translators (077) use.
		CcuStatusInformation = 4,
		ComPortStatusInformation = 5,
		CpuStatusInformation = 6,
		NipStatusInformation = 7,
	}
}
