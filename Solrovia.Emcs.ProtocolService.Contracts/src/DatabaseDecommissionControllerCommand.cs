/*
 * Command for the configuration service's decommission-controller stored procedure, with node id
 * then object id as parameters.
 */
namespace Solrovia.Emcs.ProtocolService.Contracts
{
    using Solrovia.Emcs.MessageBus.Enums;
    using Solrovia.Messaging;

    public sealed class DatabaseDecommissionControllerCommand : DatabaseCommand
    {
        public DatabaseDecommissionControllerCommand(LogicalAddress sourceAddress,
                                                     LogicalAddress controllerAddress)
            : base(sourceAddress,
                   MethodName.ConfigurationServiceDecommissionController,
                   (int)controllerAddress.NodeId,
                   (int)controllerAddress.ObjectId)
        {
        }
    }
}
