/*
 * Reports a "CommunicationTestFail" device event at error level, recording a port type, a
 * connection table id and an entry within that table.
 */
namespace Solrovia.Events.EventsCommon
{
	using Solrovia.Core.Attributes;
	using Solrovia.Core.Contracts;

	public class CommunicationTestFailEvent : DeviceEvent
	{
        public PortType PortType { get; set; }

        /// <summary>
        /// Both ints start at 0 when they are not set.
        /// </summary>
        public int ConnectionTableId { get; set; }

        public int EntryInConnectionTable { get; set; }

		#region  ISolroviaMessage Members

		public override string EventName
		{
			get
			{
				return "CommunicationTestFail";
			}
		}

		public override EventLevel Level
		{
			get
			{
				return EventLevel.ErrorEvent;
			}
		}
		#endregion
	}
}
