/*
 * A variant of AccessGrantedEvent that reports the same name as AccessNotTakenEvent; only the type
 * tells them apart.
 */
namespace Solrovia.Events.EventsCommon
{
    public class AccessNotTakenCredentialEvent : AccessGrantedEvent, ICredentialEvent
    {
        #region Public Properties

        public override string EventName => "AccessNotTaken";

        #endregion
    }
}
