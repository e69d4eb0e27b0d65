#define CODE_ANALYSIS

using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Linq;
using System.Threading;
using Solrovia.ApplicationServer.DataAccess;
using Solrovia.Emcs.Configuration;
using Solrovia.Emcs.MessageBus;
using Solrovia.Messaging;
using Solrovia.Messaging.Enums;

namespace Solrovia.Emcs.Cache
{
	/// <summary>
	/// Hardware Status Cache - Stores Communication Hardware in a dictionary keyed by logical address
	/// </summary>
	/// <seealso cref="IReceiverStatusCache" />
	/// <seealso cref="IDisposable" />
	public class ReceiverHardwareStatusCache : IReceiverStatusCache, IDisposable
	{
		#region Private Members

		/// <remarks>Implements IDisposeable CA case 2213</remarks>
		[NonSerialized]
		private int disposed;

		/// <remarks>Exempted from serialization CA case 2235</remarks>
		[NonSerialized]
		private readonly IAlveVikDataAccess objectDataAccess;

		/// <remarks>Exempted from serialization CA case 2235, Implements IDisposeable CA case 2213</remarks>
		[NonSerialized]
		private readonly ReaderWriterLockSlim hardwareLock = new ReaderWriterLockSlim();

		/// <remarks>Exempted from serialization CA case 2235</remarks>
		[NonSerialized]
		private readonly Dictionary<string, CommunicationHardware> communicationHardwareStations;

		#endregion

		#region Constructor

		/// <summary>
		/// Initializes a new instance of the <see cref="ReceiverHardwareStatusCache"/> class.
		/// </summary>
		public ReceiverHardwareStatusCache(IAlveVikDataAccess objectDataAccess)
		{
			this.objectDataAccess = objectDataAccess;
			communicationHardwareStations = new Dictionary<string, CommunicationHardware>();
		}
		#endregion


		/// <summary>
		/// Gets or sets the communication hardware.
		/// </summary>
		/// <value>
		/// The communication hardware.
		/// </value>
		public IDictionary<string, CommunicationHardware> CommunicationHardwareStations
		{
			get
			{
				// A separate dictionary is built so callers can enumerate the result without
				// holding the lock. Its values are the Clone() results, not the cached instances.
				var result = new Dictionary<string, CommunicationHardware>();
				hardwareLock.EnterReadLock();

				try
				{
					foreach (var entry in communicationHardwareStations)
						result.Add(entry.Key, entry.Value.Clone());
				}
				finally
				{
					hardwareLock.ExitReadLock();
				}

				return result;
			}

			set
			{
				hardwareLock.EnterWriteLock();

				try
				{
					// Merges only: keys already cached keep their current entry, and new entries
					// are stored as the instances passed in.
					foreach (var entry in value)
					{
						if (!communicationHardwareStations.ContainsKey(entry.Key))
							communicationHardwareStations.Add(entry.Key, entry.Value);
					}
				}
				finally
				{
					hardwareLock.ExitWriteLock();
				}
			}
		}

