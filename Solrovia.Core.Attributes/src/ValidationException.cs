using System;
namespace Solrovia.Core.Attributes {
	/// <summary>
	///   Exception class for validation errors.
	/// </summary>
	public sealed class ValidationException : Exception {
		#region Constructors

		/// <summary>
		///   Initializes a new instance of the <see cref="ValidationException"/> class.
		/// </summary>
		/// <param name="message">Validation error message.</param>
		public ValidationException(String message) : base(message) {}

		#endregion
	}
}
