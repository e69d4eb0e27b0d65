/*
 * Mirrors FloorChangeEvent on the same ValueEventMessageBase and differs only in its name,
 * "FloorChosen", at basic level.
 */
namespace Solrovia.Events.EventsCommon
{
	using Solrovia.Core.Attributes;
	using Solrovia.Core.Contracts.Messages;

	/// <summary>
	/// Event message required for FloorChosen.
	/// </summary>
	public class FloorChosenEvent : ValueEventMessageBase
	{
		public override string EventName
		{
			get
			{
				return "FloorChosen";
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