		/// <summary>
		/// Reloads the details.
		/// </summary>
		/// <param name="solroviaTopographyChangedEventMessage">The solrovia topography changed event message.</param>
		public void ReloadDetails(SolroviaTopographyChangedSystemMessage solroviaTopographyChangedEventMessage)
		{
			// Matching entries are only collected while the write lock is held and reloaded after
			// it is released, because each process*Event call takes the write lock itself and a
			// default ReaderWriterLockSlim does not allow recursion, so entering it again would
			// throw LockRecursionException.
			var changedHardwareList = new List<KeyValuePair<string, CommunicationHardware>>();
			try
			{
				hardwareLock.EnterWriteLock();
				if (solroviaTopographyChangedEventMessage.EventType == RecordChangeEventType.CommunicationHardwareChanged)
				{
					if (solroviaTopographyChangedEventMessage.Deleted)
					{
						// delete the hardware
						foreach (var hardware in communicationHardwareStations)
						{
							if (hardware.Value.DBKey == solroviaTopographyChangedEventMessage.ObjectId)
							{
								communicationHardwareStations.Remove(hardware.Key);
								// Removing from a Dictionary invalidates its enumerator, so the
								// loop must stop right after the Remove; without the break the
								// next MoveNext throws. Only the first entry with this DBKey is
								// removed.
								break;
							}
						}
					}
					else
					{
						// update the hardware
						foreach (var hardware in communicationHardwareStations)
						{
							if (hardware.Value.DBKey == solroviaTopographyChangedEventMessage.ObjectId)
							{
								changedHardwareList.Add(hardware);
								break;
							}
						}
					}
				}
				else if (solroviaTopographyChangedEventMessage.EventType == RecordChangeEventType.SiteGroupHardwareMapChanged)
				{
					foreach (var sitegroup in communicationHardwareStations)
					{
						foreach (var siteRange in sitegroup.Value.SiteRanges)
						{
							if (siteRange.SiteGroupId == solroviaTopographyChangedEventMessage.ObjectId)
							{
								changedHardwareList.Add(sitegroup);
								// This only leaves the range loop, so a unit with several ranges
								// in the changed site group is still added once.
								break;
							}
						}
					}
				}
				else
				{
					foreach (var hardware in communicationHardwareStations)
					{
						if ((solroviaTopographyChangedEventMessage.EventType == RecordChangeEventType.ProtocolServiceChanged
							 && solroviaTopographyChangedEventMessage.ObjectId == hardware.Value.ProtocolServiceId)
							|| (solroviaTopographyChangedEventMessage.EventType == RecordChangeEventType.PortChanged
								&& solroviaTopographyChangedEventMessage.ObjectId == hardware.Value.PortId)
							|| (solroviaTopographyChangedEventMessage.EventType == RecordChangeEventType.PortGroupChanged
								&& solroviaTopographyChangedEventMessage.ObjectId == hardware.Value.PortGroupId))
							changedHardwareList.Add(hardware);
					}
				}
			}
			finally
			{
				hardwareLock.ExitWriteLock();
			}

			// now reload the status for the changed hardware
			foreach (var changedHardware in changedHardwareList)
			{
				// remove the hardware since some DB details may have changed since we last loaded
				hardwareLock.EnterWriteLock();
				try
				{
					if (communicationHardwareStations.ContainsKey(changedHardware.Key))
						communicationHardwareStations.Remove(changedHardware.Key);
				}
				finally
				{
					hardwareLock.ExitWriteLock();
				}

				// create the address to send to PSI
				var address = new LogicalAddress(changedHardware.Value.SystemId, changedHardware.Value.CommunicationHardwareType, (uint)changedHardware.Value.LogicalId);

				// get the latest base station status
				processStandbyEvent(address, changedHardware.Value.IsStandby);
				// The entry was just removed, so the first of these calls goes through
				// getHardware, which re-reads the database details; the three calls then put back
				// the status flags held before the reload.
				processOfflineEvent(address, changedHardware.Value.IsOffline);
				// Setting the active-publisher flag again re-runs the overlap check, so another
				// active publisher covering the same sites loses its flag.
				processActivePublisherEvent(address, changedHardware.Value.IsActivePublisher);
			}
		}

		#region IReceiverStatusCache Members

		/// <summary>
		/// Clears the cache.
		/// </summary>
		public void Clear()
		{
			// After disposal the lock may already be disposed, so Clear returns without touching
			// it.
			if (disposed != 0) return;
			hardwareLock.EnterWriteLock();
			try
			{
				communicationHardwareStations.Clear();
			}
			finally
			{
				hardwareLock.ExitWriteLock();
			}
		}

