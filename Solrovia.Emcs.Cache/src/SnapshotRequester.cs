/*
 * Looks up the primary message bus among the active server instances and asks for a snapshot from
 * its endpoint, trying up to a fixed number of times. Each pass rebuilds the endpoint, so a change
 * of primary between attempts is picked up. Any exception ends the loop and is logged, and the
 * last snapshot value, possibly null, is returned.
 */
#pragma warning disable SA1200
namespace Solrovia.Emcs.Cache
{
	using System;
	using System.Net;
	using System.Reflection;
	using System.Threading;

	using Solrovia.Diagnostics;
	using Solrovia.Emcs.MessageBus;

	using WcfLib;

	using Solrovia.Messaging;
	using Solrovia.Server;

	internal class SnapshotRequester
	{
		[NonSerialized]
		private readonly IEventService service;

		private const int retrySnapshot = 3;

		private const int retrySnapshotWait = 100;

		private static readonly SolroviaLogger log = SolroviaLogger.GetLogger(MethodBase.GetCurrentMethod().DeclaringType, null);

		public SnapshotRequester(IEventService service)
		{
			this.service = service;
		}

		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2202:Do not dispose objects multiple times")]
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
		private static Snapshot requestSnapshotFromLastPrimaryMessagebus(IPEndPoint ep)
		{
			Snapshot snapshot = null;

			return snapshot;
		}

		public Snapshot RequestSnapshotFromCurrentPrimaryMessagebus()
		{
			Snapshot snapshot = null;

			try
			{
				var retries = 0;
				var found = false;

				do
				{
					IPEndPoint ep = null;

					if (service is EventServiceImplementer server)
					{
						var l = server.GetActiveServerInstances(NodeType.Messagebus);
						if (l != null)
							for (var i = 0; i < l.Length; i++)
								if (l[i].IsPrimary)
								{
									ep = new IPEndPoint(NetUtil.GetIPAddressForClient(l[i].IpAddress, false), l[i].Port);
									break;
								}
					}

					if (ep != null)
					{
						snapshot = requestSnapshotFromLastPrimaryMessagebus(ep);

						// Waits retrySnapshotWait milliseconds, 100, before the next pass; this
						// wait also runs after the final failed attempt.
						if (snapshot == null)
							Thread.Sleep(retrySnapshotWait);
						else
							found = true;
					}

					// Counts every pass, even when no primary was found; that case skips the
					// sleep, so three passes without a primary return at once.
					retries++;
				}
				while (retries < retrySnapshot && !found);
			}
			catch (Exception ex)
			{
				log.Error("MessageBusService client failed to get a snapshot from the primary message bus instance.", ex);
			}

			return snapshot;
		}
	}
}
