/*
 * Records deletion of a card by its raw credential bytes and bit length at AlarmLevel2. It has no
 * door or area because it derives straight from EventMessageBase.
 */
namespace Solrovia.Events.EventsCommon
{

    #region Usings

    using Solrovia.Core.Attributes;
    using Solrovia.Core.Contracts;

    #endregion

    public class CardDeletedEvent : EventMessageBase, ICredentialEvent
    {
        #region Public Properties

        public byte[] CredentialData { get; set; }

        public int CardBitLength { get; set; }

        public override string EventName => "CardDeleted";

        public override EventLevel Level => EventLevel.AlarmLevel2;

        #endregion
    }
}
