using System;

namespace DataWriterLib
{
	/// <summary>
	/// This enum contains all sample field type
	/// </summary>
	public enum EnvSampleFieldType
	{
		/// <summary>
		/// Just a string value
		/// </summary>
		String,

		/// <summary>
		/// A numeric value
		/// </summary>
		Numeric,

		/// <summary>
		/// A Key input
		/// </summary>
		Key,
	}
}
