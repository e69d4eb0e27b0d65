/*
 * Declares a factory that supplies the polling IEventController.
 */
namespace Solrovia.ApplicationServer.SiteManagerCommon.Interfaces
{
    public interface IEventControllerFactory
    {
        IEventController GetPollingEventController();
    }
}
