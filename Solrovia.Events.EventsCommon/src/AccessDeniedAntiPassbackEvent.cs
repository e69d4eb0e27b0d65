/*
 * Records an anti-passback denial at a door, with raw credential bytes and card bit length. Its
 * AlarmLevel3 severity is inherited from AccessDeniedEvent.
 */
namespace Solrovia.Events.EventsCommon
{

    #region Usings

    using Solrovia.Core.Contracts;

    #endregion

    public class AccessDeniedAntiPassbackEvent : AccessDeniedEvent, ICredentialEvent, IEventContainsDoor
    {
        #region Public Properties

        /// <summary>
        /// Serializer and designer metadata only; an int property starts at 0 anyway.
        /// </summary>
        [System.ComponentModel.DefaultValue(0)]
        public int DoorId { get; set; }

        public byte[] CredentialData { get; set; }

        public int CardBitLength { get; set; }

        public override string EventName => "AccessDeniedAntiPassback";

        #endregion
    }
}
