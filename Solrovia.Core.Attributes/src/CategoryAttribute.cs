using System;
namespace Solrovia.Core.Attributes
{
	/// <summary>
	///   Classifies properties into one of several predefined categories.
	/// </summary>
	[AttributeUsage(AttributeTargets.Property, AllowMultiple = false)]
	public sealed class CategoryAttribute : Attribute
	{
		#region Private Fields

		/// <summary>
		/// Set once by the constructor and never changed, because attributes are read through
		/// reflection and have to stay immutable.
		/// </summary>
		private readonly String categoryName;

		#endregion

		#region Constructors

		/// <summary>
		///   Creates a new <see cref="CategoryAttribute"/> instance.
		/// </summary>
		/// <param name="categoryName">Name of category where the property is classified.</param>
		public CategoryAttribute(String categoryName)
		{
			// The name is stored as given, with no check, so null or empty is kept and the same
			// string can group properties from different types.
			this.categoryName = categoryName;
		}

		#endregion

		#region Public Properties

		/// <summary>
		///   Gets the category name.
		/// </summary>
		public String CategoryName
		{
			get { return categoryName; }
		}

		/// <summary>
		///   Gets or sets the category order in which the property appears.
		/// </summary>
		/// <remarks>
		///   The value assigned is irrelevant except to indicate the order of the property in relation to the other properties in the category. 
		///   The actual order is determined by the category membership, the order in which the property is declared on the parent object or interface, and the compiler used.
		/// </remarks>
		public Int32 Order { get; set; }

		/// <summary>
		///   Indicates whether the property is considered advanced.
		/// </summary>
		public bool IsAdvancedProperty { get; set; }

		/// <summary>
		///   Gets or sets the category sorting order.
		/// </summary>
		public Int32 CategoryOrder { get; set; }

		/// <summary>
		///   Order of the fields in the category.
		/// </summary>
		public Int32 CategoryFieldOrder { get; set; }

		#endregion
	}
}
