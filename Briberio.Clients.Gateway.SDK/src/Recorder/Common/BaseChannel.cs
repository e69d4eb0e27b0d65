using Briberio.Clients.Gateway.SDK.Core;

namespace Briberio.Clients.Gateway.SDK.Recorder.Common
{
    /// <summary>
    /// Base of the objects a service creates for the user; sends through its service.
    /// </summary>
    public class BaseChannel
    {
        /// <summary>
        /// The service that created this channel
        /// </summary>
        protected BaseService BaseService { get; private set; }

        protected BaseChannel(BaseService aService)
        {
            BaseService = aService;
        }

        protected void SendMessage(Message aMessage)
        {
            BaseService.SendMessage(aMessage);
        }
    }
}
