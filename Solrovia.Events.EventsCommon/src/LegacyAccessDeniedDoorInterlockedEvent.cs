/*
 * Describes an access-denied event for an interlocked door that carries legacy card data, a door
 * id and an interlock id; its level comes from AccessDeniedEvent.
 */
namespace Solrovia.Events.EventsCommon
{
	using System.ComponentModel;

	using Solrovia.Core.Attributes;
	using Solrovia.Core.Contracts;

    public class LegacyAccessDeniedDoorInterlockedEvent : AccessDeniedEvent, ILegacyCardEvent, IEventContainsDoor, IEventContainsInterlock
	{
		[DefaultValue(0)]
		public int DoorId { get; set; }

		/// <summary>
		/// InterlockId has no DefaultValue attribute, unlike DoorId, but both start at 0.
		/// </summary>
		public int InterlockId { get; set; }

	    #region  ILegacyCardEvent

	    /// <summary>
	    /// Facility and Issue are ints while Code is a long, so Code can hold values outside the
	    /// int range of the other two.
	    /// </summary>
	    public int Facility { get; set; }
	    public int Issue { get; set; }
	    public long Code { get; set; }

	    #endregion ILegacyCardEvent

	    public override string EventName
	    {
	        get
	        {
	            return "LegacyAccessDeniedDoorInterlocked";
	        }
	    }

	}
}
