/*
 * Node configuration command named "DeleteMultiple" that adds an integer id array to the inherited
 * Identifier.
 */
namespace Solrovia.Commands.CommandsCommon
{
    public class DeleteMultipleCommand : NodeConfigurationCommand
    {
        public int[] Ids { get; set; }

        public override string CommandName
        {
            get { return "DeleteMultiple"; }
        }
    }
}
