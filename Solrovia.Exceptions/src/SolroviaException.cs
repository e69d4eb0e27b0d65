using System;
using System.Runtime.Serialization;

namespace Solrovia.Exceptions
{
    /// <summary>
    /// The product's own application exception.
    /// </summary>
    [Serializable]
    public class SolroviaException : Exception
    {
        public SolroviaException() { }
        public SolroviaException(string message) : base(message) { }
        public SolroviaException(string message, Exception innerException) : base(message, innerException) { }
        protected SolroviaException(SerializationInfo info, StreamingContext context) : base(info, context) { }
    }
}
