/*
 * Specializes TestFailEvent for inputs, adding an input type and a latch status; its name and
 * level come from TestFailEvent, since nothing here overrides them.
 */
namespace Solrovia.Events.EventsCommon
{
	using Solrovia.Core.Attributes;
	using Solrovia.Core.Contracts;

	public class InputTestFailEvent : TestFailEvent, IEventContainsInputType, IEventSourceLatched
	{
		/// <summary>
		/// Setting Category in the constructor gives each instance the Input category without the
		/// caller having to set it.
		/// </summary>
		public InputTestFailEvent()
		{
			Category = NodeCategory.Input;
		}

		#region IEventMessage Members

		public InputCategory InputType { get; set; }

		#endregion

        public EventSourceLatchStatus LatchStatus { get; set; }
	}
}
