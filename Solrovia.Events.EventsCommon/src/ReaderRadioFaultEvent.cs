/*
 * Reports a restorable fault-level event named "RadioFault", with its category fixed to Reader.
 */
namespace Solrovia.Events.EventsCommon
{
	using Solrovia.Core.Attributes;
	using Solrovia.Core.Contracts;


    public class ReaderRadioFaultEvent : RestorableEventMessageBase
	{
		/// <summary>
		/// Setting Category in the constructor marks each instance as a reader event before any
		/// caller touches it.
		/// </summary>
		public ReaderRadioFaultEvent()
		{
			this.Category = NodeCategory.Reader;
		}

		#region  ISolroviaMessage Members

		public override string EventName
		{
			get
			{
				return "RadioFault";
			}
		}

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
