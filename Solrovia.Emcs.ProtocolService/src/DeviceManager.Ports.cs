using System;
using Solrovia.Emcs.ProtocolService.Ports;

namespace Solrovia.Emcs.ProtocolService
{
	internal partial class DeviceManager
	{
		/// <summary>
		/// Builds the port from its configuration (its group opens it) and hooks its
		/// incoming-connection, unhandled-message and link-failure events. Returns null for a
		/// disabled or invalid port.
		/// </summary>
		private IPort initializePort(int portNumber)
		{
			IPort port = connectionManager.CreatePort(portNumber, (int)protocolServiceLocalAddress.NodeId);
			if (port == null)
			{
				ports.Remove(portNumber);
				return null;
			}

			port.OnIncomingConnection += port_OnIncomingConnection;
			port.OnIncomingUnhandledMessage += port_OnIncomingUnhandledMessage;
			port.OnDataLinkFailed += port_OnDataLinkFailed;
			ports[portNumber] = port;
			log.Info("Port " + portNumber + (port.IsOnline ? " online" : " offline"));
			return port;
		}

		// the link layer of a permanent port failed - rebuild the port
		private void port_OnDataLinkFailed(object sender, EventArgs e)
		{
			IPort port = sender as IPort;
			if (port != null && IsRunning)
			{
				log.Warn("Data link failed on port " + port.PortId + ", restarting it.");
				restartPort(port.PortId);
			}
		}
	}
}
