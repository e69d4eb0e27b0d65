using System;
using System.Collections.Generic;
using System.Threading;
using Solrovia.Threading.Collections;
using Xunit;

namespace Solrovia.Tests
{
    public class QueuerTests
    {
        private static readonly TimeSpan wait = TimeSpan.FromSeconds(10);

        [Fact]
        public void HandsOutItemsInOrderAndRetriesAFailedItemFirstOnlyWhenAsked()
        {
            var seen = new List<string>();
            var done = new CountdownEvent(4);
            bool failedOnce = false;
            using (var queuer = new Queuer<string>(QueuerFullBehaviour.ThrowException, 10, ThreadPriority.Normal, "queuer"))
            {
                queuer.OnItemLinedUpEventHandler += (s, e) =>
                {
                    lock (seen) seen.Add(e.Item);
                    if (e.Item == "a" && !failedOnce)
                    {
                        failedOnce = true;
                        e.Result = ItemLinedUpResult.Failed;
                        e.RetryOnFailure = true;
                    }
                    else if (e.Item == "b")
                        e.Result = ItemLinedUpResult.Failed; // no retry asked: dropped
                    done.Signal();
                };
                queuer.EnqueueBatch(new[] { "a", "b", "c" });

                Assert.True(done.Wait(wait));
                lock (seen) Assert.Equal(new[] { "a", "a", "b", "c" }, seen);
            }
        }

        [Fact]
        public void IsIdleWhileTheConsumerWaitsForItems()
        {
            using (var handled = new ManualResetEvent(false))
            using (var queuer = new Queuer<string>(QueuerFullBehaviour.ThrowException, 10, ThreadPriority.Normal, "queuer-idle"))
            {
                queuer.OnItemLinedUpEventHandler += (s, e) => handled.Set();
                queuer.Enqueue("a");
                Assert.True(handled.WaitOne(wait));

                // The drained consumer goes back to waiting; Idle must hold while it waits.
                Assert.True(SpinWait.SpinUntil(() => queuer.Idle, 2000));
                Thread.Sleep(100);
                Assert.True(queuer.Idle);
            }
        }

        [Fact]
        public void AFullQueueThrowsOrDropsTheOldestAsConfigured()
        {
            using (var release = new ManualResetEvent(false))
            using (var first = new ManualResetEvent(false))
            using (var throwing = new Queuer<int>(QueuerFullBehaviour.ThrowException, 2, ThreadPriority.Normal, "queuer-throw"))
            using (var dropping = new Queuer<int>(QueuerFullBehaviour.RemoveFirstOut, 2, ThreadPriority.Normal, "queuer-drop"))
            {
                EventHandler<ItemLinedUpEventArgs<int>> block = (s, e) => { first.Set(); release.WaitOne(); };
                throwing.OnItemLinedUpEventHandler += block;
                dropping.OnItemLinedUpEventHandler += block;

                // The consumer takes item 0 and stays in the handler, so items 1 and 2 fill the queue.
                throwing.Enqueue(0);
                Assert.True(first.WaitOne(wait));
                throwing.Enqueue(1);
                throwing.Enqueue(2);
                Assert.Throws<LockFreeFifoStorageException>(() => throwing.Enqueue(3));
                Assert.Equal(2, throwing.NumberOfQueuedItems);

                first.Reset();
                dropping.Enqueue(0);
                Assert.True(first.WaitOne(wait));
                dropping.Enqueue(1);
                dropping.Enqueue(2);
                dropping.Enqueue(3);
                Assert.Equal(new[] { 2, 3 }, dropping.CreateCopy().ToArray());

                release.Set();
            }
        }
    }
}
