namespace Solrovia.Emcs.Translation.Zendenex.Commands.BaseStation {
	/// <summary>
	/// None is zero so an unset block selects nothing to download.
	/// </summary>
	public enum DownloadCpuDatabaseBlock {
		None = 0,
		GeneralDatabaseParameters = 1,
		RtuDialStayOnlineTime = 2,

		// Names the Zendenex translators (077) use.
		RtuDialupStayOnline = 3,
	}
}
