/*
 * Defines four node configuration commands that differ by name: "Request", "Update", "Delete" and
 * "SetMessage". All inherit an Identifier string, and SetMessage also carries its message as a
 * string array.
 */
namespace Solrovia.Commands.CommandsCommon
{
    public class RequestCommand : NodeConfigurationCommand
    {
        public override string CommandName
        {
            get { return "Request"; }
        }
    }

    public class SetMessageCommand : NodeConfigurationCommand
    {
        public override string CommandName
        {
            get { return "SetMessage"; }
        }

        public string[] Message { get; set; }
    }

    public class UpdateCommand : NodeConfigurationCommand
    {
        public override string CommandName
        {
            get { return "Update"; }
        }
    }

    public class DeleteCommand : NodeConfigurationCommand
    {
        public override string CommandName
        {
            get { return "Delete"; }
        }
    }
}
