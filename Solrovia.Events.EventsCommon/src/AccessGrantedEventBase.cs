/*
 * Abstract base that gives AlarmLevel2 to grants; the duress and anti-passback grants override it.
 */
namespace Solrovia.Events.EventsCommon
{

    #region Usings

    using Solrovia.Core.Attributes;

    #endregion

    public abstract class AccessGrantedEventBase : AccessEvent
    {
        #region Public Properties

        public override EventLevel Level => EventLevel.AlarmLevel2;

        #endregion
    }
}
