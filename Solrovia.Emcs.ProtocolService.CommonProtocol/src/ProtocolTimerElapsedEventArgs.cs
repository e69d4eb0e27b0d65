/*
 * Event arguments for a protocol timer firing; they carry no data.
 */
using System;

namespace Solrovia.Emcs.ProtocolService.CommonProtocol
{
    public class ProtocolTimerElapsedEventArgs : EventArgs
    {
        public ProtocolTimerElapsedEventArgs()
        {
        }
    }
}
