/*
 * Reports a restorable fault-level "Mask" event for an input, carrying its area, its input type, a
 * latch status and whether the area was armed, each through its own interface.
 */
namespace Solrovia.Events.EventsCommon
{
	using System.ComponentModel;

	using Solrovia.Core.Attributes;
	using Solrovia.Core.Contracts;

	public class MaskEvent : RestorableEventMessageBase, 
		IEventContainsArea, 
		IEventContainsInputType, 
		IEventSourceLatched,
		IEventContainsAreaArmed
	{
		#region  IEventMessage Members

		public override string EventName
		{
			get
			{
				return "Mask";
			}
		}

		/// <summary>
		/// AreaId starts at 0; DefaultValue(0) only states that value.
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

		public InputCategory InputType { get; set; }

	    public EventSourceLatchStatus LatchStatus { get; set; }

		/// <summary>
		/// DefaultValue(false) matches the real starting value of the property, which is false.
		/// </summary>
		[DefaultValue(false)]
		public bool AreaArmed { get; set; }
	}
}
