/*
 * Delivers bus messages to a remote subscriber through a WCF callback that is looked up by the
 * subscriber's address on every Update. Update checks that the callback is a channel in the Opened
 * state, serializes the message with the ASN.1 DER formatter and relays the remote result. Every
 * failure path returns FailFast. Channel-state faults and WCF communication exceptions also go
 * through handleCommError, which clears the callback for this address and may report it to the
 * ping component.
 */
using System;
using System.Diagnostics;
using System.Reflection;
using System.ServiceModel;
using Solrovia.Diagnostics;
using Solrovia.Server.ActiveActive;
using Solrovia.WcfLib;
using Solrovia.Server.Configuration;
using Solrovia.Messaging;

namespace Solrovia.Emcs.MessageBus.Wcf
{
    public class WcfSubscriber : ISubscriber
    {

        private static readonly SolroviaLogger log = SolroviaLogger.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// Used only by handleCommError, to report an address whose callback has just been cleared.
        /// </summary>
        private readonly IServerPingComponent pingComponent;

        /// <summary>
        /// Copies every setting from subscriberInfo. SubscriberUId, SubscriberAddress and
        /// ConsumerAddress have private setters, so only this class can change them.
        /// </summary>
        public WcfSubscriber(SubscriberInfo subscriberInfo, IServerPingComponent pingComponent)
        {
            this.pingComponent = pingComponent;
            SubscriberUId = subscriberInfo.SubscriberUId;
            CriticalityLevel = subscriberInfo.CriticalityLevel;
            SubscriberAddress = subscriberInfo.SubscriberAddress;
            QueueSize = subscriberInfo.QueueSize;
            UpperQueueThreshold = subscriberInfo.UpperQueueThreshold;
            LowerQueueThreshold = subscriberInfo.LowerQueueThreshold;
            SubsystemTag = subscriberInfo.SubsystemTag;
            ConsumerAddress = subscriberInfo.ConsumerAddress;
        }


        #region Implementation of ISubscriber

        public string SubscriberUId { get; private set; }

        public CriticalLevel CriticalityLevel { get; set; }

        public string SubscriberAddress { get; private set; }

        public int QueueSize { get; set; }

        public int UpperQueueThreshold { get; set; }

        public int LowerQueueThreshold { get; set; }

        public string SubsystemTag { get; set; }

        public LogicalAddress ConsumerAddress { get; private set; }

        public UpdateResult Update(long messageUId, IMessage message, string[] subscriptionAttributeNames)
        {
            // The lookup, state check and remote call all run while WcfObserverHost.Sync is held.
            // Other code that locks the same object waits until the call returns or throws.
            lock (WcfObserverHost.Sync)
            {
                IWcfObserverCallback callback = EmcsComponentCallbacks.Instance.GetCallback(SubscriberAddress);

                ICommunicationObject commObj = callback as ICommunicationObject;
                // A missing callback, or one that is not an ICommunicationObject, fails at once
                // and does not clear the registration.
                if (null == commObj)
                {
                    log.ErrorFormat("Update failed because callback==null {0} {1} {2} {3}", SubscriberUId, SubscriberAddress, message.AsString(), string.Join("|", subscriptionAttributeNames));
                    return UpdateResult.FailFast;
                }
                CommunicationState commState = commObj.State;
                // Any state other than Opened, such as Faulted or Closed, is treated as a
                // communication error with no exception to log.
                if (commState != CommunicationState.Opened)
                {
                    log.ErrorFormat("Update failed because channel state={0} {1} {2} {3} {4}", commState, SubscriberUId, SubscriberAddress, message.AsString(), string.Join("|", subscriptionAttributeNames));
                    handleCommError(message, subscriptionAttributeNames, null);
                    return UpdateResult.FailFast;
                }
                // Serialization happens before the try, so an exception thrown here reaches the
                // caller instead of becoming FailFast.
                var serializedMessage = message.SerializeMessageUsingAsn1DerFormatter();
                try
                {
                    log.Debug(() => string.Format("Update {0} {1} {2}", SubscriberUId, SubscriberAddress, message.AsString()));

                    using (WcfStat.Wrap(WcfStat.CallType.Method, typeof(ISubscriber), "Update." + SubscriberUId, log))
                    {
                        return (UpdateResult)callback.Update(SubscriberUId, messageUId, serializedMessage, subscriptionAttributeNames);
                    }
                }
                catch (EndpointNotFoundException ex)
                {
                    // EndpointNotFoundException derives from CommunicationException, so its catch
                    // must come first.
                    handleCommError(message, subscriptionAttributeNames, ex);
                    return UpdateResult.FailFast;
                }
                catch (CommunicationException ex)
                {
                    handleCommError(message, subscriptionAttributeNames, ex);
                    return UpdateResult.FailFast;
                }
                catch (TimeoutException ex)
                {
                    handleCommError(message, subscriptionAttributeNames, ex);
                    return UpdateResult.FailFast;
                }
                catch (Exception ex)
                {
                    // Other exceptions are only logged; the callback stays registered.
                    log.Error(string.Format("Update error {0} {1} {2} {3}", SubscriberUId, SubscriberAddress, message.AsString(), string.Join("|", subscriptionAttributeNames)), ex);
                    return UpdateResult.FailFast;
                }
            }
        }

        private void handleCommError(IMessage message, string[] subscriptionAttributeNames, Exception ex)
        {
            string errMsg = string.Format("Update error {0} {1} {2} {3}", SubscriberUId, SubscriberAddress, message.AsString(), string.Join("|", subscriptionAttributeNames));
            if (ex == null) log.Error(errMsg); else log.Error(errMsg, ex);
            // The ping component is notified only when SetCallback, called with null for this
            // address, returns a non-null value.
            if (EmcsComponentCallbacks.Instance.SetCallback(SubscriberAddress, null) != null)
            {
                log.InfoFormat("Notifying faulty callback: {0} {1}", SubscriberUId, SubscriberAddress);
                bool success;
                var subAddr = BaseLogicalAddress.CreateFromString(SubscriberAddress, out success);
                // In release builds the assert is removed, so subAddr is passed on even if parsing
                // failed.
                Debug.Assert(success);
                pingComponent.NotifyCallbackFailed(subAddr, SubscriberUId);
            }
        }
        #endregion

    }
}
