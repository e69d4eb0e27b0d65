using System;
namespace Solrovia.Core.Attributes
{
	/// <summary>
	///   Category names shared by the configuration classes, for use in <see cref="CategoryAttribute"/>.
	/// </summary>
	public static class ResourceStrings
	{
		#region Public Constants

		/// <summary> Advanced category </summary>
		public const String Advanced = "Advanced";

		/// <summary> Antipassback category </summary>
		public const String Antipassback = "Antipassback";

		/// <summary> Area category </summary>
		public const String Area = "Area";

		/// <summary> Installation category </summary>
		public const String Installation = "Installation";

		/// <summary> Keypad category </summary>
		public const String Keypad = "Keypad";

		/// <summary> Schedule category </summary>
		public const String Schedule = "Schedule";

		/// <summary> Security level category </summary>
		public const String SecurityLevel = "SecurityLevel";

		#endregion
	}
}
