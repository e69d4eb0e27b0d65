/*
 * Converts outgoing site events into Zendenex status messages, while Zendenex messages coming in
 * produce an empty list. A site event is translated only when it is a legacy GMS status event that
 * holds nodes. The category of its first node picks the point-state type, and nodes of that
 * category become flat point records. Points are given areas from the event's point-to-area pairs.
 * The records are packed with session, packet-index, last-packet and summary-status data into one
 * status payload, which is wrapped in a ZendenexMessage addressed by the controller's RTU number.
 * Every other input returns null, which callers must handle.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Solrovia.Core.Contracts;
using Solrovia.Messaging;
using Solrovia.Messaging.Enums;
using Solrovia.Events.EventsCommon;
using Solrovia.Events.EventsCommon.Status;
using Solrovia.Events.EventsCommon.Status.Device;
using Solrovia.Emcs.ConfigurationContracts;
using Solrovia.Emcs.Translation.Encoding;
using Solrovia.Emcs.Translation.Zendenex.CommonUse;
using Solrovia.Emcs.Translation.Zendenex.Configuration;
using Solrovia.Emcs.Translation.Zendenex.Events;
using Solrovia.Emcs.Translation.Zendenex.Events.Status;

namespace Solrovia.Emcs.Translation.Zendenex.Translation
{
    /// <summary>
    /// Translates site events into legacy status events.
    /// </summary>
    internal class SiteEventTranslator : EventTranslatorBase
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SiteEventTranslator" /> class.
        /// </summary>
        public SiteEventTranslator(int controllerOffset, int systemId, ISiteTimeZones timeZoneData) 
            : base(controllerOffset, systemId, timeZoneData)
        {
        }

        /// <summary>
        /// Converts the Zendenex message to an openDALLAVAN message.
        /// </summary>
        public override System.Collections.Generic.ICollection<Message> ToOpenSolrovia(ZendenexMessage message, LogicalAddress sourceAddress, int sequenceId, bool sequenceIdReset)
        {
            // Site events are not used
            return new List<Message>();
        }

        /// <summary>
        /// Converts a OpenSolrovia message to Zendenex.
        /// </summary>
        public override ZendenexMessage ToZendenex(Message message)
        {
            // Messages that are not site events are not this translator's concern, so null is
            // returned rather than an exception, letting callers try other translators.
            if (!(message is SiteEventMessage msg))
                return null;

            // Stays null unless the Status branch builds a payload, so the null check before
            // wrapping covers every case that produced nothing.
            ZendenexMessageBase response = null;

            // Only Status is handled; every other event type falls to the default branch and
            // returns null straight away.
            switch (msg.EventType)
            {
                case SiteEventType.Status:

                    // The pattern match, null check and Any() together require a legacy status
                    // event with at least one node; a null or empty NodeStates leaves response
                    // null, so the method returns null.
                    if (msg is SiteLegacyGmsStatusEvent state && state.NodeStates != null && state.NodeStates.Any())
                    {
                        var nodes = state.NodeStates;
                        // Explicit narrowing cast; if SessionId is a wider integer, default
                        // unchecked arithmetic keeps only the low eight bits, e.g. 300 becomes 44.
                        var sessionId = (byte) state.SessionId;

                        // The type of node determines what type of state data message this will become.
                        // Lets check the first node.
                        var type = nodes.First().Category;
                        // Assigned in every branch of the category switch, including default, so
                        // it is definitely set before use below.
                        IEnumerable<PointState> pointStates;
                        // Stays None only when the category falls to the default branch.
                        var statusType = StatusType.None;

                        // Check if state has area, source data ion a lookup
                        var areaLookup = state.PointAreas != null
                            ? state.PointAreas.ToDictionary(k => k.PointId, v => v.AreaId)
                            : new Dictionary<int, int>();

                        // One category governs the whole packet: OfType in each branch keeps only
                        // nodes of the matching state type, so nodes of other types in the same
                        // event are silently dropped.
                        switch (type)
                        {
                            case NodeCategory.Device:
                                statusType = StatusType.Device;
                                // Filled in blocks by concrete type, so output order follows the
                                // order of these AddRange calls, not node order, e.g. nodes [8101
                                // id 5, 8003 id 2] come out as [id 2, id 5].
                                var tmpDeviceStates = new List<PointState>();
                                // PowerFail levels map one-to-one onto flags: Low sets PowerFail,
                                // Medium PowerLow, High PowerHigh. Only BatteryFail Low sets
                                // BatteryLow. Any non-zero Isolate value counts as isolated.
                                tmpDeviceStates.AddRange(nodes.OfType<Device8003EventState>()
                                    .Select(s => new DevicePointState
                                    {
                                        Id = (int) s.Id,
                                        HardwareType = HardwareTypeConverter.ConvertToLegacyHardwareType(s.HardwareType),
                                        DeviceType = HardwareTypeConverter.ConvertToSolroviaDeviceType(s.HardwareType),
                                        BatteryLow = s.BatteryFail == BatteryFailState.Low,
                                        InternalBatteryFail = s.InternalBatteryFail,
                                        Isolate = (uint)s.Isolate != 0,
                                        Offline = s.Offline,
                                        PowerFail = s.PowerFail == PowerFailState.Low,
                                        PowerLow = s.PowerFail == PowerFailState.Medium,
                                        PowerHigh = s.PowerFail == PowerFailState.High,
                                        ReportingFail = s.ReportingFail,
                                        Tamper = s.Tamper,
                                    }));
                                // This hardware type adds the lockout flag but carries no power or
                                // battery data.
                                tmpDeviceStates.AddRange(nodes.OfType<Device8101DCEventState>()
                                    .Select(s => new DevicePointState
                                    {
                                        Id = (int)s.Id,
                                        HardwareType = HardwareTypeConverter.ConvertToLegacyHardwareType(s.HardwareType),
                                        DeviceType = HardwareTypeConverter.ConvertToSolroviaDeviceType(s.HardwareType),
                                        OperatorLockout = s.Lockout,
                                        Isolate = (uint)s.Isolate != 0,
                                        Offline = s.Offline,
                                        Tamper = s.Tamper,
                                    }));
                                // Carries the same power and battery mapping as the 8003 block,
                                // but no reporting or internal battery failure.
                                tmpDeviceStates.AddRange(nodes.OfType<Device8501DCEventState>()
                                    .Select(s => new DevicePointState
                                    {
                                        Id = (int)s.Id,
                                        HardwareType = HardwareTypeConverter.ConvertToLegacyHardwareType(s.HardwareType),
                                        DeviceType = HardwareTypeConverter.ConvertToSolroviaDeviceType(s.HardwareType),
                                        Isolate = (uint)s.Isolate != 0,
                                        Offline = s.Offline,
                                        Tamper = s.Tamper,
                                        PowerFail = s.PowerFail == PowerFailState.Low,
                                        PowerLow = s.PowerFail == PowerFailState.Medium,
                                        PowerHigh = s.PowerFail == PowerFailState.High,
                                        BatteryLow = s.BatteryFail == BatteryFailState.Low,
                                    }));
                                // The power-supply mapping is identical to the 8501 block, so a
                                // change to one may need the other.
                                tmpDeviceStates.AddRange(nodes.OfType<Device8303PowerSupplyEventState>()
                                    .Select(s => new DevicePointState
                                    {
                                        Id = (int)s.Id,
                                        HardwareType = HardwareTypeConverter.ConvertToLegacyHardwareType(s.HardwareType),
                                        DeviceType = HardwareTypeConverter.ConvertToSolroviaDeviceType(s.HardwareType),
                                        Isolate = (uint)s.Isolate != 0,
                                        Offline = s.Offline,
                                        Tamper = s.Tamper,
                                        PowerFail = s.PowerFail == PowerFailState.Low,
                                        PowerLow = s.PowerFail == PowerFailState.Medium,
                                        PowerHigh = s.PowerFail == PowerFailState.High,
                                        BatteryLow = s.BatteryFail == BatteryFailState.Low,
                                    }));
                                // Signal levels map Low to SignalFail and Medium to SignalLow; no
                                // other level sets either flag.
                                tmpDeviceStates.AddRange(nodes.OfType<Device8201ExpansionEventState>()
                                    .Select(s => new DevicePointState
                                    {
                                        Id = (int)s.Id,
                                        HardwareType = HardwareTypeConverter.ConvertToLegacyHardwareType(s.HardwareType),
                                        DeviceType = HardwareTypeConverter.ConvertToSolroviaDeviceType(s.HardwareType),
                                        Isolate = (uint)s.Isolate != 0,
                                        Offline = s.Offline,
                                        Tamper = s.Tamper,
                                        SignalFail = s.SignalFail == SignalFailState.Low,
                                        SignalLow = s.SignalFail == SignalFailState.Medium,
                                    }));
                                // This block is the same as the 8201 expansion mapping, differing
                                // only in the source type.
                                tmpDeviceStates.AddRange(nodes.OfType<Device8209ExpansionEventState>()
                                    .Select(s => new DevicePointState
                                    {
                                        Id = (int)s.Id,
                                        HardwareType = HardwareTypeConverter.ConvertToLegacyHardwareType(s.HardwareType),
                                        DeviceType = HardwareTypeConverter.ConvertToSolroviaDeviceType(s.HardwareType),
                                        Isolate = (uint)s.Isolate != 0,
                                        Offline = s.Offline,
                                        Tamper = s.Tamper,
                                        SignalFail = s.SignalFail == SignalFailState.Low,
                                        SignalLow = s.SignalFail == SignalFailState.Medium,
                                    }));
                                // Catch-all for remaining device states with common fields only.
                                // The exclusion list must name every type handled above, otherwise
                                // a node that is also a DeviceEventState would be emitted twice.
                                tmpDeviceStates.AddRange(nodes.OfType<DeviceEventState>()
                                    .Where(s => !( s is Device8003EventState || 
                                                   s is Device8101DCEventState || 
                                                   s is Device8501DCEventState || 
                                                   s is Device8303PowerSupplyEventState || 
                                                   s is Device8201ExpansionEventState ||
                                                   s is Device8209ExpansionEventState))
                                    .Select(s => new DevicePointState
                                    {
                                        Id = (int) s.Id,
                                        HardwareType = HardwareTypeConverter.ConvertToLegacyHardwareType(s.HardwareType),
                                        DeviceType = HardwareTypeConverter.ConvertToSolroviaDeviceType(s.HardwareType),
                                        Isolate = (uint)s.Isolate != 0,
                                        Offline = s.Offline,
                                        Tamper = s.Tamper,
                                    }));

                                // Already a List, so the IList cast below reuses it without
                                // copying.
                                pointStates = tmpDeviceStates;

                                break;
                            case NodeCategory.Input:
                                // Idle inputs are omitted: only those with at least one flag set
                                // are sent. Mask and RangeReduction are folded into Active, e.g.
                                // Mask true and Active false gives Active true.
                                pointStates = nodes.OfType<InputEventState>()
                                    .Where(s=>s.Active || s.Isolate || s.OpenCircuit || s.ShortCircuit || s.Trouble || s.RangeReduction || s.Mask)
                                    .Select(s => new InputPointState
                                        {
                                            Id = (int)s.Id,
                                            Area = areaLookup.ContainsKey((int)s.Id) ? areaLookup[(int)s.Id] : 0,
                                            Active = s.Active || s.Mask || s.RangeReduction, // RangeReduction imply Active
                                            Isolate = s.Isolate,
                                            OpenCircuit = s.OpenCircuit,
                                            ShortCircuit = s.ShortCircuit,
                                            Trouble = s.Trouble,
                                        });
                                statusType = StatusType.Input;
                                break;
                            case NodeCategory.Output:
                                // Only active or isolated outputs are sent; an output with both
                                // flags false does not appear in the packet.
                                pointStates = nodes.OfType<OutputEventState>()
                                    .Where(s => s.Active || s.Isolate)
                                    .Select(s => new OutputPointState
                                        {
                                            Id = (int)s.Id,
                                            Active = s.Active,
                                            Isolate = s.Isolate,
                                        });
                                statusType = StatusType.OutputRelay;
                                break;
                            case NodeCategory.Reader:
                                // No filter here, so every reader node is sent whatever its flags.
                                pointStates = nodes.OfType<ReaderEventState>()
                                    .Select(s => new ReaderPointState
                                    {
                                        Id = (int)s.Id,
                                        Area = areaLookup.ContainsKey((int) s.Id) ? areaLookup[(int) s.Id] : 0,
                                        Isolate = s.Isolate,
                                        CardAndPinOperation = s.CardAndPinOperation,
                                        CardOperation = s.CardOperation,
                                        Unlock = s.Unlock,
                                        Block = s.Block,
                                        Tamper = s.Tamper,
                                        Offline = s.Offline
                                    });
                                statusType = StatusType.Reader;
                                break;
                            case NodeCategory.Door:
                                // A door is sent only if at least one of its seven condition flags
                                // is set.
                                pointStates = nodes.OfType<DoorEventState>()
                                    .Where(s => s.Ajar || s.Isolate || s.Force || s.ContactTrouble || s.EgressTrouble || s.SpareTrouble || s.StrikeTrouble)
                                    .Select(s => new DoorPointState
                                        {
                                            Id = (int)s.Id,
                                            Area = areaLookup.ContainsKey((int) s.Id) ? areaLookup[(int) s.Id] : 0,
                                            Isolate = s.Isolate,
                                            Ajar = s.Ajar,
                                            Force = s.Force,
                                            ContactTrouble = s.ContactTrouble,
                                            EgressTrouble = s.EgressTrouble,
                                            SpareTrouble = s.SpareTrouble,
                                            StrikeTrouble = s.StrikeTrouble,
                                        });
                                statusType = StatusType.Door;
                                break;
                            case NodeCategory.Area:
                                // No filter, so all areas are sent with their arm, duress and test
                                // flags; no area lookup applies here.
                                pointStates = nodes.OfType<AreaEventState>()
                                    .Select(s => new AreaPointState
                                        {
                                            Id = (int)s.Id,
                                            Arm = s.Arm,
                                            Duress = s.Duress,
                                            Test = s.Test,
                                        });
                                statusType = StatusType.Area;
                                break;
                            default:
                                // An unknown category still yields a packet, with no states, size
                                // 0 and status type None, because response is built whenever the
                                // outer check passes.
                                pointStates = new List<PointState>();
                                break;
                        }

                        // Materialises the LINQ projections once, so Any, First and ToArray below
                        // do not each re-run the queries and create new objects.
                        var statesList = pointStates as IList<PointState> ?? pointStates.ToList();

                        // Zero means an empty packet, e.g. all inputs idle after filtering.
                        var size = 0;
                        if (statesList.Any())
                        {
                            // The first entry's size stands for all of them, which holds because
                            // each branch yields only one concrete point-state type.
                            size = statesList.First().StateSize;
                        }

                        var solroviaFlags = Status8003Flags.None;
                        // Marks the final packet of a multi-packet status sequence when the source
                        // event flags it.
                        if (state.LastPacket)
                            solroviaFlags |= Status8003Flags.LastPacket;

                        // Packet index, status type, entry size and both summary statuses are
                        // passed along with the states array; the summary values go through
                        // SummaryStatusConverter first.
                        response = new Solrovia8003StatusEvent(sessionId, solroviaFlags, state.PacketIndex, statusType, size, 
                            SummaryStatusConverter.Convert(state.SystemStatus),
                            SummaryStatusConverter.Convert(state.CommunicationsStatus),
                            statesList.ToArray());
                    }

                    // Reached after a successful build or when the outer check failed; the null
                    // test below tells these apart.
                    break;

                // Non-status site events have no Zendenex form here.
                default:
                    return null;
            }

            // Covers status events that failed the type or non-empty node check.
            if (response == null)
                return null;

            // The RTU number comes from DetermineRtuNumber for this message; the remaining
            // constructor arguments are fixed for every status packet.
            return new ZendenexMessage(DetermineRtuNumber(msg), 0, false, false, response);
        }
    }
}
