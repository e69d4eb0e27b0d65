/*
 * Extends DownloadArgs with a device's address, user name, HTTP port and device type, plus a start
 * and end time for the download.
 */
using System;
using CALRIVEX.control.GUI.RPanel;

namespace CALRIVEX.control.GUI.MainWindow
{
    public class FDownload:DownloadArgs
    {
        public string      IPAddress { get; set; }
        public string      UserName  { get; set; }
        public int         HttpPort  { get; set; }
        public int         DeviceType { get; set; }
        
        public DateTime    StartTime { get; set; }
        public DateTime    EndTime   { get; set; }
    }
}
