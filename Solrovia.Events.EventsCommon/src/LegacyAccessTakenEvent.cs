/*
 * Reports a basic-level "LegacyAccessTaken" access event that carries the door and the legacy
 * card's facility, issue and code.
 */
namespace Solrovia.Events.EventsCommon
{
	using System.ComponentModel;

	using Solrovia.Core.Attributes;
	using Solrovia.Core.Contracts;

	public class LegacyAccessTakenEvent : AccessEvent, ILegacyCardEvent, IEventContainsDoor
	{
		[DefaultValue(0)]
		public int DoorId { get; set; }

        /// <summary>
        /// These three properties implement ILegacyCardEvent; each starts at 0 until it is set.
        /// </summary>
        public int Facility { get; set; }
        public int Issue { get; set; }
        public long Code { get; set; }

		#region  IEventMessage Members

		public override string EventName
		{
			get
			{
				return "LegacyAccessTaken";
			}
		}

		public override EventLevel Level
		{
			get
			{
				return EventLevel.BasicEvent;
			}
		}
		#endregion
	}
}
