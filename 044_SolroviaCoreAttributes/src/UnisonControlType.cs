namespace Solrovia.Core.Attributes
{
	/// <summary>
	///   Control types for properties
	/// </summary>
	public enum UnisonControlType
	{
		/// <summary>
		/// Integer spin editer control displayed in UI
		/// </summary>
		IntegerSpinEdit = 0,
		/// <summary>
		/// Normal type of text editor 
		/// </summary>
		TextEdit,
		/// <summary>
		/// Checkbox contol type
		/// </summary>
		CheckEdit,
		/// <summary>
		/// Drop down control type 
		/// </summary>
		EnumDropDown,
		/// <summary>
		/// Node combobox
		/// </summary>
		NodeComboBox,
		/// <summary>
		/// Keypad name, just a text editor with validator for keypads
		/// </summary>
		KeypadName,
		/// <summary>
		/// Parent Device and point number selection drop down
		/// </summary>
		ParentDeviceAndPointNumber,
		/// <summary>
		/// Create menu with group box
		/// </summary>
		AutoCreateChildrenControl,
		/// <summary>
		/// display the node page within a grid control
		/// </summary>
		NodeList,
		/// <summary>
		/// GeneralIOControl
		/// </summary>
		GeneralIOControl,
		/// <summary>
		/// TimeZoneComboBox
		/// </summary>
		TimeZoneComboBox,

		/// <summary>
		/// Time edit contro type
		/// </summary>
		TimeEdit,

		/// <summary>
		/// DateTimePicker
		/// </summary>
		DateTimePicker,

		/// <summary>
		/// ReaderInOut
		/// </summary>
		ReaderInOut,

		/// <summary>
		/// PropertyGrid
		/// </summary>
		PropertyGrid,

		/// <summary>
		/// Control used to enter multi-line text.
		/// </summary>
		MultilineTextEdit,

		/// <summary>
		/// Parent Device and Port Number selection drop down
		/// </summary>
		ParentDeviceAndPort,
	}
}
