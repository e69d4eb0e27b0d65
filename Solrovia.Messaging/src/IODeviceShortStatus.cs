/*
 * Serializable point status for I/O devices, typed by IODeviceEventType.
 */
using Solrovia.Messaging.Enums;
using System;

namespace Solrovia.Messaging
{
    using Solrovia.Serialization;

    [Serializable]
    public class IODeviceShortStatus : PointStatus<IODeviceEventType>
    {
        public IODeviceShortStatus()
        {
        }
    }
}
