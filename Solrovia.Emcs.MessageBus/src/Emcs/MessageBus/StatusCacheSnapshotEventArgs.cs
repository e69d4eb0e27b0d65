/*
 * Carries a status cache snapshot, as an object array, and a settable validity flag to event
 * handlers. The getter returns the stored array itself, so changes made through it are seen by
 * every holder.
 */
using System;

namespace Solrovia.Emcs.MessageBus
{
    /// <summary>
    /// <see cref="EventArgs"/> implementation containing an object array representing the 
    /// message bus status cache.
    /// </summary>
    public class StatusCacheSnapshotEventArgs : EventArgs
    {
        private readonly object[] statusCacheSnapshot;
        private bool valid = false;

        public StatusCacheSnapshotEventArgs()
        {
            // The parameterless form starts with four null slots and Valid false; the other
            // constructor stores whatever array it is given, null included.
            this.statusCacheSnapshot = new object[4];
        }

        public StatusCacheSnapshotEventArgs(object[] statusCacheSnapshot, bool valid)
        {
            this.statusCacheSnapshot = statusCacheSnapshot;
            this.valid = valid;
        }

        public object[] GetStatusCacheSnapshot()
        {
            return this.statusCacheSnapshot;
        }

        public bool Valid
        {
            get { return this.valid; }
            set { this.valid = value; }
        }
    }
}
