using System;

namespace BRARINIA.ZENRELIA.Common
{
    /// <summary>
    /// A fault of the program itself (a broken assumption), as opposed to a UserErrorException,
    /// which reports a wrong input of the user.
    /// </summary>
    public class ProgramErrorException : Exception
    {
        public ProgramErrorException(string Message)
            : base(Message)
        {
        }

        /// <summary>
        /// Throws when the condition does not hold.
        /// </summary>
        public static void Assert(bool Condition, string Message)
        {
            if (!Condition)
                throw new ProgramErrorException(Message);
        }
    }
}
