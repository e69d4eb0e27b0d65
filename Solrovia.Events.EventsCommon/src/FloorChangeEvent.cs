/*
 * Reports a basic-level "FloorChange" event. Any value it carries comes from
 * ValueEventMessageBase, since this class adds only a name and a level.
 */
namespace Solrovia.Events.EventsCommon
{
	using Solrovia.Core.Attributes;
	using Solrovia.Core.Contracts.Messages;

	/// <summary>
	/// Event message required for FloorChange.
	/// </summary>
	public class FloorChangeEvent : ValueEventMessageBase
	{
		public override string EventName
		{
			get
			{
				return "FloorChange";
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
