namespace Solrovia.Core.Attributes
{
	/// <summary>
	///   Interface for validation rule classes.
	/// </summary>
	public interface IValidationRule
	{
		/// <summary>
		/// Gets the validation rule type for this attribute.
		/// </summary>
        ValidationRuleType ValidationType { get; }

        /// <summary>
        /// Validates an arbitrary value.
        /// </summary>
        /// <param name="value">Value to validate.</param>
		void Validate(object value);
	}
}
