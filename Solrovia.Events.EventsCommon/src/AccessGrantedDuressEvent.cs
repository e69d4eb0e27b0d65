/*
 * Records a grant made under duress, with door and credential data. It raises Level to
 * AlarmLevel4, above the AlarmLevel2 that the other grants take from AccessGrantedEventBase.
 */
namespace Solrovia.Events.EventsCommon
{

    #region Usings

    using Solrovia.Core.Attributes;
    using Solrovia.Core.Contracts;

    #endregion

    public class AccessGrantedDuressEvent : AccessGrantedEventBase, ICredentialEvent, IEventContainsDoor
    {
        #region Public Properties

        [System.ComponentModel.DefaultValue(0)]
        public int DoorId { get; set; }

        public byte[] CredentialData { get; set; }

        public int CardBitLength { get; set; }

        public override string EventName => "AccessGrantedDuress";

        public override EventLevel Level => EventLevel.AlarmLevel4;

        #endregion
    }
}
