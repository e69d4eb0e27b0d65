/*
 * Lets a client ask the gateway to start or stop sending recorder events of chosen types, and
 * raises RecorderEventReceived when the SDK hands an event in through NotifyRecorderEvent.
 * Subscribing and unsubscribing both build one message whose "events" parameter lists the types
 * separated by commas, then send it through the base service.
 */
using System;
using System.Collections.Generic;
using Briberio.Clients.Gateway.SDK.Core;
using Briberio.Clients.Gateway.SDK.Recorder.Common;
using Briberio.Clients.Gateway.SDK.Events;
using System.Text;
using Briberio.Clients.Gateway.SDK.Utils;

namespace Briberio.Clients.Gateway.SDK.Recorder.RecorderEvent
{
    public class RecorderEventService : BaseService
    {
        public event EventHandler<RecorderEventArgs> RecorderEventReceived;

        internal RecorderEventService(SessionContext aSessionContext) : base(aSessionContext) {}

        public void SubscribeAllRecorderEvents()
        {
            SubscribeRecorderEvents(Helper.GetEnumValues<RecorderEventType>());
        }

        public void UnsubscribeAllRecorderEvents()
        {
            UnsubscribeRecorderEvents(Helper.GetEnumValues<RecorderEventType>());
        }

        public void SubscribeRecorderEvents(IEnumerable<RecorderEventType> aEventList)
        {
            SendRecorderEventMessage("recorder/event/subscribe", aEventList);
        }

        public void UnsubscribeRecorderEvents(IEnumerable<RecorderEventType> aEventList)
        {
            SendRecorderEventMessage("recorder/event/unsubscribe", aEventList);
        }

        private void SendRecorderEventMessage(string aCommand, IEnumerable<RecorderEventType> aEventList)
        {
            Message lMessage = new Message(aCommand);
            var lStringBuilder = new StringBuilder();
            foreach (var t in aEventList)
            {
                // Each type is followed by a comma, so two types X and Y give "X,Y," with a
                // trailing comma, and an empty list sends an empty string.
                lStringBuilder.Append(t).Append(',');
            }
            lMessage.AddParameter("events", lStringBuilder.ToString());
            SendMessage(lMessage);
        }

        internal void NotifyRecorderEvent(RecorderEventArgs aArgs)
        {
            // The null check skips raising the event when no handler is attached.
            if(RecorderEventReceived != null)
            {
                RecorderEventReceived(this, aArgs);
            }
        }
    }
}
