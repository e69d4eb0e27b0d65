namespace Solrovia.Emcs.Translation.Zendenex.Commands {
	/// <summary>
	/// Sub-command codes used with the VaultControllerCommand system command.
	/// </summary>
	public enum VaultCommandType {
		OpenVault = 0,
		PerformSeismicDetectorTest = 1,
		Isolate = 2,

		AccessSingle = OpenVault,
		AccessAll = 3,

		// Names the Zendenex translators (077) use.
		SeismicTest = 4,
	}
}
