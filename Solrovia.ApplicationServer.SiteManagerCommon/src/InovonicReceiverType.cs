namespace Solrovia.ApplicationServer.SiteManagerCommon
{
	/// <summary>
	/// Represents an Inovonics Receiver Type.
	/// </summary>
	public enum InovonicReceiverType
	{
		/// <summary>
		/// EN4000
		/// </summary>
		EN4000 = 0,

		/// <summary>
		/// FA400
		/// </summary>
		FA400 = 1,

		// Receiver wired to a controller port, and one read in parallel through a port.
		Controller = 2,
		Parallel = 3,
		// Names the translation configuration (066) uses.
		G2 = 4,
		Expansion = 5,
		Inbuilt = 6,
		InovonicReceptor700 = 7,
	}
}
