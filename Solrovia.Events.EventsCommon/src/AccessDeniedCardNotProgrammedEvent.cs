/*
 * Records a denial for a card that is not programmed, with door id, raw credential bytes and card
 * bit length. It inherits AreaId and AlarmLevel3.
 */
namespace Solrovia.Events.EventsCommon
{

    #region Usings

    using Solrovia.Core.Contracts;

    #endregion

    public class AccessDeniedCardNotProgrammedEvent : AccessDeniedEvent, ICredentialEvent, IEventContainsDoor
    {
        #region Public Properties

        [System.ComponentModel.DefaultValue(0)]
        public int DoorId { get; set; }

        public byte[] CredentialData { get; set; }

        public int CardBitLength { get; set; }

        public override string EventName => "AccessDeniedCardNotProgrammed";

        #endregion
    }
}
