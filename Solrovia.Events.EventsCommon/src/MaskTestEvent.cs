/*
 * Serves as the basic-level test counterpart of MaskEvent: it keeps the area and input type but
 * has no latch status and no armed flag.
 */
namespace Solrovia.Events.EventsCommon
{
	using System.ComponentModel;

	using Solrovia.Core.Attributes;
	using Solrovia.Core.Contracts;

	public class MaskTestEvent : RestorableEventMessageBase, IEventContainsArea, IEventContainsInputType
	{
		#region  IEventMessage Members

		public override string EventName
		{
			get
			{
				return "MaskTest";
			}
		}

		/// <summary>
		/// AreaId is 0 until it is set; the attribute does not assign it.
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
