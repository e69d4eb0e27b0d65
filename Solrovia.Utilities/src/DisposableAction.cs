using System;
using System.Threading;

namespace Solrovia.Utilities
{
    /// <summary>
    /// Runs an action once when disposed, so a <c>using</c> block can undo a temporary setting.
    /// </summary>
    public sealed class DisposableAction : IDisposable
    {
        private Action action;

        public DisposableAction(Action action)
        {
            if (action == null)
                throw new ArgumentNullException("action");
            this.action = action;
        }

        public void Dispose()
        {
            // Only the first Dispose runs the action.
            var toRun = Interlocked.Exchange(ref action, null);
            if (toRun != null)
                toRun();
        }
    }
}
