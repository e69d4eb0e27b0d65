using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

namespace DataWriterEngineSvc
{
    /// <summary>
    /// The server's calls whose result comes back from a station as another message (the contracts' *Async and
    /// *Completed pairs): a call sends its request and waits for the answer of that call, or for a failure.
    /// </summary>
    public class RemoteAnswers
    {
        private class Pending
        {
            public readonly ManualResetEvent Answered = new ManualResetEvent(false);
            public object Value;
            public string Error;
        }

        private readonly Dictionary<string, Pending> pending = new Dictionary<string, Pending>();
        private string closed;

        /// <summary>Sends a request and waits for the answer of that call; a failure reported meanwhile is thrown.</summary>
        public T Call<T>(string call, Action send, int timeout, string timeoutMessage)
        {
            var wait = new Pending();
            lock (pending)
            {
                if (closed != null)
                    throw new Exception(closed);
                pending[call] = wait;
            }
            try
            {
                send();
                if (!wait.Answered.WaitOne(timeout))
                    throw new TimeoutException(timeoutMessage);
                if (wait.Error != null)
                    throw new Exception(wait.Error);
                return (T)wait.Value;
            }
            finally
            {
                lock (pending)
                {
                    Pending current;
                    if (pending.TryGetValue(call, out current) && current == wait)
                        pending.Remove(call);
                }
            }
        }

        public void Answer(string call, object value)
        {
            lock (pending)
            {
                Pending wait;
                if (pending.TryGetValue(call, out wait))
                {
                    wait.Value = value;
                    wait.Answered.Set();
                }
            }
        }

        /// <summary>Fails the calls waiting now; once closed, later calls fail at once with the same message.</summary>
        public void Fail(string message, bool close = false)
        {
            lock (pending)
            {
                foreach (var wait in pending.Values)
                {
                    wait.Error = message;
                    wait.Answered.Set();
                }
                if (close)
                    closed = message;
            }
        }

        /// <summary>The calls that wait for their answer now.</summary>
        public string[] Waiting()
        {
            lock (pending)
                return pending.Keys.ToArray();
        }
    }
}
