/*
 * Sends activity searches for one profile and reports their results, using the service to hold
 * pending searches: SearchActivity registers a search before sending it, and
 * NotifyActivitySearchEventReceived removes it and then raises the event.
 */
using System;
using Briberio.Clients.Gateway.SDK.Core;
using Briberio.Clients.Gateway.SDK.Events;
using Briberio.Clients.Gateway.SDK.Recorder.Common;
using Briberio.Clients.Gateway.SDK.Recorder.Service.Communication;
using Briberio.Clients.Gateway.SDK.Utils;
namespace Briberio.Clients.Gateway.SDK.Recorder.RecordingActivity
{
    public class RecordingActivityChannel : DeviceChannel
    {
        private RecordingActivityService Service => (RecordingActivityService)BaseService;

        public event EventHandler<ActivitySearchEventArgs> ActivitySearchEventReceived;

        public RecordingActivityChannel(RecordingActivityService aService, string aProfileId)
            : base(aService, aProfileId)
        { }

        public void SearchActivity(DateTime aSearchTime, ActivitySearchType aSearchPeriod)
        {
            ActivitySearchEventArgs searchEvenrArgs = new ActivitySearchEventArgs(this, aSearchTime, aSearchPeriod);
            // The search is registered before the message goes out, so it is already pending when
            // any reply arrives.
            Service.Add(searchEvenrArgs);

            Message message = new Message("search/activity");
            message.AddParameter("sid", searchEvenrArgs.SearchId);
            message.AddParameter("pid", ProfileId);
            message.AddParameter("time", Helper.ToEpochTimeMillis(aSearchTime));
            // The period is sent by its enum member name, so renaming a member changes the value
            // sent.
            message.AddParameter("type", aSearchPeriod.ToString());

            SendMessage(message);
        }

        public void NotifyActivitySearchEventReceived(ActivitySearchEventArgs aActivitySearch)
        {
            // Removal happens first, so the search stops being pending even when no handler is
            // subscribed.
            Service.Remove(aActivitySearch);

            // With no subscribers, the result is dropped after removal.
            if (ActivitySearchEventReceived != null)
            {
                ActivitySearchEventReceived.Invoke(this, aActivitySearch);
            }
        }
    }
}
