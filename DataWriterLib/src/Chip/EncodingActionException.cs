/*
 * Defines an exception that carries a message and, optionally, the exception that caused it.
 */
using System;

namespace DataWriterLib.Chip
{
    public class EncodingActionException : Exception
    {
        public EncodingActionException(string message) : base(message) { }
        public EncodingActionException(string message, Exception innerException) : base(message, innerException) { }
    }
}
