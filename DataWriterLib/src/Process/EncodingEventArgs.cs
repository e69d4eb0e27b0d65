using System;
using DataWriterReaderLib.Printing;
using DataWriterSelfUILib;

namespace DataWriterLib.Process
{
    /// <summary>
    /// A message of the encoding process with its state and message type.
    /// </summary>
    public class EncodingEventArgs : EventArgs
    {
        public EncodingEventArgs(EncodingStateView state, EncodingMessageType msgType, string message)
        {
            State = state;
            MsgType = msgType;
            Message = message;
        }

        public EncodingStateView State { get; set; }

        public EncodingMessageType MsgType { get; set; }

        public string Message { get; set; }
    }

    /// <summary>
    /// The printing configuration and card type a task runs with, sent when the process starts.
    /// </summary>
    public class EncodingConfigureEventArgs : EventArgs
    {
        public EncodingConfigureEventArgs(PrintingEngineConfig printingEngineConfig, string cardType)
        {
            PrintingEngineConfig = printingEngineConfig;
            CardType = cardType;
        }

        public PrintingEngineConfig PrintingEngineConfig { get; set; }

        public string CardType { get; set; }
    }
}
