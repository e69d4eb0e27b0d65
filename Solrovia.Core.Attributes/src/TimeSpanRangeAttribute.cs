/*
 * Checks a TimeSpan property against the inclusive millisecond bounds given to the base range
 * attribute.
 */
namespace Solrovia.Core.Attributes
{
    using System;

    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false)]
    public sealed class TimeSpanRangeAttribute : RangeAttribute
    {
        public TimeSpanRangeAttribute(Int32 min, Int32 max) : base(min, max)
        {
        }

        public override Boolean TryValidate(Object value)
        {
            // The unboxing cast throws when value is null or not a TimeSpan.
            TimeSpan timeSpan = (TimeSpan) value;
            // With bounds 0 and 1000, one second passes but 1500 ms fails.
            return Minimum <= timeSpan.TotalMilliseconds && timeSpan.TotalMilliseconds <= Maximum;
        }

        public override String ToString()
        {
            return $"ms = [{Minimum},{Maximum}]";
        }
    }
}
