/*
 * Defines a serializable controller command that carries a protocol service id and a physical
 * address, set only through its constructor, and reports a fixed time-to-live of 10.
 */
using System;
using System.ComponentModel;

using Solrovia.ApplicationServer.Common.CommandManagement.Attributes;

namespace Solrovia.ApplicationServer.Common.CommandManagement.Commands.Controllers
{
	/// <summary>
	/// Ping Controller Command
	/// </summary>
	[Serializable]
    [Command(true)]
	public class PingControllerCommand : ControllerCommand
	{

		/// <summary>
		/// Leaves ProtocolServiceId at 0 and PhysicalAddress at null, since their setters are
		/// private.
		/// </summary>
		public PingControllerCommand()
		{
		}

		public PingControllerCommand(int protocolServiceId, string siteAddress)
		{
			this.ProtocolServiceId = protocolServiceId;
			this.PhysicalAddress = siteAddress;
		}

		[Browsable(false)]
		public override string Code
		{
			get { return "PingControllerCommand"; }
		}

		[Browsable(false)]
		public override int TimeToLive
		{
			get
			{
				return 10;
			}
		}

		public int ProtocolServiceId
		{
			get;
			private set;
		}

		public string PhysicalAddress
		{
			get;
			private set;

		}
	}
}
