using System;

namespace Solrovia.Serialization.Formatters.Asn1
{
    /// <summary>
    /// TimeSpans travel as whole milliseconds.
    /// </summary>
    internal static class TimeSpanConverter
    {
        public static long ToMilliseconds(TimeSpan value)
        {
            return (long)value.TotalMilliseconds;
        }

        public static TimeSpan FromMilliseconds(long milliseconds)
        {
            return TimeSpan.FromMilliseconds(milliseconds);
        }
    }
}
