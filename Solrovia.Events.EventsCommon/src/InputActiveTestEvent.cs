/*
 * Active-test event for inputs that marks its category as Input and records the input type.
 */
using Solrovia.Core.Attributes;
using Solrovia.Core.Contracts;

namespace Solrovia.Events.EventsCommon
{
    [Event]
    public class InputActiveTestEvent : ActiveTestEvent, IEventContainsInputType
    {
        public InputActiveTestEvent()
        {
            // Runs after any base constructor, so Input wins over a category set there.
            Category = NodeCategory.Input;
        }

        public InputCategory InputType { get; set; }
    }
}
