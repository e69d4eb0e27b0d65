namespace Solrovia.Emcs.Translation.Zendenex.Commands {
	/// <summary>
	/// Selects which counted licence the RtuLicenseCount diagnostic applies to.
	/// </summary>
	public enum RtuLicenseCountType {
		IPCamera = 0,
		CardReaderInterface = 1,

		// Names the Zendenex translators (077) use.
		NumberOfDevicesLicense = 2,
		NumberOfTimedActionsLicense = 3,
	}
}
