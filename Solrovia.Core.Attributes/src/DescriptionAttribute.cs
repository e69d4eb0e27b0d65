using System;
namespace Solrovia.Core.Attributes
{
	/// <summary>
	///   Class used to describe a field.
	/// </summary>
	[AttributeUsage(AttributeTargets.Field, AllowMultiple = false)]
	public sealed class DescriptionAttribute : Attribute
	{
		#region Private Fields

		/// <summary>
		/// Holds a resource id, not display text, so callers must look it up before showing it.
		/// </summary>
		private readonly string descriptionResource;

		#endregion

		#region Constructors

		/// <summary>
		///   Creates a new <see cref="DescriptionAttribute"/> instance.
		/// </summary>
		/// <param name="descriptionResource">The description resource id.</param>
		public DescriptionAttribute(string descriptionResource)
		{
			// The id is stored without a check, so null is accepted.
			this.descriptionResource = descriptionResource;
		}

		#endregion

		#region Public Properties

		/// <summary>
		///   Returns the description resource id.
		/// </summary>
		public string DescriptionResource
		{
			get { return descriptionResource; }
		}

		#endregion
	}
}
