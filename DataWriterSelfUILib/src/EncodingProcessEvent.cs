/*
 * Holds one encoding progress entry: its state, message type, message text and timestamp, all
 * settable after construction.
 */
using System;

namespace DataWriterSelfUILib
{
  public class EncodingProcessEvent
  {

    public EncodingProcessEvent(EncodingStateView state, EncodingMessageType msgType, string message)
    {
      State = state;
      MsgType = msgType;
      Message = message;
      // Takes local clock time at construction, not UTC; use the other constructor to supply a
      // specific time.
      Date = DateTime.Now;
    }

    public EncodingProcessEvent(EncodingStateView state, EncodingMessageType msgType, string message, DateTime date)
    {
      State = state;
      MsgType = msgType;
      Message = message;
      Date = date;
    }

    public DateTime Date { get; set; }
    public EncodingStateView State { get; set; }
    public EncodingMessageType MsgType { get; set; }
    public string Message { get; set; }
  }

}
