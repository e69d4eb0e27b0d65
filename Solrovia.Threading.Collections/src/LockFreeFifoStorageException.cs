using System;
using System.Runtime.Serialization;

namespace Solrovia.Threading.Collections
{
    /// <summary>
    /// Thrown when a queue refuses an item because it is full.
    /// </summary>
    [Serializable]
    public class LockFreeFifoStorageException : Exception
    {
        public LockFreeFifoStorageException() { }
        public LockFreeFifoStorageException(string message) : base(message) { }
        public LockFreeFifoStorageException(string message, Exception innerException) : base(message, innerException) { }
        protected LockFreeFifoStorageException(SerializationInfo info, StreamingContext context) : base(info, context) { }
    }
}
