using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Linq;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;

using Solrovia.Diagnostics;
using Solrovia.Exceptions;
using Solrovia.Execution;
using Solrovia.Messaging;
using Solrovia.Messaging.Subscriptions;
using Solrovia.Threading.Collections;

using IMessage = Solrovia.Messaging.IMessage;
using Message = Solrovia.Messaging.Message;

namespace Solrovia.Emcs.MessageBus
{
   /// <summary>
   /// Handles the queue and the events pertaining to subscribers.
   /// </summary>
   public sealed class SubscriberHandler : IDisposable
   {
      /// <summary>
      /// Every message passes through two queues. matchQueuer holds raw messages, and its handler
      /// tests each one against the subscriptions. Matches go onto messageQueuer, whose handler
      /// delivers them to the subscriber. Both queues are fed and drained by their own handlers, so
      /// these fields are shared across threads.
      /// </summary>
      private static readonly SolroviaLogger log = SolroviaLogger.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
      private readonly object startupLock = new object();
      /// <summary>
      /// Volatile because QueueMessage reads it outside startupLock.
      /// </summary>
      private volatile bool startingUp = false;
      private static readonly SolroviaLogger deliveredMessagesLog = SolroviaLogger.GetLogger("S.DeliveredMessagesLog");
      
      /// <summary>
      /// Both are read and written only through Interlocked, so the 64-bit values stay atomic. A
      /// nonzero Deactivated stops delivery and enqueueing.
      /// </summary>
      internal long Deactivated;
      internal long InUse;
      
      private int disposed;
      private bool xOffedBySubscriber = false;
      private bool messageQueueFull = false;
      private readonly ReaderWriterLockSlim subscriptionsLock   = new ReaderWriterLockSlim();
      private readonly object onQueueFullLock = new object();
       
      private readonly EventServiceImplementer implementer;
      private SubscriberInfo subscriberInfo;

      private readonly IList<ISubscription> subscriptions               = new List<ISubscription>();

      private readonly MessageQueuer matchQueuer; 
      private readonly MessageQueuer messageQueuer;

      /// <summary>
      /// Keeps async messages until initial loading from DB complete. The key is a unify number used as primary key in database.
      /// </summary>
      private readonly IDictionary<long, Message>                      startupQue = new Dictionary<long, Message>();

      const string MESSAGES_DELIVERED_TO_SUBSCRIBERS_PER_SECOND = "MessagesDeliveredToSubscribersPerSecond";
      const string NUMBER_OF_MESSAGES_DELIVERED_TO_SUBSCRIBERS  = "#MessagesDeliveredToSubscribers";
      /// <summary>
      /// Tracks messageQueuer items only, rising on add and falling on remove. Items in matchQueuer
      /// are not counted.
      /// </summary>
      const string NUMBER_OF_MESSAGES_QUEUED                    = "#MessagesQueued";

      private readonly MessageBusPerformanceCategory performanceCategory;

      /// <summary>
      /// Occurs when [local update fired].
      /// </summary>
      public event EventHandler<LocalUpdateFiredEventArgs> LocalUpdateFired;

      /// <summary>
      /// Occurs when [subscriber queue full].
      /// </summary>
      public event EventHandler<SubscriberQueueFullEventArgs> SubscriberQueueFull;

      /// <summary>
      /// Occurs when a message has been processed.
      /// </summary>
      public event EventHandler<SubscriberHandlerMessageProcessedEventArgs> MessageProcessed;

