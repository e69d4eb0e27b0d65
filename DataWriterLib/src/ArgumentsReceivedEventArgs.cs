/*
 * Event data that carries a command line, plus a result flag and output text that handlers fill
 * in.
 */
using System;

namespace DataWriterLib
{

    #region Classes


    public class ArgumentsReceivedEventArgs : EventArgs
    {
        public ArgumentsReceivedEventArgs()
        {
            // Handlers report success unless they set false, and the output starts empty rather
            // than null.
            Result = true;
            Output = string.Empty;
        }

        public string CommandLine { get; set; }
        public bool Result { get; set; }
        public string Output { get; set; }

    } // end class ArgumentsReceivedEventArgs : EventArgs

    #endregion

} // end namespace DataWriterLib
