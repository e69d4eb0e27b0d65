using System;
namespace Solrovia.Core.Attributes
{
    /// <summary>
    /// Abstract class for validation based on ComplianceLevel
    /// </summary>
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = true)]
    public abstract class ComplianceLevelValidationAttribute : Attribute, IValidationRule
    {

        #region Private Fields

        /// <summary>
        /// Both fields are set once here, so each attribute instance applies to exactly one
        /// compliance level.
        /// </summary>
        private readonly ValidationRuleType validationType;
        private readonly ComplianceLevel level;

        #endregion

        #region Constructors

        /// <summary>
        /// Creates new Cpmpliance LevelValidation Attribute instance
        /// </summary>
        /// <param name="validationType">Validation type</param>
        /// <param name="level">Compliance Level</param>
        protected ComplianceLevelValidationAttribute(
            ValidationRuleType validationType, ComplianceLevel level)
        {
            // The rule type is fixed by the subclass, for example IntegerRange or TimeSpan, so
            // callers can switch on ValidationType without knowing the concrete class.
            this.validationType = validationType;
            this.level = level;
        }
        #endregion
        #region Public Properties

        #region IValidationRule Members

        /// <summary>
        /// Gets the validation rule type for this attribute.
        /// </summary>
        public ValidationRuleType ValidationType
        {
            get { return validationType; }
        }
        /// <summary>
        /// Gets the Compliance level for this attribute.
        /// </summary>
        public ComplianceLevel Level
        {
            // Readers should apply only the rules whose Level matches the level in force. Several
            // instances with different levels can sit on one property.
            get { return level; }
        }

        #endregion

        #endregion

        #region Public Methods

        /// <summary> Validity Checker</summary>
        /// <param name="value">Value</param>
        public abstract void Validate(Object value);

        /// <summary> Try validation Checker</summary>
        /// <param name="value">Value</param>
        public abstract bool TryValidate(Object value);

        #endregion
    }
}
