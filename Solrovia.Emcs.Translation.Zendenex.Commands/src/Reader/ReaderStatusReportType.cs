namespace Solrovia.Emcs.Translation.Zendenex.Commands.Reader {
	/// <summary>
	/// Delete is zero and add is one, declared out of order but fixed by value.
	/// </summary>
	public enum ReaderStatusReportType {
		AddReaders = 1,
		DeleteReaders = 0,

		// Names the Zendenex translators (077) use.
		DoNotRequestLoadFilter = 2,
		RequestLoadFilter = 3,
	}
}
