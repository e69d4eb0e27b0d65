using System;

namespace CALRIVEX.Lib.RemoteTransObject
{
    /// <summary>
    /// Handler of a message that arrived through CommonRemote.
    /// </summary>
    public delegate void CallEventHandler(EventObj eventMsg);

    /// <summary>
    /// The object each side publishes on its IPC channel ("message1"). The other side calls
    /// DataTrance through a proxy, and the message is raised here as SendReceiveMessage.
    /// </summary>
    public class CommonRemote : MarshalByRefObject
    {
        public event CallEventHandler SendReceiveMessage;

        public void DataTrance(EventObj message)
        {
            CallEventHandler handler = SendReceiveMessage;
            if (handler != null)
            {
                handler(message);
            }
        }

        /// <summary>
        /// The published object lives as long as its channel, not only for the default lease.
        /// </summary>
        public override object InitializeLifetimeService()
        {
            return null;
        }
    }
}
