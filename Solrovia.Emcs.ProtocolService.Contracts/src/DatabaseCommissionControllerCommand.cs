/*
 * Command for the configuration service's commission-controller stored procedure, with parameters
 * node id, object id and master key, in that order.
 */
namespace Solrovia.Emcs.ProtocolService.Contracts
{
    using Solrovia.Messaging;
    using Solrovia.Emcs.MessageBus.Enums;


    public sealed class DatabaseCommissionControllerCommand : DatabaseCommand
    {

        public DatabaseCommissionControllerCommand(LogicalAddress sourceAddress,
                                                   LogicalAddress controllerAddress,
                                                   string masterKey)
            : base(sourceAddress, 
                   MethodName.ConfigurationServiceCommissionController,
                   (int)controllerAddress.NodeId,
                   (int)controllerAddress.ObjectId,
                   masterKey)
        {
        }
    }
}
