/*
 * Node configuration whose category is always the elevator category.
 */
namespace Solrovia.Core.Contracts
{
    public class ElevatorConfigurationBase : NodeConfiguration
    {
        public override NodeCategory Category => NodeCategory.Elevator;
    }
}
