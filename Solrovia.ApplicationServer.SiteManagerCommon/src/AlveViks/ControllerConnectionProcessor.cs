using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;

using Solrovia.Configuration.ConfigurationCommon;
using Solrovia.ApplicationServer.Common;
using Solrovia.Diagnostics;
using Solrovia.Emcs.Configuration;
using Solrovia.Messaging.Enums;
using Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.CommunicationProtocols;

namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
    /// <summary>
    /// A high efficiency calculator of inbound connection routines.
    /// </summary>
    /// <remarks>The preference lists are based on a number of factors, such as which port the message was received on (if connecting), the metric (numerical preference order), and the number of previously sent messages of the same kind.
    /// Each order calculation uses this. Each controller uses this for every port it has. In a complex system with many ports and controllers, this could lead to very slow operation.
    /// With an instance of this class, the preference lists can be calculated efficiently, taking advantage of a preprocessing request and caching mechanism that avoids expensive database and telephone number operations.
    /// </remarks>
    public class ControllerConnectionProcessor
    {
        /// <summary>
        /// Cached copies of the DialingRuleCollection, so it does not need to be regenerated.</summary>
        private static DialingRuleCollection cacheDialingRules;
        /// <summary>
        /// Source XML string used to make the dialing rule collection above.</summary>
        private static string cacheDialingRulesXml;

        /// <summary>
        /// Performance cache of port and address data sent by the database.</summary>
        private readonly DataSet connectionData;

        /// <summary>
        /// Global (all instances in the service) index number, so each instance starts from a different orderedAddressPool point.</summary>
        private static int globalIndex;

        /// <summary>
        /// Index number of this instance.</summary>
        private readonly int processorIndex;
        /// <summary>
        /// Per-address per-port counters for the processor - counters are unique per instance of the class.</summary>
        private readonly Dictionary<string, Counter> processorAddressCounters;
        /// <summary>
        /// Per-protocol-service counters for the processor - counters are unique per instance of the class.</summary>
        private readonly Dictionary<int, Counter> processorProtocolServiceCounters;

        /// <summary>
        /// Initializes a new instance of the ControllerConnectionProcessor class.
        /// </summary>
        /// <param name="connectionData">The DataSet to operate on.</param>
        public ControllerConnectionProcessor(DataSet connectionData)
        {
            this.connectionData = connectionData;
            // Each instance gets a distinct index, which drives the rotated ListOrder in
            // AddressGroup.Create.
            this.processorIndex = Interlocked.Increment(ref ControllerConnectionProcessor.globalIndex);

            // Note: Pre-initialize the counter collections with all of the addresses and their infinitesimal value to avoid modifying the collection, which requires the use of a lock that slows it down dramatically.
            DataTable controllerAddressTable = connectionData.Tables[1];
            this.processorAddressCounters = new Dictionary<string, Counter>();
            this.processorProtocolServiceCounters = new Dictionary<int, Counter>();
            foreach (DataRow row in controllerAddressTable.Rows)
            {
                string address = string.Empty;
                if (!row.IsNull("IPEndpointAddress"))
                {
                    address = row.Field<string>("IPEndpointAddress");
                }
                else if (!row.IsNull("TelephoneAddress"))
                {
                    address = row.Field<string>("TelephoneAddress");
                    // Separators are cleaned the same way as in AddressGroup.Create, so the keys
                    // match FullAddress there.
                    address = TelephoneNumberConverter.CleanSeparators(address);
                }
                if (!string.IsNullOrEmpty(address))
                {
                    // The database column is a long; the value is narrowed to int to match
                    // ConnectionAddress.ProtocolServiceId.
                    int protocolServiceId = (int)row.Field<long>("ProtocolServiceId");
                    if (!this.processorAddressCounters.ContainsKey(address))
                    {
                        this.processorAddressCounters[address] = new Counter();
                    }
                    if (!this.processorProtocolServiceCounters.ContainsKey(protocolServiceId))
                    {
                        this.processorProtocolServiceCounters[protocolServiceId] = new Counter();
                    }
                }
            }
        }

        private static readonly SolroviaLogger log = SolroviaLogger.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Fills the given ControllerConnectionCollection with an ordered list of desired inbound channels based on the specified connection history.
        /// </summary>
        /// <param name="controllerId">The controllerId to retrieve preferred routes for.</param>
        /// <param name="collection">The collection to populate.</param>
        /// <param name="controllerPorts">The ports that are connected to the controller.</param>
        public void FillControllerConnectionCollection(int controllerId, ControllerConnectionCollection collection, AlveVik[] controllerPorts)
        {
            if (collection == null) throw new ArgumentNullException("collection");
            if (controllerPorts == null) throw new ArgumentNullException("controllerPorts");

            // Cleared first so that every early return leaves an empty result rather than stale
            // routes.
            collection.Clear();

            bool allowsHighPriorityEvents = false;
            bool allowsLowPriorityEvents = false;
            bool allowsDataTransfer = false;

            List<AlveVik> portList = new List<AlveVik>();
            foreach (AlveVik pobject in controllerPorts)
            {
                // Only use active ports
                if (((dynamic)pobject).ControllerPortGroupId > 0)
                {
                    portList.Add(pobject);
                }
            }

            // Returns with the collection already cleared and without logging, so having no active
            // ports is not reported as a routing warning.
            if (portList.Count == 0) return; // Exit if no ports
            // Ports are ordered by port group id, then logical id. ConnectionAddress.PortIndex
            // refers to this sorted order, so the same sorted list must be passed to
            // ControllerPortList.Create and used for the portList lookup below.
            portList.Sort((lhs, rhs) => {
                int order = ((dynamic)lhs).ControllerPortGroupId.CompareTo(((dynamic)rhs).ControllerPortGroupId);
                if (order == 0)
                {
                    order = lhs.LogicalId.CompareTo(rhs.LogicalId); // If the controllers are the same, order by logical id
                }
                return order;
            });

            // Construct the DTOs - these are constants in a connection session
            ControllerPortList controllerPortList = ControllerPortList.Create(portList);

            // Get the addresses for each port
            AddressGroup addressGroup = this.GetAddressGroup(controllerPortList);

            // Gets the connection retry bands.
            CommandControllerSection controlSection = CommandControllerSection.Current;

            // Use the configured connection bands to create the connection list.
            int[] connectionBandOrder = new int[controlSection.RoutingRetryBands.Keys.Count];
            controlSection.RoutingRetryBands.Keys.CopyTo(connectionBandOrder, 0);
            int currentBand = 0;
            int currentBandCount = 0;
            // With no configured bands, this index throws before any connection is built.
            int maxAllowedInBand = connectionBandOrder[currentBand];
            int maxMessagesOnAddress = controlSection.RoutingRetryBands[maxAllowedInBand];
            bool completedFullRound = false;
            for (int metricIndex = 0; metricIndex < addressGroup.MetricCount; metricIndex++)
            {
                int metric = addressGroup.MetricForIndex(metricIndex);
                // Metrics below the current band's minimum are skipped entirely, not deferred.
                if (metric < maxAllowedInBand)
                {
                    continue;
                }
                // A new pool is built for every metric, but it shares the group's counter
                // dictionaries. Picks made at earlier metrics therefore push the same port,
                // address or protocol service further back here.
                ControllerConnectionProcessor.OrderedAddressPool availableSends = addressGroup.GetAddressPool(metricIndex);
                bool firstMetricRetry = true;
                // Next removes each entry it returns, so an address is listed at most once per
                // metric pool. When the pool empties, the loop falls through to the next metric
                // with the band count unchanged.
                while (availableSends.Count > 0)
                {
                    ConnectionAddress address = availableSends.Next();
                    AlveVik pobject = portList[address.PortIndex];
                    int portId = pobject.PhysicalId;
                    AlveVikGeneric genericPort = pobject as AlveVikGeneric;
                    // For generic ports, the reported physical id is replaced by the port number
                    // on its parent.
                    if (genericPort != null)
                    {
                        Port8003ConfigurationBase updatedPort = genericPort.GetUpdatedDataObject() as Port8003ConfigurationBase;
                        portId = (int)updatedPort.PortNumberOnParent;
                    }
                    ControllerConnection connection = new ControllerConnection
                    {
                        Address = address.ConnectAddress,
                        ControllerPortPhysicalId = portId,
                        DataTransferAllowed = address.DataTransferAllowed,
                        HeartbeatTypeLogicalId = address.HeartbeatTypeLogicalId,
                        HighEventsPreferred = address.HighEventsPreferred,
                        LowEventsAllowed = address.LowEventsAllowed,
                        LowEventsCount = address.LowEventsCount,
                        Metric = address.Metric,
                        RetryTime = address.RetryTime,
                        OperateInDisasterMode = address.OperateInDisasterMode,
                        ProtocolType = address.ProtocolType,
                        UseAlternativeRouter = address.UseAlternativeRouter,
                        EnableFullDataEncryption = address.EnableFullDataEncryption,
                        HashAlgorithm = address.HashType,
                        ProtocolServiceId = address.ProtocolServiceId
                    };
                    collection.Add(connection);
                    
                    // Flag the capabilities
                    allowsHighPriorityEvents |= connection.HighEventsPreferred;
                    allowsLowPriorityEvents |= connection.LowEventsAllowed;
                    allowsDataTransfer |= connection.DataTransferAllowed;

                    // Increment all counts if this is the first time through this loop - we need to account for the currently selected addresses first before we make any changes.
                    if (firstMetricRetry)
                    {
                        // Indexing throws if the key is absent. The constructor pre-filled these
                        // dictionaries from the same address table, with the same separator
                        // cleaning, so every FullAddress and ProtocolServiceId built in
                        // AddressGroup.Create is present.
                        Counter addressCounter = this.processorAddressCounters[address.FullAddress];
                        Counter protocolServiceCounter = this.processorProtocolServiceCounters[address.ProtocolServiceId];
                        addressCounter.Increment();
                        protocolServiceCounter.Increment();
                        firstMetricRetry = false;
                    }

                    // Counts connections added in the current band across all addresses and
                    // metrics, not per address.
                    currentBandCount++;
                    if (currentBandCount >= maxMessagesOnAddress) // If we've reached the end of a band on this address
                    {
                        // Move to the next band, and only drop to the next metric band
                        currentBand++;
                        // Running past the last band ends the whole calculation, including any
                        // metrics not yet visited.
                        if (currentBand >= connectionBandOrder.Length) // We've reached the final band
                        {
                            completedFullRound = true;
                            break; // Break this while loop
                        }
                        currentBandCount = 0;
                        maxAllowedInBand = connectionBandOrder[currentBand];
                        maxMessagesOnAddress = controlSection.RoutingRetryBands[maxAllowedInBand];

                        // The new band may still accept this metric. In that case the loop keeps
                        // drawing from the same pool; otherwise it moves on to the next higher
                        // metric.
                        if (metric < maxAllowedInBand) // If we've reached the end of a metric band
                        {
                            break; // Break this while loop
                        }
                    }
                }
                
                // Clean out to exit
                if (completedFullRound) break;
            }

            // The capability warnings are only meaningful when at least one route exists; with
            // none, the single "no connections" warning is logged instead.
            if (collection.Count > 0)
            {
                // Only check for errors if we managed to build some connections
                StringBuilder errorString = new StringBuilder();
                // A capability counts as supported if any selected connection allows it. The
                // warning lists each unsupported one, separated by commas, for example "low
                // priority event, data transfer".
                if (!allowsHighPriorityEvents)
                {
                    errorString.Append("high priority event");
                }
                if (!allowsLowPriorityEvents)
                {
                    if (errorString.Length > 0) errorString.Append(", ");
                    errorString.Append("low priority event");
                }
                if (!allowsDataTransfer)
                {
                    if (errorString.Length > 0) errorString.Append(", ");
                    errorString.Append("data transfer");
                }
                if (errorString.Length > 0)
                {
                    log.Warn(string.Format(CultureInfo.InvariantCulture, "Incoming routing for controller {0} is missing support for the following protocols: {1}.", controllerId, errorString));
                }
            }
            else
            {
                log.Warn(string.Format(CultureInfo.InvariantCulture, "Incoming routing for controller {0} has no connections available.", controllerId));
            }
        }

        /// <summary>
        /// Gets the address group.
        /// </summary>
        /// <param name="controllerPortList">The controller port list.</param>
        /// <returns>ControllerConnectionProcessor.AddressGroup.</returns>
        private ControllerConnectionProcessor.AddressGroup GetAddressGroup(ControllerPortList controllerPortList)
        {
            Interlocked.Increment(ref globalIndex);

            return AddressGroup.Create(controllerPortList, this.processorIndex, this.processorAddressCounters, this.processorProtocolServiceCounters, this.connectionData);
        }

        /// <summary>
        /// Gets the dialing rule collection.
        /// </summary>
        /// <returns>Solrovia.ApplicationServer.Common.DialingRuleCollection.</returns>
        private static DialingRuleCollection GetDialingRuleCollection()
        {
            CommandControllerSection commandControllerData = CommandControllerSection.Current;
            string xml = commandControllerData.DialingRulesXml;
            // The parsed rules are cached statically and only re-parsed when the configured XML
            // text changes.
            if (cacheDialingRulesXml != xml)
            {
                cacheDialingRulesXml = xml;
                if (string.IsNullOrEmpty(cacheDialingRulesXml))
                {
                    cacheDialingRules = new DialingRuleCollection();
                }
                else
                {
                    cacheDialingRules = DialingRuleCollection.FromXml(xml);
                }
            }

            // Covers FromXml returning null, so callers always receive a collection.
            if (cacheDialingRules == null)
            {
                cacheDialingRules = new DialingRuleCollection();
            }
            return cacheDialingRules;
        }

        /// <summary>
        /// Class ControllerPortList.
        /// </summary>
        private class ControllerPortList
        {
            /// <summary>
            /// The controller local telephone full numbers
            /// </summary>
            private string[] controllerLocalTelephoneFullNumbers;
            /// <summary>
            /// The controller port groups
            /// </summary>
            private int[] controllerPortGroups;

            /// <summary>
            /// Prevents a default instance of the <see cref="ControllerPortList" /> class from being created.
            /// </summary>
            private ControllerPortList()
            {
            }

            /// <summary>
            /// Gets the count.
            /// </summary>
            /// <value>The count.</value>
            public int Count
            {
                // Both arrays are sized from the same list, so this is also the telephone array
                // length.
                get { return this.controllerPortGroups.Length; }
            }

            /// <summary>
            /// Gets the local telephone full number.
            /// </summary>
            /// <param name="index">The index.</param>
            /// <returns>System.String.</returns>
            public string GetLocalTelephoneFullNumber(int index)
            {
                return this.controllerLocalTelephoneFullNumbers[index];
            }

            /// <summary>
            /// Gets the port group id.
            /// </summary>
            /// <param name="index">The index.</param>
            /// <returns>System.Int32.</returns>
            public int GetPortGroupId(int index)
            {
                return this.controllerPortGroups[index];
            }

            /// <summary>
            /// Creates the specified solrovia port list.
            /// </summary>
            /// <param name="solroviaPortList">The solrovia port list.</param>
            /// <returns>ControllerConnectionProcessor.ControllerPortList.</returns>
            public static ControllerPortList Create(IList<AlveVik> solroviaPortList)
            {
                ControllerPortList controllerPortList = new ControllerPortList();
                controllerPortList.controllerLocalTelephoneFullNumbers = new string[solroviaPortList.Count];
                controllerPortList.controllerPortGroups = new int[solroviaPortList.Count];
                for (int n = 0; n < solroviaPortList.Count; n++)
                {
                    string localFullTelephoneNumber = null;
                    Type dataType = solroviaPortList[n].GetType();
                    // Exact type match: subclasses of these types match neither branch, leaving
                    // group id 0 and no local number.
                    if (dataType == typeof(SolroviaPort))
                    {
                        SolroviaPort pport = solroviaPortList[n] as SolroviaPort;
                        controllerPortList.controllerPortGroups[n] = pport.ControllerPortGroupId;
                        // Only dial-up protocol settings supply a local telephone number; other
                        // ports leave it null, which disables dialing rule conversion for their
                        // addresses.
                        RtuDialupProtocol rtuDialupProtocol = pport.PortProtocolSetting as RtuDialupProtocol;
                        if (rtuDialupProtocol != null)
                        {
                            localFullTelephoneNumber = rtuDialupProtocol.LinkLevel.DialupParmSetting.DluPhoneNumber;
                        }
                    }
                    else if (dataType == typeof(AlveVikGeneric))
                    {
                        AlveVikGeneric genport = solroviaPortList[n] as AlveVikGeneric;
                        controllerPortList.controllerPortGroups[n] = genport.ControllerPortGroupId;
                        Port8003DialupPortConfiguration p8003config = genport.GetUpdatedDataObject() as Port8003DialupPortConfiguration;
                        if (p8003config != null)
                        {
                            localFullTelephoneNumber = p8003config.LocalPhoneNumber;
                        }
                    }
                    controllerPortList.controllerLocalTelephoneFullNumbers[n] = localFullTelephoneNumber;
                }
                return controllerPortList;
            }
        }

        /// <summary>
        /// Class AddressGroup.
        /// </summary>
        private class AddressGroup
        {
            /// <summary>
            /// The address by port index
            /// </summary>
            private Dictionary<int, List<string>> addressByPortIndex;
            /// <summary>
            /// The connection list by metric
            /// </summary>
            private Dictionary<int, List<ConnectionAddress>> connectionListByMetric;
            /// <summary>
            /// The controller address counters
            /// </summary>
            private Dictionary<string, Counter> controllerAddressCounters;
            /// <summary>
            /// The controller port counters
            /// </summary>
            private Dictionary<int, Counter> controllerPortCounters;
            /// <summary>
            /// The controller protocol service counters
            /// </summary>
            private Dictionary<int, Counter> controllerProtocolServiceCounters;
            /// <summary>
            /// The metric lookup
            /// </summary>
            private List<int> metricLookup;
            /// <summary>
            /// The total count
            /// </summary>
            private int totalCount;

            /// <summary>
            /// Prevents a default instance of the <see cref="AddressGroup" /> class from being created.
            /// </summary>
            private AddressGroup()
            {
                this.addressByPortIndex = new Dictionary<int, List<string>>();
                this.connectionListByMetric = new Dictionary<int, List<ConnectionAddress>>();
            }

            /// <summary>
            /// Gets the metric count.
            /// </summary>
            /// <value>The metric count.</value>
            public int MetricCount
            {
                get { return this.metricLookup.Count; }
            }

            /// <summary>
            /// Creates the specified controller port list.
            /// </summary>
            /// <param name="controllerPortList">The controller port list.</param>
            /// <param name="processorIndex">Index of the processor.</param>
            /// <param name="processorAddressCounters">The processor address counters.</param>
            /// <param name="processorProtocolServiceCounters">The processor protocol service counters.</param>
            /// <param name="connectionData">The connection data.</param>
            /// <returns>ControllerConnectionProcessor.AddressGroup.</returns>
            public static AddressGroup Create(ControllerPortList controllerPortList, int processorIndex, Dictionary<string, Counter> processorAddressCounters, Dictionary<int, Counter> processorProtocolServiceCounters, DataSet connectionData)
            {
                AddressGroup addressGroup = new AddressGroup();

                // Copy the processor's counter collections to our dictionaries, so we can increment as we select addresses.
                addressGroup.controllerAddressCounters = new Dictionary<string, Counter>();
                Counter selectedCounter;
                foreach (var kvp in processorAddressCounters)
                {
                    selectedCounter = new Counter(kvp.Value.Value);
                    addressGroup.controllerAddressCounters.Add(kvp.Key, selectedCounter);
                }
                addressGroup.controllerProtocolServiceCounters = new Dictionary<int, Counter>();
                Counter protocolServiceCounter;
                foreach (var kvp in processorProtocolServiceCounters)
                {
                    protocolServiceCounter = new Counter(kvp.Value.Value);
                    addressGroup.controllerProtocolServiceCounters.Add(kvp.Key, protocolServiceCounter);
                }

                // Initialize the controller port counters - these are unique to each connection collection process and do begin at zero.
                addressGroup.controllerPortCounters = new Dictionary<int, Counter>();
                // Port counters are keyed by port index and always start at zero for each
                // calculation, unlike address and protocol service counters, which carry history
                // from earlier calls.
                for (int n = 0; n < controllerPortList.Count; n++)
                {
                    addressGroup.controllerPortCounters[n] = new Counter();
                }

                for (int portIndex = 0; portIndex < controllerPortList.Count; portIndex++)
                {
                    int controllerPortGroupId = controllerPortList.GetPortGroupId(portIndex);
                    string controllerLocalTelephoneFullNumber = controllerPortList.GetLocalTelephoneFullNumber(portIndex);

                    // Table 0 holds the routes of each controller port group with their metric and
                    // flags. Table 1 holds the addresses of each port group.
                    DataTable dtResults = connectionData.Tables[0];
                    DataTable dtAddresses = connectionData.Tables[1];

                    // Reading routes in ascending metric order matters because Add keeps only the
                    // first occurrence of an address on a port, so that occurrence is the lowest
                    // metric.
                    var results =
                        from row in dtResults.AsEnumerable()
                        where row.Field<int>("ControllerPortGroupId") == controllerPortGroupId
                        orderby row.Field<int>("Metric")
                        select row;
                    foreach (DataRow dr in results)
                    {
                        int portGroupId = dr.Field<int>("PortGroupId");
                        // Ordering by protocol service id fixes the read position n used for the
                        // rotated ListOrder below.
                        var addresses =
                            from row in dtAddresses.AsEnumerable()
                            where row.Field<int>("PortGroupId") == portGroupId
                            orderby row.Field<long>("ProtocolServiceId")
                            select row;
                        foreach (DataRow drAddress in addresses)
                        {
                            string connectAddress = string.Empty;
                            string fullAddress = string.Empty;
                            if (!drAddress.IsNull("IPEndpointAddress"))
                            {
                                fullAddress = drAddress.Field<string>("IPEndpointAddress");
                                connectAddress = fullAddress;
                            }
                            else if(!drAddress.IsNull("TelephoneAddress"))
                            {
                                // FullAddress stays in the cleaned, unconverted form because it is
                                // the counter key. ConnectAddress is the form actually dialed.
                                fullAddress = drAddress.Field<string>("TelephoneAddress");
                                fullAddress = TelephoneNumberConverter.CleanSeparators(fullAddress);
                                // Dialing rules are applied only when the port has a local number.
                                // If conversion yields nothing, the cleaned number is dialed as
                                // is.
                                if (!string.IsNullOrEmpty(controllerLocalTelephoneFullNumber))
                                {
                                    var dialingRules = ControllerConnectionProcessor.GetDialingRuleCollection();
                                    connectAddress = dialingRules.ConvertTelephoneNumber(controllerLocalTelephoneFullNumber, fullAddress);
                                    if (string.IsNullOrEmpty(connectAddress))
                                    {
                                        connectAddress = fullAddress;
                                    }
                                }
                                else
                                {
                                    connectAddress = fullAddress;
                                }
                            }
                            // Rows with neither an IP endpoint nor a telephone address are
                            // skipped, as in the constructor.
                            if (!string.IsNullOrEmpty(fullAddress))
                            {
                                ConnectionAddress newAddress = new ConnectionAddress
                                {
                                    ConnectAddress = connectAddress,
                                    DataTransferAllowed = dr.Field<bool>("DataTransferAllowed"),
                                    FullAddress = fullAddress,
                                    HeartbeatTypeLogicalId = dr.Field<int>("HeartbeatTypeLogicalId"),
                                    HighEventsPreferred = dr.Field<bool>("HighEventsPreferred"),
                                    LowEventsAllowed = dr.Field<bool>("LowEventsAllowed"),
                                    LowEventsCount = dr.Field<int>("LowEventsCount"),
                                    Metric = dr.Field<int>("Metric"),
                                    PortIndex = portIndex, // Keep track of the port order
                                    ProtocolServiceId = (int)drAddress.Field<long>("ProtocolServiceId"),
                                    RetryTime = new TimeSpan(dr.Field<long>("RetryTimeTicks")),
                                    OperateInDisasterMode = dr.Field<bool>("OperateInDisasterMode"),
                                    ProtocolType = (MessageFormat)Enum.Parse(typeof(MessageFormat), dr.Field<string>("ProtocolType"), false),
                                    UseAlternativeRouter = dr.Field<int>("UseAlternativeRouter") > 0,
                                    EnableFullDataEncryption = dr.Field<bool>("EnableFullDataEncryption"),
                                    HashType = (HashAlgorithmType)Enum.Parse(typeof(HashAlgorithmType), dr.Field<string>("HashType"), false)
                                };
                                addressGroup.Add(newAddress);
                            }
                        }
                    }
                }

                // Build the metric lookup list.
                addressGroup.metricLookup = new List<int>(addressGroup.connectionListByMetric.Keys);
                // Ascending order means lower metrics are tried first.
                addressGroup.metricLookup.Sort();

                // Create the list order, which they are originally read in based on the sort order query
                // We use the processor index to force a different polling order per processor - this allows us to account for unique addresses, but distribute the message load over different addresses.
                int currentListCount;
                ConnectionAddress currentConnection;
                int listIndex;
                foreach (KeyValuePair<int, List<ControllerConnectionProcessor.ConnectionAddress>> kvp in addressGroup.connectionListByMetric)
                {
                    currentListCount = kvp.Value.Count;
                    for (int n = 0; n < currentListCount; n++)
                    {
                        currentConnection = kvp.Value[n];
                        // Rotates the read order by the processor index, so processors sharing the
                        // same routes start on different entries. For example, with 3 entries and
                        // processorIndex 5, entries n = 0, 1, 2 get ListOrder 2, 0, 1. The values
                        // are always a permutation of 0..count-1 within one metric, which keeps
                        // the SortedList keys in a pool distinct even when every counter is equal.
                        listIndex = (n + processorIndex) % currentListCount;
                        currentConnection.ListOrder = listIndex;
                    }
                }
                return addressGroup;
            }

            /// <summary>
            /// Returns the pool of addresses that can be sent messages on.
            /// </summary>
            /// <param name="metricIndex">Index of the metric.</param>
            /// <returns>The list</returns>
            public OrderedAddressPool GetAddressPool(int metricIndex)
            {
                OrderedAddressPool addressPool = new OrderedAddressPool(this.controllerAddressCounters, this.controllerPortCounters, this.controllerProtocolServiceCounters);
                int metric = this.metricLookup[metricIndex];
                // The metric comes from metricLookup, so the key always exists in
                // connectionListByMetric.
                List<ConnectionAddress> addressList = this.connectionListByMetric[metric];
                foreach (ConnectionAddress connectionAddress in addressList)
                {
                    addressPool.Add(connectionAddress);
                }
                return addressPool;
            }

            /// <summary>
            /// Returns the metric for the index given.
            /// </summary>
            /// <param name="metricIndex">Index of the metric.</param>
            /// <returns>System.Int32.</returns>
            public int MetricForIndex(int metricIndex)
            {
                int metric = this.metricLookup[metricIndex];
                return metric;
            }

            /// <summary>
            /// Adds the specified connection address.
            /// </summary>
            /// <param name="connectionAddress">The connection address.</param>
            private void Add(ConnectionAddress connectionAddress)
            {
                List<string> addressList;
                // Lists are kept per port index, so the same address on different ports is kept
                // once for each port.
                if (!this.addressByPortIndex.TryGetValue(connectionAddress.PortIndex, out addressList))
                {
                    addressList = new List<string>();
                    this.addressByPortIndex.Add(connectionAddress.PortIndex, addressList);
                }
                // An address already seen on the same port is dropped, even if it appears under
                // another metric or protocol service. Deduplication is by the dialed form, per
                // port.
                if (!addressList.Contains(connectionAddress.ConnectAddress))
                {
                    addressList.Add(connectionAddress.ConnectAddress);
                    int metric = connectionAddress.Metric;
                    List<ConnectionAddress> metricList;
                    if (!this.connectionListByMetric.TryGetValue(metric, out metricList))
                    {
                        metricList = new List<ConnectionAddress>();
                        this.connectionListByMetric.Add(metric, metricList);
                    }
                    metricList.Add(connectionAddress);
                    totalCount++;
                }
            }
        }

        /// <summary>
        /// Class OrderedAddressPool.
        /// </summary>
        private class OrderedAddressPool
        {
            /// <summary>
            /// The controller address counters
            /// </summary>
            private Dictionary<string, Counter> controllerAddressCounters;
            /// <summary>
            /// The controller port counters
            /// </summary>
            private Dictionary<int, Counter> controllerPortCounters;
            /// <summary>
            /// The controller protocol service counters
            /// </summary>
            private Dictionary<int, Counter> controllerProtocolServiceCounters;
            /// <summary>
            /// The sorted connections
            /// </summary>
            private SortedList<ConnectionOrder, ConnectionAddress> sortedConnections;

            /// <summary>
            /// Initializes a new instance of the <see cref="OrderedAddressPool" /> class.
            /// </summary>
            /// <param name="controllerAddressCounters">The controller address counters.</param>
            /// <param name="controllerPortCounters">The controller port counters.</param>
            /// <param name="controllerProtocolServiceCounters">The controller protocol service counters.</param>
            public OrderedAddressPool(Dictionary<string, Counter> controllerAddressCounters, Dictionary<int, Counter> controllerPortCounters, Dictionary<int, Counter> controllerProtocolServiceCounters)
            {
                this.controllerAddressCounters = controllerAddressCounters;
                this.controllerPortCounters = controllerPortCounters;
                this.controllerProtocolServiceCounters = controllerProtocolServiceCounters;
                this.sortedConnections = new SortedList<ConnectionOrder, ConnectionAddress>();
            }

            /// <summary>
            /// Gets the count.
            /// </summary>
            /// <value>The count.</value>
            public int Count
            {
                get { return this.sortedConnections.Count; }
            }

            /// <summary>
            /// Returns the next address to send on, based on the sorted order of components.
            /// </summary>
            /// <returns>Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.ControllerConnectionProcessor.ConnectionAddress.</returns>
            public ConnectionAddress Next()
            {
                // Callers must check Count first; FillControllerConnectionCollection loops only
                // while Count is above zero.
                if (this.sortedConnections.Count == 0) throw new InvalidOperationException("No addresses left in queue.");
                ConnectionAddress connection = null;
                bool connectionOrderFound = false;
                Counter controllerPortCounter, controllerAddressCounter, controllerProtocolServiceCounter;
                while (!connectionOrderFound)
                {
                    // Counters are shared by every entry in the pool and by every pool from this
                    // group, so a stored key goes stale as soon as another pick increments a port,
                    // address or protocol service counter. The head is removed and its key worked
                    // out again. If the key is unchanged, the head is the true minimum. Otherwise
                    // it is put back at its new place and the next head is tried. Counters only
                    // ever increase, so a recomputed key is never smaller than the old one, and
                    // the loop ends once the head's key is current.
                    connection = this.sortedConnections.Values[0];
                    ConnectionOrder oldConnectionOrder = this.sortedConnections.Keys[0];
                    this.sortedConnections.RemoveAt(0);
                    ConnectionOrder newConnectionOrder = this.GetConnectionOrder(connection);
                    if (newConnectionOrder.Equals(oldConnectionOrder))
                    {
                        connectionOrderFound = true;
                    }
                    else
                    {
                        // Something changed, so reinsert it at a new location.
                        this.sortedConnections.Add(newConnectionOrder, connection);
                    }
                }
                // The returned entry's port, address and protocol service counters are raised so
                // that the next call ranks it and its siblings lower.
                controllerPortCounter = this.controllerPortCounters[connection.PortIndex];
                controllerAddressCounter = this.controllerAddressCounters[connection.FullAddress];
                controllerProtocolServiceCounter = this.controllerProtocolServiceCounters[connection.ProtocolServiceId];
                controllerPortCounter.Increment();
                controllerAddressCounter.Increment();
                controllerProtocolServiceCounter.Increment();
                return connection;
            }

            /// <summary>
            /// Adds the specified connection address.
            /// </summary>
            /// <param name="connectionAddress">The connection address.</param>
            public void Add(ConnectionAddress connectionAddress)
            {
                // The key is taken from the counters at the time of adding, and Next refreshes it
                // lazily.
                ConnectionOrder connectionOrder = this.GetConnectionOrder(connectionAddress);
                this.sortedConnections.Add(connectionOrder, connectionAddress);
            }

            /// <summary>
            /// Gets the order of the connection.
            /// </summary>
            /// <param name="connectionAddress">The connection address.</param>
            /// <returns>Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.ControllerConnectionProcessor.ConnectionOrder.</returns>
            private ConnectionOrder GetConnectionOrder(ConnectionAddress connectionAddress)
            {
                Counter controllerPortCounter = this.controllerPortCounters[connectionAddress.PortIndex];
                Counter controllerAddressCounter = this.controllerAddressCounters[connectionAddress.FullAddress];
                Counter controllerProtocolServiceTransaction = this.controllerProtocolServiceCounters[connectionAddress.ProtocolServiceId];
                // Argument order must match the constructor: port, address, protocol service, list
                // order. That is also the comparison priority.
                ConnectionOrder connectionOrder = new ConnectionOrder(controllerPortCounter.Value, controllerAddressCounter.Value, controllerProtocolServiceTransaction.Value, connectionAddress.ListOrder);
                return connectionOrder;
            }
        }

        /// <summary>
        /// Class ConnectionAddress.
        /// </summary>
        private class ConnectionAddress
        {
            /// <summary>
            /// Gets or sets the connect address.
            /// </summary>
            /// <value>The connect address.</value>
            public string ConnectAddress { get; set; }
            /// <summary>
            /// Gets or sets a value indicating whether [data transfer allowed].
            /// </summary>
            /// <value><c>true</c> if [data transfer allowed]; otherwise, <c>false</c>.</value>
            public bool DataTransferAllowed { get; set; }
            /// <summary>
            /// Gets or sets the full address.
            /// </summary>
            /// <value>The full address.</value>
            public string FullAddress { get; set; }
            /// <summary>
            /// Gets or sets the heartbeat type logical id.
            /// </summary>
            /// <value>The heartbeat type logical id.</value>
            public int HeartbeatTypeLogicalId { get; set; }
            /// <summary>
            /// Gets or sets a value indicating whether [high events preferred].
            /// </summary>
            /// <value><c>true</c> if [high events preferred]; otherwise, <c>false</c>.</value>
            public bool HighEventsPreferred { get; set; }
            /// <summary>
            /// Gets or sets a value indicating whether [low events allowed].
            /// </summary>
            /// <value><c>true</c> if [low events allowed]; otherwise, <c>false</c>.</value>
            public bool LowEventsAllowed { get; set; }
            /// <summary>
            /// Gets or sets the low events count.
            /// </summary>
            /// <value>The low events count.</value>
            public int LowEventsCount { get; set; }
            /// <summary>
            /// Gets or sets the metric.
            /// </summary>
            /// <value>The metric.</value>
            public int Metric { get; set; }
            /// <summary>
            /// Gets or sets the list order.
            /// </summary>
            /// <value>The list order.</value>
            public int ListOrder { get; set; }
            /// <summary>
            /// Gets or sets the index of the port.
            /// </summary>
            /// <value>The index of the port.</value>
            public int PortIndex { get; set; }
            /// <summary>
            /// Gets or sets the protocol service id.
            /// </summary>
            /// <value>The protocol service id.</value>
            public int ProtocolServiceId { get; set; }
            /// <summary>
            /// Gets or sets the retry time.
            /// </summary>
            /// <value>The retry time.</value>
            public TimeSpan RetryTime { get; set; }
            /// <summary>
            /// Gets or sets a value indicating whether [operate in disaster mode].
            /// </summary>
            /// <value><c>true</c> if [operate in disaster mode]; otherwise, <c>false</c>.</value>
            public bool OperateInDisasterMode { get; set; }
            /// <summary>
            /// Gets or sets the type of the protocol.
            /// </summary>
            /// <value>The type of the protocol.</value>
            public MessageFormat ProtocolType { get; set; }
            /// <summary>
            /// Gets or sets a value indicating whether to [use alternative router].
            /// </summary>
            /// <value><c>true</c> if [use alternative router]; otherwise, <c>false</c>.</value>
            public bool UseAlternativeRouter { get; set; }
            /// <summary>
            /// Gets or sets a value indicating whether [enable full data encryption].
            /// </summary>
            /// <value><c>true</c> if [enable full data encryption]; otherwise, <c>false</c>.</value>
            public bool EnableFullDataEncryption { get; set; }
            /// <summary>
            /// Gets or sets the type of the hash.
            /// </summary>
            /// <value>The type of the hash.</value>
            public HashAlgorithmType HashType { get; set; }
        }

        /// <summary>
        /// Class ConnectionOrder.
        /// </summary>
        private class ConnectionOrder : IComparable<ConnectionOrder>, IEquatable<ConnectionOrder>
        {
            /// <summary>
            /// The address count
            /// </summary>
            private int addressCount;
            /// <summary>
            /// The list order
            /// </summary>
            private int listOrder;
            /// <summary>
            /// The port count
            /// </summary>
            private int portCount;
            /// <summary>
            /// The protocol service count
            /// </summary>
            private int protocolServiceCount;

            /// <summary>
            /// Initializes a new instance of the <see cref="ConnectionOrder" /> class.
            /// </summary>
            /// <param name="portCount">The port count.</param>
            /// <param name="addressCount">The address count.</param>
            /// <param name="protocolServiceCount">The protocol service transaction count.</param>
            /// <param name="listOrder">The list order.</param>
            public ConnectionOrder(int portCount, int addressCount, int protocolServiceCount, int listOrder)
            {
                this.portCount = portCount;
                this.addressCount = addressCount;
                this.protocolServiceCount = protocolServiceCount;
                this.listOrder = listOrder;
            }

            /// <summary>
            /// Compares this instance with the specified other.
            /// </summary>
            /// <param name="other">The other.</param>
            /// <returns>System.Int32.</returns>
            public int CompareTo(ConnectionOrder other)
            {
                // Any instance sorts after null.
                if (other == null) return 1;
                // Ranking is by port use first, then address use, then protocol service use, then
                // rotated list order, with the lowest counts first. This spreads picks across
                // ports before addresses and protocol services.
                int compareValue = this.portCount.CompareTo(other.portCount);
                if (compareValue == 0)
                {
                    compareValue = this.addressCount.CompareTo(other.addressCount);
                    if (compareValue == 0)
                    {
                        compareValue = this.protocolServiceCount.CompareTo(other.protocolServiceCount);
                        if (compareValue == 0)
                        {
                            // ListOrder is the last tie-breaker. Because it is unique within one
                            // metric's pool, two entries of the same pool never compare equal, so
                            // SortedList.Add does not reject a duplicate key.
                            compareValue = this.listOrder.CompareTo(other.listOrder);
                        }
                    }
                }
                return compareValue;
            }

            /// <summary>
            /// Determines whether the specified <see cref="ConnectionOrder" /> is equal to this instance.
            /// </summary>
            /// <param name="other">The <see cref="ConnectionOrder" /> to compare with this instance.</param>
            /// <returns><c>true</c> if the specified <see cref="ConnectionOrder" /> is equal to this instance; otherwise, <c>false</c>.</returns>
            public bool Equals(ConnectionOrder other)
            {
                // Equality means equal in all four ranking fields, consistent with CompareTo.
                return this.CompareTo(other) == 0;
            }

            /// <summary>
            /// Determines whether the specified <see cref="object" /> is equal to this instance.
            /// </summary>
            /// <param name="obj">The object to compare with the current object.</param>
            /// <returns><c>true</c> if the specified <see cref="object" /> is equal to this instance; otherwise, <c>false</c>.</returns>
            public override bool Equals(object obj)
            {
                ConnectionOrder co = obj as ConnectionOrder;
                return this.CompareTo(co) == 0;
            }

            /// <summary>
            /// Returns a hash code for this object.
            /// </summary>
            /// <returns>An integer hash code value.</returns>
            public override int GetHashCode()
            {
                // Equal instances have equal fields, so they hash alike, as Equals requires.
                int hash = this.portCount ^ this.addressCount ^ this.protocolServiceCount ^ this.listOrder;
                return hash;
            }
        }

        /// <summary>
        /// Class Counter.
        /// </summary>
        private class Counter
        {
            /// <summary>
            /// The value
            /// </summary>
            private int value;

            /// <summary>
            /// Initializes a new instance of the <see cref="Counter"/> class.
            /// </summary>
            public Counter()
            {
            }

            /// <summary>
            /// Initializes a new instance of the <see cref="Counter"/> class.
            /// </summary>
            /// <param name="startingValue">The starting value.</param>
            public Counter(int startingValue)
            {
                this.value = startingValue;
            }

            /// <summary>
            /// Gets the value.
            /// </summary>
            /// <value>The value.</value>
            public int Value
            {
                get { return this.value; }
            }

            /// <summary>
            /// Increments this instance.
            /// </summary>
            public void Increment()
            {
                // Interlocked keeps increments atomic if counters are ever shared between threads.
                Interlocked.Increment(ref this.value);
            }
        }
    }
}
