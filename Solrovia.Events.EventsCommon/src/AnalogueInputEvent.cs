/*
 * Reports an analogue input reading for an area: AnalogueValue as an int together with its Units.
 * The constructor tags each instance NodeCategory.AnalogueInput, and the event is raised at
 * AlarmLevel2.
 */
using System.ComponentModel;

using Solrovia.Core.Attributes;
using Solrovia.Core.Contracts;

namespace Solrovia.Events.EventsCommon
{
    public class AnalogueInputEvent : EventMessageBase, IEventContainsArea
    {
        #region Constructors and Destructors

        public AnalogueInputEvent()
        {
            this.Category = NodeCategory.AnalogueInput;
        }

        #endregion

        #region Public Properties

        [DefaultValue(0)]
        public int AreaId { get; set; }

        /// <summary>
        /// Whole-number reading; this property cannot carry a fractional value.
        /// </summary>
        [DefaultValue(0)]
        public int AnalogueValue { get; set; }

        [DefaultValue(0)]
        public AnalogueInputUnits Units { get; set; }

        public override string EventName => "AnalogueInput";
        public override EventLevel Level => EventLevel.AlarmLevel2;

        #endregion
    }
}
