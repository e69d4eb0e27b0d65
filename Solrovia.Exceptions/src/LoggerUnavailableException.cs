using System;
using System.Runtime.Serialization;

namespace Solrovia.Exceptions
{
    /// <summary>
    /// The message logger cannot take messages at present (its store is unreachable).
    /// </summary>
    [Serializable]
    public class LoggerUnavailableException : SolroviaException
    {
        public LoggerUnavailableException() { }
        public LoggerUnavailableException(string message) : base(message) { }
        public LoggerUnavailableException(string message, Exception innerException) : base(message, innerException) { }
        protected LoggerUnavailableException(SerializationInfo info, StreamingContext context) : base(info, context) { }
    }
}
