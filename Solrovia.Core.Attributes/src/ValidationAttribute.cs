using System;
namespace Solrovia.Core.Attributes
{
    /// <summary>
    /// Abstract class for validation based on ValidationRuleType
    /// </summary>
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false)]
    public abstract class ValidationAttribute : Attribute, IValidationRule
    {
        #region Private Fields

        /// <summary>
        /// Set once from the subclass constructor and exposed through IValidationRule so callers
        /// can pick a handler without knowing the concrete type.
        /// </summary>
        private readonly ValidationRuleType validationType;

        #endregion

        #region Constructors

        /// <summary>
        /// Creates new ValidationAttribute instance
        /// </summary>
        /// <param name="validationType">Validation type</param>
        protected ValidationAttribute(ValidationRuleType validationType)
        {
            // AllowMultiple is false on this class, so each property carries at most one such
            // rule, unlike the compliance-level rules.
            this.validationType = validationType;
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
