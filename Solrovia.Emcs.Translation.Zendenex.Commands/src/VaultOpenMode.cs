namespace Solrovia.Emcs.Translation.Zendenex.Commands {
	/// <summary>
	/// Zero follows the programmed schedule; one opens immediately with permanent access.
	/// </summary>
	public enum VaultOpenMode {
		ProgrammedMode = 0,
		ImmediateOpenPermanentAccess = 1,

		// Names the Zendenex translators (077) use.
		Permanent = 2,
		Temporary = 3,
	}
}
