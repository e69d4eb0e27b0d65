/*
 * A serializable record of one controller's site number, controller type, IP address and serial
 * number, with freely settable properties.
 */
using System;
using Solrovia.Messaging.Enums;

namespace Solrovia.ApplicationServer.Common
{
    [Serializable]
    public class BlacklistControllerInfo
    {
        public int Id { get; set; }
        public int SiteNumber { get; set; }
        public ControllerType ControllerType { get; set; }
        public string IpAddress { get; set; }
        public string SerialNumber { get; set; }

        public BlacklistControllerInfo() { }
    }
}
