using System;
using Solrovia.Messaging.Enums;

namespace Solrovia.Messaging.Status
{
	/// <summary>
	/// Class for mapping event enum to bit mask.
	/// Contains all the bit mask an event can affect.
	/// </summary>
    public sealed class EventDetails
    {        
		public Enum EventType { get; set; }
		public OpenAlveVikType ObjectEnum { get; set; }
		/// <summary>
		/// On an event, the ResetMask bits are cleared first and then the SetMask bits are set. An
		/// all-ones ResetMask means a return to the default state.
		/// </summary>
		public UInt64 SetMask { get; set; }
        public UInt64 ResetMask { get; set; }
        public EventStatusType StatusType { get; set; }
        public EventLevelType Level { get; set; }
        public bool AffectsChildren { get; set; }
    }
}