		/// <summary>
		/// Locates the hardware address.
		/// </summary>
		/// <param name="firstSiteId">The first site id.</param>
		/// <param name="lastSiteId">The last site id.</param>
		/// <returns></returns>
		public LogicalAddress LocateHardwareAddress(int firstSiteId, int lastSiteId)
		{
			LogicalAddress address = null;
			// first try and use the cache. This will include sites from previous versions if we travel back in time but should
			// nontheless be current.
			try
			{
				hardwareLock.EnterReadLock();
				// first try to extract an online publishing BSU
				foreach (var hardwareEntry in communicationHardwareStations)
				{
					foreach (var siteRange in hardwareEntry.Value.SiteRanges)
					{
						// Inclusive overlap test: range 100–199 matches a request for 150–300 and
						// one for 50–100, but not one for 200–300.
						if (!hardwareEntry.Value.IsStandby && !hardwareEntry.Value.IsOffline &&
							hardwareEntry.Value.IsActivePublisher && siteRange.MinSite <= lastSiteId &&
							!(siteRange.MaxSite < firstSiteId))
						{
							address = new LogicalAddress(hardwareEntry.Value.SystemId, hardwareEntry.Value.CommunicationHardwareType, (uint)hardwareEntry.Value.LogicalId);
							break;
						}
					}
					if (address != null)
						break;
				}

				// next try any BSU status
				if (address == null)
				{
					// This second pass ignores standby, offline and publisher flags and takes any
					// unit whose ranges overlap. Dictionary enumeration order is not fixed, so
					// when several units qualify, which one wins is not fixed either.
					foreach (var hardwareEntry in communicationHardwareStations)
					{
						foreach (var siteRange in hardwareEntry.Value.SiteRanges)
						{
							if (siteRange.MinSite <= lastSiteId && !(siteRange.MaxSite < firstSiteId))
							{
								address = new LogicalAddress(hardwareEntry.Value.SystemId, hardwareEntry.Value.CommunicationHardwareType, (uint)hardwareEntry.Value.LogicalId);
								break;
							}
						}
						if (address != null)
							break;
					}
				}
			}
			finally
			{
				hardwareLock.ExitReadLock();
			}

			// if cache has no hardware for these sites then retrieve them from the DB, maybe they are from a future version.
			if (address == null)
			{
				address = retrieveHardwareAddress(firstSiteId, lastSiteId);
			}
			return address;
		}

		/// <summary>
		/// Gets the hardware route.
		/// </summary>
		/// <param name="siteNumber">The site number.</param>
		/// <returns></returns>
		public RoutingInfo GetHardwareRouteToSite(int siteNumber)
		{
			RoutingInfo info = null;
			try
			{
				hardwareLock.EnterReadLock();

				// The query is deferred. findBestHardwareForSend enumerates it up to three times,
				// so it must be consumed before the read lock is released.
				var hardwareList = communicationHardwareStations
					.Where(hw=>!hw.Value.IsOffline && hw.Value.SiteRanges.Any(sr=>sr.MinSite<= siteNumber && !(sr.MaxSite < siteNumber)))
					.Select(hw=>hw.Value);
				
					var quickestRoute = findBestHardwareForSend(hardwareList);
				if (quickestRoute != null)
				{
					info = new RoutingInfo {ControllerId = 1, RoutingAddress = new RoutingAddress(quickestRoute.ProtocolServiceLogicalId, quickestRoute.PortGroupCompoundId)};
				}
			}
			finally
			{
				hardwareLock.ExitReadLock();
			}

			// if cache didn't have hardware then check database
			if (info == null)
			{
				info = retrieveHardwareRoute(siteNumber);
			}

			return info;
		}

		/// <summary>
		/// Gets the hardware route.
		/// </summary>
		/// <param name="type">The type.</param>
		/// <param name="systemId">The system id.</param>
		/// <param name="logicalId">The logical id.</param>
		/// <returns></returns>
		public RoutingAddress GetHardwareRoute(NodeType type, ushort systemId, int logicalId)
		{
			RoutingAddress routeAddress = null;
			try
			{
				hardwareLock.EnterReadLock();

				foreach (var entry in communicationHardwareStations)
				{
					// The cache is matched on SystemId, LogicalId and type.
					if (entry.Value.LogicalId == logicalId &&
						entry.Value.SystemId == systemId &&
						entry.Value.CommunicationHardwareType == type)
					{
						routeAddress = new RoutingAddress(entry.Value.ProtocolServiceLogicalId,
														  entry.Value.PortGroupCompoundId);
						break;
					}
				}
			}
			finally
			{
				hardwareLock.ExitReadLock();
			}

			if (routeAddress == null)
			{
				routeAddress = retrieveHardwareRoute(type, systemId, logicalId);
			}

			return routeAddress;
		}

