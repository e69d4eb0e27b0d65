using System;
using System.Collections.Generic;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Threading;
using System.Threading.Tasks;

namespace Solrovia.WcfLib
{
    /// <summary>
    /// Under Mono a service's callback request (a callback contract's request-reply operation) is a
    /// Send and then a Receive on the session channel the service accepted, while the dispatcher's
    /// receive loop reads the same channel and takes the reply. This server-side element wraps each
    /// accepted session channel so that one thread reads it at a time: a message that relates to a
    /// request (RelatesTo set) goes to the callback call waiting for its reply (Receive), every other
    /// message to the dispatcher (TryReceive). Replies are matched by arrival order, so a session has
    /// one callback in flight at a time.
    /// </summary>
    public class CallbackReplyBindingElement : BindingElement
    {
        /// <summary>The binding with this element in front of its own elements.</summary>
        public static Binding AddTo(Binding binding)
        {
            var result = new CustomBinding(binding);
            result.Elements.Insert(0, new CallbackReplyBindingElement());
            return result;
        }

        public override BindingElement Clone()
        {
            return new CallbackReplyBindingElement();
        }

        public override T GetProperty<T>(BindingContext context)
        {
            return context.GetInnerProperty<T>();
        }

        public override bool CanBuildChannelListener<TChannel>(BindingContext context)
        {
            return typeof(TChannel) == typeof(IDuplexSessionChannel) && context.CanBuildInnerChannelListener<TChannel>();
        }

        public override IChannelListener<TChannel> BuildChannelListener<TChannel>(BindingContext context)
        {
            if (typeof(TChannel) != typeof(IDuplexSessionChannel))
                return context.BuildInnerChannelListener<TChannel>();
            return (IChannelListener<TChannel>)(object)new Listener(context.BuildInnerChannelListener<IDuplexSessionChannel>(), context.Binding);
        }

        private static IAsyncResult begin<T>(Func<T> call, AsyncCallback callback, object state)
        {
            var result = new TaskCompletionSource<T>(state);
            Task.Run(() =>
            {
                try
                {
                    result.SetResult(call());
                }
                catch (Exception ex)
                {
                    result.SetException(ex);
                }
                if (callback != null)
                    callback(result.Task);
            });
            return result.Task;
        }

        private static T end<T>(IAsyncResult result)
        {
            return ((Task<T>)result).GetAwaiter().GetResult();
        }

        private sealed class Listener : ChannelListenerBase<IDuplexSessionChannel>
        {
            private readonly IChannelListener<IDuplexSessionChannel> inner;

            public Listener(IChannelListener<IDuplexSessionChannel> inner, IDefaultCommunicationTimeouts timeouts)
                : base(timeouts)
            {
                this.inner = inner;
            }

            public override Uri Uri
            {
                get { return inner.Uri; }
            }

            public override T GetProperty<T>()
            {
                return inner.GetProperty<T>();
            }

            private IDuplexSessionChannel wrap(IDuplexSessionChannel channel)
            {
                return channel == null ? null : new Channel(this, channel);
            }

            protected override IDuplexSessionChannel OnAcceptChannel(TimeSpan timeout) { return wrap(inner.AcceptChannel(timeout)); }
            protected override IAsyncResult OnBeginAcceptChannel(TimeSpan timeout, AsyncCallback callback, object state) { return inner.BeginAcceptChannel(timeout, callback, state); }
            protected override IDuplexSessionChannel OnEndAcceptChannel(IAsyncResult result) { return wrap(inner.EndAcceptChannel(result)); }
            protected override bool OnWaitForChannel(TimeSpan timeout) { return inner.WaitForChannel(timeout); }
            protected override IAsyncResult OnBeginWaitForChannel(TimeSpan timeout, AsyncCallback callback, object state) { return inner.BeginWaitForChannel(timeout, callback, state); }
            protected override bool OnEndWaitForChannel(IAsyncResult result) { return inner.EndWaitForChannel(result); }
            protected override void OnOpen(TimeSpan timeout) { inner.Open(timeout); }
            protected override IAsyncResult OnBeginOpen(TimeSpan timeout, AsyncCallback callback, object state) { return inner.BeginOpen(timeout, callback, state); }
            protected override void OnEndOpen(IAsyncResult result) { inner.EndOpen(result); }
            protected override void OnClose(TimeSpan timeout) { inner.Close(timeout); }
            protected override IAsyncResult OnBeginClose(TimeSpan timeout, AsyncCallback callback, object state) { return inner.BeginClose(timeout, callback, state); }
            protected override void OnEndClose(IAsyncResult result) { inner.EndClose(result); }
            protected override void OnAbort() { inner.Abort(); }
        }

        private sealed class Channel : ChannelBase, IDuplexSessionChannel
        {
            private readonly IDuplexSessionChannel inner;
            private readonly object gate = new object();
            private readonly Queue<Message> replies = new Queue<Message>();
            private readonly Queue<Message> requests = new Queue<Message>();
            private bool reading;
            private bool ended;

            public Channel(ChannelManagerBase manager, IDuplexSessionChannel inner)
                : base(manager)
            {
                this.inner = inner;
                inner.Faulted += (sender, e) => Fault();
            }

