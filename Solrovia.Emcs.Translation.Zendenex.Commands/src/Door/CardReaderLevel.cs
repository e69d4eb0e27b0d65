/*
 * Card reader levels: Locked is 0, the next five codes are single bits (1, 2, 4, 8, 16),
 * CommandAcknowledge is 0x80 (128), and codes 129 to 141 follow.
 */
namespace Solrovia.Emcs.Translation.Zendenex.Commands.Door {
	public enum CardReaderLevel {
		Locked = 0,
		CardPlusPin = 1,
		CardOnly = 2,
		GinCode = 4,
		Unlocked = 8,
		Egress = 16,
		CommandAcknowledge = 0x80,

		// Names the Zendenex translators (077) use.
		AddOnly = 129,
		Authorised = 130,
		Closed = 131,
		Default = 132,
		Exit = 133,
		Function5 = 134,
		Function6 = 135,
		Function7 = 136,
		Invalid = 137,
		Lockdown = 138,
		NoAccess = 139,
		Open = 140,
		Valid = 141,
	}
}
