/*
 * Supplies the protocol service's component state and routes its log output. GetState handles
 * Partial requests itself: it lists each monitored port's id with the description from its
 * physical configuration, and adds connection info when there are connections. Every other mode
 * goes to the base manager. The constructor sets this instance as SolroviaLogger.LiveLogger. Log
 * filters each message, then sends it either to the base logger or to the remote status report
 * proxy.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using log4net.Core;
using Solrovia.Diagnostics;
using Solrovia.Emcs.MessageBus.Interfaces;
using Solrovia.Emcs.ProtocolService.MessageBus;
using Solrovia.Emcs.ProtocolService.Ports;
using Solrovia.Management;
using Solrovia.ComponentState;
using Solrovia.Server.Configuration;
using Solrovia.Emcs.MessageBus;

namespace Solrovia.Emcs.ProtocolService
{
	/// <summary>
	/// MCS component-level state manager. Works with implementations of <c>ISiteStateItem</c>.
	/// </summary>
	public class ProtocolServiceStateManager : ComponentStateDefaultManager
	{
		private readonly IProtocolServiceLocalMonitorServer protocolServiceLocalMonitorServer;

		public ProtocolServiceStateManager(IProtocolServiceLocalMonitorServer protocolServiceLocalMonitorServer)
		{
			SolroviaLogger.LiveLogger = this;
			this.protocolServiceLocalMonitorServer = protocolServiceLocalMonitorServer;
		}

		public override ComponentStateItem GetState(ComponentStateItem.Mode mode, BaseLogicalAddress linkedService, object parameters)
		{
			switch (mode)
			{
				case ComponentStateItem.Mode.Partial:
					var result = new ComponentStateItem();
					var ports = new List<Tuple<int, string>>();

					foreach (var kvp in protocolServiceLocalMonitorServer.Ports)
					{
						var id = kvp.Key;
						// A port whose value is null, or whose configuration carries no
						// description, is still listed with an empty name.
						string name = "";
						if (kvp.Value != null)
						{
							var physConfigDesc = kvp.Value.Configuration.PhysicalConfiguration as IPhysicalConfigurationDescription;
							if (physConfigDesc != null)
								name = physConfigDesc.Description;
						}

						ports.Add(new Tuple<int, string>(id, name));
					}

					// With no ports, no ports sub-item is added, so a Partial result may have no
					// sub-items at all.
					if (ports.Any()) //Check if there are any ports
						result.SubItems.Add(new ProtocolServicePortsInfo(ports.ToArray()));


					var connInfo = protocolServiceLocalMonitorServer.ConnectionsInfo;
					if (connInfo.Connections.Any())
						result.SubItems.Add(connInfo);

					return result;

				default:
					return base.GetState(mode, linkedService, parameters);
			}
		}

		public override void Log(Level messageLevel, string loggerName, string message)
	    {
			if (WhetherToLogMessage(messageLevel, loggerName))
			{
				// Any exception from either path is swallowed, so this method never throws to its
				// caller.
				try
				{
					// A configured WCF server port of 0 selects the remote proxy path below.
					if (Server.Configuration.WcfSection.Current.Server.Port != 0)
					{
						base.Log(messageLevel, loggerName, message);
					}
					else
					{
						ServiceStatusReportClient.ServerProxy.Log(ComponentIdentification.Current.Address(), DateTime.UtcNow, messageLevel, message);
					}
				}
				catch
				{
					//Ignore
				}
			}
	    }

		/// <summary>
		/// Must be set before Log takes the port-zero path, because that path calls its
		/// ServerProxy.
		/// </summary>
		public WcfLib.IWcfClient<IServiceStatusReport> ServiceStatusReportClient
		{
			get; set;
		}
	}
}
