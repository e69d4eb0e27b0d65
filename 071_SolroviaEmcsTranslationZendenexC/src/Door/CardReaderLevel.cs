namespace Solrovia.Emcs.Translation.Zendenex.Commands.Door {
	/// <summary>
	/// Levels 1 to 16 are single bits; 0x80 is a separate acknowledge bit above them.
	/// </summary>
	public enum CardReaderLevel {
		Locked = 0,
		CardPlusPin = 1,
		CardOnly = 2,
		GinCode = 4,
		Unlocked = 8,
		Egress = 16,
		CommandAcknowledge = 0x80,
	}
}
