/*
 * Xon (0) allows sending and Xoff (1) pauses it; every other name aliases one of the two, so
 * ToString may print any name with that number.
 */
namespace Solrovia.Emcs.ProtocolService.CommonProtocol
{
    public enum FlowControlState
    {
        Xon = 0,
        Xoff,

        // Names the layers use (054-063). Sending allowed:
        ClearToSend = Xon,
        CTS = Xon,
        Clear = Xon,
        Normal = Xon,
        Off = Xon,
        Pass = Xon,
        Poll = Xon,
        NoFlowControl = Xon,
        None = Xon,
        /// <summary>
        /// Unknown maps to Xon, so an unknown state permits sending.
        /// </summary>
        Unknown = Xon,
        RF = Xon,
        InControl = Xon,
        FlowControlring = Xon,
        // Sending paused:
        XOff = Xoff,
        On = Xoff,
        Busy = Xoff,
        Stop = Xoff,
        FlowStopped = Xoff,
        NotClearToSend = Xoff
    }
}
