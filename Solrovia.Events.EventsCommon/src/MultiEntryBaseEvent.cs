/*
 * Abstract base for dual- and triple-entry events, with door, raw credential bytes and bit length
 * at AlarmLevel2. Its denial subclasses therefore sit below the AlarmLevel3 of AccessDeniedEvent.
 */
namespace Solrovia.Events.EventsCommon
{

    #region Usings

    using Solrovia.Core.Attributes;
    using Solrovia.Core.Contracts;

    #endregion

    public abstract class MultiEntryBaseEvent : AccessEvent, ICredentialEvent, IEventContainsDoor
    {
        #region Public Properties

        [System.ComponentModel.DefaultValue(0)]
        public int DoorId { get; set; }

        public byte[] CredentialData { get; set; }

        public int CardBitLength { get; set; }

        /// <summary>
        /// Re-declared abstract, which forces every subclass to name itself.
        /// </summary>
        public override abstract string EventName { get; }

        public override EventLevel Level => EventLevel.AlarmLevel2;

        #endregion
    }
}