      /// <summary>
      /// Initializes a new instance of the <see cref="SubscriberHandler"/> class.
      /// </summary>
      /// <param name="serviceImplementer">The service implementer.</param>
      /// <param name="subscriberInfo">The subscriber information.</param>
      /// <param name="category">The category.</param>
      /// <exception cref="System.ArgumentNullException"></exception>
      /// <exception cref="ArgumentNullException"></exception>
      public SubscriberHandler(EventServiceImplementer serviceImplementer, SubscriberInfo subscriberInfo, MessageBusPerformanceCategory category)
      {
         if (subscriberInfo == null)
         {
            throw new ArgumentNullException("concreteSubscriber");
         }

         implementer         = serviceImplementer;
         this.subscriberInfo = subscriberInfo;
         performanceCategory = category;

         var queueMaxSize = setQueueSizes();

         // "?" names the queues when the subscriber has no UId.
         var SubscriberUId = "";
         if (!string.IsNullOrEmpty(this.subscriberInfo.SubscriberUId))
            SubscriberUId += this.subscriberInfo.SubscriberUId;
         else
            SubscriberUId += "?";

         // Only messageQueuer gets the adjusted size, while matchQueuer uses QueueSize as
         // configured. Both are created with DiscardNew.
         messageQueuer = new MessageQueuer(QueuerFullBehaviour.DiscardNew, queueMaxSize, System.Threading.ThreadPriority.Normal, "MessageQueuer " + SubscriberUId);

         //Create an object to match this message against all subscriptions
         matchQueuer = new MessageQueuer(QueuerFullBehaviour.DiscardNew, subscriberInfo.QueueSize, System.Threading.ThreadPriority.Normal, "MatchQueuer " + SubscriberUId);

         // Handlers are attached here, but no items are lined up until Start runs the queues.
         messageQueuer.OnItemLinedUpEventHandler += messageQueuer_OnItemLinedUpEventHandler;
         messageQueuer.ItemAdded                 += messageQueuer_ItemAdded;
         messageQueuer.ItemRemoved               += messageQueuer_ItemRemoved;

         matchQueuer   .OnItemLinedUpEventHandler += matchQueuer_OnItemLinedUpEventHandler;
      }

      /// <summary>
      /// Calls the dispose method when the garbage collector collects the object.
      /// </summary>
      ~SubscriberHandler()
      {
         Dispose(false);
         DebuggingAsserter<SubscriberHandler>.DisplayAlertIfDebuggee(this);
      }

      /// <summary>
      /// Releases all resources used by this instance.
      /// </summary>
      public void Dispose()
      {
         Dispose(true);
         GC.SuppressFinalize(this);
      }

