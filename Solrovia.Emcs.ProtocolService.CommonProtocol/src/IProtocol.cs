/*
 * Identifies a protocol by name, GUID and the assembly holding it.
 */
using System;
using System.Reflection;

namespace Solrovia.Emcs.ProtocolService.CommonProtocol
{
    interface IProtocol
    {
        string ProtocolName { get; }
        Guid ProtocolId { get; }
        Assembly ProtocolAssembly { get; }
    }
}
