/*
 * Implements a bounded producer/consumer queue. Producers add items to an IRequeuer store under
 * one shared lock and signal an event. A single background thread, started from the constructor,
 * drains the store and passes each item to OnItemLinedUpEventHandler subscribers. The Result the
 * handler sets decides whether the item is released, requeued for retry, or whether earlier
 * retries are flushed. When the queue is full, producers either block on a semaphore, the oldest
 * item is dropped, or Enqueue throws. Stop and StopWithoutEmptyingQueues signal shutdown events
 * and join the consumer, and Dispose runs Stop and closes the handles on a pool task.
 */
#define CODE_ANALYSIS

using System;
using System.Collections.Generic;
using Solrovia.Diagnostics;
using System.Threading;
using System.Linq;
using System.Reflection;
using System.Globalization;
using System.Threading.Tasks;

namespace Solrovia.Threading.Collections
{
	/// <summary>
	/// Derived classes supply the requeuer store and DefaultRetryRule, which the consumer attaches
	/// to every handler call.
	/// </summary>
	public abstract class QueuerBase<T> : IDisposable
	{
		/// <summary>
		/// Raised on the consumer thread once per dequeued item. The handler must set args.Result,
		/// and that value drives the retry state machine in dequeuer.
		/// </summary>
		public event EventHandler<ItemLinedUpEventArgs<T>> OnItemLinedUpEventHandler;
		/// <summary>
		/// Carries the store's count taken right after the insert, inside the lock.
		/// </summary>
		public event EventHandler<IntEventArgs> ItemAdded;
		public event EventHandler<IntEventArgs> ItemRemoved;

		/// <summary>
		/// Guards every access to internalQueue. Handlers and events are invoked outside it.
		/// </summary>
		readonly object sync = new object();
		protected abstract RetryRule DefaultRetryRule { get; }
		const int DEFAULT_QUEUE_SIZE = 3000;
		static readonly SolroviaLogger log = SolroviaLogger.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
		readonly ThreadPriority consumerThreadPriority;
		/// <summary>
		/// Set from 0 to 1 by the first Dispose call only.
		/// </summary>
		int disposed;
		readonly IRequeuer<QueueItem<T>> internalQueue;
		AutoResetEvent itemLinedUpEvent;
		Thread dequeueingThread;
		AutoResetEvent shutdownConsumerThreadEvent;
		AutoResetEvent shutdownWithoutEmptyingConsumerThreadEvent;

