using System;
using Solrovia.Emcs.MessageBus.ActiveActive;
using Solrovia.Server.ActiveActive;

namespace Solrovia.WcfLib
{
    /// <summary>
    /// A client of the service that the prioritiser finds active: each call goes to the
    /// top-priority active component of its list, through a client made with clientCreator for
    /// that component's host and port. When the active component changes, the next call goes to
    /// the new one; with none active, ServerProxy throws a WcfException.
    /// </summary>
    public class WcfClientActiveActive<T> : IWcfClient<T>, IDisposable where T : class
    {
        private readonly object sync = new object();
        private readonly IPrioritiserInternal prioritiser;
        private readonly Func<string, int, IWcfClient<T>> clientCreator;
        private ActiveActiveComponent currentComponent;
        private IWcfClient<T> currentClient;
        private bool disposed;

        public WcfClientActiveActive(IPrioritiserInternal prioritiser, Func<string, int, IWcfClient<T>> clientCreator)
        {
            this.prioritiser = prioritiser;
            this.clientCreator = clientCreator;
            this.prioritiser.ActiveActiveComponentChanged += prioritiser_ActiveActiveComponentChanged;
        }

        public T ServerProxy
        {
            get
            {
                lock (sync)
                {
                    if (disposed)
                        throw new ObjectDisposedException(GetType().Name);

                    var top = prioritiser.TopPriorityComponent;
                    if (top.IsEmpty)
                    {
                        prioritiser.RequestPing();
                        throw new WcfException("No active component for " + typeof(T).Name);
                    }

                    if (currentClient == null || currentComponent != top.Component)
                    {
                        dropClient();
                        currentClient = clientCreator(top.Component.Address, top.Component.Port);
                        currentComponent = top.Component;
                    }
                    return currentClient.ServerProxy;
                }
            }
        }

        private void prioritiser_ActiveActiveComponentChanged(object sender, ActiveActiveComponentStateChangedEventArgs e)
        {
            lock (sync)
            {
                if (currentClient != null && e.NewActiveComponentState.Component != currentComponent)
                    dropClient();
            }
        }

        private void dropClient()
        {
            var disposable = currentClient as IDisposable;
            currentClient = null;
            currentComponent = default(ActiveActiveComponent);
            if (disposable != null)
                disposable.Dispose();
        }

        public void Dispose()
        {
            lock (sync)
            {
                if (disposed)
                    return;
                disposed = true;
                prioritiser.ActiveActiveComponentChanged -= prioritiser_ActiveActiveComponentChanged;
                dropClient();
            }
        }
    }
}
