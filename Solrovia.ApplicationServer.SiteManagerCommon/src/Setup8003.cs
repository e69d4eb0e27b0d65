namespace Solrovia.ApplicationServer.SiteManagerCommon
{
	/// <summary>
	/// Defines the controller setup type on door controller.
	/// </summary>
	public enum Setup8003
	{
		/// <summary>
		/// None
		/// </summary>
		None = 0,

		/// <summary>
		/// 8 inputs, 8 outputs
		/// </summary>
		EightInputsEightOutputs = 1,

		/// <summary>
		/// 6 inputs, 4 readers, 2 doors
		/// </summary>
		SixInputsFourReadersTwoDoors = 2,

		/// <summary>
		/// 7 inputs, 4 outputs, 2 readers, 1 door
		/// </summary>
		SevenInputsFourOutputsTwoReadersOneDoor = 3,

		/// <summary>
		/// 4 inputs, 2 readers, 2 doors
		/// </summary>
		FourInputsTwoReadersTwoDoors = 4,

		/// <summary>
		/// 6 inputs, 4 outputs, 1 reader, 1 door
		/// </summary>
		SixInputsFourOutputsOneReaderOneDoor = 5

		// Do not change this value
	}
}
