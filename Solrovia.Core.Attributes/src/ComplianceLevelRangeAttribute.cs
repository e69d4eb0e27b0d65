using System;

namespace Solrovia.Core.Attributes
{
    /// <summary> 
    /// Compliance Level Range Attribute class
    /// </summary>
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = true)]
    public sealed class ComplianceLevelRangeAttribute : ComplianceLevelValidationAttribute
    {
        #region Private Fields

        /// <summary>
        /// The bounds are inclusive and are not checked against each other. If minimum is greater
        /// than maximum, every value fails.
        /// </summary>
        private readonly Int32 minimum;
        private readonly Int32 maximum;

        #endregion

        #region Constructors

        /// <summary>
        /// Constructor for ComplianceLevelRangeAttribute
        /// </summary>
        /// <param name="minimum">Minimum value</param>
        /// <param name="maximum">Maximum value</param>
        /// <param name="level"> Compliance level </param>
        public ComplianceLevelRangeAttribute(Int32 minimum, Int32 maximum, ComplianceLevel level)
            : base(ValidationRuleType.IntegerRange, level)
        {
            this.minimum = minimum;
            this.maximum = maximum;
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets the minimum allowed value.
        /// </summary>
        public Int32 Minimum
        {
            get { return minimum; }
        }

        /// <summary>
        /// Gets the maximum allowed value.
        /// </summary>
        public Int32 Maximum
        {
            get { return maximum; }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Throws ValidationException when TryValidate returns false. Conversion errors from
        /// TryValidate still reach the caller as they are.
        /// </summary>
        public override void Validate(Object value)
        {
            if (!TryValidate(value))
                throw new ValidationException("Out of range");
        }

        public override bool TryValidate(Object value)
        {
            // Convert.ToInt32 turns null into 0, rounds doubles to the nearest even, and throws on
            // strings that are not numbers or on values outside the Int32 range.
            int intValue = Convert.ToInt32(value);
            return Minimum <= intValue && intValue <= Maximum;
        }

        public override String ToString()
        {
            // For example, a range of 5 to 30 prints as "[5,30]".
            return String.Format("[{0},{1}]", Minimum, Maximum);
        }

        #endregion
    }
}
