/*
 * Serializable wrapper that carries a single ShortStatus value, set once at construction and
 * exposed read-only.
 */
using System;

namespace Solrovia.Emcs.Cache
{
    [Serializable]
    internal class CacheSnapshotMessage
    {
        private ShortStatus shortStatus;

        public CacheSnapshotMessage(ShortStatus status)
        {
            shortStatus = status;
        }

        public ShortStatus ShortStatus
        {
            get { return shortStatus; }
        }
    }
}
