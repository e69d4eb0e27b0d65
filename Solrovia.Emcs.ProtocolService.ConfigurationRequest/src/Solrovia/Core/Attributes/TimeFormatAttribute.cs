using System;
namespace Solrovia.Core.Attributes
{
	/// <summary>
	///   Gives the format in which a TimeSpan property of a macro expression is written out, and
	///   whether the value is written as a string (quoted) or as a plain number.
	/// </summary>
	[AttributeUsage(AttributeTargets.Property, AllowMultiple = false)]
	public sealed class TimeFormatAttribute : Attribute
	{
		/// <summary>
		///   Initializes a new instance with the TimeSpan format string, e.g. "hh\:mm".
		/// </summary>
		public TimeFormatAttribute(String format)
		{
			Format = format;
			ParameterType = typeof(String);
		}

		/// <summary>
		///   Gets the TimeSpan format string.
		/// </summary>
		public String Format { get; private set; }

		/// <summary>
		///   Gets or sets the type the value is written as; typeof(string) writes it quoted.
		/// </summary>
		public Type ParameterType { get; set; }
	}
}
