/*
 * Carries a token string to event handlers, with a Canceled flag that starts false and handlers
 * may set.
 */
using System;

namespace DataWriterLib
{
    public class TokenEventArgs : EventArgs
    {
        public TokenEventArgs(string token)
        {
            Token = token;
            Canceled = false;
        }

        public string Token { get; set; }
        public bool Canceled { get; set; }
    }
}