		/// <summary>
		/// Gets the hardware address of the nexus in port group which should currently handle commands.
		/// </summary>
		/// <param name="portGroupCompoundId">The port group compound id.</param>
		/// <returns></returns>
		public LogicalAddress FindBestCommandTargetInGroup(CompoundId portGroupCompoundId)
		{
			LogicalAddress address = null;
			try
			{
				hardwareLock.EnterReadLock();

				// Offline units are excluded. Unlike the other lookups there is no database
				// fallback, so the result is null when no cached unit is in the group.
				var hardwareList = communicationHardwareStations
				.Where(hw=>hw.Value.PortGroupCompoundId==portGroupCompoundId && !hw.Value.IsOffline)
				.Select(hw=>hw.Value);
				
				var quickestRoute = findBestHardwareForSend(hardwareList);
				if (quickestRoute != null)
					address = new LogicalAddress(quickestRoute.SystemId, quickestRoute.CommunicationHardwareType, (uint)quickestRoute.LogicalId);
			}
			finally
			{
				hardwareLock.ExitReadLock();
			}

			return address;
		}

		/// <summary>
		/// Processes the base station event.
		/// </summary>
		/// <param name="eventAddress">The event address.</param>
		/// <param name="eventType">Type of the event.</param>
		/// <param name="restore">if set to <c>true</c> [restore].</param>
		public void ProcessBaseStationEvent(LogicalAddress eventAddress, BaseStationEventType eventType, bool restore)
		{
			// A restore clears the flag and an alarm sets it. Other event types change nothing.
			if (eventType == BaseStationEventType.Standby)
				processStandbyEvent(eventAddress, !restore);
			else if (eventType == BaseStationEventType.ActivePublisher)
				processActivePublisherEvent(eventAddress, !restore);
			else if (eventType == BaseStationEventType.Offline)
				processOfflineEvent(eventAddress, !restore);
		}

		/// <summary>
		/// Processes the digital receiver event.
		/// </summary>
		/// <param name="eventAddress">The event address.</param>
		/// <param name="eventType">Type of the event.</param>
		/// <param name="restore">if set to <c>true</c> [restore].</param>
		public void ProcessDigitalReceiverEvent(LogicalAddress eventAddress, DigitalReceiverEventType eventType, bool restore)
		{
			if (eventType == DigitalReceiverEventType.Standby)
				processStandbyEvent(eventAddress, !restore);
			else if (eventType == DigitalReceiverEventType.ActivePublisher)
				processActivePublisherEvent(eventAddress, !restore);
			else if (eventType == DigitalReceiverEventType.Offline)
				processOfflineEvent(eventAddress, !restore);
		}

		public void ProcessCommunicationHardwareEvent(EventMessage eventMessage)
		{
			// Message types other than these two are ignored.
			if (eventMessage is BaseStationEventMessage)
			{
				var baseStationEventMessage = eventMessage as BaseStationEventMessage;

				ProcessBaseStationEvent(baseStationEventMessage.EventAddress,
					baseStationEventMessage.EventType,
					baseStationEventMessage.Restore);
			}
			else if (eventMessage is DigitalReceiverEventMessage)
			{
				var digitalReceiverEventMessage = eventMessage as DigitalReceiverEventMessage;

				ProcessDigitalReceiverEvent(digitalReceiverEventMessage.EventAddress,
					digitalReceiverEventMessage.EventType,
					digitalReceiverEventMessage.Restore);
			}
		}

