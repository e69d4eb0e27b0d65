// Stand-in for the building-management host (Solrovia.Unison): what a device handler hands the
// host to set the status of one event on one node.
using System;
using WELNETEC.DataAccessLayer;

namespace WELNETEC.Devices
{
    public class EventStatusParams
    {
        /// <summary>The event as an entity, or null when it is named by EventKey.</summary>
        public Event Event { get; protected set; }
        /// <summary>The event as an enum member of the device type (or a reserved event).</summary>
        public Enum EventKey { get; protected set; }
        public Node Node { get; }
        public int Status { get; }
        public bool AsMinor { get; }
        public string CauseText { get; }
        public DateTime? EventTime { get; }
        public bool Demo { get; }
        public string ExtraText { get; }
        public string Cookie { get; }

        public EventStatusParams(Event pEvent, Node pNode, int iStatus, bool bAsMinor = false, string causeText = "", DateTime? dtEventTime = null, bool bDemo = false, string strExtraText = "")
            : this(pNode, iStatus, bAsMinor, causeText, dtEventTime, bDemo, strExtraText, null)
        {
            Event = pEvent;
        }

        public EventStatusParams(Event pEvent, Node pNode, bool bStatus, bool bAsMinor = false, string causeText = "", DateTime? dtEventTime = null, bool bDemo = false, string strExtraText = "")
            : this(pEvent, pNode, bStatus ? 1 : 0, bAsMinor, causeText, dtEventTime, bDemo, strExtraText)
        {
        }

        public EventStatusParams(Enum eEvent, Node pNode, int iStatus, bool bAsMinor = false, string causeText = "", DateTime? dtEventTime = null, bool bDemo = false, string strExtraText = "")
            : this(pNode, iStatus, bAsMinor, causeText, dtEventTime, bDemo, strExtraText, null)
        {
            EventKey = eEvent;
        }

        public EventStatusParams(Enum eEvent, Node pNode, bool bStatus, bool bAsMinor = false, string causeText = "", DateTime? dtEventTime = null, bool bDemo = false, string strExtraText = "")
            : this(eEvent, pNode, bStatus ? 1 : 0, bAsMinor, causeText, dtEventTime, bDemo, strExtraText)
        {
        }

        /// <summary>A status whose cookie comes back with the alarm's acknowledge/reset method call.</summary>
        public EventStatusParams(Enum eEvent, Node pNode, int iStatus, bool bAsMinor, string causeText, string strCookie)
            : this(pNode, iStatus, bAsMinor, causeText, null, false, string.Empty, strCookie)
        {
            EventKey = eEvent;
        }

        private EventStatusParams(Node pNode, int iStatus, bool bAsMinor, string causeText, DateTime? dtEventTime, bool bDemo, string strExtraText, string strCookie)
        {
            Node = pNode;
            Status = iStatus;
            AsMinor = bAsMinor;
            CauseText = causeText ?? string.Empty;
            EventTime = dtEventTime;
            Demo = bDemo;
            ExtraText = strExtraText;
            Cookie = strCookie;
        }
    }

    public class EventStatusParams<TEvent> : EventStatusParams where TEvent : struct
    {
        public EventStatusParams(TEvent eEvent, Node pNode, int iStatus, bool bAsMinor = false, string causeText = "", DateTime? dtEventTime = null, bool bDemo = false, string strExtraText = "")
            : base((Enum)(object)eEvent, pNode, iStatus, bAsMinor, causeText, dtEventTime, bDemo, strExtraText)
        {
        }

        public EventStatusParams(TEvent eEvent, Node pNode, bool bStatus = false, bool bAsMinor = false, string causeText = "", DateTime? dtEventTime = null, bool bDemo = false, string strExtraText = "")
            : base((Enum)(object)eEvent, pNode, bStatus, bAsMinor, causeText, dtEventTime, bDemo, strExtraText)
        {
        }

        public EventStatusParams(TEvent eEvent, Node pNode, int iStatus, bool bAsMinor, string causeText, string strCookie)
            : base((Enum)(object)eEvent, pNode, iStatus, bAsMinor, causeText, strCookie)
        {
        }
    }

    /// <summary>The status of one event on one node as the host keeps it.</summary>
    public class EventStatus
    {
        public Node Node { get; set; }
        public Event Event { get; set; }
        public int Status { get; set; }
        public string CauseText { get; set; }
        public string Cookie { get; set; }
        public DateTime Time { get; set; }
        public bool Visible { get; set; } = true;
    }
}
