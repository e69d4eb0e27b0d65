/*
 * Reports a sealed, restorable device event at fault level with a latch status exposed through
 * IEventSourceLatched; being sealed, it cannot be subclassed.
 */
namespace Solrovia.Events.EventsCommon
{
	using Solrovia.Core.Attributes;
	using Solrovia.Core.Contracts;

    public sealed class DeviceSubstitutionEvent : RestorableDeviceEvent, IEventSourceLatched
    {
		#region  IEventMessage Members

		/// <summary>
		/// The event name is "Substitution", without the "Device" prefix that the class name
		/// carries.
		/// </summary>
		public override string EventName
        {
            get
            {
                return "Substitution";
            }
        }

        public EventSourceLatchStatus LatchStatus { get; set; }

		public override EventLevel Level
        {
            get
            {
                return EventLevel.FaultEvent;
            }
        }
        #endregion
    }
}