		/// <summary>
		/// Processes the communication hardware status response.
		/// </summary>
		/// <param name="hardwareStatusResponse">The hardware status response.</param>
		public void ProcessCommunicationHardwareStatusResponse(BaseStationHardwareStatusResponse hardwareStatusResponse)
		{
			// A negative acknowledgement or a missing status list changes nothing.
			if (hardwareStatusResponse.Ack && hardwareStatusResponse.StatusList != null)
			{
				foreach (var status in hardwareStatusResponse.StatusList)
				{
					// The system id comes from the node id through SiteStatusCache, not from the
					// response.
					var address = new LogicalAddress(SiteStatusCache.SiteNumberToSystemId(status.NodeId),
						status.HardwareType,
						(uint)status.NodeId);
					processStandbyEvent(address, status.IsStandby);
					processOfflineEvent(address, status.IsOffline);
					processActivePublisherEvent(address, status.IsActivePublisher);
				}
			}
		}

		#endregion

		/// <summary>
		/// Picks the first active publisher, else the first unit not on standby, else any unit.
		/// Returns null for an empty list. Callers filter out offline units beforehand.
		/// </summary>
		private static CommunicationHardware findBestHardwareForSend(IEnumerable<CommunicationHardware> hardwareList)
		{
			// try active publisher first
			var quickestRoute = hardwareList.FirstOrDefault(hw => hw.IsActivePublisher);
			// next try any not standby
			if (quickestRoute == null)
			{
				quickestRoute = hardwareList.FirstOrDefault(hw => !hw.IsStandby);
				// finally try any
				if (quickestRoute==null)
					quickestRoute = hardwareList.FirstOrDefault();
			}

			return quickestRoute;
		}
		
		#region Private Methods

		/// <summary>
		/// Each of these event handlers takes the write lock itself, so none may be called while
		/// hardwareLock is already held.
		/// </summary>
		private void processStandbyEvent(LogicalAddress hardwareAddress,
			bool isStandby)
		{
			hardwareLock.EnterWriteLock();
			try
			{
				var hardware = getHardware(hardwareAddress);
				hardware.IsStandby = isStandby;
			}
			finally
			{
				hardwareLock.ExitWriteLock();
			}
		}

		private void processOfflineEvent(LogicalAddress hardwareAddress,
			bool isOffline)
		{
			hardwareLock.EnterWriteLock();
			try
			{
				var hardware = getHardware(hardwareAddress);
				hardware.IsOffline = isOffline;
			}
			finally
			{
				hardwareLock.ExitWriteLock();
			}
		}

		private void processActivePublisherEvent(LogicalAddress hardwareAddress,
			bool isActivePublisher)
		{
			hardwareLock.EnterWriteLock();
			try
			{
				var hardware = getHardware(hardwareAddress);
				hardware.IsActivePublisher = isActivePublisher;
				// Only one active publisher is kept per site. When this unit becomes publisher,
				// any other publisher whose ranges overlap its own is switched off. For example,
				// if this unit covers 100–199, another covering 150–250 loses the flag.
				if (hardware.IsActivePublisher)
				{
					// ensure that there isn't another hardware responsible for the same sites
					foreach (var entry in communicationHardwareStations)
					{
						// Units are told apart here by LogicalId alone, so a different type with
						// the same logical id is also skipped.
						if (entry.Value.LogicalId == hardware.LogicalId)
							continue;

						if (entry.Value.IsActivePublisher)
						{
							foreach (var siteRange in hardware.SiteRanges)
							{
								foreach (var otherSiteRange in entry.Value.SiteRanges)
								{
									if (siteRange.MinSite <= otherSiteRange.MaxSite &&
										!(siteRange.MaxSite < otherSiteRange.MinSite))
									{
										// found an overlapping site - switch the other one off
										entry.Value.IsActivePublisher = false;
										break;
									}
								}
								// Once the other unit has been switched off, its remaining ranges
								// need no checking.
								if (!entry.Value.IsActivePublisher)
									break;
							}
						}
					}
				}
			}
			finally
			{
				hardwareLock.ExitWriteLock();
			}
		}

