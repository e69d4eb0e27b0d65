/*
 * Records an access granted under an anti-passback condition, with door and credential data. It
 * overrides the AlarmLevel2 of AccessGrantedEventBase with AlarmLevel3, the same level the denials
 * use.
 */
namespace Solrovia.Events.EventsCommon
{

    #region Usings

    using Solrovia.Core.Attributes;
    using Solrovia.Core.Contracts;

    #endregion

    public class AccessGrantedAntiPassbackEvent : AccessGrantedEventBase, ICredentialEvent, IEventContainsDoor
    {
        #region Public Properties

        [System.ComponentModel.DefaultValue(0)]
        public int DoorId { get; set; }

        public byte[] CredentialData { get; set; }

        public int CardBitLength { get; set; }

        public override string EventName => "AccessGrantedAntiPassback";

        public override EventLevel Level => EventLevel.AlarmLevel3;

        #endregion
    }
}
