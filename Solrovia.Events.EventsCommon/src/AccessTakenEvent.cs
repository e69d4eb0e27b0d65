/*
 * Records a credential grant that was taken. It is built directly on AccessEvent, not on the grant
 * classes, so it declares its own door and credential fields and sets AlarmLevel2 itself.
 */
namespace Solrovia.Events.EventsCommon
{

    #region Usings

    using Solrovia.Core.Attributes;
    using Solrovia.Core.Contracts;

    #endregion

    public class AccessTakenEvent : AccessEvent, ICredentialEvent, IEventContainsDoor
    {
        #region Public Properties

        [System.ComponentModel.DefaultValue(0)]
        public int DoorId { get; set; }

        public byte[] CredentialData { get; set; }

        public int CardBitLength { get; set; }

        public override string EventName => "AccessTaken";

        public override EventLevel Level => EventLevel.AlarmLevel2;

        #endregion
    }
}
