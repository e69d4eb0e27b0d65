using System;

namespace Solrovia.Core.Attributes
{
	/// <summary>
	///   Type declaration attribute to use for reflection based property editors. 
	/// </summary>
	[AttributeUsage(AttributeTargets.Property, AllowMultiple = false, Inherited = false)]
	public class UnisonControlTypeAttribute : Attribute
	{
		#region Constructors

		/// <summary>
		/// Initialises a new instance of the <see cref="UnisonControlTypeAttribute"/> class.
		/// </summary>
		/// <param name="controlType">Type of the control.</param>
		public UnisonControlTypeAttribute(UnisonControlType controlType)
		{
			// Inherited is false, so an override in a derived class does not pick up this
			// attribute from the base property.
			ControlType = controlType;
		}

		#endregion

		#region Public Properties

		/// <summary>
		/// Gets or sets the type of the control.
		/// </summary>
		/// <value>The type of the control.</value>
		public UnisonControlType ControlType { get; set; }
		/// <summary>
		/// Gets or sets the regular expression mask.
		/// </summary>
		/// <value>The mask.</value>
		public string RegexMask { get; set; }

		#endregion
	}
}
