using System;

namespace CALRIVEX.Lib.RemoteTransObject
{
    /// <summary>
    /// One message between the controller and a monitor window. It crosses the IPC channel by
    /// value, so it is serializable.
    /// </summary>
    [Serializable]
    public class EventObj
    {
        /// <summary>
        /// Number of the monitor window the message belongs to.
        /// </summary>
        public int MonitorWindowNumber;
    }
}
