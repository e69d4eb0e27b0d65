/*
 * Declares a controller that accepts IEventCommand instances to send.
 */
namespace Solrovia.ApplicationServer.SiteManagerCommon.Interfaces
{
    public interface IEventController
    {
        void SendCommand(IEventCommand command);
    }
}
