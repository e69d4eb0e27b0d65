/*
 * Declares a command contract: Execute starts the command with some input, and Respond takes
 * feedback and reports an EventCommandResult.
 */
namespace Solrovia.ApplicationServer.SiteManagerCommon.Interfaces
{
    public enum EventCommandResult
    {
        None,
        Completed,
        Error,
        Timeout,
        Undetermined
    }

    public interface IEventCommand
    {
        void Execute(object input);

        EventCommandResult Respond(object feedback);
    }
}
