/*
 * A credential-grant variant of AccessGrantedEvent whose name is the bare string "Access".
 */
namespace Solrovia.Events.EventsCommon
{
    public class AccessTakenCredentialEvent : AccessGrantedEvent, ICredentialEvent
    {
        #region Public Properties

        public override string EventName => "Access";

        #endregion
    }
}
