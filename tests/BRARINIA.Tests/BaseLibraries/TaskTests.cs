using System.Collections.Generic;
using System.Threading;
using BRARINIA.ZENRELIA.Tasks;
using Xunit;

namespace BRARINIA.Tests
{
    public class TaskTests
    {
        private class CountTask : Task
        {
            public int TimeOut;
            protected override void ThreadProcedure()
            {
                TaskStarted();
                if (TimeOut > 0)
                {
                    SetTimeOut(TimeOut);
                    while (!TimedOut && !ShouldStop)
                        Sleep(5);
                    TaskCompleted(new TaskResult(TimedOut ? "timeout" : "stopped", TimedOut ? 1 : 2));
                    return;
                }
                for (int i = 1; i <= 4; i++)
                    TaskProgress(i * 25.0);
                TaskCompleted(new TaskResult("done", 0));
            }
        }

        private static TaskResult Run(CountTask t, List<double> progress, out bool started)
        {
            TaskResult result = null;
            bool s = false;
            var done = new ManualResetEvent(false);
            t.OnTaskStarted += task => s = true;
            t.OnTaskProgress += (task, p) => progress.Add(p);
            t.OnTaskCompleted += (task, r) => { result = r; done.Set(); };
            t.Start();
            Assert.True(done.WaitOne(5000));
            t.Join();
            started = s;
            return result;
        }

        [Fact]
        public void TaskRunsReportsProgressAndCompletes()
        {
            var progress = new List<double>();
            var t = new CountTask();
            var r = Run(t, progress, out bool started);
            Assert.True(started);
            Assert.Equal(new[] { 25.0, 50.0, 75.0, 100.0 }, progress);
            Assert.Equal(0, r.Code);
            Assert.False(t.Running);
        }

        [Fact]
        public void TaskTimesOut()
        {
            var t = new CountTask { TimeOut = 50 };
            var r = Run(t, new List<double>(), out _);
            Assert.Equal(1, r.Code);
            Assert.True(t.TimedOut);
            t.Dispose();
        }

        [Fact]
        public void RestartIsNotTimedOutByTheEarlierRunsTimer()
        {
            var t = new CountTask { TimeOut = 300 };
            TaskResult r = null;
            var done = new AutoResetEvent(false);
            t.OnTaskCompleted += (task, res) => { r = res; done.Set(); };
            t.Start();
            Thread.Sleep(50);
            t.Stop();
            Assert.True(done.WaitOne(5000));
            t.Join();
            Assert.Equal(2, r.Code);

            // The first run's timer was left armed; it must not time out the second run.
            t.TimeOut = 5000;
            t.Start();
            Thread.Sleep(600);
            t.Stop();
            Assert.True(done.WaitOne(5000));
            t.Join();
            Assert.Equal(2, r.Code);
            t.Dispose();
        }
    }
}
