using System;

namespace Solrovia.Core.Attributes
{
	/// <summary>
	///   Attribute class that defines UI display settings for an attribute.
	/// </summary>
	[AttributeUsage(AttributeTargets.Property, AllowMultiple = false, Inherited = false)]
	public sealed class UnisonDisplayAttribute : Attribute
	{
		#region Constructors

		/// <summary>
		///   Initialises a new instance of the <see cref="UnisonDisplayAttribute"/> class.
		/// </summary>
		/// <param name="category">The category.</param>
		/// <param name="subCategory">The sub category.</param>
		public UnisonDisplayAttribute(UnisonDisplayCategory category, UnisonDisplaySubCategory subCategory)
		{
			// Category and SubCategory are required and set once here. The other properties are
			// optional named arguments that keep their CLR defaults, such as 0, false or ReaderIn,
			// when left out.
			Category = category;
			SubCategory = subCategory;
		}

		#endregion

		#region Public Properties

		/// <summary>
		///   Gets the category.
		/// </summary>
		public UnisonDisplayCategory Category { get; private set; }

		/// <summary>
		///   Gets the sub category.
		/// </summary>
		public UnisonDisplaySubCategory SubCategory { get; private set; }
		/// <summary>
		/// Gets or sets the order.
		/// </summary>
		/// <value>The order.</value>
		public Int32 Order { get; set; }
		/// <summary>
		/// Gets or sets a value indicating whether this property is an identifier that must be unique across the database.
		/// </summary>
		/// <value><c>true</c> if this instance is identifier; otherwise, <c>false</c>.</value>
		public Boolean IsIdentifier { get; set; }
		/// <summary>
		/// Gets or sets a value indicating whether this instance is device address.
		/// </summary>
		/// <value><c>true</c> if this instance is device address; otherwise, <c>false</c>.</value>
		public Boolean IsDeviceAddress { get; set; }
		/// <summary>
		/// Gets or sets a value indicating whether this instance is unique.
		/// </summary>
		/// <value><c>true</c> if this instance is unique; otherwise, <c>false</c>.</value>
		public Boolean IsUnique { get; set; }
		/// <summary>
		/// Gets or sets the max value.
		/// </summary>
		/// <value>The max value.</value>
		public Int32 MaxValue { get; set; }
		/// <summary>
		/// Gets or sets a value indicating whether this instance is password.
		/// </summary>
		/// <value><c>true</c> if this instance is password; otherwise, <c>false</c>.</value>
		public Boolean IsPassword { get; set; }
		/// <summary>
		/// Gets or sets a value indicating whether this attribute is applied to a reader in or reader out.
		/// </summary>
		/// <value>The type of the reader.</value>
		public UnisonReaderType UnisonReaderType { get; set; }

		#endregion
	}
}
