namespace Solrovia.Emcs.Translation.Zendenex.Commands {
	/// <summary>
	/// Codes 0 to 5 select a line; 0xC0 sits far outside that range as a separate request.
	/// </summary>
	public enum ChangeLineConnectionType {
		LineCardALine1 = 0,
		LineCardALine2 = 1,
		LineCardBLine1 = 2,
		LineCardBLine2 = 3,
		BackupCardLine1 = 4,
		BackupCardLine2 = 5,
		CreateNewMasterCode = 0xC0,

		// Names the Zendenex translators (077) use.
		ChangePasswords = 193,
		LineBasedMaintenance = 194,
		RadioBasedMaintenance = 195,
		StartConversationWithAlarm = 196,
		ThreeWayIndependentSupport = 197,
	}
}
