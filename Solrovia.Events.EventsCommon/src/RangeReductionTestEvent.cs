/*
 * Serves as the basic-level test counterpart of RangeReductionEvent, keeping the area and input
 * type but no latch status or armed flag.
 */
namespace Solrovia.Events.EventsCommon
{
	using System.ComponentModel;

	using Solrovia.Core.Attributes;
	using Solrovia.Core.Contracts;


	public class RangeReductionTestEvent : RestorableEventMessageBase, IEventContainsArea, IEventContainsInputType
	{
		#region  IEventMessage Members

		public override string EventName
		{
			get
			{
				return "RangeReductionTest";
			}
		}

		/// <summary>
		/// AreaId is 0 until set.
		/// </summary>
		[DefaultValue(0)]
		public int AreaId { get; set; }

		public override EventLevel Level
		{
			get
			{
				return EventLevel.BasicEvent;
			}
		}
		#endregion

		public InputCategory InputType { get; set; }
	}
}
