using System;
using System.Threading;

namespace Solrovia.Execution
{
    /// <summary>
    /// Raises an event: the handler list is read once (so a handler removed meanwhile still gets
    /// this call) and every handler is called, even when one throws; the first exception is
    /// thrown again after the others ran.
    /// </summary>
    public static class HandlerInvoker<TEventArgs> where TEventArgs : EventArgs
    {
        public static void Execute(ref EventHandler<TEventArgs> handler, object sender, TEventArgs args)
        {
            var current = Volatile.Read(ref handler);
            if (current == null)
                return;

            Exception first = null;
            foreach (EventHandler<TEventArgs> single in current.GetInvocationList())
            {
                try
                {
                    single(sender, args);
                }
                catch (Exception ex)
                {
                    if (first == null)
                        first = ex;
                }
            }

            if (first != null)
                throw first;
        }
    }
}
