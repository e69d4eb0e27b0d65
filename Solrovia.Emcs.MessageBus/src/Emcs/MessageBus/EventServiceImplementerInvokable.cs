/*
 * Turns a remote call, given as a method name and a byte payload, into a call on an event service,
 * and turns the call's result back into bytes. Invoke parses the name case-insensitively into a
 * MethodName, decodes the payload with the binary formatter, calls the matching
 * IEventServiceImplementer member and binary-serializes any return value. Notify and
 * NotifyUnconditionally instead decode their payload with an ASN.1 DER formatter, which is created
 * on first use and kept for later calls. Operations that return nothing give a null response.
 */
namespace Solrovia.Emcs.MessageBus {
    using System.Collections.Generic;
    using System.Linq;
    using Solrovia.Emcs.MessageBus.Enums;
    using Solrovia.Emcs.MessageBus.Interfaces;
    using Solrovia.Messaging;
    using Solrovia.Serialization;
    using Solrovia.Serialization.Formatters.Asn1;
    using System;
    using System.IO;

    public class EventServiceImplementerInvokable {
        /// <summary>
        /// Maps each supported operation's enum name to its value, ignoring case, so "notify" and
        /// "Notify" find the same entry.
        /// </summary>
        private readonly Dictionary<string, MethodName> implementedMethodNames;
        private readonly IEventServiceImplementer eventService;

        /// <summary>
        /// Stays null until the first Notify or NotifyUnconditionally call creates it; every later
        /// notification reuses the same instance.
        /// </summary>
        [NonSerialized] Asn1DerFormatter deserializer = null;

        public EventServiceImplementerInvokable(IEventServiceImplementer eventService) {
            this.eventService = eventService;
            // OrdinalIgnoreCase keeps these lookups consistent with the ignoreCase parse in
            // Invoke, and Add would throw if one name were added twice.
            this.implementedMethodNames = new Dictionary<string, MethodName>(StringComparer.OrdinalIgnoreCase);
            this.implementedMethodNames.Add(MethodName.RegisterRemotePublisher.ToString(), MethodName.RegisterRemotePublisher);
            this.implementedMethodNames.Add(MethodName.UnregisterPublisher.ToString(), MethodName.UnregisterPublisher);
            this.implementedMethodNames.Add(MethodName.IsSubscribed.ToString(), MethodName.IsSubscribed);
            this.implementedMethodNames.Add(MethodName.Subscribe.ToString(), MethodName.Subscribe);
            this.implementedMethodNames.Add(MethodName.SubscribeToSetOfSubscriptions.ToString(), MethodName.SubscribeToSetOfSubscriptions);
            this.implementedMethodNames.Add(MethodName.UnsubscribeFromSetOfSubscriptions.ToString(), MethodName.UnsubscribeFromSetOfSubscriptions);
            this.implementedMethodNames.Add(MethodName.Unsubscribe.ToString(), MethodName.Unsubscribe);
            this.implementedMethodNames.Add(MethodName.Notify.ToString(), MethodName.Notify);
            this.implementedMethodNames.Add(MethodName.NotifyUnconditionally.ToString(), MethodName.NotifyUnconditionally);
            this.implementedMethodNames.Add(MethodName.PingMessageBus.ToString(), MethodName.PingMessageBus);
            this.implementedMethodNames.Add(MethodName.UnsubscribePermanentSubscriber.ToString(), MethodName.UnsubscribePermanentSubscriber);
        }

