namespace Solrovia.Emcs.Translation.Zendenex.Commands {
	/// <summary>
	/// Selects which counted licence the RtuLicenseCount diagnostic applies to.
	/// </summary>
	public enum RtuLicenseCountType {
		IPCamera = 0,
		CardReaderInterface = 1,
	}
}
