/*
 * Reports a "TimeChange" event at basic level, built directly on EventMessageBase and adding no
 * fields.
 */
namespace Solrovia.Events.EventsCommon
{
	using Solrovia.Core.Attributes;
	using Solrovia.Core.Contracts;


	/// <summary>
	/// Event message required for TimeChange.
	/// </summary>
	public class TimeChangeEvent : EventMessageBase
	{
		public override string EventName
		{
			get
			{
				return "TimeChange";
			}
		}

		public override EventLevel Level
		{
			get
			{
				return EventLevel.BasicEvent;
			}
		}
	}
}
