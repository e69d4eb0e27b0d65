/*
 * Records a credential denial caused by a door interlock. Besides door, credential bytes and bit
 * length, it carries InterlockId through IEventContainsInterlock, at AccessDeniedEvent's
 * AlarmLevel3.
 */
namespace Solrovia.Events.EventsCommon
{

    #region Usings

    using Solrovia.Core.Contracts;

    #endregion

    public class AccessDeniedDoorInterlockedEvent : AccessDeniedEvent, ICredentialEvent, IEventContainsDoor, IEventContainsInterlock
    {
        #region Public Properties

        [System.ComponentModel.DefaultValue(0)]
        public int DoorId { get; set; }

        public int InterlockId { get; set; }

        public byte[] CredentialData { get; set; }

        public int CardBitLength { get; set; }

        public override string EventName => "AccessDeniedDoorInterlocked";

        #endregion
    }
}
