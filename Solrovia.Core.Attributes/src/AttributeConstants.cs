using System;
namespace Solrovia.Core.Attributes
{
	/// <summary>
	///   Defines constants shared by attributes.
	/// </summary>
	public class AttributeConstants
	{
		#region Public Constants

		/// <summary>
		///   Minimum test mode duration.
		/// </summary>
		public const Int32 TestModeMinimumDuration = 5;

		/// <summary>
		///   Maximum test mode duration.
		/// </summary>
		public const Int32 TestModeMaximumDuration = 30;

		#endregion
	}
}
