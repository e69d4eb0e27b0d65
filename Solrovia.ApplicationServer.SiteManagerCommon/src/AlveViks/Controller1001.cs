using Solrovia.ApplicationServer.Common;
using Solrovia.ApplicationServer.SiteManagerCommon.Helpers;
using Solrovia.Configuration;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics.CodeAnalysis;
using System.Drawing.Design;
using System.Linq;

namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
	/// <summary>
	/// Defines license pool for a <see cref="Controller8001"/>
	/// </summary>
	[Serializable]
	public class License8001 : License
	{
		/// <summary>
		/// Default constructor
		/// </summary>
		public License8001()
		{
			// The starting value matches DefaultValue(ExtraSmall), so a new pool is not shown as
			// modified.
			LicenseMemoryModel = Messaging.Enums.ControllerMemoryModel.ExtraSmall;
		}

		/// <summary>Gets or sets memory model licence.</summary>
		[
		LocDisplayName("Controller_Display_LicenseMemoryModel"),
		LocCategory("Controller_Category_PoolLicenses", 10),
		PropertyOrder(8),
		DefaultValue(Messaging.Enums.ControllerMemoryModel.ExtraSmall),
		RtuLicense(Messaging.Enums.ControllerLicenseType.LargeMemory),
		SolroviaResourceEnum("Display_ControllerMemoryModel_{0}", AllowedValues = new object[] {
			Messaging.Enums.ControllerMemoryModel.ExtraSmall,
			Messaging.Enums.ControllerMemoryModel.Standard,
			Messaging.Enums.ControllerMemoryModel.ExtraLarge
		}),
		TypeConverter(typeof(LicenseMemoryModelConverter)),
		LocDescription("Controller_Description_LicenseMemoryModel"),
		ObjectExplorerViewMode
		]
		public Messaging.Enums.ControllerMemoryModel LicenseMemoryModel { get; set; }

		/// <summary>Gets or sets licence to enable/disable peer to peer functionality.</summary>
		[
		LocDisplayName("Controller_Display_LicensePeerToPeer"),
		LocCategory("Controller_Category_PoolLicenses", 10),
		PropertyOrder(9),
		DefaultValue(false),
		RtuLicense(Messaging.Enums.ControllerLicenseType.PeerToPeer),
		LocDescription("Controller_Description_LicensePeerToPeer"),
		ObjectExplorerViewMode
		]
		public bool LicensePeerToPeer { get; set; }

		/// <summary>
		/// Reset values to their defaults
		/// </summary>
		public override void ResetAllLicenses()
		{
			// The base pool is reset first, then this family's fields go back to the values
			// declared in their DefaultValue attributes.
			base.ResetAllLicenses();
			// This must stay equal to the DefaultValue attribute and to the constructor, or a
			// reset pool will show as changed in the grid.
			LicenseMemoryModel = Messaging.Enums.ControllerMemoryModel.ExtraSmall;
			LicensePeerToPeer = false;
		}

		/// <summary>
		/// Determines whether the specified object is equal to this current object
		/// </summary>
		/// <param name="other">The object to compare with the current object.</param>
		/// <returns>true if the specified object is equal to the current object; otherwise, false.</returns>
		public override bool Equals(License other)
		{
			// This rejects null and any other pool type before the cast below. A License8001 never
			// equals a License105X even when the base values match.
			if (!(other is License8001))
				return false;

			var returnValue = base.Equals(other);
			var otherLicense = (License8001)other;

			// Each pool family compares the base result and its own fields. Every field added to
			// this class needs a term here, a row in GetPropertiesToSave and a line in Construct.
			returnValue &= LicenseMemoryModel == otherLicense.LicenseMemoryModel &&
				LicensePeerToPeer == otherLicense.LicensePeerToPeer;

			return returnValue;
		}

		/// <summary>
		/// Overridable method that gets the properties to save of this object. The properties are relative to the parent object (objects can be nested).
		/// </summary>
		/// <param name="propertyPath">Parent property path.</param>
		/// <param name="propertiesToFill">Needs to be initialized before use, contains the extra properties to save.</param>
		public override void GetPropertiesToSave(string propertyPath, DataTable propertiesToFill)
		{
			// The class name row is written first, before the base rows, so that a reader of the
			// saved rows can identify the concrete pool type. Each row is placed under
			// propertyPath so nested objects keep separate keys.
			AddPropertyValue(propertiesToFill, propertyPath, "__ClassName", GetType().FullName);

			base.GetPropertiesToSave(propertyPath, propertiesToFill);
			AddPropertyValue(propertiesToFill, propertyPath, "LicenseMemoryModel", LicenseMemoryModel);
			AddPropertyValue(propertiesToFill, propertyPath, "LicensePeerToPeer", LicensePeerToPeer);
		}

		/// <summary>
		///  Populates this object with the specified properties.
		/// </summary>
		/// <param name="propertiesValue">Name value pair properties. keyValueParameters.Key = Name of type of value to apply a value to. keyValueParameters.Value = Value to apply.</param>
		/// <param name="keyPrefix">Key prefix to the property value, if any.</param>
		public override void Construct(IDictionary<string, string> propertiesValue, string keyPrefix)
		{
			// The check is made before the base call, so a null dictionary fails here with this
			// parameter name.
			if (propertiesValue == null) throw new ArgumentNullException("propertiesValue");
			// The base values are applied first and the subclass values after. Each value is
			// looked up under keyPrefix plus the property name, matching the names written by
			// GetPropertiesToSave.
			base.Construct(propertiesValue, keyPrefix);

			// The property names taken from these lambdas must stay equal to the literal names
			// written in GetPropertiesToSave. Otherwise a saved value will not be found when the
			// pool is rebuilt.
			Utilities.ApplyValue<License8001, Messaging.Enums.ControllerMemoryModel>(this, propertiesValue, t => t.LicenseMemoryModel, keyPrefix);
			Utilities.ApplyValue<License8001, bool>(this, propertiesValue, t => t.LicensePeerToPeer, keyPrefix);
		}
	}

	/// <summary>
	/// Defines license pool for a 105X controller
	/// </summary>
	[Serializable]
	public class License105X : License
	{
		/// <summary>Gets or sets ethernet licence.</summary>
		[
		LocDisplayName("Controller_Display_LicenseEthernet"),
		LocCategory("Controller_Category_PoolLicenses", 10),
		PropertyOrder(8),
		DefaultValue(false),
		RtuLicense(Messaging.Enums.ControllerLicenseType.Ethernet),
		LocDescription("Controller_Description_LicenseEthernet"),
		ObjectExplorerViewMode
		]
		public bool LicenseEthernet { get; set; }

		/// <summary>Gets or sets alarm panel licence.</summary>
		[
		LocDisplayName("Controller_Display_LicenseAlarmPanel"),
		LocCategory("Controller_Category_PoolLicenses", 10),
		PropertyOrder(9),
		DefaultValue(false),
		RtuLicense(Messaging.Enums.ControllerLicenseType.AlarmPanel),
		LocDescription("Controller_Description_LicenseAlarmPanel"),
		ObjectExplorerViewMode
		]
		public bool LicenseAlarmPanel { get; set; }

		/// <summary>Gets or sets access control licence.</summary>
		[
		LocDisplayName("Controller_Display_LicenseAccessControl"),
		LocCategory("Controller_Category_PoolLicenses", 10),
		PropertyOrder(10),
		DefaultValue(false),
		RtuLicense(Messaging.Enums.ControllerLicenseType.AccessControl),
		LocDescription("Controller_Description_LicenseAccessControl"),
		ObjectExplorerViewMode
		]
		public bool LicenseAccessControl { get; set; }

		/// <summary>Gets or sets irisys protocol licence.</summary>
		[
		LocDisplayName("Controller_Display_LicenseIrisysProtocol"),
		LocCategory("Controller_Category_PoolLicenses", 10),
		PropertyOrder(11),
		DefaultValue(false),
		RtuLicense(Messaging.Enums.ControllerLicenseType.Irisys),
		LocDescription("Controller_Description_LicenseIrisysProtocol"),
		ObjectExplorerViewMode
		]
		public bool LicenseIrisysProtocol { get; set; }

		/// <summary>Gets or sets Multicard card format licence.</summary>
		[
		LocDisplayName("Controller_Display_LicenseMulticardFormat"),
		LocCategory("Controller_Category_PoolLicenses", 10),
		PropertyOrder(12),
		DefaultValue(false),
		RtuLicense(Messaging.Enums.ControllerLicenseType.Multicard),
		LocDescription("Controller_Description_LicenseMulticardFormat"),
		ObjectExplorerViewMode
		]
		public bool LicenseMulticardFormat { get; set; }

		/// <summary>Gets or sets ptz protocol licence.</summary>
		[
		LocDisplayName("Controller_Display_LicensePtz"),
		LocCategory("Controller_Category_PoolLicenses", 10),
		PropertyOrder(13),
		DefaultValue(false),
		RtuLicense(Messaging.Enums.ControllerLicenseType.Ptz),
		LocDescription("Controller_Description_LicensePtz"),
		ObjectExplorerViewMode
		]
		public bool LicensePtz { get; set; }

		/// <summary>Gets or sets enhanced pap card format licence.</summary>
		[
		LocDisplayName("Controller_Display_LicenseEnhancedPap"),
		LocCategory("Controller_Category_PoolLicenses", 10),
		PropertyOrder(14),
		DefaultValue(false),
		RtuLicense(Messaging.Enums.ControllerLicenseType.EnhancedPap),
		LocDescription("Controller_Description_LicenseEnhancedPap"),
		ObjectExplorerViewMode
		]
		public bool LicenseEnhancedPap { get; set; }

		/// <summary>
		/// Reset values to false
		/// </summary>
		public override void ResetAllLicenses()
		{
			// After the base reset every flag returns to false, matching each DefaultValue(false).
			base.ResetAllLicenses();
			LicenseAccessControl = false;
			LicenseAlarmPanel = false;
			LicenseEnhancedPap = false;
			LicenseEthernet = false;
			LicenseIrisysProtocol = false;
			LicenseMulticardFormat = false;
			LicensePtz = false;
		}

		/// <summary>
		/// Determines whether the specified object is equal to this current object
		/// </summary>
		/// <param name="other">The object to compare with the current object.</param>
		/// <returns>true if the specified object is equal to the current object; otherwise, false.</returns>
		public override bool Equals(License other)
		{
			// This rejects null or a different subclass before the cast, so the cast below cannot
			// fail.
			if (!(other is License105X))
				return false;

			var returnValue = base.Equals(other);
			var otherLicense = (License105X)other;

			// All seven flags must match. A new flag has to be added here, in ResetAllLicenses, in
			// GetPropertiesToSave and in Construct.
			returnValue &= LicenseEthernet == otherLicense.LicenseEthernet &&
				LicenseAlarmPanel == otherLicense.LicenseAlarmPanel &&
				LicenseAccessControl == otherLicense.LicenseAccessControl &&
				LicenseIrisysProtocol == otherLicense.LicenseIrisysProtocol &&
				LicenseMulticardFormat == otherLicense.LicenseMulticardFormat &&
				LicensePtz == otherLicense.LicensePtz &&
				LicenseEnhancedPap == otherLicense.LicenseEnhancedPap;

			return returnValue;
		}

		/// <summary>
		/// Overridable method that gets the properties to save of this object. The properties are relative to the parent object (objects can be nested).
		/// </summary>
		/// <param name="propertyPath">Parent property path.</param>
		/// <param name="propertiesToFill">Needs to be initialized before use, contains the extra properties to save.</param>
		public override void GetPropertiesToSave(string propertyPath, DataTable propertiesToFill)
		{
			// The class name is written first, ahead of the base rows, to identify the concrete
			// pool when rows are read back. This follows the same order as License8001.
			AddPropertyValue(propertiesToFill, propertyPath, "__ClassName", GetType().FullName);

			base.GetPropertiesToSave(propertyPath, propertiesToFill);
			AddPropertyValue(propertiesToFill, propertyPath, "LicenseEthernet", LicenseEthernet);
			AddPropertyValue(propertiesToFill, propertyPath, "LicenseAlarmPanel", LicenseAlarmPanel);
			AddPropertyValue(propertiesToFill, propertyPath, "LicenseAccessControl", LicenseAccessControl);
			AddPropertyValue(propertiesToFill, propertyPath, "LicenseIrisysProtocol", LicenseIrisysProtocol);
			AddPropertyValue(propertiesToFill, propertyPath, "LicenseMulticardFormat", LicenseMulticardFormat);
			AddPropertyValue(propertiesToFill, propertyPath, "LicensePtz", LicensePtz);
			AddPropertyValue(propertiesToFill, propertyPath, "LicenseEnhancedPap", LicenseEnhancedPap);
		}

		/// <summary>
		///  Populates this object with the specified properties.
		/// </summary>
		/// <param name="propertiesValue">Name value pair properties. keyValueParameters.Key = Name of type of value to apply a value to. keyValueParameters.Value = Value to apply.</param>
		/// <param name="keyPrefix">Key prefix to the property value, if any.</param>
		public override void Construct(IDictionary<string, string> propertiesValue, string keyPrefix)
		{
			if (propertiesValue == null) throw new ArgumentNullException("propertiesValue");
			// The base values are applied first, then the seven flags, each keyed by the property
			// name under keyPrefix. These names must match the strings written in
			// GetPropertiesToSave.
			base.Construct(propertiesValue, keyPrefix);

			Utilities.ApplyValue<License105X, bool>(this, propertiesValue, t => t.LicenseEthernet, keyPrefix);
			Utilities.ApplyValue<License105X, bool>(this, propertiesValue, t => t.LicenseAlarmPanel, keyPrefix);
			Utilities.ApplyValue<License105X, bool>(this, propertiesValue, t => t.LicenseAccessControl, keyPrefix);
			Utilities.ApplyValue<License105X, bool>(this, propertiesValue, t => t.LicenseIrisysProtocol, keyPrefix);
			Utilities.ApplyValue<License105X, bool>(this, propertiesValue, t => t.LicenseMulticardFormat, keyPrefix);
			Utilities.ApplyValue<License105X, bool>(this, propertiesValue, t => t.LicensePtz, keyPrefix);
			Utilities.ApplyValue<License105X, bool>(this, propertiesValue, t => t.LicenseEnhancedPap, keyPrefix);

		}
	}

	/// <summary>
	/// Type converter for the License entity
	/// </summary>
	public class LicenseTypeConverter : ExpandableObjectConverter
	{
		/// <summary>
		/// Returns whether this converter can convert the object to the specified type.
		/// </summary>
		/// <param name="context">The ITypeDescriptorContext</param>
		/// <param name="destinationType">The destination Type</param>
		/// <returns>true if the conversion is supported; otherwise, false.</returns>
		[SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
		public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
		{
			// Every member of this converter swallows exceptions and returns a fallback value.
			// Errors are shown only when the context instance is a Controller, and are otherwise
			// dropped.
			var returnValue = false;

			try
			{
				if (destinationType == typeof(License))
				{
					returnValue = true;
				}
				else
				{
					returnValue = base.CanConvertTo(context, destinationType);
				}
			}
			catch (Exception ex)
			{
				if (context != null)
				{
					var instance = context.Instance as Controller;

					if (instance != null)
						instance.DisplayProvider.DisplayError(ex);
				}
			}

			return returnValue;
		}

		/// <summary>
		/// Converts the given value object to the specified destination type using the specified context and arguments.
		/// </summary>
		/// <param name="context">An ITypeDescriptorContext that provides a format context.</param>
		/// <param name="culture">A CultureInfo. If null is passed, the current culture is assumed</param>
		/// <param name="value">The object to convert</param>
		/// <param name="destinationType">The Type to convert the value parameter to.</param>
		/// <returns>An Object that represents the converted value.</returns>
		[SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
		public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType)
		{
			string text = string.Empty;

			try
			{
				// The pool shows an empty string as its collapsed text in the property grid. Its
				// values appear only as expanded child rows.
				if (destinationType == typeof(string))
				{
					text = string.Empty;
				}
				else
				{
					// The result is cast to string. For a destination type whose base result is
					// not a string, the cast throws and is caught, and an empty string is
					// returned.
					text = (string)base.ConvertTo(context, culture, value, destinationType);
				}
			}
			catch (Exception ex)
			{
				if (context != null)
				{
					var instance = context.Instance as Controller;

					if (instance != null)
						instance.DisplayProvider.DisplayError(ex);
				}
			}

			return text;
		}

		/// <summary>
		/// Returns whether this converter can convert an object of the given type to the type of this converter, using the specified context (ITypeDescriptorContext).
		/// </summary>
		/// <param name="context">An ITypeDescriptorContext that provides a format context.</param>
		/// <param name="sourceType">A Type that represents the type you wish to convert from.</param>
		[SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
		public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
		{
			var returnValue = false;

			try
			{
				// Strings are refused so that a pool cannot be rebuilt from typed text. It is only
				// edited through its expanded child properties.
				if (sourceType == typeof(string))
				{
					returnValue = false;
				}
				else
				{
					returnValue = base.CanConvertFrom(context, sourceType);
				}
			}
			catch (Exception ex)
			{
				if (context != null)
				{
					var instance = context.Instance as Controller;

					if (instance != null)
						instance.DisplayProvider.DisplayError(ex);
				}
			}

			return returnValue;
		}

		/// <summary>
		/// Converts the given value object to the specified destination type using the specified context and arguments.
		/// </summary>
		/// <param name="context">An ITypeDescriptorContext that provides a format context.</param>
		/// <param name="culture">A CultureInfo. If null is passed, the current culture is assumed.</param>
		/// <param name="value">The Object to convert.</param>
		/// <returns>An Object that represents the converted value.</returns>
		[SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
		public override object ConvertFrom(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, Object value)
		{
			object item = null;

			try
			{
				string text = value as string;
				// String input is never parsed. For a string value item stays null and null is
				// returned, which pairs with CanConvertFrom reporting false for strings. Only
				// non-string values reach the base converter.
				if (text == null)
				{
					item = base.ConvertFrom(context, culture, value);
				}
			}
			catch (Exception ex)
			{
				if (context != null)
				{
					var instance = context.Instance as Controller;

					if (instance != null)
						instance.DisplayProvider.DisplayError(ex);
				}
			}

			return item;
		}

		/// <summary>
		/// Returns whether this object supports properties, using the specified context.
		/// </summary>
		/// <param name="context">An ITypeDescriptorContext that provides a format context.</param>
		/// <returns>Always true.</returns>
		public override bool GetPropertiesSupported(ITypeDescriptorContext context)
		{
			return true;
		}

		/// <summary>
		/// Returns the properties of the License sorted by a Solrovia PropertySorter
		/// </summary>
		/// <param name="context">An ITypeDescriptorContext that provides a format context.</param>
		/// <param name="value">Value of the License</param>
		/// <param name="attributes">An array of MemberAttribute objects to use as a filter. This can be  null  .</param>
		/// <returns>The sorted properties</returns>
		[SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
		public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context, object value, Attribute[] attributes)
		{
			PropertyDescriptorCollection pdc = null;

			try
			{
				// If sorting throws, null is returned and the grid gets no child properties for
				// the pool.
				pdc = new PropertySorter().GetProperties(context, value, attributes);
			}
			catch (Exception ex)
			{
				if (context != null)
				{
					var instance = context.Instance as Controller;

					if (instance != null)

						instance.DisplayProvider.DisplayError(ex);
				}
			}

			return pdc;
		}

		/// <summary>
		/// Returns whether this object supports a standard set of values that can be picked from a list, using the specified context.
		/// </summary>
		/// <param name="context">An ITypeDescriptorContext that provides a format context.</param>
		/// <returns>true if the controller's license is enabled; otherwise, false.</returns>
		[SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
		public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
		{
			var returnValue = false;

			try
			{
				// A null context throws here and is caught. Because the catch only reports through
				// a non-null context, the error passes silently and false is returned.
				var instance = context.Instance as Controller;

				if ((instance != null) && (instance.License != null))
				{
					// The pool's Enabled flag decides both the return value and the check box
					// state. A disabled pool gets its check box disabled, and an enabled pool gets
					// it re-enabled on each call.
					returnValue = instance.License.Enabled;
					TypeConverterUtilities.DisableCheckBox(context.PropertyDescriptor, !returnValue);
				}
			}
			catch (Exception ex)
			{
				if (context != null)
				{
					var instance = context.Instance as Controller;

					if (instance != null)
						instance.DisplayProvider.DisplayError(ex);
				}
			}

			return returnValue;
		}
	}

	/// <summary>
	/// Memory model licence TypeConverter, provides a list of name/value pairs. User clicks the type and chooses from a dropdown list box the value required for the current memory model licence.
	/// </summary>
	public sealed class LicenseMemoryModelConverter : SolroviaResourceEnumConverter
	{
		/// <summary>
		/// Default Constructor
		/// </summary>
		public LicenseMemoryModelConverter() : base(typeof(Messaging.Enums.ControllerMemoryModel))
		{
		}

		/// <summary>
		/// Returns whether this object supports a standard set of values that can be picked from a list, using the specified context.
		/// </summary>
		/// <param name="context">An ITypeDescriptorContext that provides a format context.</param>
		/// <returns>true if should be displayed in a List; otherwise, false.</returns>
		[SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
		public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
		{
			bool returnValue = false;

			try
			{
				License8001 license = context.Instance as License8001;
				if (license != null) returnValue = license.Enabled;
			}
			catch (Exception ex)
			{
				if (context != null)
				{
					// The catch widens the cast to License so the error is shown through the
					// pool's own display provider. This is unlike LicenseTypeConverter, which
					// reports through the owning Controller.
					License license = context.Instance as License;
					if (license != null) license.DisplayProvider.DisplayError(ex);
				}
			}

			return returnValue;
		}


		/// <summary>
		/// Returns whether this converter can convert an object of the given type to the type of this converter, using the specified context (ITypeDescriptorContext).
		/// </summary>
		/// <param name="context">An ITypeDescriptorContext that provides a format context.</param>
		/// <param name="sourceType">A Type that represents the type you wish to convert from.</param>
		public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
		{
			// Conversion from any source type, string included, is allowed exactly when the
			// drop-down is offered. A disabled License8001 pool therefore rejects typed input as
			// well as list selection.
			return GetStandardValuesSupported(context);
		}

	}

}
