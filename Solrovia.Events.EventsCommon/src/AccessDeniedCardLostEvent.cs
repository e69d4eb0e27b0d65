/*
 * Records a denial for a lost card, with door id, raw credential bytes and card bit length. It
 * inherits AreaId from AccessEvent and AlarmLevel3 from AccessDeniedEvent.
 */
namespace Solrovia.Events.EventsCommon
{

    #region Usings

    using Solrovia.Core.Contracts;

    #endregion

    public class AccessDeniedCardLostEvent : AccessDeniedEvent, ICredentialEvent, IEventContainsDoor
    {
        #region Public Properties

        [System.ComponentModel.DefaultValue(0)]
        public int DoorId { get; set; }

        public byte[] CredentialData { get; set; }

        public int CardBitLength { get; set; }

        public override string EventName => "AccessDeniedCardLost";

        #endregion
    }
}
