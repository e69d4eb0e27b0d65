namespace BRARINIA.ZENRELIA.IO.EBLClient
{
	/// <summary>
	/// Makes the clients that talk to a control unit, for callers that know them only as IEBLClient.
	/// </summary>
	public static class EBLClientFactory
	{
		/// <summary>
		/// A client for the plain TCP/IP link to the control unit's EBLnet server at host:port,
		/// speaking the protocol of the given version.
		/// </summary>
		public static IEBLClient CreateTCPIPEBLClient(eVersion version, string host, int port)
		{
			return new TCPIPEBLClient(host, port) { Version = version };
		}
	}
}
