/*
 * Flags for how a property field is shown, combinable with bitwise OR.
 */
namespace Solrovia.ApplicationServer.Common
{
	using System;

	[Flags]
	public enum PropertyViewAttributes
	{
		None = 0,

		PasswordField = 1,

		TimeFormattedField = 2,

        LimitedLengthField = 4
	}
}
