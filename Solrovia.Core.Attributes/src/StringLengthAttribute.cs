using System;
namespace Solrovia.Core.Attributes
{
	/// <summary>
	/// String Length Attribute class
	/// </summary>
	[AttributeUsage(AttributeTargets.Property, AllowMultiple = false)]
	public sealed class StringLengthAttribute : ValidationAttribute
	{
		#region Private Fields

		private readonly Int32 minimum;
		private readonly Int32 maximum;

		#endregion

		#region Constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="StringLengthAttribute"/> class.
		/// </summary>
		/// <param name="minimum">The minimum.</param>
		/// <param name="maximum">The maximum.</param>
		public StringLengthAttribute(Int32 minimum, Int32 maximum)
			: base(ValidationRuleType.StringLength)
		{
			this.minimum = minimum;
			this.maximum = maximum;
		}

		#endregion

		#region Public Properties

		/// <summary>
		/// Gets the minimum length.
		/// </summary>
		public Int32 Minimum
		{
			get { return minimum; }
		}

		/// <summary>
		/// Gets the maximum length.
		/// </summary>
		public Int32 Maximum
		{
			get { return maximum; }
		}

		#endregion

		#region Public Methods

		/// <summary>
		// ReSharper disable ParameterHidesMember
		/// Validates the specified value.
		// ReSharper restore ParameterHidesMember
		/// </summary>
		/// <param name="value">The value.</param>
		public override void Validate(Object value)
		{
			if (!TryValidate(value))
				throw new ValidationException("Invalid length");
		}

		/// <summary>
		// ReSharper disable ParameterHidesMember
		/// Tries the validate.
		// ReSharper restore ParameterHidesMember
		/// </summary>
		/// <param name="value">The value.</param>
		/// <returns></returns>
		public override Boolean TryValidate(Object value)
		{
			// Convert.ToString turns null into an empty string, so null and "" are treated the
			// same.
			String str = Convert.ToString(value);
			// An empty value is valid only when the minimum length is 0. Maximum is never checked
			// in this case.
			if (String.IsNullOrEmpty(str))
				return Minimum == 0;

			// Lengths count UTF-16 code units and the bounds are inclusive, so with [1,16] "abc"
			// passes and a 17-character string fails.
			return Minimum <= str.Length && str.Length <= Maximum;
		}

		/// <summary>
		/// Returns a <see cref="T:System.String"/> that represents the current <see cref="T:System.Object"/>.
		/// </summary>
		/// <returns>
		/// A <see cref="T:System.String"/> that represents the current <see cref="T:System.Object"/>.
		/// </returns>
		public override String ToString()
		{
			// For example, limits of 1 and 16 print as "Length = [1,16]".
			return String.Format("Length = [{0},{1}]", Minimum, Maximum);
		}

		#endregion
	}
}
