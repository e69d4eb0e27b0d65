/*
 * Reports a restorable fault-level "RangeReduction" event with the same area, input type, latch
 * status and armed-flag members as MaskEvent.
 */
namespace Solrovia.Events.EventsCommon
{
	using System.ComponentModel;

	using Solrovia.Core.Attributes;
	using Solrovia.Core.Contracts;

	public class RangeReductionEvent : RestorableEventMessageBase, IEventContainsArea, IEventContainsInputType, IEventSourceLatched, IEventContainsAreaArmed
	{
		#region  IEventMessage Members

		public override string EventName
		{
			get
			{
				return "RangeReduction";
			}
		}

		/// <summary>
		/// AreaId starts at 0; DefaultValue(0) describes that value without assigning it.
		/// </summary>
		[DefaultValue(0)]
		public int AreaId { get; set; }

		public override EventLevel Level
		{
			get
			{
				return EventLevel.FaultEvent;
			}
		}

		#endregion

		/// <summary>
		/// InputType and LatchStatus are plain stored properties that satisfy
		/// IEventContainsInputType and IEventSourceLatched.
		/// </summary>
		public InputCategory InputType { get; set; }

        public EventSourceLatchStatus LatchStatus { get; set; }

		/// <summary>
		/// DefaultValue(false) matches the real starting value of the property, which is false.
		/// </summary>
		[DefaultValue(false)]
		public bool AreaArmed { get; set; }
	}
}