		private CommunicationHardware getHardware(LogicalAddress hardwareAddress)
		{
			var systemId = hardwareAddress.SystemId;
			var type = hardwareAddress.NodeType;
			var logicalId = hardwareAddress.NodeId;

			CommunicationHardware hardware = null;

			// Always use a copmpound ID because PSIs might have a system ID 
			// that is the same as the controller id of another site.
			var key = type + ":" + new CompoundId((int) systemId, (int) logicalId);
			// Callers must hold the write lock, because an unknown address is added on first
			// sight. This lets events for hardware never loaded still be recorded, at the cost of
			// a database read while the lock is held.
			if (!communicationHardwareStations.ContainsKey(key))
			{
				hardware = createNewHardware(systemId, type, logicalId, objectDataAccess);
				communicationHardwareStations.Add(key, hardware);
			}
			else
				hardware = communicationHardwareStations[key];

			return hardware;
		}

		private static CommunicationHardware createNewHardware(ushort systemId,
															   NodeType type,
															   uint logicalId,
															   IAlveVikDataAccess dataAccess)
		{
			var hardware = new CommunicationHardware();
			hardware.CommunicationHardwareType = type;
			hardware.LogicalId = (int) logicalId;

			var details = dataAccess.GetCommunicationHardwareDetail(hardware.CommunicationHardwareType,
				systemId,
				(uint) hardware.LogicalId);
			// we should only ever retrieve data here for sites where the hardware is on the server.
			if (details != null && details.Tables.Contains("ProtocolService") && details.Tables["ProtocolService"].Rows.Count == 1)
			{
				// Details are filled in only when exactly one ProtocolService row comes back.
				// Otherwise the entry keeps just its type and logical id and matches no site or
				// port group through these fields.
				hardware.DBKey = int.Parse(details.Tables["ProtocolService"].DefaultView[0]["Id"].ToString(),
					CultureInfo.InvariantCulture);

				var hardwareAddress = new CompoundId(details.Tables["ProtocolService"].DefaultView[0].Row);
				hardware.SystemId = (ushort) hardwareAddress.SystemId;
				// The logical id is replaced by the one stored in the database row, which may
				// differ from the one in the key.
				hardware.LogicalId = hardwareAddress.ObjectId;
				// A missing column value makes Parse throw, and getHardware then adds no entry.
				hardware.PortId = int.Parse(details.Tables["ProtocolService"].DefaultView[0]["PortId"].ToString(),
					CultureInfo.InvariantCulture);
				hardware.PortLogicalId = int.Parse(details.Tables["ProtocolService"].DefaultView[0]["PortLogicalId"].ToString(),
					CultureInfo.InvariantCulture);
				hardware.PortGroupId = uint.Parse(details.Tables["ProtocolService"].DefaultView[0]["PortGroupId"].ToString(),
					CultureInfo.InvariantCulture);
				hardware.PortGroupCompoundId = new CompoundId(details.Tables["ProtocolService"].DefaultView[0].Row,
					"PortGroupSystemId", "PortGroupLogicalId");
				hardware.ProtocolServiceId = uint.Parse(details.Tables["ProtocolService"].DefaultView[0]["ProtocolServiceId"].ToString(),
					CultureInfo.InvariantCulture); // don't reset DBKey as we need the database key of the psi to do any updates from psc
				hardware.ProtocolServiceLogicalId = uint.Parse(details.Tables["ProtocolService"].DefaultView[0]["ProtocolServiceLogicalId"].ToString(),
					CultureInfo.InvariantCulture);
			}

			// Site ranges are read even when the ProtocolService row was not usable.
			if (details != null && details.Tables.Contains("SiteGroupRanges"))
			{
				foreach (DataRow range in details.Tables["SiteGroupRanges"].Rows)
				{
					var siteGroupId = int.Parse(range["SiteGroupId"].ToString(), CultureInfo.InvariantCulture);
					var minSite = int.Parse(range["MinSite"].ToString(), CultureInfo.InvariantCulture);
					var maxSite = int.Parse(range["MaxSite"].ToString(), CultureInfo.InvariantCulture);
					hardware.SiteRanges.Add(new BaseStationSiteRange(siteGroupId, minSite, maxSite));
				}
			}
			return hardware;
		}

		private RoutingInfo retrieveHardwareRoute(int siteNumber)
		{
			// A single site is looked up as the range n..n.
			return retrieveHardwareRoute(siteNumber, siteNumber);
		}

