/*
 * Abstract base for legacy multi-entry events: a door, plus a card identity split into Facility,
 * Issue and a long Code for ILegacyCardEvent, at AlarmLevel2.
 */
namespace Solrovia.Events.EventsCommon
{

    #region Usings

    using System.ComponentModel;

    using Solrovia.Core.Attributes;
    using Solrovia.Core.Contracts;

    #endregion

    public abstract class LegacyMultiEntryBaseEvent : AccessEvent, ILegacyCardEvent, IEventContainsDoor
    {
        #region Public Properties

        [DefaultValue(0)]
        public int DoorId { get; set; }

        public int Facility { get; set; }

        public int Issue { get; set; }

        public long Code { get; set; }

        public override EventLevel Level => EventLevel.AlarmLevel2;

        /// <summary>
        /// Re-declared abstract so that each subclass must supply its own name.
        /// </summary>
        public override abstract string EventName { get; }

        #endregion
    }
}
