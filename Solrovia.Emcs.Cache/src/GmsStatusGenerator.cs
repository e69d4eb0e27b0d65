/*
 * Turns one site status event into an ordered series of legacy GMS status packets. Node states are
 * grouped by kind in a fixed order (devices, inputs, outputs, readers, doors, areas); inputs,
 * outputs and doors keep only states with at least one listed flag raised, and each group is split
 * into packets of up to 75 states. All packets from one call share a session number and are
 * numbered from zero across all groups, and the final one is marked as the last packet; controller
 * legacy status, when given, is copied onto each.
 */
using Solrovia.Core.Contracts.Status;
using Solrovia.Events.EventsCommon.Status;
using Solrovia.Messaging;
using Solrovia.Messaging.Enums;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Solrovia.Emcs.Cache
{
    /// <summary>
    /// Status event translation methods.
    /// </summary>
    internal static class GmsStatusGenerator
    {
        /// <summary>
        /// Static counter shared by all calls; each call takes the current value as its session
        /// number and then advances it, so the first call gets 1.
        /// </summary>
        private static int lastSessionId = 1;

        /// <summary>
        /// Generate a set of SiteLegacyGmsStatusEvents for a SiteStatusEvent.
        /// </summary>
        /// <param name="sourceAddress"> Source address </param>
        /// <param name="legacyState"> Controller legacy dataline and backup </param>
        public static IEnumerable<SiteLegacyGmsStatusEvent> GenerateGmsStatusMessages(SiteStatusEvent statusEvent, LogicalAddress sourceAddress, ControllerLegacyStatus legacyState, IDictionary<int, int> inputAreas, IDictionary<int, int> readerAreas, IDictionary<int, int> doorAreas)
        {
            var sessionId = lastSessionId++;

            var siteStatusEvents = new List<SiteLegacyGmsStatusEvent>();

            var nodes = statusEvent.NodeStates;

            // Devices
            siteStatusEvents.AddRange(createStatusEvents(nodes.OfType<DeviceEventState>(), null, statusEvent.EventAddress, sourceAddress));

            // Inputs
            IEnumerable<NodeStateBase> states = from s in statusEvent.NodeStates.OfType<InputEventState>()
                         where s.Active || s.Isolate || s.OpenCircuit || s.ShortCircuit || s.Trouble || s.RangeReduction || s.Mask
                         select s;
            // A group that has an area map passes the full map to every packet of that group;
            // devices, outputs and areas get none.
            var areas = from kvp in inputAreas
                        select new PointAreaData { PointId = kvp.Key, AreaId = kvp.Value };
            siteStatusEvents.AddRange(createStatusEvents(states.ToList(), areas, statusEvent.EventAddress, sourceAddress));

            // Outputs
            states = from s in statusEvent.NodeStates.OfType<OutputEventState>()
                     where s.Active || s.Isolate
                     select s;
            siteStatusEvents.AddRange(createStatusEvents(states.ToList(), null, statusEvent.EventAddress, sourceAddress));

            // Readers
            areas = from kvp in readerAreas
                    select new PointAreaData { PointId = kvp.Key, AreaId = kvp.Value };
            siteStatusEvents.AddRange(createStatusEvents(nodes.OfType<ReaderEventState>(), areas, statusEvent.EventAddress, sourceAddress));

            // Doors
            states = from s in statusEvent.NodeStates.OfType<DoorEventState>()
                     where s.Ajar || s.Isolate || s.Force || s.ContactTrouble || s.EgressTrouble || s.SpareTrouble || s.StrikeTrouble
                     select s;
            areas = from kvp in doorAreas
                    select new PointAreaData { PointId = kvp.Key, AreaId = kvp.Value };
            siteStatusEvents.AddRange(createStatusEvents(states, areas, statusEvent.EventAddress, sourceAddress));

            // Areas
            siteStatusEvents.AddRange(createStatusEvents(nodes.OfType<AreaEventState>(), null, statusEvent.EventAddress, sourceAddress));

            // Example: 3 device packets and 1 input packet get indices 0 to 3, and only index 3
            // has LastPacket set. Skipped when no packets were made.
            if (siteStatusEvents.Any())
            {
                siteStatusEvents.Last().LastPacket = true;
                int packetIndex = 0;

                foreach (var siteLegacyGmsStatusEvent in siteStatusEvents)
                {
                    siteLegacyGmsStatusEvent.PacketIndex = packetIndex++;
                    siteLegacyGmsStatusEvent.SessionId = sessionId;
                    if (legacyState != null)
                    {
                        siteLegacyGmsStatusEvent.CommunicationsStatus = legacyState.CommunicationsStatus;
                        siteLegacyGmsStatusEvent.SystemStatus = legacyState.GraphicStatus;
                    }
                }
            }

            return siteStatusEvents;
        }

        private static IEnumerable<SiteLegacyGmsStatusEvent> createStatusEvents(IEnumerable<NodeStateBase> states, IEnumerable<PointAreaData> areas, LogicalAddress eventAddress, LogicalAddress sourceAddress)
        {
            // Materialises the states once so the emptiness check and the batching don't run the
            // query twice; an empty group yields no packets.
            var nodeStates = states as NodeStateBase[] ?? states.ToArray();
            if (!nodeStates.Any())
                return new List<SiteLegacyGmsStatusEvent>();
            // Batches share one enumerator, so ToArray on each batch must run before the next
            // batch is taken, which happens here as AddRange walks the result. For example, 160
            // states give packets of 75, 75 and 10, each stamped with the time it is built.
            return nodeStates.Batch(75)
                .Select(batchStates => new SiteLegacyGmsStatusEvent(
                    eventAddress,
                    sourceAddress,
                    DateTime.UtcNow,
                    (ushort)eventAddress.NodeId,
                    null,
                    null,
                    CauseType.Unknown,
                    null,
                    batchStates.ToArray(),
                    areas?.ToArray(),
                    MessageFormat.None,
                    null
                ));
        }
    }
}
