/*
 * Describes a restorable event named "ActiveTest" at basic level that also names an area, which it
 * exposes through IEventContainsArea.
 */
namespace Solrovia.Events.EventsCommon
{
	using Solrovia.Core.Attributes;
	using Solrovia.Core.Contracts;

    public class ActiveTestEvent : RestorableEventMessageBase, IEventContainsArea
    {
        #region  IEventMessage Members

        public override string EventName
        {
            get
            {
                return "ActiveTest";
            }
        }

		/// <summary>
		/// DefaultValue is only metadata and assigns nothing; AreaId starts at 0 anyway, as every
		/// int does.
		/// </summary>
		[System.ComponentModel.DefaultValue(0)]
		public int AreaId { get; set; }

        public override EventLevel Level
        {
            get
            {
                return EventLevel.BasicEvent;
            }
        }
        #endregion
    }
}
