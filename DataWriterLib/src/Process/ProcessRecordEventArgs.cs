/*
 * Base event data that carries a context string fixed at construction.
 */
using System;

namespace DataWriterLib.Process
{
    public class ProcessRecordEventArgs : EventArgs
    {
        public ProcessRecordEventArgs(string context)
        {
            Context = context;
        }
        public string Context { get; private set; }
    }
}
