/*
 * Reports a restorable "TroubleTest" event at basic level that carries an area and an input type,
 * like the mask and range-reduction test events.
 */
namespace Solrovia.Events.EventsCommon
{
	using System.ComponentModel;

	using Solrovia.Core.Attributes;
	using Solrovia.Core.Contracts;

	public class TroubleTestEvent : RestorableEventMessageBase, IEventContainsArea, IEventContainsInputType
	{
		#region  IEventMessage Members

		public override string EventName
		{
			get
			{
				return "TroubleTest";
			}
		}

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
