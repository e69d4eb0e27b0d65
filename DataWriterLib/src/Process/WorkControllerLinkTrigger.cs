namespace DataWriterLib.Process
{
	/// <summary>
	/// This enum is used to define when the link is trigger
	/// </summary>
	public enum WorkControllerLinkTrigger
	{
		/// <summary>
		/// called before encoding
		/// </summary>
		BeforeRecordEncode,

		/// <summary>
		/// called when encoding is a success
		/// </summary>
		AfterRecordEncodeSuccess,

		/// <summary>
		/// called when encoding is a failure
		/// </summary>
		AfterRecordEncodeFailure,

		ON_SUCCESS = AfterRecordEncodeSuccess,
	}
}
