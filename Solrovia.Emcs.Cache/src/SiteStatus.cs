/*
 * Holds a site's logical id and its current AlveVikState, which starts as Unknown until a caller
 * sets it.
 */
using System;

namespace Solrovia.Emcs.Cache
{
    [Serializable()]
    public sealed class SiteStatus
    {
        public long LogicalId { get; set; }

        private AlveVikState currentState = AlveVikState.Unknown;
        public AlveVikState CurrentState { get { return currentState; } set { currentState = value; } }

        public SiteStatus(long logicalId)
        {
            this.LogicalId = logicalId;
        }
    }
}
