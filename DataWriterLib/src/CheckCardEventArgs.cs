/*
 * Event data that carries one text message, set by the constructor and writable afterwards.
 */
using System;
using System.Windows.Forms;

namespace DataWriterLib
{
    public class CheckCardEventArgs : EventArgs
    {
        public CheckCardEventArgs(String message)
        {
            Message = message;
        }

        public String Message { get; set; }
    }
}
