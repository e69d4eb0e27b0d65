/*
 * Abstract base that fixes AlarmLevel3 for every access denial that does not override Level.
 */
namespace Solrovia.Events.EventsCommon
{

    #region Usings

    using Solrovia.Core.Attributes;

    #endregion

    public abstract class AccessDeniedEvent : AccessEvent
    {
        #region Public Properties

        public override EventLevel Level => EventLevel.AlarmLevel3;

        #endregion
    }
}
