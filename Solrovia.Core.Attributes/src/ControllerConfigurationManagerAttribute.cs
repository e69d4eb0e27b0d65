using System;

namespace Solrovia.Core.Attributes
{
	/// <summary> ControllerConfigurationManager Attribute class</summary>
	[AttributeUsage(AttributeTargets.Property, AllowMultiple = false)]
	public sealed class ControllerConfigurationManagerAttribute : Attribute
	{
		#region Constructors
		
		/// <summary>
		/// Initializes a new instance of the <see cref="ControllerConfigurationManagerAttribute"/> class.
		/// </summary>
		/// <param name="category">The category.</param>
		public ControllerConfigurationManagerAttribute(
			ControllerConfigurationManagerDisplayCategory category)
		{
			// Every constructor sets all six properties, so attributes built through different
			// overloads only differ in what was passed in.
			Category = category;
			// DefaultOrder of 1000000 is large, so properties with no explicit order sort after
			// those given small order numbers.
			Order = DefaultOrder;
			Flags = ControllerConfigurationManagerAttributeFlag.None;
			DisplayType = null;
			// No constructor sets ByteArrayLengths and its setter is private, so it is always null
			// and ByteArrayAllowNull is always true.
			ByteArrayLengths = null;
			ByteArrayAllowNull = true;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="ControllerConfigurationManagerAttribute"/> class.
		/// </summary>
		/// <param name="category">The category.</param>
		/// <param name="order">The order.</param>
		public ControllerConfigurationManagerAttribute(
			ControllerConfigurationManagerDisplayCategory category, 
			Int32 order)
		{
			Category = category;
			Order = order;
			Flags = ControllerConfigurationManagerAttributeFlag.None;
			DisplayType = null;
			ByteArrayLengths = null;
			ByteArrayAllowNull = true;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="ControllerConfigurationManagerAttribute"/> class.
		/// </summary>
		/// <param name="category">The category.</param>
		/// <param name="order">The order.</param>
		/// <param name="flags">The flags.</param>
		public ControllerConfigurationManagerAttribute(
			ControllerConfigurationManagerDisplayCategory category,
			Int32 order,
			ControllerConfigurationManagerAttributeFlag flags)
		{
			// Flags take values from a plain numbered enum, not bit flags, so only one flag can be
			// given. OR-ing two values, for example 1 | 2 = 3, reads as IsIPv4Address.
			Category = category;
			Order = order;
			Flags = flags;
			DisplayType = null;
			ByteArrayLengths = null;
			ByteArrayAllowNull = true;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="ControllerConfigurationManagerAttribute"/> class.
		/// </summary>
		/// <param name="category">The category.</param>
		/// <param name="order">The order.</param>
		/// <param name="displayType">Type of the display.</param>
		public ControllerConfigurationManagerAttribute(
			ControllerConfigurationManagerDisplayCategory category,
			Int32 order,
			Type displayType)
		{
			Category = category;
			Order = order;
			Flags = ControllerConfigurationManagerAttributeFlag.None;
			// DisplayType is the only setting this overload adds, and Flags stay None.
			DisplayType = displayType;
			ByteArrayLengths = null;
			ByteArrayAllowNull = true;
		}

		#endregion

		#region Public Fields

		/// <summary> Display Order</summary>
		public const Int32 DefaultOrder = 1000000;

		#endregion

		#region Public Properties

		/// <summary>
		/// Gets or sets the category.
		/// </summary>
		/// <value>The category.</value>
		public ControllerConfigurationManagerDisplayCategory Category { get; private set; }
		
		/// <summary>
		/// Gets or sets the order.
		/// </summary>
		/// <value>The order.</value>
		public Int32 Order { get; private set; }

		/// <summary>
		/// Gets or sets the type of the display.
		/// </summary>
		/// <value>The type of the display.</value>
		public Type DisplayType { get; private set; }

		/// <summary>
		/// Gets or sets the byte array lengths.
		/// </summary>
		/// <value>The byte array lengths.</value>
		public Int32 []ByteArrayLengths { get; private set; }

		/// <summary>
		/// Gets a value indicating whether [byte array allow null].
		/// </summary>
		/// <value>
		/// 	<c>true</c> if [byte array allow null]; otherwise, <c>false</c>.
		/// </value>
		public Boolean ByteArrayAllowNull { get; private set; }

		/// <summary>
		/// Gets the display flags.
		/// </summary>
		/// <value>The display flags.</value>
		public ControllerConfigurationManagerAttributeFlag Flags { get; private set; }
		#endregion
	}
}
