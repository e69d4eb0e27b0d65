/*
 * Records a denial for a blocked card at a door, with raw credential bytes and bit length, at
 * AlarmLevel3.
 */
namespace Solrovia.Events.EventsCommon
{

    #region Usings

    using Solrovia.Core.Contracts;

    #endregion

    public class AccessDeniedCardBlockedEvent : AccessDeniedEvent, ICredentialEvent, IEventContainsDoor
    {
        #region Public Properties

        [System.ComponentModel.DefaultValue(0)]
        public int DoorId { get; set; }

        public byte[] CredentialData { get; set; }

        public int CardBitLength { get; set; }

        /// <summary>
        /// EventName is fixed per type, so every instance reports this same string.
        /// </summary>
        public override string EventName => "AccessDeniedCardBlocked";

        #endregion
    }
}
