using System;
using DataWriterEngineLib;
using DataWriterSelfUILib;

namespace DataWriterStationLib
{
    /// <summary>An information or error text of the station.</summary>
    public class EncodingStationMessageEvent : EventArgs
    {
        public EncodingStationMessageEvent(string message)
        {
            Message = message;
        }

        public string Message { get; private set; }
    }

    /// <summary>The tasks the server offers to the station.</summary>
    public class EncodingStationContextEvent : EventArgs
    {
        public EncodingStationContextEvent(TaskInfo[] tasks)
        {
            Tasks = tasks;
        }

        public TaskInfo[] Tasks { get; private set; }
    }

    /// <summary>The sessions open on the server.</summary>
    public class EncodingStationSessionEvent : EventArgs
    {
        public EncodingStationSessionEvent(SessionInfo[] sessions)
        {
            Sessions = sessions;
        }

        public SessionInfo[] Sessions { get; private set; }
    }

    /// <summary>The names of the crypto operations the server computes.</summary>
    public class EncodingStationCryptoOperationListEvent : EventArgs
    {
        public EncodingStationCryptoOperationListEvent(string[] operations)
        {
            Operations = operations;
        }

        public string[] Operations { get; private set; }
    }

    /// <summary>The result of a crypto operation computed by the server.</summary>
    public class EncodingStationCryptoOperationEvent : EventArgs
    {
        public EncodingStationCryptoOperationEvent(byte[] data)
        {
            Data = data;
        }

        public byte[] Data { get; private set; }
    }
}
