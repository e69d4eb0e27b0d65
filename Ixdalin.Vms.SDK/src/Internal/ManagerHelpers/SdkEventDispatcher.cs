/*
 * Binds the dispatcher's poll request to the asynchronous server service, passing the
 * BeginGetRecentEvents/EndGetRecentEvents pair straight through with callback and state unchanged,
 * while registration, filtering and renewal stay in the base class.
 */
using System;
using Ixdalin.Vms.SDK.Internal.ServerSdkContracts;

namespace Ixdalin.Vms.SDK.Internal.ManagerHelpers
{
    internal class SdkEventDispatcher : EventDispatcherBase
    {
        private readonly IServerSdkServiceAsync asyncSdkService;

        public SdkEventDispatcher(IEventManagerSdkService eventManagerSdkService, IServerSdkServiceAsync asyncSdkService, ISdkLogger sdkLogger) : base(eventManagerSdkService, sdkLogger)
        {
            this.asyncSdkService = asyncSdkService;
        }

        protected override IAsyncResult BeginGetRecentEvents(AsyncCallback asyncCallback, object asyncState)
        {
            return asyncSdkService.BeginGetRecentEvents(asyncCallback, asyncState);
        }

        protected override EventsResult EndGetRecentEvents(IAsyncResult asyncResult)
        {
            return asyncSdkService.EndGetRecentEvents(asyncResult);
        }
    }
}
