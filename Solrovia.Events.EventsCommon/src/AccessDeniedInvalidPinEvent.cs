/*
 * Records an invalid-PIN denial at a door, with credential bytes and card bit length, at
 * AlarmLevel3.
 */
namespace Solrovia.Events.EventsCommon
{

    #region Usings

    using Solrovia.Core.Contracts;

    #endregion

    public class AccessDeniedInvalidPinEvent : AccessDeniedEvent, ICredentialEvent, IEventContainsDoor
    {
        #region Public Properties

        [System.ComponentModel.DefaultValue(0)]
        public int DoorId { get; set; }

        /// <summary>
        /// Marks null as the default for serializers and designers that honour DefaultValue; it
        /// assigns nothing.
        /// </summary>
        [System.ComponentModel.DefaultValue(null)]
        public byte[] CredentialData { get; set; }

        public int CardBitLength { get; set; }

        public override string EventName => "AccessDeniedInvalidPin";

        #endregion
    }
}
