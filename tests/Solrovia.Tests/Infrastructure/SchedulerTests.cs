using System;
using System.Collections.Generic;
using System.Threading;
using Solrovia.Threading.Collections;
using Xunit;

namespace Solrovia.Tests
{
    public class SchedulerTests
    {
        [Fact]
        public void FiresItemsWhenDueInTimeOrderAndNotOnceRemoved()
        {
            var fired = new List<string>();
            using (var done = new ManualResetEvent(false))
            using (var scheduler = new Scheduler<string>("scheduler"))
            {
                scheduler.OnItemTimeout += (s, e) =>
                {
                    lock (fired) fired.Add(e.Item);
                    if (e.Item == "last") done.Set();
                };
                var start = DateTime.UtcNow;
                scheduler.Enqueue("last", TimeSpan.FromMilliseconds(600));
                scheduler.Enqueue("removed", TimeSpan.FromMilliseconds(300));
                scheduler.Enqueue("first", TimeSpan.FromMilliseconds(200));
                scheduler.Remove("removed");

                Assert.True(done.WaitOne(TimeSpan.FromSeconds(10)));
                Assert.True(DateTime.UtcNow - start >= TimeSpan.FromMilliseconds(550));
                lock (fired) Assert.Equal(new[] { "first", "last" }, fired);
                Assert.Equal(0, scheduler.NumberOfEnqueuedItems);
            }
        }

        [Fact]
        public void FiresAgainAfterAStopWhileFiringAndAStart()
        {
            using (var firing = new ManualResetEvent(false))
            using (var done = new ManualResetEvent(false))
            using (var scheduler = new Scheduler<string>("scheduler"))
            {
                scheduler.OnItemTimeout += (s, e) =>
                {
                    firing.Set();
                    if (e.Item == "busy") Thread.Sleep(300);
                    if (e.Item == "after") done.Set();
                };
                scheduler.Enqueue("busy", TimeSpan.Zero);
                Assert.True(firing.WaitOne(TimeSpan.FromSeconds(10)));
                scheduler.Stop();
                scheduler.Start();
                scheduler.Enqueue("after", TimeSpan.FromMilliseconds(100));

                Assert.True(done.WaitOne(TimeSpan.FromSeconds(5)));
            }
        }

        [Fact]
        public void AHeadMovedLaterIsNotFiredAtItsOldTime()
        {
            var fired = new List<string>();
            using (var scheduler = new Scheduler<string>("scheduler"))
            {
                scheduler.OnItemTimeout += (s, e) => { lock (fired) fired.Add(e.Item); };
                scheduler.Enqueue("head", TimeSpan.FromMilliseconds(400));
                scheduler.Enqueue("next", TimeSpan.FromMilliseconds(1500));
                Thread.Sleep(100);
                scheduler.Replace("head", TimeSpan.FromSeconds(5), false);

                Thread.Sleep(700);
                lock (fired) Assert.Empty(fired);
            }
        }
    }
}
