using System.Collections.Generic;
using System.Linq;
using Solrovia.Messaging;
using Solrovia.Messaging.Enums;

namespace Solrovia.Emcs.Cache
{
    /// <summary>
    /// Answers the legacy "get controller group status" command of a GMS client: a group of 50
    /// controllers (sites) whose legacy status the cache holds is answered from the cache; a group
    /// none of whose sites the cache has seen is asked of the base station serving those sites,
    /// and its answer comes back through GenerateResponseFromCache.
    /// </summary>
    internal class LegacyResponseGenerator
    {
        private readonly LegacyStatusCache legacyStatusCache;
        private readonly IReceiverStatusCache hardwareStatus;

        public LegacyResponseGenerator(LegacyStatusCache legacyStatusCache, IReceiverStatusCache hardwareStatus)
        {
            this.legacyStatusCache = legacyStatusCache;
            this.hardwareStatus = hardwareStatus;
        }

        public IEnumerable<IMessage> GenerateCommandsOrResponses(BaseStationLegacyGetControllerGroupStatusCommand command)
        {
            var messages = new List<IMessage>();
            ControllerLegacyStatus known;
            bool anyKnown = false;
            for (int site = command.FirstControllerId; site <= command.LastControllerId && !anyKnown; site++)
            {
                anyKnown = legacyStatusCache.TryGetLegacyStatus(site, out known);
            }

            if (!anyKnown)
            {
                LogicalAddress hardware = hardwareStatus.LocateHardwareAddress(command.FirstControllerId, command.LastControllerId);
                if (hardware != null)
                {
                    messages.Add(new BaseStationLegacyGetControllerGroupStatusCommand(command.LogicalSourceAddress, hardware, command.TimeToLive, command.ControllerGroupId));
                    return messages;
                }
            }

            var response = new BaseStationLegacyGetControllerGroupStatusResponse(command, groupStatus(command.FirstControllerId, command.LastControllerId));
            response.ResponseUniqueId = command.UniqueId;
            messages.Add(response);
            return messages;
        }

        /// <summary>
        /// Takes a group's statuses reported by a base station into the cache and answers the group
        /// from the cache, from the given source to the given target.
        /// </summary>
        public IEnumerable<IMessage> GenerateResponseFromCache(LogicalAddress sourceAddress, LogicalAddress targetAddress, int controllerGroupId, int firstControllerId, ICollection<ControllerLegacyStatus> hardwareStateList, string responseUniqueId)
        {
            legacyStatusCache.ProcessLegacyStatusSnapshot(hardwareStateList);
            int lastControllerId = firstControllerId + BaseStationLegacyGetControllerGroupStatusResponse.ControllerGroupSize - 1;
            var response = new BaseStationLegacyGetControllerGroupStatusResponse(sourceAddress, targetAddress, controllerGroupId, groupStatus(firstControllerId, lastControllerId), MessageFormat.None, null);
            response.ResponseUniqueId = responseUniqueId;
            return new List<IMessage> { response };
        }

        private ControllerLegacyStatus[] groupStatus(int firstControllerId, int lastControllerId)
        {
            return Enumerable.Range(firstControllerId, lastControllerId - firstControllerId + 1)
                .Select(site => legacyStatusCache.GetLegacyStatus(site))
                .ToArray();
        }
    }
}