      /// <summary>
      /// Releases unmanaged and - optionally - managed resources
      /// </summary>
      /// <param name="disposing"><c>true</c> to release both managed
      /// and unmanaged resources; <c>false</c> to release only unmanaged
      /// resources.</param>
      [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
      private void Dispose(bool disposing)
      {
         try
         {
            // Nothing is released on the finalizer path.
            if (!disposing) return;

            // Make it safe to mulitple call dispose.
            if (Interlocked.CompareExchange(ref disposed, 1, 0) == 1) return;

            // Handlers are detached before each queue is disposed, so no further item reaches this
            // handler.
            if (matchQueuer != null)
            {
               matchQueuer.OnItemLinedUpEventHandler -= matchQueuer_OnItemLinedUpEventHandler;
               matchQueuer.Dispose();
            }
            if (messageQueuer != null)
            {
               messageQueuer.OnItemLinedUpEventHandler   -= messageQueuer_OnItemLinedUpEventHandler;
               messageQueuer.ItemAdded                   -= messageQueuer_ItemAdded;
               messageQueuer.ItemRemoved                 -= messageQueuer_ItemRemoved;
               messageQueuer.Dispose();
            }
            // After this, any subscription call throws ObjectDisposedException from the lock.
            subscriptionsLock.Dispose();
         }
         catch
         {
            // Never throw an exception in dispose.
         }
      }

      /// <summary>
      /// Logs the message delivery
      /// </summary>
      /// <param name="publisher">The publisher.</param>
      /// <param name="subscriberInfo">The subscriber information.</param>
      /// <param name="message">The message.</param>
      /// <param name="beforeDeliveredTime">The time.</param>
      [SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
      private static void logMessageDelivery(string publisher, SubscriberInfo subscriberInfo, IMessage message, DateTime beforeDeliveredTime)
      {
         // Checked first so the identity and format are built only when debug logging is on.
         if (deliveredMessagesLog.IsDebugEnabled)
         {
            string subscriberIdentity;
            if (!subscriberInfo.IsLocalSubscription())
               subscriberIdentity = subscriberInfo.SubscriberAddress;
            else
               subscriberIdentity = "(local)";

            deliveredMessagesLog.Debug(() => string.Format(CultureInfo.InvariantCulture, "[{0:hh:mm:ss:fff}] Publisher:{1,-60} Subscriber:{2,-60} {3,-25} Message type{4,-50} Topic:{5}",
               beforeDeliveredTime,
               publisher,
               subscriberInfo.SubscriberUId,
               subscriberIdentity,
               message.GetType(),
               message.Topic));
         }
      }

      /// <summary>
      /// Handles the critical communication exceptions.
      /// </summary>
      /// <param name="ex">The ex.</param>
      /// <param name="retryOnFailure">if set to <c>true</c> [retry on failure].</param>
      /// <param name="shuttingdown">if set to <c>true</c> [shuttingdown].</param>
      private static void handleCriticalCommunicationExceptions(Exception ex, ref bool retryOnFailure, ref bool shuttingdown)
      {
         retryOnFailure = false;
         shuttingdown = false;
         log.Error(string.Format(CultureInfo.InvariantCulture, "Subscriber update failed due to a communication exception."), ex);
      }

      /// <summary>
      /// Handles the null reference exception.
      /// </summary>
      /// <param name="ex">The ex.</param>
      /// <param name="inProcSubscriber">if set to <c>true</c> [in proc subscriber].</param>
      /// <param name="retryOnFailure">if set to <c>true</c> [retry on failure].</param>
      /// <param name="shuttingdown">if set to <c>true</c> [shuttingdown].</param>
      private static void handleNullReferenceException(Exception ex, bool inProcSubscriber, ref bool retryOnFailure, ref bool shuttingdown)
      {
         //Null reference is thrown to indicate that 
         //  there is no longer an in-process subscriber
         if (inProcSubscriber)
         {
            retryOnFailure = false;
            shuttingdown = true;
         }
         log.Error("Subscriber update failed", ex);
      }

      /// <summary>
      /// Handles the logger unavailable exception.
      /// </summary>
      /// <param name="ex">The ex.</param>
      /// <param name="retryOnFailure">if set to <c>true</c> [retry on failure].</param>
      /// <param name="shuttingdown">if set to <c>true</c> [shuttingdown].</param>
      private static void handleLoggerUnavailableException(Exception ex, ref bool retryOnFailure, ref bool shuttingdown)
      {
         retryOnFailure = true;
         shuttingdown = false;
         log.Error("Subscriber update failed", ex);
      }

      /// <summary>
      /// Handles the exception.
      /// </summary>
      /// <param name="message">The message.</param>
      /// <param name="ex">The ex.</param>
      /// <param name="retryOnFailure">if set to <c>true</c> [retry on failure].</param>
      private void handleException(IMessage message, Exception ex, ref bool retryOnFailure)
      {
         retryOnFailure = false;
         string msgType = "n/a";
         if (message != null)
            msgType = message.GetType().ToString();

         log.Error(string.Format(CultureInfo.InvariantCulture, "Message bus failed to send message type {0} to subscriber {1}. Subscriber update failed. No more retries",
            msgType, SubscriberInfo.SubscriberUId), ex);
      }

      private static ItemLinedUpResult convertToItemLinedUpResult(UpdateResult result)
      {
         // DiscardRetries and any other value map to Unknown.
         switch (result)
         {
            case UpdateResult.Delivered: return ItemLinedUpResult.ItemHandled;
            case UpdateResult.ServiceUnavailable: return ItemLinedUpResult.ServiceUnavailable;
            case UpdateResult.ExceptionOccurred: return ItemLinedUpResult.Exception;
            case UpdateResult.XOFFPriorToSubscriber: return ItemLinedUpResult.XofState;
            default: return ItemLinedUpResult.Unknown;
         }
      }

      /// <summary>
      /// Internals a queued message is lined up event to be handled
      /// </summary>
      /// <param name="e">The <see cref="Solrovia.Threading.Collections.ItemLinedUpEventArgs"/> instance containing the event data.</param>
      [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]  // Senseless to comply.
      private void internalUpdate(ItemLinedUpEventArgs<SubscriptionItem> e)
      {
         var message = e.Item.Message;
         var subscriptionNames = e.Item.MatchedSubscriptionNames;
         var inProcSubscriber = this.SubscriberInfo.IsLocalSubscription();

         var result = UpdateResult.Delivered;
         bool retryOnFailure = true; // Retry is disabled for subscribers where it is an in-proc subscriber.
         bool shuttingDown = false;

         try
         {
            // If system is not ready to handle messages just return the messages.
            var actualSubscriber = getActualSubscriber();
            // Deactivated is checked both before and after the update, and InUse counts only the
            // updates in progress between the two checks. Once deactivated, both queues are
            // emptied and the item keeps its default result.
            if (Interlocked.Read(ref Deactivated) != 0)
            {
               EmptyQueues();
               return;
            }
            Interlocked.Increment(ref InUse);
            try
            {
               // Gives the subscriber the queue depth at the time this item was lined up.
               message.QueuedMessageCount = e.QueueCount;

               // When no local subscriber is found, result stays Delivered. The item then counts
               // as handled, the counters still increase and MessageProcessed still fires.
               if (actualSubscriber != null)
               {
                  log.Debug(() => string.Format("Update subscriber={0} message={1}", actualSubscriber.SubscriberUId, e.Item));
                  result = actualSubscriber.Update(e.Item.MessageUId, message, subscriptionNames);
               }

               e.Result = convertToItemLinedUpResult(result);

               // Throughput counters are kept only on the primary bus.
               if (implementer.IsPrimaryMessageBus && performanceCategory != null)
               {
                  performanceCategory.Increment(MESSAGES_DELIVERED_TO_SUBSCRIBERS_PER_SECOND);
                  performanceCategory.Increment(NUMBER_OF_MESSAGES_DELIVERED_TO_SUBSCRIBERS);
               }

               // Raised even when actualSubscriber is null, so handlers must accept a null
               // subscriber.
               HandlerInvoker<LocalUpdateFiredEventArgs>.Execute(ref LocalUpdateFired, this, new LocalUpdateFiredEventArgs(actualSubscriber, message, subscriptionNames));
            }
            finally
            {
               Interlocked.Decrement(ref InUse);
            }
            if (Interlocked.Read(ref Deactivated) != 0)
            {
               EmptyQueues();
               return;
            }

            // DiscardRetries maps to Unknown in e.Result, and this line additionally turns off
            // retrying for the item.
            if (result == UpdateResult.DiscardRetries)
               e.RetryOnFailure = false;

            if (result == UpdateResult.Delivered || result == UpdateResult.DiscardRetries || result == UpdateResult.XOFFPriorToSubscriber)
               if (MessageProcessed != null && e.Item.MessageUId > 0)
                  MessageProcessed(this, new SubscriberHandlerMessageProcessedEventArgs(subscriberInfo.SubscriberUId, e.Item.MessageUId - (result == UpdateResult.XOFFPriorToSubscriber ? 1 : 0)));
         }
         catch (SocketException comEx)
         {
            // Every failure is reported as ServiceUnavailable, and only the retry flag differs. A
            // socket error gives no retry, and a logger outage gives a retry. A null reference
            // keeps the retry unless the subscriber is in-process. Any other exception gives no
            // retry.
            e.Result = ItemLinedUpResult.ServiceUnavailable;
            handleCriticalCommunicationExceptions(comEx, ref retryOnFailure, ref shuttingDown);
            e.RetryOnFailure = retryOnFailure;
         }
         catch (NullReferenceException nullReference)
         {
            e.Result = ItemLinedUpResult.ServiceUnavailable;
            handleNullReferenceException(nullReference, inProcSubscriber, ref retryOnFailure, ref shuttingDown);
            e.RetryOnFailure = retryOnFailure;
         }
         catch (LoggerUnavailableException loggerEx)
         {
            e.Result = ItemLinedUpResult.ServiceUnavailable;
            handleLoggerUnavailableException(loggerEx, ref retryOnFailure, ref shuttingDown);
            e.RetryOnFailure = retryOnFailure;
         }
         catch (Exception generalException)
         {
            e.Result = ItemLinedUpResult.ServiceUnavailable;
            handleException(message, generalException, ref retryOnFailure);
            e.RetryOnFailure = retryOnFailure;
         }

         // Only an in-process null reference sets shuttingDown, so only that case drops the
         // remaining items.
         if (shuttingDown) EmptyQueues();
      }

      [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]  // Senseless to comply.
      private void messageQueuer_ItemRemoved(object sender, IntEventArgs e)
      {
         try
         {
            if (performanceCategory != null)
            {
               performanceCategory.Decrement(NUMBER_OF_MESSAGES_QUEUED);
            }
         }
         catch (Exception ex)
         {
            log.Error("messageQueuer_ItemRemoved failed", ex);
         }
      }

      [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]  // Senseless to comply.
      private void messageQueuer_ItemAdded(object sender, IntEventArgs e)
      {
         try
         {
            if (performanceCategory != null)
            {
               performanceCategory.Increment(NUMBER_OF_MESSAGES_QUEUED);
            }
         }
         catch (Exception ex)
         {
            log.Error("messageQueuer_ItemAdded failed", ex);
         }
      }

      [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]  // Senseless to comply.
      private void matchQueuer_OnItemLinedUpEventHandler(object sender, ItemLinedUpEventArgs<SubscriptionItem> e)
      {
         try
         {
            // While the subscriber has asked for a pause, each lined-up item waits 300 ms and is
            // returned with ServiceUnavailable and a retry request. This holds the queue to
            // roughly three attempts per second.
            if (!xOffedBySubscriber)
            {
               match(e.Item.MessageUId, e.Item.Message);

               // The recovery signal needs both queues at or below LowerQueueThreshold, while the
               // full signal fires at UpperQueueThreshold. The gap between the two stops the state
               // from flipping on every item.
               if (messageQueueFull
                   && messageQueuer.NumberOfQueuedItems <= SubscriberInfo.LowerQueueThreshold
                   && matchQueuer.NumberOfQueuedItems <= SubscriberInfo.LowerQueueThreshold)
               {
                  onQueueFull(true);
               }
            }
            else
            {
               Thread.Sleep(300);
               e.Result = ItemLinedUpResult.ServiceUnavailable;
               e.RetryOnFailure = true;
            }
         }
         catch (Exception ex)
         {
            log.Error("matchQueuer_OnItemLinedUpEventHandler failed", ex);
         }
      }

      /// <summary>
      /// Matches the specified message.
      /// </summary>
      /// <param name="messageUId">The message u id.</param>
      /// <param name="message">The message.</param>
      private void match(long messageUId, IMessage message)
      {
         // A null list means nothing matched. A matching subscription with no name still creates
         // the list, so the message is delivered with whatever names were collected, possibly
         // none. Subscriptions without attributes never match.
         List<string> subscriptionNames = null;
         subscriptionsLock.EnterReadLock();
         try
         {
            foreach (ISubscription subscription in subscriptions)
            {
               if (subscription.SubscriptionAttributes != null)
               {
                  var matches = matchHandler(subscription.SubscriptionAttributes, message);

                  if (matches)
                  {
                     if (subscriptionNames == null)
                        subscriptionNames = new List<string>();

                     if (!string.IsNullOrEmpty(subscription.SubscriptionAttributes.Name))
                        subscriptionNames.Add(subscription.SubscriptionAttributes.Name);
                  }
               }
            }
         }
         finally
         {
            subscriptionsLock.ExitReadLock();
         }

         // This runs after the read lock is released, so enqueueing and queue-full handling never
         // block AddSubscription or RemoveSubscription.
         if (subscriptionNames != null)
         {
            update(messageUId, message, subscriptionNames.ToArray());
         }

         else
         {
            //The message did not match any subscription, so we process (ignore) the message right away
            if (messageUId > 0 && messageQueuer.Idle && MessageProcessed != null)
            {
               // This is raised only while the delivery queue is idle, so this UId is not reported
               // ahead of matched messages still waiting there. Otherwise no event is raised for
               // it.
               MessageProcessed(this, new SubscriberHandlerMessageProcessedEventArgs(subscriberInfo.SubscriberUId, messageUId));
            }
         }
      }

      /// <summary>
      /// This method used to be called DoWeSendIt().
      /// </summary>
      /// <param name="subscriptionAttributes">The subscription key.</param>
      /// <param name="iMessage">The message.</param>
      /// <returns></returns>
      private static bool matchHandler(SubscriptionAttributes subscriptionAttributes, IMessage iMessage)
      {
         // A negative match always rejects the message. With no first attribute, everything not
         // rejected matches. The second attribute with ranges also needs the message's site in
         // range and a match on SitesSubscription.
         bool messageMatched = false;
         string topic = iMessage.Topic;

         // If the negative attribute matches, the message is not sent.
         if (subscriptionAttributes.NegativeSubscriptionAttribute     == null || // Checks whether it is null first (to avoid null pointer),
             !subscriptionAttributes.NegativeSubscriptionAttribute.IsMatch(topic))
         {
            if (subscriptionAttributes.FirstSubscriptionAttribute == null || // Checks whether it is null first (to avoid null pointer),
                subscriptionAttributes.FirstSubscriptionAttribute.IsMatch(topic))
            {
               //REMEMBER: Message dilivery is done in thread-safe Update function
               //         To external interface
               messageMatched = true;
            }
            else if (subscriptionAttributes.SecondSubscriptionAttribute != null // Checks whether it is null first (to avoid null pointer)
                     && subscriptionAttributes.SecondSubscriptionAttribute.IsMatch(topic))  // Checks whether the content is a match
            {
               if (subscriptionAttributes.SecondSubscriptionAttribute.Ranges != null) // Null ranges means all sites
               {
                  // A primary address that is missing or not a site node is checked as site 0. An
                  // address at site node 7 is checked as ContainsSite(7).
                  long primaryAddressSite = 0;
                  LogicalAddress primaryAddress = iMessage.GetPrimaryAddress();
                  if (primaryAddress != null && primaryAddress.NodeType == NodeType.Site)
                  {
                     primaryAddressSite = primaryAddress.NodeId;
                  }

                  if (subscriptionAttributes.SecondSubscriptionAttribute.ContainsSite((int)primaryAddressSite))
                  {
                     if (subscriptionAttributes.SecondSubscriptionAttribute.SitesSubscription.IsMatch(topic))
                     {
                        messageMatched = true;
                     }
                  }
               }
               else
               {
                  messageMatched = true;
               }
            }
         }

         return messageMatched;
      }

      /// <summary>
      /// Handles the OnItemLinedUpEventHandler event of the messageQueuer control.
      /// </summary>
      /// <param name="sender">The source of the event.</param>
      /// <param name="e">The <see cref="ItemLinedUpEventArgs"/> instance containing the event data.</param>
      [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]  // Senseless to comply.
      private void messageQueuer_OnItemLinedUpEventHandler(object sender, ItemLinedUpEventArgs<SubscriptionItem> e)
      {
         try
         {
            if (!xOffedBySubscriber)
            {
               internalUpdate(e);
               if (messageQueueFull
                   && messageQueuer.NumberOfQueuedItems <= SubscriberInfo.LowerQueueThreshold
                   && matchQueuer.NumberOfQueuedItems <= SubscriberInfo.LowerQueueThreshold)
               {
                  onQueueFull(true);
               }
            }
            else
            {
               Thread.Sleep(300);
               e.Result = ItemLinedUpResult.ServiceUnavailable;
               e.RetryOnFailure = true;
            }
         }
         catch (Exception ex)
         {
            log.Error("messageQueuer_OnItemLinedUpEventHandler failed", ex);
         }
      }

      /// <summary>
      /// Handles full queues.
      /// </summary>
      /// <param name="restore">if set to <c>true</c> [restore].</param>
      private void onQueueFull(bool restore)
      {
         // restore=true clears the full state and restore=false sets it. The event is raised while
         // the lock is held, so handlers run in state order and see each change once.
         lock (onQueueFullLock)
         {
            // Only act when the state actually changes.
            if (messageQueueFull == restore)
            {
               // Set the new state.
               messageQueueFull = !restore;

               if (SubscriberQueueFull != null)
               {
                  SubscriberQueueFull(this, new SubscriberQueueFullEventArgs(subscriberInfo.SubscriberUId, subscriberInfo.ConsumerAddress,
                     subscriberInfo.CriticalityLevel, restore, true));
               }
            }
         }
      }

      private ISubscriber getActualSubscriber()
      {
         return implementer.GetLocalSubscriber(this.SubscriberInfo.SubscriberUId);
      }

      /// <summary>
      /// Loads any asynchronous/durable messages that may be in our queue and places them onto the queue,
      /// followed by the messages that arrived while loading.
      /// </summary>
      [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]  // Senseless to comply.
      private void loadMessageBacklog()
      {
         // Both queues are emptied before the replay, so anything enqueued earlier is discarded.
         // Backlog entries bypass the startup hold because startingUp is still true.
         var lastMessageUId = 0L;
         try
         {
            var backlog = implementer.GetBacklog(subscriberInfo.SubscriberUId);
            matchQueuer.EmptyQueue();
            messageQueuer.EmptyQueue();

            if (backlog != null)
            {
               foreach (var queuedMessage in backlog)
               {
                  QueueMessage(queuedMessage.Key, queuedMessage.Value, true);
                  lastMessageUId = queuedMessage.Key;
               }
            }
         }
         catch (Exception ex)
         {
            log.Error("Loading the message backlog failed", ex);
         }

         lock (startupLock)
         {
            foreach (KeyValuePair<long, Message> queuedMessage in startupQue)
            {
               // Held messages with a UId at or below the last replayed backlog key are dropped.
               // For example, if the backlog ends at 120, held 118 and 120 are dropped and 121 is
               // queued.
               if (queuedMessage.Key > lastMessageUId)
                  QueueMessage(queuedMessage.Key, queuedMessage.Value);
            }

            // The flag is cleared under startupLock, so no message can be added to startupQue
            // after this flush. A concurrent QueueMessage waits here and then enqueues directly.
            startingUp = false;
            startupQue.Clear();
         }
      }

      /// <summary>
      /// Updates the subscriber name only if we have a subscriber.
      /// </summary>
      /// <param name="messageUId">The message u id.</param>
      /// <param name="message">The message.</param>
      private void update(long messageUId, IMessage message, string[] subscriptionNames)
      {
         // A null message or a deactivated handler leaves both queues untouched.
         if (message == null) return;
         if (Interlocked.Read(ref Deactivated) != 0) return;

         var item = new SubscriptionItem(messageUId, message, subscriptionNames);
         messageQueuer.Enqueue(item);

         // Check whether queue is full.
         if (!messageQueueFull
            && messageQueuer.NumberOfQueuedItems >= SubscriberInfo.UpperQueueThreshold)
         {
            log.WarnFormat("Queue full: {0} {1}", subscriberInfo.SubscriberUId, message.AsString());
            onQueueFull(false);
         }
      }

      /// <summary>
      /// Starts the queues.
      /// </summary>
      public void Start()
      {
         matchQueuer.Start();
         messageQueuer.Start();
      }

      /// <summary>
      /// Startup loadings of the message backlog.
      /// </summary>
      public void PreLoadMessageBacklog()
      {
         // This only starts holding incoming messages. They are released when LoadMessageBacklog
         // finishes.
         startingUp = true;
      }

      /// <summary>
      /// Startup loadings of the message backlog.
      /// </summary>
      public void LoadMessageBacklog()
      {
         // The flag is set before the task starts, so messages arriving before the load begins are
         // held rather than queued ahead of the backlog. The call returns at once.
         startingUp = true;
         Task.Run(() => loadMessageBacklog());
      }

      /// <summary>
      /// Empties the queues.
      /// </summary>
      public void EmptyQueues()
      {
         matchQueuer.EmptyQueue();
         messageQueuer.EmptyQueue();
      }

      /// <summary>
      /// Stops the queues.
      /// </summary>
      public void StopQueues()
      {
         // Queued items are kept; EmptyQueues discards them.
         matchQueuer.StopWithoutEmptyingQueues();
         messageQueuer.StopWithoutEmptyingQueues();
      }

      /// <summary>
      /// Gets the messages queued in the queue.
      /// </summary>
      /// <returns></returns>
      [SuppressMessage("Microsoft.Design", "CA1006:DoNotNestGenericTypesInMemberSignatures"), SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate")]
      public Queue<SubscriptionItem> GetMessageQueue()
      {
         return messageQueuer.CreateCopy();
      }

      /// <summary>
      /// Puts a message on the relevant queue
      /// </summary>
      /// <param name="messageUId">The message u id.</param>
      /// <param name="message">The message.</param>
      /// <param name="byPass">if set to <c>true</c> [by pass].</param>
      public void QueueMessage(long messageUId, IMessage message, bool byPass = false)
      {
         // The lock is skipped when bypassing or when not starting up. Otherwise startingUp is
         // read again under startupLock, because the load may have finished in between.
         if (byPass || !startingUp)
         {
            matchQueuer.Enqueue(new SubscriptionItem(messageUId, message, null));
            // Check whether queue is full.
            if (!messageQueueFull
               && matchQueuer.NumberOfQueuedItems >= SubscriberInfo.UpperQueueThreshold)
            {
               log.WarnFormat("Queue full: {0} {1}", subscriberInfo.SubscriberUId, message.AsString());
               onQueueFull(false);
            }
         }
         else
         {
            lock (startupLock)
            {
               // Once startup has finished, messages go directly onto the queue.
               if (!startingUp)
               {
                  matchQueuer.Enqueue(new SubscriptionItem(messageUId, message, null));
                  // Check whether queue is full.
                  if (!messageQueueFull
                     && matchQueuer.NumberOfQueuedItems >= SubscriberInfo.UpperQueueThreshold)
                  {
                     log.WarnFormat("Queue full: {0} {1}", subscriberInfo.SubscriberUId, message.AsString());
                     onQueueFull(false);
                  }
               }
               else
               {
                  // During startup, only concrete Message instances are held, and a repeated UId
                  // keeps the first copy. Any other IMessage is not queued.
                  if (message is Message && !startupQue.ContainsKey(messageUId))
                  {
                     // Save it on a temporary queue until we've gathered all async messages from the database.
                     startupQue.Add(messageUId, (Message)message);
                  }
               }
            }
         }
      }

      /// <summary>
      /// Updates the subscriber handler.
      /// </summary>
      public void UpdateSubscriberHandler()
      {
         // Reapplies the sizing rule after SubscriberInfo changes, and matchQueuer again gets the
         // configured size.
         var queueSize = setQueueSizes();
         messageQueuer.QueueMaxSize = queueSize;
         matchQueuer.QueueMaxSize = SubscriberInfo.QueueSize;
      }

      private int setQueueSizes()
      {
         // For critical subscribers, the delivery queue is made at least three times
         // UpperQueueThreshold and at least 100, and it is never smaller than QueueSize. For
         // example, threshold 50 with size 120 gives 150, and threshold 20 with size 80 gives 60,
         // raised to 100.
         int queueMaxSize = subscriberInfo.QueueSize;

         if (subscriberInfo.CriticalityLevel != CriticalLevel.NonCritical
             && (subscriberInfo.UpperQueueThreshold * 3 > queueMaxSize || queueMaxSize < 100))
         {
            queueMaxSize = subscriberInfo.UpperQueueThreshold * 3;
            if (queueMaxSize < 100) queueMaxSize = 100;
            log.Warn(string.Format(CultureInfo.InvariantCulture, "Message queue size may not be big enough. Setting it to {0}.", queueMaxSize));
         }
         return queueMaxSize;
      }

      /// <summary>
      /// Sets the state of the subscriber XOFF
      /// </summary>
      /// <param name="xoff">if set to <c>true</c> [xoff].</param>
      public void SetXoffSubscriber(bool xoff)
      {
         // Takes effect for the next item each queue lines up. An item already being delivered
         // finishes first.
         xOffedBySubscriber = xoff;
         log.Debug(() => string.Format(CultureInfo.InvariantCulture, "Subscriber {0} Xoff state has been set to {1}.", subscriberInfo.SubscriberUId, xoff));
      }

      /// <summary>
      /// Adds the subscription.
      /// </summary>
      /// <param name="subscription">The subscription.</param>
      public void AddSubscription(ISubscription subscription)
      {
         subscriptionsLock.EnterWriteLock();
         try
         {
            subscriptions.Add(subscription);
         }
         finally
         {
            subscriptionsLock.ExitWriteLock();
         }
      }

      /// <summary>
      /// Removes the subscription.
      /// </summary>
      /// <param name="subscription">The subscription.</param>
      public void RemoveSubscription(ISubscription subscription)
      {
         subscriptionsLock.EnterWriteLock();
         try
         {
            subscriptions.Remove(subscription);
         }
         finally
         {
            subscriptionsLock.ExitWriteLock();
         }
      }

      /// <summary>
      /// Clears this instance.
      /// </summary>
      public void ClearSubscriptions()
      {
         subscriptionsLock.EnterWriteLock();
         try
         {
            subscriptions.Clear();
         }
         finally
         {
            subscriptionsLock.ExitWriteLock();
         }
      }

      /// <summary>
      /// Gets a value indicating whether this instance is running.
      /// </summary>
      /// <value>
      /// <c>true</c> if this instance is running; otherwise, <c>false</c>.
      /// </value>
      public bool IsRunning
      {
         // Running only while both queues run.
         get { return matchQueuer != null && matchQueuer.IsRunning && messageQueuer != null && messageQueuer.IsRunning; }
      }

      /// <summary>
      /// Gets or sets the subscriber information.
      /// </summary>
      /// <value>
      /// The subscriber information.
      /// </value>
      public SubscriberInfo SubscriberInfo
      {
         get { return subscriberInfo; }
         set { subscriberInfo = value; }
      }

      /// <summary>
      /// Gets the size of the match queue.
      /// </summary>
      /// <value>
      /// The size of the match queue.
      /// </value>
      public int MatchQueueSize
      {
         get { return (int)matchQueuer.NumberOfQueuedItems; }
      }

      /// <summary>
      /// Gets the size of the message queue.
      /// </summary>
      /// <value>
      /// The size of the message queue.
      /// </value>
      public int MessageQueueSize
      {
         get { return (int)messageQueuer.NumberOfQueuedItems; }
      }

      /// <summary>
      /// Gets a value indicating whether [message queue full].
      /// </summary>
      /// <value>
      /// <c>true</c> if [message queue full]; otherwise, <c>false</c>.
      /// </value>
      public bool MessageQueueFull
      {
         get { return messageQueueFull; }
      }

      /// <summary>
      /// Gets the destination address.
      /// </summary>
      /// <value>
      /// The destination address.
      /// </value>
      public LogicalAddress DestinationAddress
      {
         get { return subscriberInfo.ConsumerAddress; }
      }

      /// <summary>
      /// Gets the subscriptions.
      /// </summary>
      /// <value>
      /// The subscriptions.
      /// </value>
      public ISubscription[] Subscriptions
      {
         get
         {
            subscriptionsLock.EnterWriteLock();
            try
            {
               // Returns a copy, so callers can enumerate it while subscriptions change.
               return subscriptions.ToArray();
            }
            finally
            {
               subscriptionsLock.ExitWriteLock();
            }
         }
      }
   }
}
