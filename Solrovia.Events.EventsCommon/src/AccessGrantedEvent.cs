/*
 * Records an ordinary credential grant at a door at AlarmLevel2. The class is not sealed, and
 * AccessTakenCredentialEvent and AccessNotTakenCredentialEvent reuse its door and credential
 * fields.
 */
namespace Solrovia.Events.EventsCommon
{

    #region Usings

    using Solrovia.Core.Contracts;

    #endregion

    public class AccessGrantedEvent : AccessGrantedEventBase, ICredentialEvent, IEventContainsDoor
    {
        #region Public Properties

        [System.ComponentModel.DefaultValue(0)]
        public int DoorId { get; set; }

        public byte[] CredentialData { get; set; }

        public int CardBitLength { get; set; }

        public override string EventName => "AccessGranted";

        #endregion
    }
}
