/*
 * Describes an input test-failure event at basic level, built on TestFailEvent with an input type
 * but no latch status.
 */
namespace Solrovia.Events.EventsCommon
{
	using Solrovia.Core.Attributes;
	using Solrovia.Core.Contracts;

	public class InputTestFailTestEvent : TestFailEvent, IEventContainsInputType
	{
		public InputTestFailTestEvent()
		{
			Category = NodeCategory.Input;
		}

		#region  ISolroviaMessage Members

		/// <summary>
		/// Overrides the inherited name to "TestFailTest", while InputTestFailEvent keeps
		/// TestFailEvent's name and level.
		/// </summary>
		public override string EventName
		{
			get
			{
				return "TestFailTest";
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

		#region IEventMessage Members

		public InputCategory InputType { get; set; }

		#endregion
	}
}
