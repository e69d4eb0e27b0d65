/*
 * Event data holding a single integer error type, zero until set.
 */
using System;

namespace CALRIVEX.control.GUI.FRPanel
{
    public class FRSErrorEventArg: EventArgs
    {
        public Int32 errType
        {
            set;
            get;
        }
    }
}
