using System;
using System.Threading;

namespace Solrovia.Utilities
{
    public static class Disposer
    {
        /// <summary>
        /// Sets the field to null and disposes what it held. Returns true if there was something to
        /// dispose, so concurrent callers dispose the object only once.
        /// </summary>
        public static bool DisposeAndSetToNull<T>(ref T disposable) where T : class, IDisposable
        {
            var old = Interlocked.Exchange(ref disposable, null);
            if (old == null)
                return false;
            old.Dispose();
            return true;
        }
    }
}
