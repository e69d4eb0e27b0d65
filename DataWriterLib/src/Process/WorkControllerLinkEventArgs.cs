/*
 * Event data naming the task a link targets, with a settable Result through which a handler
 * reports the outcome back to the code that raised the event.
 */
using System;
using CommonLib.Queue;
using DataWriter.DbLayer;
using DataWriterReaderLib;
using DataWriterSelfUILib;
using System.ComponentModel.DataAnnotations.Schema;

namespace DataWriterLib.Process
{
    public class WorkControllerLinkEventArgs : EventArgs
    {
        public WorkControllerLinkEventArgs(string taskName)
        {
            TaskName = taskName;
        }

        public string TaskName { get; private set; }
        public bool Result { get; set; }
    }
}
