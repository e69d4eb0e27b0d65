/*
 * Records a denial for a blocked reader, with door id, raw credential bytes and card bit length.
 * It inherits AreaId from AccessEvent and AlarmLevel3 from AccessDeniedEvent.
 */
namespace Solrovia.Events.EventsCommon
{

    #region Usings

    using Solrovia.Core.Contracts;

    #endregion

    public class AccessDeniedReaderBlockedEvent : AccessDeniedEvent, ICredentialEvent, IEventContainsDoor
    {
        #region Public Properties

        [System.ComponentModel.DefaultValue(0)]
        public int DoorId { get; set; }

        public byte[] CredentialData { get; set; }

        public int CardBitLength { get; set; }

        public override string EventName => "AccessDeniedReaderBlocked";

        #endregion
    }
}
