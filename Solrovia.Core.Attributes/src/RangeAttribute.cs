using System;

namespace Solrovia.Core.Attributes
{
	/// <summary>
	/// Range Attribute class
	/// </summary>
	[AttributeUsage(AttributeTargets.Property, AllowMultiple = false)]
	public class RangeAttribute : ValidationAttribute
	{
		#region Private Fields

		/// <summary>
		/// The bounds are inclusive and are checked the same way as in
		/// ComplianceLevelRangeAttribute, but this version applies at every compliance level and
		/// allows only one instance per property.
		/// </summary>
		private readonly Int32 minimum;
		private readonly Int32 maximum;

		#endregion

		#region Constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="RangeAttribute"/> class.
		/// </summary>
		/// <param name="minimum">The minimum.</param>
		/// <param name="maximum">The maximum.</param>
		public RangeAttribute(Int32 minimum, Int32 maximum)
			: base(ValidationRuleType.IntegerRange)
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

		public override void Validate(Object value)
		{
			if (!TryValidate(value))
				throw new ValidationException("Out of range");
		}

		public override bool TryValidate(Object value)
		{
			// Convert.ToInt32 turns null into 0, so a null value passes whenever 0 is inside the
			// range. Strings that are not numbers throw FormatException.
			int intValue = Convert.ToInt32(value);
			return Minimum <= intValue && intValue <= Maximum;
		}

		public override String ToString()
		{
			// For example, a range of 0 to 255 prints as "[0,255]".
			return String.Format("[{0},{1}]", Minimum, Maximum);
		}

		#endregion
	}
}
