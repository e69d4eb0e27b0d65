/*
 * Wraps a ConnectData value as event arguments; the constructor stores it as given, with no null
 * check, and Data returns it read-only.
 */
using Solrovia.Emcs.ProtocolService.CommonProtocol;
using System;

namespace Solrovia.Emcs.ProtocolService.Protocol.Translation
{
	public class UnhandledConnectionEventArgs : EventArgs
	{
		private readonly ConnectData data;

		public UnhandledConnectionEventArgs(ConnectData data)
		{
			this.data = data;
		}

		public ConnectData Data
		{
			get { return this.data; }
		}
	}
}
