namespace Solrovia.Emcs.Translation.Zendenex.Commands.BaseStation {
	/// <summary>
	/// Selects which group of cards the status request reports on.
	/// </summary>
	public enum CpuRequestStatusInformationCommandType {
		StatusOfAllLineCardsOnACpuPort = 0x00,
		StatusOfAllDialCards = 0x01,
		StatusOfAllBackupCards = 0x02,
		StatusOfAllCpuCardPorts = 0x03,
	}
}