            public IDuplexSession Session { get { return inner.Session; } }
            public EndpointAddress LocalAddress { get { return inner.LocalAddress; } }
            public EndpointAddress RemoteAddress { get { return inner.RemoteAddress; } }
            public Uri Via { get { return inner.Via; } }

            public override T GetProperty<T>()
            {
                return inner.GetProperty<T>();
            }

            public void Send(Message message) { inner.Send(message); }
            public void Send(Message message, TimeSpan timeout) { inner.Send(message, timeout); }
            public IAsyncResult BeginSend(Message message, AsyncCallback callback, object state) { return inner.BeginSend(message, callback, state); }
            public IAsyncResult BeginSend(Message message, TimeSpan timeout, AsyncCallback callback, object state) { return inner.BeginSend(message, timeout, callback, state); }
            public void EndSend(IAsyncResult result) { inner.EndSend(result); }

            /// <summary>The reply to the callback request just sent.</summary>
            public Message Receive(TimeSpan timeout)
            {
                Message reply;
                if (!take(true, timeout, out reply))
                    throw new TimeoutException("No reply to the callback within " + timeout);
                if (reply == null)
                    throw new CommunicationObjectAbortedException("The session ended before the callback's reply arrived");
                return reply;
            }

            public Message Receive() { return Receive(DefaultReceiveTimeout); }
            public IAsyncResult BeginReceive(AsyncCallback callback, object state) { return BeginReceive(DefaultReceiveTimeout, callback, state); }
            public IAsyncResult BeginReceive(TimeSpan timeout, AsyncCallback callback, object state) { return begin(() => Receive(timeout), callback, state); }
            public Message EndReceive(IAsyncResult result) { return end<Message>(result); }

            /// <summary>The next message for the dispatcher (null at the end of the session).</summary>
            public bool TryReceive(TimeSpan timeout, out Message message)
            {
                return take(false, timeout, out message);
            }

            public IAsyncResult BeginTryReceive(TimeSpan timeout, AsyncCallback callback, object state)
            {
                return begin(() =>
                {
                    Message message;
                    return take(false, timeout, out message) ? Tuple.Create(message) : null;
                }, callback, state);
            }

            public bool EndTryReceive(IAsyncResult result, out Message message)
            {
                var received = end<Tuple<Message>>(result);
                message = received == null ? null : received.Item1;
                return received != null;
            }

            // Only the dispatcher's and the callback's own receives read this channel.
            public bool WaitForMessage(TimeSpan timeout) { throw new NotSupportedException(); }
            public IAsyncResult BeginWaitForMessage(TimeSpan timeout, AsyncCallback callback, object state) { throw new NotSupportedException(); }
            public bool EndWaitForMessage(IAsyncResult result) { throw new NotSupportedException(); }

            /// <summary>
            /// Takes the next reply (or the next other message) from the queue, or reads the channel
            /// while no other thread does, queueing what belongs to the other side.
            /// </summary>
            private bool take(bool reply, TimeSpan timeout, out Message message)
            {
                var end = timeout == TimeSpan.MaxValue ? DateTime.MaxValue : DateTime.UtcNow + timeout;
                Queue<Message> mine = reply ? replies : requests;
                lock (gate)
                {
                    while (mine.Count == 0 && !ended && reading)
                    {
                        var wait = left(end);
                        if (!Monitor.Wait(gate, wait.TotalMilliseconds >= int.MaxValue ? Timeout.InfiniteTimeSpan : wait))
                        {
                            message = null;
                            return false;
                        }
                    }
                    if (mine.Count > 0 || ended)
                    {
                        message = mine.Count > 0 ? mine.Dequeue() : null;
                        return true;
                    }
                    reading = true;
                }
                try
                {
                    while (true)
                    {
                        Message received;
                        bool got = inner.TryReceive(left(end), out received);
                        lock (gate)
                        {
                            if (!got || received == null || (received.Headers.RelatesTo != null) == reply)
                            {
                                ended |= got && received == null;
                                message = received;
                                return got;
                            }
                            (reply ? requests : replies).Enqueue(received);
                            Monitor.PulseAll(gate);
                        }
                    }
                }
                finally
                {
                    lock (gate)
                    {
                        reading = false;
                        Monitor.PulseAll(gate);
                    }
                }
            }

            private static TimeSpan left(DateTime end)
            {
                if (end == DateTime.MaxValue)
                    return TimeSpan.MaxValue;
                var result = end - DateTime.UtcNow;
                return result > TimeSpan.Zero ? result : TimeSpan.Zero;
            }

            protected override void OnOpen(TimeSpan timeout) { inner.Open(timeout); }
            protected override IAsyncResult OnBeginOpen(TimeSpan timeout, AsyncCallback callback, object state) { return inner.BeginOpen(timeout, callback, state); }
            protected override void OnEndOpen(IAsyncResult result) { inner.EndOpen(result); }
            protected override void OnClose(TimeSpan timeout) { inner.Close(timeout); }
            protected override IAsyncResult OnBeginClose(TimeSpan timeout, AsyncCallback callback, object state) { return inner.BeginClose(timeout, callback, state); }
            protected override void OnEndClose(IAsyncResult result) { inner.EndClose(result); }
            protected override void OnAbort() { inner.Abort(); }
        }
    }
}
