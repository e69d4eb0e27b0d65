using System;
using System.Collections.Generic;
using System.Linq;
using Solrovia.ComponentState;
using Solrovia.Emcs.MessageBus;
using Solrovia.Messaging;

namespace Solrovia.Management
{
    /// <summary>One client connected to a server component (an operator workstation, a mobile client ...).</summary>
    [Serializable]
    public class ClientStatus
    {
        public ClientStatus(BaseLogicalAddress clientIdentification, string machineName, DateTime connectedSince)
        {
            ClientIdentification = clientIdentification;
            MachineName = machineName;
            ConnectedSince = connectedSince;
        }

        public BaseLogicalAddress ClientIdentification { get; private set; }

        public string MachineName { get; private set; }

        public DateTime ConnectedSince { get; private set; }
    }

    /// <summary>The clients a component reports in its state.</summary>
    [Serializable]
    public class ClientStatusesInfo : IStateItem
    {
        public ClientStatusesInfo(ClientStatus[] clients)
        {
            Clients = clients ?? new ClientStatus[0];
        }

        public ClientStatus[] Clients { get; private set; }

        public string Name
        {
            get { return "Clients"; }
        }

        /// <summary>The clients listed in a reported state, at any depth; none for a null state.</summary>
        public static IEnumerable<ClientStatus> GetClientStatuses(IStateItem state)
        {
            var info = state as ClientStatusesInfo;
            if (info != null)
                return info.Clients;

            var composite = state as ComponentStateItem;
            if (composite != null)
                return composite.Find<ClientStatusesInfo>().SelectMany(c => c.Clients);

            return Enumerable.Empty<ClientStatus>();
        }
    }
}