		private RoutingAddress retrieveHardwareRoute(NodeType type, ushort systemId, int logicalId)
		{
			RoutingAddress routeAddress = null;
			var details = objectDataAccess.GetCommunicationHardwareDetail(type, systemId, (uint) logicalId);
			if (details != null && details.Tables.Count > 0 &&
				details.Tables[0].Rows.Count > 0)
			{
				if (details.Tables[0].Rows.Count > 0)
				{
					// Only the first row is used when several units match.
					var row = details.Tables[0].Rows[0];
					routeAddress = new RoutingAddress(
						uint.Parse(row["ProtocolServiceLogicalId"].ToString(),
						CultureInfo.InvariantCulture),
						new CompoundId(row, "PortGroupSystemId",
					    "PortGroupLogicalId"));
				}
			}

			return routeAddress;
		}

		private RoutingInfo retrieveHardwareRoute(int siteNumberFrom, int siteNumberTo)
		{
			RoutingInfo info = null;
			var table = objectDataAccess.GetCommunicationHardware(siteNumberFrom, siteNumberTo);
			if (table != null && table.Rows.Count > 0)
			{
				// The first returned row wins, so with several units the choice follows the order
				// the database returns them in.
				var row = table.Rows[0];
				var route = new RoutingAddress(uint.Parse(row["ProtocolServiceLogicalId"].ToString(),
					CultureInfo.InvariantCulture),
					new CompoundId(row, "PortGroupSystemId",
					"PortGroupLogicalId"));
				info = new RoutingInfo { ControllerId = 1, RoutingAddress = route };
			}
			return info;
		}

		private LogicalAddress retrieveHardwareAddress(int siteNumberFrom, int siteNumberTo)
		{
			LogicalAddress address = null;
			var table = objectDataAccess.GetCommunicationHardware(siteNumberFrom, siteNumberTo);
			if (table != null && table.Rows.Count > 0)
			{
				var row = table.Rows[0];
				var hardwareAddress = new CompoundId(row);
				var type = getNodeType(row["ExternalConnectionType"].ToString());
				address = new LogicalAddress((ushort)hardwareAddress.SystemId, type, (uint)hardwareAddress.ObjectId);
			}
			return address;
		}

		private static NodeType getNodeType(string externalConnectionType)
		{
			var type = NodeType.Unknown;
			// To support the renaming from Redcare to IxneDex
			externalConnectionType = externalConnectionType.Replace(
				"Redcare", "IxneDex");
			if (!externalConnectionType.Contains(NodeType.IxneDexReceiver.ToString()))
				externalConnectionType = externalConnectionType.Replace(
					"IxneDex", NodeType.IxneDexReceiver.ToString());
			// Any name that does not parse exactly as a NodeType member gives Unknown instead of
			// an exception.
			try { type = (NodeType)Enum.Parse(typeof(NodeType), externalConnectionType); }
			catch { }
			return type;
		}
		#endregion
		#region Dispose

		/// <remarks>Implements IDisposeable CA case 2213</remarks>
		[SuppressMessage("Microsoft.Usage", "CA2213:DisposableFieldsShouldBeDisposed", MessageId = "hardwareLock", Justification = "This item is disposed using the disposeSwallowingExceptions method.")]
		[SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
		private void Dispose(bool disposing)
		{
			// CompareExchange makes disposal run once, even if Dispose is called twice or from two
			// threads.
			if (Interlocked.CompareExchange(ref disposed, 1, 0) == 1)
				return;

			try
			{
				if (disposing)
				{
					disposeSwallowingExceptions(hardwareLock);
				}
			}
			catch (Exception)
			{
				// swallow exceptions in dispose
			}
		}

		private static void disposeSwallowingExceptions(IDisposable disposedObject)
		{
			try
			{
				if (disposedObject != null)
					disposedObject.Dispose();
			}
			catch
			{
				// swallow any exceptions caused by disposing the bit
			}
		}

		/// <remarks>Implements IDisposeable CA case 2213</remarks>
		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
		#endregion
	}
}
