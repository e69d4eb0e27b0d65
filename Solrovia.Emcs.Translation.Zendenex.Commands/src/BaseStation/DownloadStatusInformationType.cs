/*
 * Names the kinds of download status information as sequential codes 0 to 3.
 */
namespace Solrovia.Emcs.Translation.Zendenex.Commands.BaseStation {
	public enum DownloadStatusInformationType {
		SingleCardDatabase = 0,
		DuplicatedCardDatabase = 1,
		NewRtuMasterCodeReport = 2,

		// Names the Zendenex translators (077) use.
		RtuMasterCodeUpdate = 3,
	}
}
