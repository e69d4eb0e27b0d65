using System;

namespace Briberio.Clients.Gateway.SDK.Events
{
    /// <summary>
    /// An error reported by the server or raised in the session: its name and its message.
    /// </summary>
    public class ExceptionEventArgs : EventArgs
    {
        public ExceptionEventArgs(string aException, string aMessage)
        {
            Exception = aException;
            Message = aMessage;
        }

        public string Exception { get; private set; }

        public string Message { get; private set; }
    }
}
