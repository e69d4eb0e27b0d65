namespace Solrovia.Events.EventsCommon
{

    #region Usings

    using Solrovia.Core.Attributes;
    using Solrovia.Core.Contracts;

    #endregion

    /// <summary>
    /// Records a credential grant that was not taken. It is built directly on AccessEvent, not on
    /// the grant classes, so it declares its own door and credential fields and sets AlarmLevel2
    /// itself.
    /// </summary>
    public class AccessNotTakenEvent : AccessEvent, ICredentialEvent, IEventContainsDoor
    {
        #region Public Properties

        [System.ComponentModel.DefaultValue(0)]
        public int DoorId { get; set; }

        public byte[] CredentialData { get; set; }

        public int CardBitLength { get; set; }

        public override string EventName => "AccessNotTaken";

        public override EventLevel Level => EventLevel.AlarmLevel2;

        #endregion
    }
}