        /// <summary>
        /// Returns the dictionary field itself, not a copy.
        /// </summary>
        public IDictionary<string, MethodName> ImplementedMethodNames { get { return this.implementedMethodNames; } }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2202:Do not dispose objects multiple times")]
        public byte[] Invoke(string methodName, byte[] payload) {
            // Stays null for the operations that only perform an action: registering,
            // unregistering, the unsubscribe calls and notifications.
            byte[] response = null;
            // Enum.Parse throws for a name that matches no MethodName member. It also accepts a
            // numeric string, and a value with no case below then reaches the default branch.
            var name = (MethodName)Enum.Parse(typeof(MethodName), methodName, true);
            switch (name) {
                case MethodName.IsSubscribed: {
                    var isSubscribedMessageName = SerializationUtil.DeserializeFromByteArrayUsingBinaryFormatter<string>(payload);
                    var isSubscribed = this.eventService.IsSubscribed(isSubscribedMessageName);
                    response = SerializationUtil.SerializeToByteArrayUsingBinaryFormatter(isSubscribed);
                    break;
                }
                case MethodName.Subscribe: {
                    // The primary-bus check comes before the payload is decoded, so a non-primary
                    // bus rejects the call without reading it.
                    if(!eventService.IsPrimaryMessageBus) 
                        throw new MessageBusException("Can't Subscribe to non primary Message bus!");

                    var payLd = SerializationUtil.DeserializeFromByteArrayUsingBinaryFormatter<SubscribePayload>(payload);
                    // Only the first attribute set is used, and First throws if the payload
                    // carries none.
                    var subscription = this.eventService.Subscribe(payLd.Subscriber, payLd.SubscriptionAttributes.First(), true);
                    response = SerializationUtil.SerializeToByteArrayUsingBinaryFormatter(subscription);
                    break;
                }
                case MethodName.SubscribeToSetOfSubscriptions: {
                    if(!eventService.IsPrimaryMessageBus) 
                        throw new MessageBusException("Can't Subscribe to non primary Message bus!");

                    var payLd = SerializationUtil.DeserializeFromByteArrayUsingBinaryFormatter<SubscribePayload>(payload);
                    // Each attribute set makes its own Subscribe call, so three sets give a
                    // three-element array. ToArray runs every call before serialization, and an
                    // empty set gives an empty array.
                    var subscriptions = payLd.SubscriptionAttributes.Select(attributes => this.eventService.Subscribe(payLd.Subscriber, attributes, true)).ToArray();
                    response = SerializationUtil.SerializeToByteArrayUsingBinaryFormatter(subscriptions);
                    break;
                }
                case MethodName.RegisterRemotePublisher: {
                    var publisher = SerializationUtil.DeserializeFromByteArrayUsingBinaryFormatter<PublisherInfo>(payload);
                    this.eventService.RegisterRemotePublisher(publisher);
                    break;
                }
                case MethodName.UnregisterPublisher: {
                    var publisher = SerializationUtil.DeserializeFromByteArrayUsingBinaryFormatter<string>(payload);
                    this.eventService.UnregisterPublisher(publisher);
                    break;
                }
                case MethodName.UnsubscribeFromSetOfSubscriptions: {
                    var unsubscribeFromSetOfSubscriptionsPayload = SerializationUtil.DeserializeFromByteArrayUsingBinaryFormatter<UnsubscribeFromSetOfSubscriptionsPayload>(payload);
                    this.eventService.UnsubscribeFromSetOfSubscriptions(unsubscribeFromSetOfSubscriptionsPayload.SubscriberUId, unsubscribeFromSetOfSubscriptionsPayload.Subscriptions);
                    break;
                }
                case MethodName.Unsubscribe: {
                    var unsubscribePayload = SerializationUtil.DeserializeFromByteArrayUsingBinaryFormatter<UnsubscribePayload>(payload);
                    this.eventService.Unsubscribe(unsubscribePayload.SubscriberUId);
                    break;
                }
                // Both names share this branch, and both end in the same eventService.Notify call.
                case MethodName.Notify:
                case MethodName.NotifyUnconditionally: {
                    NotifyPayload notifyPayload;
                    // The stream is disposed once deserialization finishes, before the payload is
                    // used.
                    using (var ms = new MemoryStream(payload)) {
                        if (this.deserializer == null)
                            this.deserializer = MessageSerializerFactory.CreateDeserializer();
                        // The "as" cast gives null when the decoded object is not a NotifyPayload,
                        // and the null check below then skips the notification without raising an
                        // error.
                        notifyPayload = this.deserializer.Deserialize(ms) as NotifyPayload;
                    }
                    if (notifyPayload != null) {
                        this.eventService.Notify(notifyPayload.PublisherUId, notifyPayload.Message);
                    }
                    break;
                }
                case MethodName.PingMessageBus: {
                    // The payload is not read here; only the service's ping result is serialized.
                    response = SerializationUtil.SerializeToByteArrayUsingBinaryFormatter(this.eventService.PingMessageBus());
                    break;
                }
                case MethodName.UnsubscribePermanentSubscriber: {
                    // The payload is a single binary-serialized string, which is passed to the
                    // service as it is.
                    var unsubscribePermanentSubscriberPayloadName = SerializationUtil.DeserializeFromByteArrayUsingBinaryFormatter<string>(payload);
                    this.eventService.UnsubscribePermanentSubscriber(unsubscribePermanentSubscriberPayloadName);
                    break;
                }
                default: {
                    // Reached by a name that parsed to a MethodName but has no case above; the
                    // original name string becomes the exception message.
                    throw new NotImplementedException(methodName);
                }
            }
            return response;
        }
    }
}
