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

		// Names used by the configuration, contract and event classes.
		/// <summary> ASCII </summary>
		ASCII,

		/// <summary> Boolean </summary>
		Boolean,

		/// <summary> Button </summary>
		Button,

		/// <summary> Custom </summary>
		Custom,

		/// <summary> Encrypted String </summary>
		EncryptedString,

		/// <summary> Input Time </summary>
		Input_Time,

		/// <summary> Long Text Language3 </summary>
		LongTextLanguage3,

		/// <summary> Node Combo </summary>
		NodeCombo,

		/// <summary> Object Action </summary>
		ObjectAction,

		/// <summary> Override </summary>
		Override,

		/// <summary> Read Only </summary>
		ReadOnly,

		/// <summary> Select </summary>
		Select,

		/// <summary> Slide Switch </summary>
		SlideSwitch,

		/// <summary> String </summary>
		String,

		/// <summary> String Text Box </summary>
		StringTextBox,

		/// <summary> Switch </summary>
		Switch,

		/// <summary> TReader Message Table </summary>
		TReaderMessageTable,

		/// <summary> Text </summary>
		Text,

		/// <summary> Text Box </summary>
		TextBox,

		/// <summary> Text Box Numeric Up Down </summary>
		TextBoxNumericUpDown,

		/// <summary> Text Editor </summary>
		TextEditor,

		/// <summary> Textbox </summary>
		Textbox,

		/// <summary> Three Byte Combo </summary>
		ThreeByteCombo,

		/// <summary> Unsigned Int </summary>
		UnsignedInt,
	}
}
