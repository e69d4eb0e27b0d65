/*
 * Carries one encoding event: the context goes to the ProcessRecordEventArgs base, while the
 * encoding state view, message type and message text are kept in settable properties.
 */
using DataWriterSelfUILib;

namespace DataWriterLib.Process
{
    public class EncodingRecordEventArgs : ProcessRecordEventArgs
    {
        public EncodingRecordEventArgs(string context,EncodingStateView state, EncodingMessageType msgType, string message)
            : base(context)
        {
            this.State = state;
            this.MsgType = msgType;
            this.Message = message;
        }

        public EncodingStateView State { get; set; }

        public EncodingMessageType MsgType { get; set; }

        public string Message { get; set; }

    }
}
