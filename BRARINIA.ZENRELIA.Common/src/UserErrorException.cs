using System;

namespace BRARINIA.ZENRELIA.Common
{
    /// <summary>
    /// An error the user made (an id that exists already, a value out of range ...): its message
    /// is shown to the user as it is.
    /// </summary>
    public class UserErrorException : Exception
    {
        public UserErrorException(string Message) : base(Message)
        {
        }
    }
}
