/*
 * Host name and port for a remote TCP/IP connection, with no validation.
 */
using System;

namespace BRARINIA.ZENRELIA.Data.Units
{
	#region RemoteTCPIPSettings
	public class RemoteTCPIPSettings
	{
        public String HostName { get; set; }
		public int Port { get; set; }
	}
	#endregion
}
