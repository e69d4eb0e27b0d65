/*
 * Exception type for remote encoding failures, with an optional message.
 */
using System;

namespace DataWriterEngineLib
{
	[Serializable]
    public class RemoteEncodingException : Exception
	{
		public RemoteEncodingException() : base() { }
        
		public RemoteEncodingException(string message) :
			base(message)
		{
		}
	}
}
