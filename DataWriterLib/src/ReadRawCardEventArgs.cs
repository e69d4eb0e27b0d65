/*
 * Event data that carries a text message and a root DeviceLocationNode, both settable after
 * construction.
 */
using System;
using DataWriterReaderLib;

namespace DataWriterLib
{
    public class ReadRawCardEventArgs : EventArgs
    {
        /// <summary>
        /// Leaves Message and RootNode null until a caller assigns them.
        /// </summary>
        public ReadRawCardEventArgs()
        {
        }

        public ReadRawCardEventArgs(string message)
        {
            Message = message;
        }

        public string Message { get; set; }
        public DeviceLocationNode RootNode { get; set; }
    }
}
