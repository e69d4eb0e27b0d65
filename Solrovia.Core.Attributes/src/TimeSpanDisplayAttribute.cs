using System;

namespace Solrovia.Core.Attributes
{
	/// <summary> 
	/// TimeSpan Display options. 
	/// This attribute can be changed 
	/// depending on the display scale 
	/// </summary>
	[AttributeUsage(AttributeTargets.Property, AllowMultiple = false)]
	public sealed class TimeSpanDisplayAttribute : Attribute
	{
		#region Private Fields

		/// <summary>
		/// This sets only the unit used for display. It does not change the stored TimeSpan or the
		/// millisecond bounds used to validate it.
		/// </summary>
		private readonly TimeSpanDisplayOption displayOptions;

		#endregion

		#region Constructor

		/// <summary>
		/// Initializes a new instance of the <see cref="TimeSpanDisplayAttribute"/> class.
		/// </summary>
		/// <param name="displayOptions">The display options.</param>
		public TimeSpanDisplayAttribute(TimeSpanDisplayOption displayOptions)
		{
			// Only one instance is allowed per property, so a property has a single display unit.
			this.displayOptions = displayOptions;
		}
		#endregion

		#region Properties

		/// <summary>
		/// Gets the display options.
		/// </summary>
		/// <value>The display options.</value>
		public TimeSpanDisplayOption DisplayOptions
		{
			get { return displayOptions; }
		}
		#endregion
	}
}
