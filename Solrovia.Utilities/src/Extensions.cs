using System;

namespace Solrovia.Utilities
{
    public static class Extensions
    {
        /// <summary>
        /// Element-wise comparison of two byte arrays; two nulls are equal.
        /// </summary>
        public static bool AreContentsEqual(this byte[] first, byte[] second)
        {
            if (ReferenceEquals(first, second))
                return true;
            if (first == null || second == null || first.Length != second.Length)
                return false;
            for (int i = 0; i < first.Length; i++)
            {
                if (first[i] != second[i])
                    return false;
            }
            return true;
        }

        /// <summary>
        /// The message of the deepest inner exception.
        /// </summary>
        public static string InnermostExceptionMessage(this Exception exception)
        {
            if (exception == null)
                return string.Empty;
            while (exception.InnerException != null)
                exception = exception.InnerException;
            return exception.Message;
        }
    }
}
