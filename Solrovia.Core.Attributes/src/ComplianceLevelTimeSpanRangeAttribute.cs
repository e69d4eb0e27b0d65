/*
 * Checks that a TimeSpan falls within a millisecond range tied to one compliance level; Validate
 * calls TryValidate and turns a false result into a ValidationException.
 */
using System;
namespace Solrovia.Core.Attributes
{
    /// <summary> 
    /// Compliance Level Time Span Range Attribute class
    /// </summary>
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = true)]
    public sealed class ComplianceLevelTimeSpanRangeAttribute : ComplianceLevelValidationAttribute
    {
        #region Private Fields

        private readonly Int32 minimum;
        private readonly Int32 maximum;

        #endregion

        #region Constructors

        public ComplianceLevelTimeSpanRangeAttribute(Int32 minimum, Int32 maximum, ComplianceLevel level)
        : base(ValidationRuleType.TimeSpan, level)
        {
            this.minimum = minimum;
            this.maximum = maximum;
        }

        #endregion

        #region Public Properties

        public Int32 Minimum
        {
            get { return minimum; }
        }

        public Int32 Maximum
        {
            get { return maximum; }
        }

        #endregion

        #region Public Methods

        public override void Validate(Object value)
        {
            if (!TryValidate(value))
                throw new ValidationException("Out of range");
        }

        public override bool TryValidate(Object value)
        {
            // The value must be a boxed TimeSpan; the cast throws for anything else, null
            // included, instead of returning false.
            TimeSpan timeSpanValue = (TimeSpan)value;
            // Both bounds are inclusive and compared in total milliseconds: with [500,2000], 1.5
            // seconds gives 1500 and passes, while 2.5 seconds gives 2500 and fails.
            return Minimum <= timeSpanValue.TotalMilliseconds &&
                   timeSpanValue.TotalMilliseconds <= Maximum;
        }

        public override String ToString()
        {
            return String.Format("ms = [{0},{1}]", Minimum, Maximum);
        }

        #endregion
    }
}