		/// <summary>
		/// Starts with queueMaxSize free slots and is only waited on in BlockProducer mode. Enqueue
		/// takes a slot and processRemovedItem gives one back.
		/// </summary>
		Semaphore spaceAvailable;
		/// <summary>
		/// Counts producers currently blocked on spaceAvailable, so Stop knows how many slots to
		/// release.
		/// </summary>
		int waitingProducerThreads;
		string queueName;
		/// <summary>
		/// Set to 1 by Start and to 0 by stopCommon, both through CompareExchange so each
		/// transition happens once.
		/// </summary>
		int running;
		readonly QueuerFullBehaviour queueFullAction;
		int queueMaxSize;
		/// <summary>
		/// True only while the consumer is draining after a wake-up. Idle reads it.
		/// </summary>
		bool processingItem;

		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1006:DoNotNestGenericTypesInMemberSignatures", Justification=
				"Only in a protected constructor signature. Should be hidden by derived classes.")]
		protected QueuerBase(
			IRequeuer<QueueItem<T>> queue,
			QueuerFullBehaviour fullBehaviour,
			int queueMaxSize,
			ThreadPriority consumerThreadPriority,
			string queueName)
		{
			this.queueFullAction = fullBehaviour;

			// Zero or negative sizes fall back to the default, e.g. -5 becomes 3000.
			if (queueMaxSize > 0)
			{
				this.queueMaxSize = queueMaxSize;
			}
			else
			{
				if(log.IsWarnEnabled) log.Warn("Message queue size must be greater than 0. Using default (" + DEFAULT_QUEUE_SIZE.ToString(CultureInfo.InvariantCulture) + ") instead.");
				this.queueMaxSize = DEFAULT_QUEUE_SIZE;
			}

			this.consumerThreadPriority = consumerThreadPriority;
			this.running = 0;
			this.queueName = queueName;

			this.internalQueue = queue;

			// The handles must exist before Start, because the consumer thread resets and waits on
			// them immediately.
			initialise();
			Start();
		}

		void initialise()
		{
			itemLinedUpEvent = new AutoResetEvent(false);
			// The semaphore's capacity is fixed here, which is why the QueueMaxSize setter does
			// nothing in BlockProducer mode.
			spaceAvailable = new Semaphore(queueMaxSize, queueMaxSize);

			shutdownConsumerThreadEvent = new AutoResetEvent(false);
			shutdownWithoutEmptyingConsumerThreadEvent = new AutoResetEvent(false);
		}

		void closeEventHandles()
		{
			//// Close ev.
			{
				AutoResetEvent ev = shutdownConsumerThreadEvent;
				// Swapping null in first means only the caller that sees the handle still set
				// closes it, so a repeated call closes nothing twice.
				if (Interlocked.CompareExchange(ref shutdownConsumerThreadEvent, null, ev) != null)
					ev.Close();
			}
			{
				AutoResetEvent ev = shutdownWithoutEmptyingConsumerThreadEvent;
				if (Interlocked.CompareExchange(ref shutdownWithoutEmptyingConsumerThreadEvent, null, ev) != null)
					ev.Close();
			}
			{
				AutoResetEvent ev = itemLinedUpEvent;
				if (Interlocked.CompareExchange(ref itemLinedUpEvent, null, ev) != null)
					ev.Close();
			}
			{
				Semaphore ev = spaceAvailable;
				if (Interlocked.CompareExchange(ref spaceAvailable, null, ev) != null)
					ev.Close();
			}

		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);	// Prevents GC from calling Finalize.
		}

		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
		[System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.Demand, Flags = System.Security.Permissions.SecurityPermissionFlag.UnmanagedCode)]
		protected virtual void Dispose(bool disposing)
		{
			try
			{
				//// If it returns 0, this is the first call. If it returns 1, this is the subsequent calls.
				if (Interlocked.CompareExchange(ref disposed, 1, 0) == 1) return;

				// A call from the finalizer (disposing false) only sets the flag and touches no
				// handles.
				if (disposing)
				{
						// Stop joins the consumer thread, so it runs on a pool task and Dispose
						// returns before shutdown finishes. The handles are closed only after Stop
						// returns.
						Task.Run(() => {
								Stop();
								closeEventHandles();
						});
				}
			}
			catch (Exception e)
			{
				log.Error("QueuerBase.Dispose failed.", e);
			}
		}

		~QueuerBase()
		{
			Dispose(false);
		}

		public override string ToString()
		{
			return queueName;
		}

		public void Start()
		{
			// A second Start while running does nothing. After a stop, Start creates a fresh
			// consumer thread.
			if (Interlocked.CompareExchange(ref running, 1, 0) == 1) return;

			dequeueingThread = new Thread(dequeuer);
			dequeueingThread.IsBackground = true;
			if (string.IsNullOrEmpty(queueName))
			{
				// An unnamed queue takes the calling thread's id, e.g. "Dequeuer_7".
				queueName = string.Format(CultureInfo.InvariantCulture, "Dequeuer_{0}", Thread.CurrentThread.ManagedThreadId);
			}
			try
			{
				// A thread name can only be set once. A failure is logged and startup continues.
				dequeueingThread.Name = queueName;
			}
			catch (InvalidOperationException exception)
			{
				log.Error(exception.Message, exception);
			}
			dequeueingThread.Priority = consumerThreadPriority;

			dequeueingThread.Start(this);
		}

		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
		public void StopWithoutEmptyingQueues()
		{
			try
			{
				// Signals the consumer to stop without draining, so queued items remain in the
				// store and are not disposed.
				stopCommon(shutdownWithoutEmptyingConsumerThreadEvent);
			}
			catch (Exception exception)
			{
				log.Error("QueuerBase.Stop failed.", exception);
			}
		}

		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
		public void Stop()
		{
			try
			{
				// The consumer has been joined by this point, so the remaining items are drained
				// here without calling the handler. Each item's contents are disposed if they are
				// IDisposable.
				stopCommon(shutdownConsumerThreadEvent);

				//// empty the queue as we have been requested to stop
				if (internalQueue != null)
				{
					while (NumberOfQueuedItems != 0)
					{
						QueueItem<T> item;
						lock (sync)
						{
							item = internalQueue.Dequeue();
						}
						// ItemRemoved is raised even when Dequeue returned null.
						if (ItemRemoved != null) ItemRemoved(this, new IntEventArgs((int)this.NumberOfQueuedItems));
						if (item == null)
						{
							break;
						}

						T contents = item.Contents;
						var disposable = contents as IDisposable;
						if (disposable != null) disposable.Dispose();
					}

				}

				// Releases one slot per blocked producer so their Enqueue calls return. With two
				// waiting, the loop decrements to 1 and then 0, releasing twice, and stops once
				// the counter drops below zero.
				if (queueFullAction == QueuerFullBehaviour.BlockProducer && waitingProducerThreads > 0)
				{
					while (!(Interlocked.Decrement(ref waitingProducerThreads) < 0))
					{
						spaceAvailable.Release();
					}
				}
			}
			catch (Exception exception)
			{
				log.Error("QueuerBase.Stop failed.", exception);
			}
		}

		public void Enqueue(T item)
		{
			//// Null items are allowed.

			if (queueFullAction == QueuerFullBehaviour.BlockProducer)
			{
				// The increment comes before the wait so that Stop can see a producer already
				// blocked on the semaphore.
				Interlocked.Increment(ref waitingProducerThreads);
				spaceAvailable.WaitOne();
				Interlocked.Decrement(ref waitingProducerThreads);
			}
			else if (queueFullAction == QueuerFullBehaviour.RemoveFirstOut)
			{
				// Makes room by removing and disposing the oldest item before the new one is
				// added.
				if (this.NumberOfQueuedItems >= queueMaxSize)
				{
					dequeueFirstOut();
				}
			}
			else
			{
				if (NumberOfQueuedItems >= queueMaxSize)
				{
					if(log.IsWarnEnabled) log.Warn("Queue size cannot exceed " + queueMaxSize.ToString());
					throw new LockFreeFifoStorageException(string.Format(CultureInfo.InvariantCulture,
																															 "Queue size cannot exceed {0}",
																															 queueMaxSize));
				}
			}

			int queueSize = 0;
			lock (sync)
			{
				// The producer's thread id travels with the item and reaches the handler as
				// ItemLinedUpEventArgs' thread id.
				internalQueue.Enqueue(new QueueItem<T>(Thread.CurrentThread.ManagedThreadId, item));
				queueSize = internalQueue.Count;
			}

			// The handle is null after closeEventHandles, and that check avoids a null call during
			// shutdown.
			if (itemLinedUpEvent != null)
			{
				itemLinedUpEvent.Set();
			}
			if (ItemAdded != null) ItemAdded(this, new IntEventArgs(queueSize));
		}

		public void EnqueueBatch(T[] items)
		{
			var queueSizes = new List<int>();
			// All inserts happen under a single lock hold. The per-item counts are recorded so
			// ItemAdded can be raised afterwards, outside the lock, followed by a single wake-up
			// signal.
			lock (sync)
			{
				foreach (var item in items)
				{
					internalQueue.Enqueue(new QueueItem<T>(Thread.CurrentThread.ManagedThreadId, item));
					queueSizes.Add(internalQueue.Count);
				}
			}

			foreach (var queueSize in queueSizes)
			{
				if (ItemAdded != null) ItemAdded(this, new IntEventArgs(queueSize));
			}

			if (itemLinedUpEvent != null)
			{
				itemLinedUpEvent.Set();
			}
		}

		public void EmptyQueue()
		{
			// Items are moved out under the lock, then events are raised and contents disposed
			// outside it. With 3 items, ItemRemoved reports 2, 1, 0, and in BlockProducer mode
			// each item frees a semaphore slot.
			var tempQueue = new Queue<QueueItem<T>>();
			QueueItem<T> removedItem;
			lock (sync)
			{
				if (internalQueue != null)
				{
					while (internalQueue.Count != 0)
					{
						removedItem = internalQueue.Dequeue();
						tempQueue.Enqueue(removedItem);
					}
				}
			}

			while (tempQueue.Count > 0)
			{
				removedItem = tempQueue.Dequeue();
				processRemovedItem(tempQueue.Count);
				cleanUpRemovedItem(removedItem);
			}
		}

		public void DequeueRetries(int count)
		{
			if (count == 0) return;

			// Removes up to count requeued items through DequeueLastRetry, stopping early when it
			// returns null. The removed items only raise ItemRemoved and free slots; they are not
			// disposed.
			var tempQueue = new Queue<QueueItem<T>>();
			int n = 0;
			lock (sync)
			{
				if (internalQueue != null)
				{
					var removedItem = internalQueue.DequeueLastRetry();
					tempQueue.Enqueue(removedItem);
					n++;
					while (removedItem != null)
					{
						if (n == count)
						{
							break;
						}

						removedItem = internalQueue.DequeueLastRetry();
						tempQueue.Enqueue(removedItem);
						n++;
					}
				}
			}

			while (tempQueue.Count > 0)
			{
				tempQueue.Dequeue();
				processRemovedItem(tempQueue.Count);
			}
		}

		public Queue<T> CreateCopy()
		{
			var tempQueue = new Queue<T>();
			QueueItem<T>[] items = null;
			// The snapshot is taken under the lock, in the order CopyTo produces, and null entries
			// are skipped when copying contents.
			lock (sync)
			{
				items = new QueueItem<T>[internalQueue.Count];
				internalQueue.CopyTo(items, 0);
			}

			foreach (var item in items)
			{
				if (item != null) tempQueue.Enqueue(item.Contents);
			}

			return tempQueue;
		}

		public bool IsRunning
		{
			get
			{
				return this.running == 1;
			}
		}

		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
		void dequeuer(object parameter)
		{
			// Clears shutdown signals left over from an earlier run, so a restarted consumer does
			// not exit at once.
			shutdownConsumerThreadEvent.Reset();
			shutdownWithoutEmptyingConsumerThreadEvent.Reset();

			try
			{
				// WaitAny returns the array index: 0 or 1 for the shutdown events, 2 for a new
				// item.
				var handles = new WaitHandle[]
				{
					shutdownConsumerThreadEvent,
					shutdownWithoutEmptyingConsumerThreadEvent,
					itemLinedUpEvent
				};

				var retryRule = DefaultRetryRule;
				// -1 waits forever, 0 means keep draining, and a positive value is the retry delay
				// after failures.
				int timeout = -1;	//// blocked
				// pendingRetryCount counts items requeued as Pending since the last success or
				// flush. numRetryDelay counts consecutive handler results other than Success, and
				// any Failed result increments it.
				var pendingRetryCount = 0;
				bool isRequeueing = false;
				int numRetryDelay = 0;

				while (true)
				{
					if (running == 0)
					{
						break;
					}
					else if (disposed == 1)
					{
						break;
					}

					try
					{
						int n = WaitHandle.WaitAny(handles, timeout, false);

						// A timeout (WaitHandle.WaitTimeout) is not a shutdown, so it falls
						// through to the drain. That is how a positive retry delay resumes
						// processing.
						if (n == 0 || n == 1)
						{
							break;
						}

						// Set only after the wait, so Idle holds while the consumer waits.
						processingItem = true;
						timeout = 0;
						while (timeout == 0 && !shutdownWithoutEmptyingConsumerThreadEvent.WaitOne(0))
						{
							T contents = default(T);
							QueueItem<T> item;
							int queueCount;

							//// Checks the shared queue continuously.
							lock (sync)
							{
								if (internalQueue.Count == 0)
								{
									timeout = -1;
									break;
								}

								// While requeueing, only the main queue is read, leaving requeued
								// items aside until they are flushed or released.
								if (isRequeueing) item = internalQueue.DequeueFromMainQueue();
								else item = internalQueue.Dequeue();
								queueCount = internalQueue.QueueCount;
							}

							if (item == null)
							{
								timeout = -1;
								break;
							}

							contents = item.Contents;

							// The handler is copied into a local before the null check. With no
							// subscriber, the item leaves the store without raising ItemRemoved or
							// releasing a slot.
							var handler = OnItemLinedUpEventHandler;
							if (handler != null)
							{
								var args = new ItemLinedUpEventArgs<T>(contents, item.ThreadId, queueCount)
								{
									RetryRule = retryRule
								};

								handler(this, args);

								int queueSize = 0;
								switch (args.Result)
								{
									// Success frees the item's slot, discards any pending retries
									// through DequeueRetries and resets all retry state.
									case ItemLinedUpResult.Success:
										lock (sync)
										{
											queueSize = internalQueue.Count;
										}
										if (queueSize == 0) timeout = -1;
										else timeout = 0;

										processRemovedItem(queueSize);

										int pendingRetryCountSuccess = pendingRetryCount;
										DequeueRetries(pendingRetryCountSuccess);
										isRequeueing = false;
										numRetryDelay = 0;
										pendingRetryCount = 0;
										break;

									case ItemLinedUpResult.Pending:
									case ItemLinedUpResult.UnableToProcess:
										int requeueCount;
										lock (sync)
										{
											queueSize = internalQueue.Count;
											requeueCount = internalQueue.RequeueCount;
										}

										if (queueSize == 0) timeout = -1;
										else timeout = 0;

										// Requeue mode starts after a result with no prior
										// failure, or once pending retries reach RequeueCount. For
										// example, numRetryDelay 1 with pendingRetryCount 2 and
										// RequeueCount 2 gives true.
										if (numRetryDelay == 0 || pendingRetryCount >= requeueCount)
											isRequeueing = true;
										else
											isRequeueing = false;

										// Only Pending with RetryOnFailure requeues the item.
										// UnableToProcess always releases it.
										if (args.RetryOnFailure && args.Result == ItemLinedUpResult.Pending)
										{
											lock (sync)
											{
												internalQueue.Requeue(item);
											}
											pendingRetryCount++;
										}
										else
										{
											processRemovedItem(queueSize);
										}


										log.Debug(() => string.Format(
											CultureInfo.InvariantCulture,
											"An item from {0} is pending processing. Queue size = {1}",
											queueName,
											NumberOfQueuedItems));
										break;

									case ItemLinedUpResult.PendingWithFlush:
										lock (sync)
										{
											queueSize = internalQueue.Count;
										}
										if (queueSize == 0) timeout = -1;
										else timeout = 0;

										// Earlier pending retries are discarded before the current
										// item is requeued, so it becomes the only pending retry.
										DequeueRetries(pendingRetryCount);
										isRequeueing = true;
										numRetryDelay = 0;
										pendingRetryCount = 0;
										if (args.RetryOnFailure)
										{
											lock (sync)
											{
												internalQueue.Requeue(item);
											}
											pendingRetryCount++;
										}
										else
										{
											processRemovedItem(queueSize);
										}

										log.Debug(() => string.Format(
											CultureInfo.InvariantCulture,
											"An item from {0} is pending processing (with flush). Queue size = {1}",
											queueName,
											NumberOfQueuedItems));
										break;

									case ItemLinedUpResult.Failed:
									default:
										if (args.RetryOnFailure)
										{
											lock (sync)
											{
												internalQueue.Requeue(item);
												internalQueue.FailAllRequeuedItems();
											}

											pendingRetryCount = 0;
											// With MaxRetryAttempts 3, failures seen while
											// numRetryDelay is 0 through 3 retry immediately. The
											// fifth consecutive failure sets the timeout to
											// RetryIntervals, which ends the inner loop and makes
											// WaitAny pause unless a new item arrives.
											if (numRetryDelay <= args.RetryRule.MaxRetryAttempts)
											{
												timeout = 0;
											}
											else
											{
												timeout = (int)args.RetryRule.RetryIntervals.TotalMilliseconds;
											}
										}
										else
										{
											// The item is dropped and the drain goes on with the
											// rest; an empty queue then sets timeout -1.
											processRemovedItem(queueSize);
											pendingRetryCount = 0;
											timeout = 0;
										}

										log.ErrorFormat("Failed to process an item {0}. RetryOnFailure={1}", args.Item, args.RetryOnFailure);
										isRequeueing = false;
										numRetryDelay++;
										break;
								}
							}

							// Both shutdown events are polled after each item, and return leaves
							// the consumer without another outer iteration.
							if (shutdownConsumerThreadEvent.WaitOne(0) || shutdownWithoutEmptyingConsumerThreadEvent.WaitOne(0)) return;
						}
					}
					catch (ObjectDisposedException)
					{
						// Thrown once closeEventHandles has closed a handle being waited on, which
						// ends the consumer.
						break;
					}
					finally
					{
						processingItem = false;
					}
				}
			}
			catch (ThreadAbortException)
			{
				// Cancels the abort so the thread ends normally after logging nothing.
				Thread.ResetAbort();
			}
			catch (Exception exception)
			{
				log.Error("QueuerBase.Dequeuer failed.", exception);
			}
		}

		void dequeueFirstOut()
		{
			int queueSize = 0;
			QueueItem<T> removedItem = null;
			lock (sync)
			{
				if (internalQueue != null)
				{
					// The count before the removal is what gets passed to ItemRemoved.
					queueSize = internalQueue.Count;
					if (queueSize > 0) removedItem = internalQueue.Dequeue();
				}
			}

			if (removedItem != null)
			{
				processRemovedItem(queueSize);
				cleanUpRemovedItem(removedItem);
			}
		}

		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
		void processRemovedItem(int queueSize)
		{
			try
			{
				if (ItemRemoved != null) ItemRemoved(this, new IntEventArgs(queueSize));
				if (queueFullAction == QueuerFullBehaviour.BlockProducer)
					spaceAvailable.Release();
			}
			catch (Exception exception)
			{
				log.Error(string.Format(CultureInfo.InvariantCulture, "EmptyQueue Failed for {0}", queueName), exception);
			}
		}

		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
		void cleanUpRemovedItem(QueueItem<T> removedItem)
		{
			try
			{
				T item = removedItem.Contents;
				var disposable = item as IDisposable;
				if (disposable != null)
				{
					try
					{
						disposable.Dispose();
					}
					catch (Exception exception)
					{
						log.Error(string.Format(CultureInfo.InvariantCulture, "Failed to dispose an item from the queue {0}", queueName), exception);
					}
				}
			}
			catch (Exception exception)
			{
				log.Error(string.Format(CultureInfo.InvariantCulture, "EmptyQueue Failed for {0}", queueName), exception);
			}
		}

		void stopCommon(AutoResetEvent ev)
		{
			// Only the call that switches running from 1 to 0 signals and joins. Stop after
			// StopWithoutEmptyingQueues skips this step but still drains the store.
			if (Interlocked.CompareExchange(ref running, 0, 1) == 0) return;

			if (ev != null)
			{
				ev.Set();

				if (dequeueingThread != null)
				{
					log.Debug(() => string.Format("Trying to stop dequeueing thread {0}...", queueName));
					// Must not run on the consumer thread, e.g. from inside
					// OnItemLinedUpEventHandler, because the thread would then wait on itself.
					dequeueingThread.Join();
					log.Debug(() => string.Format("Succeeded to stop dequeueing thread {0}.", queueName));
				}
			}

			// Drops any unconsumed item signal so a restarted consumer does not wake for it.
			itemLinedUpEvent.Reset();
		}

		public long NumberOfQueuedItems
		{
			get
			{
				lock (sync)
				{
					return internalQueue.Count;
				}
			}
		}

		public bool Idle
		{
			get
			{
				// True only when the store is empty and the consumer is not mid-drain.
				return NumberOfQueuedItems == 0 && !processingItem;
			}
		}

		public int QueueMaxSize
		{
			set
			{
				// Ignored in BlockProducer mode, because the semaphore's capacity cannot follow
				// the change.
				if (queueFullAction != QueuerFullBehaviour.BlockProducer)
					queueMaxSize = value;
			}
			get
			{
				return this.queueMaxSize;
			}
		}

		public object Sync
		{
			get
			{
				// Exposes the internal lock so callers can group several operations atomically
				// with the queue's own.
				return sync;
			}
		}
	}
}
