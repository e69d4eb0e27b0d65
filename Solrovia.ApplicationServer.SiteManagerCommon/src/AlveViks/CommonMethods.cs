using System;
using System.Collections.Generic;
using System.Text;
using System.ComponentModel;
using System.Globalization;

using Solrovia.ResourceManagement;
using Solrovia.ApplicationServer.Common;

namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
    /// <summary>
    /// The area content type converter.
    /// </summary>
    public class AreaContentConverter : ExpandableObjectConverter
    {
		/// <summary>
		/// Gets a value indicating whether this converter can convert the object to the specified type, using the specified context.
		/// </summary>
		/// <param name="context">An <see cref="ITypeDescriptorContext"/>that provides a format context.</param>
		/// <param name="destinationType">The <see cref="System.Type"/> to convert the value parameter to.</param>
		/// <returns>true if this converter can perform the convertion; otherwise, false.</returns>
		public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
		{
            // This stays false if the base call throws, after the error has been shown.
            bool ret = false;

            try
            {
                if (destinationType == typeof(AreaContent))
                {
                    ret = true;
                }
                else
                {
                    ret = base.CanConvertTo(context, destinationType);
                }
            }
            catch (Exception ex)
            {
                ((Solrovia.Attributes.IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
            }

            return ret;
        }

        /// <summary>
        /// Converts the given value to the specifed type, using the specified as context.
        /// </summary>
        /// <param name="context">An <see cref="ITypeDescriptorContext"/>that provides a format context.</param>
        /// <param name="culture">A <see cref="CultureInfo"/> that holds formatting information.</param>
        /// <param name="value">The <see cref="System.Object"/> to convert.</param>
        /// <param name="destinationType">The <see cref="System.Type"/> to convert the value parameter to.</param>
        /// <returns>An <see cref="System.Object"/> that represents the converted value.</returns>
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            // An empty string is returned when the base conversion throws.
            string ret = string.Empty;

            try
            {
                AreaContent content = value as AreaContent;

                if (destinationType == typeof(string) && content != null)
                {
                    // The collapsed grid row shows only the total object count, formatted with the
                    // given culture.
                    ret = content.TotalNumberOfObjects.ToString(culture);
                }
                else
                {
                    ret = (string)base.ConvertTo(context, culture, value, destinationType);
                }
            }
            catch (Exception ex)
            {
                ((Solrovia.Attributes.IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
            }

            return ret;
        }

		/// <summary>
		/// Gets a value indicating whether this converter can convert the object to the specified type, using the specified context.
		/// </summary>
		/// <param name="context">An <see cref="ITypeDescriptorContext"/>that provides a format context.</param>
		/// <param name="sourceType">A <see cref="System.Type"/> that represents the type you want to convert from.</param>
		/// <returns>true if this converter can perform the convertion; otherwise, false.</returns>
		public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
		{
			bool ret = false;

			try
			{
				if (sourceType == typeof(string))
				{
					ret = true;
				}
				else
				{
					ret = base.CanConvertFrom(context, sourceType);
				}
			}
			catch (Exception ex)
			{
				((Solrovia.Attributes.IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
			}

			return ret;
		}

		/// <summary>
		/// Converts the given object to the type of this converter, using the specified context and culture information.
		/// </summary>
		/// <param name="context">An <see cref="ITypeDescriptorContext"/> that provides a format context. </param>
		/// <param name="culture">The <see cref="CultureInfo"/> to use as the current culture.</param>
		/// <param name="value">The <see cref="Object"/> to convert.</param>
		/// <returns>An <see cref="Object"/> that represents the converted value. </returns>
		public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
		{
			// This stays null for any input that fails or has no matching target.
			object ret = null;

            try
            {

                string val = value as string;
                if (val != null)
                {
                    AreaContent content = null;


                    if (context != null)
                    {
                        Area area = context.Instance as Area;

                        if (area != null)
                        {
                            // Only the AreaObjects property supplies the content object that is
                            // updated in place. The typed text changes its count and does not
                            // create a new AreaContent.
                            if (context.PropertyDescriptor.Name == "AreaObjects")
                            {
                                content = area.AreaObjects;
                            }

                            int totalObjs = 0;
                            // Text that is not an integer sets the count to 0 instead of being
                            // rejected. Example: "12" gives 12 and "abc" gives 0.
                            if (int.TryParse(val, out totalObjs))
                            {
                                content.TotalNumberOfObjects = totalObjs;
                            }
                            else
                            {
                                content.TotalNumberOfObjects = 0;
                            }
                        }
                    }

                    // When there is no context or the instance is not an Area, this returns null.
                    ret = content;
                }
                else
                {
                    ret = base.ConvertFrom(context, culture, value);
                }
            }
            catch (Exception ex)
            {
                ((Solrovia.Attributes.IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
            }

			return ret;
		}

		/// <summary>
		/// Gets a value indicating whether this object supports properties.
		/// </summary>
		/// <param name="context">An <see cref="ITypeDescriptorContext"/>that provides a format context.</param>
		/// <returns>Always true.</returns>
        public override bool GetPropertiesSupported(ITypeDescriptorContext context)
        {
            // Always returning true lets the grid expand the content into its child properties.
            return true;
        }

        /// <summary>
        /// Gets the properties of the area content, sorted as set on the owning area.
        /// </summary>
        /// <param name="context">An <see cref="ITypeDescriptorContext"/>that provides a format context.</param>
        /// <param name="value">The <see cref="System.Object"/> to get the properties for.</param>
        /// <param name="attributes">A <see cref="System.Attribute"/>array to be used as a filter.</param>
        /// <returns>A <see cref="PropertyDescriptorCollection"/> with the properties of the value.</returns>
        public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context, object value, Attribute[] attributes)
        {
            PropertyDescriptorCollection ret = null;

            try
            {
                Area area = null;
                if (context != null) area = context.Instance as Area;
                AreaContent content = value as AreaContent;

                if (area != null && content != null)
                {
                    // The sort flag is copied from the owning area before the properties are
                    // listed, so the PropertySorter sees the area's current setting.
                    content.SortByImportance = area.SortByImportance;
                }

                // PropertySorter is used instead of the base property listing so that the child
                // properties follow the sort order.
                ret = new Solrovia.ApplicationServer.Common.PropertySorter().GetProperties(context, value, attributes);
            }
            catch (Exception ex)
            {
                ((Solrovia.Attributes.IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
            }

            return ret;
        }

        /// <summary>
        /// Gets a value indicating whether the standard values are an exclusive list.
        /// </summary>
        /// <param name="context">An <see cref="ITypeDescriptorContext"/>that provides a format context.</param>
        /// <returns>Always true.</returns>
        public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
        {
            return true;
        }
    }
    /// <summary>
    /// The logon description type converter.
    /// </summary>
    public class LogOnDescConverter : EnumConverter
    {
        /// <summary>
        /// This maps localized display text to enum values. It is rebuilt by GetStandardValues, and
        /// ConvertFrom depends on it having been filled first.
        /// </summary>
        private Dictionary<string, LogOnDesc> list = new Dictionary<string, LogOnDesc>();

        /// <summary>
        /// Initializes a new instance of the <see cref="LogOnDescConverter"/> class.
        /// </summary>
        /// <param name="type">A <see cref="System.Type"/> that represents the type of the enumerator.</param>
        public LogOnDescConverter(Type type)
            : base(type)
        {
        }

        /// <summary>
        /// Gets a value indicating whether this object supports a standard set of values that can be picked from a list.
        /// </summary>
        /// <param name="context">An <see cref="ITypeDescriptorContext" /> that provides a format context.</param>
        /// <returns>true if <see cref="System.ComponentModel.TypeConverter.GetStandardValues"/> should be called to find a common set of values the object supports; otherwise, false.</returns>
        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            return true;
        }

        /// <summary>
        /// Returns a collection of standard values for the data type this type converter is designed for when provided with a format context.
        /// </summary>
        /// <param name="context">An <see cref="ITypeDescriptorContext"/> that provides a format context that can be used to extract additional information about the environment from which this converter is invoked.</param>
        /// <returns>A <see cref="System.ComponentModel.TypeConverter.StandardValuesCollection"/> that holds a standard set of valid values, or null if the data type does not support a standard set of values.</returns>
        public override TypeConverter.StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            TypeConverter.StandardValuesCollection ret = null;

            try
            {
                // The map is cleared and refilled on every call, so the text follows the current
                // resource culture. Two members whose resource text is identical make Add throw.
                // That exception is shown, and the method returns null.
                list.Clear();
                // Each resource key is "Area_Enum_LogonDesc_" followed by the enum member name.
                // Renaming a member therefore changes the key it looks up.
                list.Add(ResourceManager.GetString("Area_Enum_LogonDesc_" + LogOnDesc.AccessSecure.ToString()), LogOnDesc.AccessSecure);
                list.Add(ResourceManager.GetString("Area_Enum_LogonDesc_" + LogOnDesc.DisarmArm.ToString()), LogOnDesc.DisarmArm);
                list.Add(ResourceManager.GetString("Area_Enum_LogonDesc_" + LogOnDesc.EnterExit.ToString()), LogOnDesc.EnterExit);
                list.Add(ResourceManager.GetString("Area_Enum_LogonDesc_" + LogOnDesc.InOut.ToString()), LogOnDesc.InOut);
                list.Add(ResourceManager.GetString("Area_Enum_LogonDesc_" + LogOnDesc.LogOnOff.ToString()), LogOnDesc.LogOnOff);
                list.Add(ResourceManager.GetString("Area_Enum_LogonDesc_" + LogOnDesc.None.ToString()), LogOnDesc.None);
                list.Add(ResourceManager.GetString("Area_Enum_LogonDesc_" + LogOnDesc.OffOn.ToString()), LogOnDesc.OffOn);
                list.Add(ResourceManager.GetString("Area_Enum_LogonDesc_" + LogOnDesc.OpenClose.ToString()), LogOnDesc.OpenClose);
                list.Add(ResourceManager.GetString("Area_Enum_LogonDesc_" + LogOnDesc.UnlockLock.ToString()), LogOnDesc.UnlockLock);
                list.Add(ResourceManager.GetString("Area_Enum_LogonDesc_" + LogOnDesc.UnsealSeal.ToString()), LogOnDesc.UnsealSeal);
                list.Add(ResourceManager.GetString("Area_Enum_LogonDesc_" + LogOnDesc.UnsetSet.ToString()), LogOnDesc.UnsetSet);

                // The list holds the enum values, not the text. The grid shows each one through
                // ConvertTo.
                ret = new StandardValuesCollection(list.Values);
            }
            catch (Exception ex)
            {
                ((Solrovia.Attributes.IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
            }

            return ret;
        }

        /// <summary>
        /// Gets a value indicating whether the standard values are an exclusive list.
        /// </summary>
        /// <param name="context">An <see cref="ITypeDescriptorContext"/> that provides a format context.</param>
        /// <returns>Always true.</returns>
        public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
        {
            return true;
        }

        /// <summary>
        /// Gets a value indicating whether this converter can convert the object to the specified type, using the specified context.
        /// </summary>
        /// <param name="context">An <see cref="ITypeDescriptorContext"/>that provides a format context.</param>
        /// <param name="destinationType">The <see cref="System.Type"/> to convert the value parameter to.</param>
        /// <returns>true if this converter can perform the convertion; otherwise, false.</returns>
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            bool ret = false;

            try
            {
                if (destinationType == typeof(LogOnDesc))
                {
                    ret = true;
                }
                else
                {
                    ret = base.CanConvertTo(context, destinationType);
                }
            }
            catch (Exception ex)
            {
                ((Solrovia.Attributes.IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
            }

            return ret;
        }

        /// <summary>
        /// Converts the given value to the specifed type, using the specified as context.
        /// </summary>
        /// <param name="context">An <see cref="ITypeDescriptorContext"/>that provides a format context.</param>
        /// <param name="culture">A <see cref="CultureInfo"/> that holds formatting information.</param>
        /// <param name="value">The <see cref="System.Object"/> to convert.</param>
        /// <param name="destinationType">The <see cref="System.Type"/> to convert the value parameter to.</param>
        /// <returns>An <see cref="System.Object"/> that represents the converted value.</returns>
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            string ret = string.Empty;

            try
            {
                if (destinationType == typeof(string) && value is LogOnDesc)
                {
                    // The map is filled on demand, so a value can be displayed before the
                    // drop-down has ever been opened.
                    if (!list.ContainsValue((LogOnDesc)value))
                    {
                        GetStandardValues(context);
                    }

                    // A linear search is needed because the map is keyed by text and this lookup
                    // goes from value to text. If no entry matches, the text stays empty.
                    foreach (KeyValuePair<string, LogOnDesc> pair in list)
                    {
                        if (pair.Value == (LogOnDesc)value)
                        {
                            ret = pair.Key;
                            break;
                        }
                    }
                }
                else
                {
                    ret = (string)base.ConvertTo(context, culture, value, destinationType);
                }
            }
            catch (Exception ex)
            {
                ((Solrovia.Attributes.IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
            }

            return ret;
        }

        /// <summary>
        /// Gets a value indicating whether this converter can convert the object to the specified type, using the specified context.
        /// </summary>
        /// <param name="context">An <see cref="ITypeDescriptorContext"/>that provides a format context.</param>
        /// <param name="sourceType">A <see cref="System.Type"/> that represents the type you want to convert from.</param>
        /// <returns>true if this converter can perform the convertion; otherwise, false.</returns>
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            bool ret = false;

            try
            {
                if (sourceType == typeof(string))
                {
                    ret = true;
                }
                else
                {
                    ret = base.CanConvertFrom(context, sourceType);
                }
            }
            catch (Exception ex)
            {
                ((Solrovia.Attributes.IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
            }

            return ret;
        }

        /// <summary>
        /// Converts the given object to the type of this converter, using the specified context and culture information.
        /// </summary>
        /// <param name="context">An <see cref="ITypeDescriptorContext"/> that provides a format context. </param>
        /// <param name="culture">The <see cref="CultureInfo"/> to use as the current culture.</param>
        /// <param name="value">The <see cref="Object"/> to convert.</param>
        /// <returns>An <see cref="Object"/> that represents the converted value. </returns>
        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {

            object ret = null;

            try
            {

                string val = value as string;
                if (val != null)
                {
                    // The lookup depends on the map already being filled by GetStandardValues.
                    // Text that is not in the map throws, the exception is shown when a context
                    // exists, and null is returned.
                    ret = list[val];
                }
                else
                {
                    ret = base.ConvertFrom(context, culture, value);
                }
            }
            catch (Exception ex)
            {
                // A context is checked here, unlike in the other handlers, because ConvertFrom can
                // be called without one.
                if(context != null)
                {
                    ((Solrovia.Attributes.IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
                }
            }

            return ret;
        }
    }

    /// <summary>
    /// The area type converter.
    /// </summary>
    public class AreaTypeConverter : EnumConverter
    {
        /// <summary>
        /// This maps localized area type text to values and is rebuilt by GetStandardValues.
        /// ConvertFrom looks text up here.
        /// </summary>
        private Dictionary<string, AreaType> list = new Dictionary<string, AreaType>();

        /// <summary>
        /// Initializes a new instance of the <see cref="AreaTypeConverter"/> class.
        /// </summary>
        /// <param name="type">A <see cref="System.Type"/> that represents the type of the enumerator.</param>
        public AreaTypeConverter(Type type)
            : base(type)
        {
        }

        /// <summary>
        /// Gets a value indicating whether this object supports a standard set of values that can be picked from a list.
        /// </summary>
        /// <param name="context">An <see cref="ITypeDescriptorContext" /> that provides a format context.</param>
        /// <returns>true if <see cref="System.ComponentModel.TypeConverter.GetStandardValues"/> should be called to find a common set of values the object supports; otherwise, false.</returns>
        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            return true;
        }

        /// <summary>
        /// Returns a collection of standard values for the data type this type converter is designed for when provided with a format context.
        /// </summary>
        /// <param name="context">An <see cref="ITypeDescriptorContext"/> that provides a format context that can be used to extract additional information about the environment from which this converter is invoked.</param>
        /// <returns>A <see cref="System.ComponentModel.TypeConverter.StandardValuesCollection"/> that holds a standard set of valid values, or null if the data type does not support a standard set of values.</returns>
        public override TypeConverter.StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            TypeConverter.StandardValuesCollection ret = null;

            try
            {
                // The map is rebuilt on every call so the names follow the current resource
                // culture. If both names are identical, the exception is shown and null is
                // returned.
                list.Clear();
                list.Add(ResourceManager.GetString("Area_Enum_AreaType_" + AreaType.Normal.ToString()), AreaType.Normal);
                list.Add(ResourceManager.GetString("Area_Enum_AreaType_" + AreaType.Vault.ToString()), AreaType.Vault);

                ret = new StandardValuesCollection(list.Values);
            }
            catch (Exception ex)
            {
                ((Solrovia.Attributes.IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
            }

            return ret;
        }

        /// <summary>
        /// Gets a value indicating whether the standard values are an exclusive list.
        /// </summary>
        /// <param name="context">An <see cref="ITypeDescriptorContext"/> that provides a format context.</param>
        /// <returns>Always true.</returns>
        public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
        {
            return true;
        }
        /// <summary>
        /// Gets a value indicating whether this converter can convert the object to the specified type, using the specified context.
        /// </summary>
        /// <param name="context">An <see cref="ITypeDescriptorContext"/>that provides a format context.</param>
        /// <param name="destinationType">The <see cref="System.Type"/> to convert the value parameter to.</param>
        /// <returns>true if this converter can perform the convertion; otherwise, false.</returns>
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            bool ret = false;

            try
            {
                if (destinationType == typeof(AreaType))
                {
                    ret = true;
                }
                else
                {
                    ret = base.CanConvertTo(context, destinationType);
                }
            }
            catch (Exception ex)
            {
                ((Solrovia.Attributes.IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
            }

            return ret;
        }

        /// <summary>
        /// Converts the given value to the specifed type, using the specified as context.
        /// </summary>
        /// <param name="context">An <see cref="ITypeDescriptorContext"/>that provides a format context.</param>
        /// <param name="culture">A <see cref="CultureInfo"/> that holds formatting information.</param>
        /// <param name="value">The <see cref="System.Object"/> to convert.</param>
        /// <param name="destinationType">The <see cref="System.Type"/> to convert the value parameter to.</param>
        /// <returns>An <see cref="System.Object"/> that represents the converted value.</returns>
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            string ret = string.Empty;

            try
            {
                if (destinationType == typeof(string) && value is AreaType)
                {
                    // The map is filled on demand so the current value has text before any
                    // drop-down is shown.
                    if (!list.ContainsValue((AreaType)value))
                    {
                        GetStandardValues(context);
                    }

                    foreach (KeyValuePair<string, AreaType> pair in list)
                    {
                        if (pair.Value == (AreaType)value)
                        {
                            ret = pair.Key;
                            break;
                        }
                    }
                }
                else
                {
                    ret = (string)base.ConvertTo(context, culture, value, destinationType);
                }
            }
            catch (Exception ex)
            {
                ((Solrovia.Attributes.IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
            }

            return ret;
        }

        /// <summary>
        /// Gets a value indicating whether this converter can convert the object to the specified type, using the specified context.
        /// </summary>
        /// <param name="context">An <see cref="ITypeDescriptorContext"/>that provides a format context.</param>
        /// <param name="sourceType">A <see cref="System.Type"/> that represents the type you want to convert from.</param>
        /// <returns>true if this converter can perform the convertion; otherwise, false.</returns>
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            bool ret = false;

            try
            {
                if (sourceType == typeof(string))
                {
                    ret = true;
                }
                else
                {
                    ret = base.CanConvertFrom(context, sourceType);
                }
            }
            catch (Exception ex)
            {
                ((Solrovia.Attributes.IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
            }

            return ret;
        }

        /// <summary>
        /// Converts the given object to the type of this converter, using the specified context and culture information.
        /// </summary>
        /// <param name="context">An <see cref="ITypeDescriptorContext"/> that provides a format context. </param>
        /// <param name="culture">The <see cref="CultureInfo"/> to use as the current culture.</param>
        /// <param name="value">The <see cref="Object"/> to convert.</param>
        /// <returns>An <see cref="Object"/> that represents the converted value. </returns>
        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {

            object ret = null;

            try
            {

                string val = value as string;
                if (val != null)
                {
                    // Text that is not in the filled map throws. The exception is shown and null
                    // is returned.
                    ret = list[val];
                }
                else
                {
                    ret = base.ConvertFrom(context, culture, value);
                }
            }
            catch (Exception ex)
            {
                if (context != null)
                {
                    ((Solrovia.Attributes.IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
                }
            }

            return ret;
        }
    }

    /// <summary>
    /// The access type converter.
    /// </summary>
    public class AccessTypeConverter : EnumConverter
    {
        /// <summary>
        /// This maps localized access type text to values. ConvertFrom depends on it having been
        /// filled.
        /// </summary>
        private Dictionary<string, AccessType> list = new Dictionary<string, AccessType>();

        /// <summary>
        /// Initializes a new instance of the <see cref="AccessTypeConverter"/> class.
        /// </summary>
        /// <param name="type">A <see cref="System.Type"/> that represents the type of the enumerator.</param>
        public AccessTypeConverter(Type type)
            : base(type)
        {
        }

        /// <summary>
        /// Gets a value indicating whether this object supports a standard set of values that can be picked from a list.
        /// </summary>
        /// <param name="context">An <see cref="ITypeDescriptorContext" /> that provides a format context.</param>
        /// <returns>true if <see cref="System.ComponentModel.TypeConverter.GetStandardValues"/> should be called to find a common set of values the object supports; otherwise, false.</returns>
        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            return true;
        }

        /// <summary>
        /// Returns a collection of standard values for the data type this type converter is designed for when provided with a format context.
        /// </summary>
        /// <param name="context">An <see cref="ITypeDescriptorContext"/> that provides a format context that can be used to extract additional information about the environment from which this converter is invoked.</param>
        /// <returns>A <see cref="System.ComponentModel.TypeConverter.StandardValuesCollection"/> that holds a standard set of valid values, or null if the data type does not support a standard set of values.</returns>
        public override TypeConverter.StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            TypeConverter.StandardValuesCollection ret = null;

            try
            {
                // The map is rebuilt on every call so the text follows the current culture.
                // Resource keys are the prefix plus the member name.
                list.Clear();
                list.Add(ResourceManager.GetString("Area_Enum_AccessType_" + AccessType.NoAccess.ToString()), AccessType.NoAccess);
                list.Add(ResourceManager.GetString("Area_Enum_AccessType_" + AccessType.Duration.ToString()), AccessType.Duration);
                list.Add(ResourceManager.GetString("Area_Enum_AccessType_" + AccessType.Permanent.ToString()), AccessType.Permanent);

                ret = new StandardValuesCollection(list.Values);
            }
            catch (Exception ex)
            {
                ((Solrovia.Attributes.IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
            }

            return ret;
        }

        /// <summary>
        /// Gets a value indicating whether the standard values are an exclusive list.
        /// </summary>
        /// <param name="context">An <see cref="ITypeDescriptorContext"/> that provides a format context.</param>
        /// <returns>Always true.</returns>
        public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
        {
            return true;
        }
        /// <summary>
        /// Gets a value indicating whether this converter can convert the object to the specified type, using the specified context.
        /// </summary>
        /// <param name="context">An <see cref="ITypeDescriptorContext"/>that provides a format context.</param>
        /// <param name="destinationType">The <see cref="System.Type"/> to convert the value parameter to.</param>
        /// <returns>true if this converter can perform the convertion; otherwise, false.</returns>
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            bool ret = false;

            try
            {
                if (destinationType == typeof(AccessType))
                {
                    ret = true;
                }
                else
                {
                    ret = base.CanConvertTo(context, destinationType);
                }
            }
            catch (Exception ex)
            {
                ((Solrovia.Attributes.IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
            }

            return ret;
        }

        /// <summary>
        /// Converts the given value to the specifed type, using the specified as context.
        /// </summary>
        /// <param name="context">An <see cref="ITypeDescriptorContext"/>that provides a format context.</param>
        /// <param name="culture">A <see cref="CultureInfo"/> that holds formatting information.</param>
        /// <param name="value">The <see cref="System.Object"/> to convert.</param>
        /// <param name="destinationType">The <see cref="System.Type"/> to convert the value parameter to.</param>
        /// <returns>An <see cref="System.Object"/> that represents the converted value.</returns>
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            string ret = string.Empty;

            try
            {
                if (destinationType == typeof(string) && value is AccessType)
                {
                    // The map is filled on demand before a value is turned into text.
                    if (!list.ContainsValue((AccessType)value))
                    {
                        GetStandardValues(context);
                    }

                    foreach (KeyValuePair<string, AccessType> pair in list)
                    {
                        if (pair.Value == (AccessType)value)
                        {
                            ret = pair.Key;
                            break;
                        }
                    }
                }
                else
                {
                    ret = (string)base.ConvertTo(context, culture, value, destinationType);
                }
            }
            catch (Exception ex)
            {
                ((Solrovia.Attributes.IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
            }

            return ret;
        }

        /// <summary>
        /// Gets a value indicating whether this converter can convert the object to the specified type, using the specified context.
        /// </summary>
        /// <param name="context">An <see cref="ITypeDescriptorContext"/>that provides a format context.</param>
        /// <param name="sourceType">A <see cref="System.Type"/> that represents the type you want to convert from.</param>
        /// <returns>true if this converter can perform the convertion; otherwise, false.</returns>
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            bool ret = false;

            try
            {
                if (sourceType == typeof(string))
                {
                    ret = true;
                }
                else
                {
                    ret = base.CanConvertFrom(context, sourceType);
                }
            }
            catch (Exception ex)
            {
                ((Solrovia.Attributes.IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
            }

            return ret;
        }

        /// <summary>
        /// Converts the given object to the type of this converter, using the specified context and culture information.
        /// </summary>
        /// <param name="context">An <see cref="ITypeDescriptorContext"/> that provides a format context. </param>
        /// <param name="culture">The <see cref="CultureInfo"/> to use as the current culture.</param>
        /// <param name="value">The <see cref="Object"/> to convert.</param>
        /// <returns>An <see cref="Object"/> that represents the converted value. </returns>
        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {

            object ret = null;

            try
            {

                string val = value as string;
                if (val != null)
                {
                    // Unknown or not-yet-loaded text throws here. The exception is shown and null
                    // is returned.
                    ret = list[val];
                }
                else
                {
                    ret = base.ConvertFrom(context, culture, value);
                }
            }
            catch (Exception ex)
            {
                if (context != null)
                {
                    ((Solrovia.Attributes.IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
                }
            }

            return ret;
        }
    }


    /// <summary>
    /// The briefcase type converter.
    /// </summary>
    public class BriefcaseTypeConverter : EnumConverter
    {
        /// <summary>
        /// This maps localized briefcase type text to values and is filled by GetStandardValues.
        /// </summary>
        private Dictionary<string, BriefcaseType> list = new Dictionary<string, BriefcaseType>();

        /// <summary>
        /// Initializes a new instance of the <see cref="BriefcaseTypeConverter"/> class.
        /// </summary>
        /// <param name="type">A <see cref="System.Type"/> that represents the type of the enumerator.</param>
        public BriefcaseTypeConverter(Type type)
            : base(type)
        {
        }

        /// <summary>
        /// Gets a value indicating whether this object supports a standard set of values that can be picked from a list.
        /// </summary>
        /// <param name="context">An <see cref="ITypeDescriptorContext" /> that provides a format context.</param>
        /// <returns>true if <see cref="System.ComponentModel.TypeConverter.GetStandardValues"/> should be called to find a common set of values the object supports; otherwise, false.</returns>
        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            return true;
        }

        /// <summary>
        /// Returns a collection of standard values for the data type this type converter is designed for when provided with a format context.
        /// </summary>
        /// <param name="context">An <see cref="ITypeDescriptorContext"/> that provides a format context that can be used to extract additional information about the environment from which this converter is invoked.</param>
        /// <returns>A <see cref="System.ComponentModel.TypeConverter.StandardValuesCollection"/> that holds a standard set of valid values, or null if the data type does not support a standard set of values.</returns>
        public override TypeConverter.StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            TypeConverter.StandardValuesCollection ret = null;

            try
            {
                // The map is rebuilt on every call. Identical resource text for the two members
                // makes Add throw.
                list.Clear();
                list.Add(ResourceManager.GetString("Area_Enum_BriefcaseType_" + BriefcaseType.Unlimited.ToString()), BriefcaseType.Unlimited);
                list.Add(ResourceManager.GetString("Area_Enum_BriefcaseType_" + BriefcaseType.Duration.ToString()), BriefcaseType.Duration);

                ret = new StandardValuesCollection(list.Values);
            }
            catch (Exception ex)
            {
                ((Solrovia.Attributes.IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
            }

            return ret;
        }

        /// <summary>
        /// Gets a value indicating whether the standard values are an exclusive list.
        /// </summary>
        /// <param name="context">An <see cref="ITypeDescriptorContext"/> that provides a format context.</param>
        /// <returns>Always true.</returns>
        public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
        {
            return true;
        }
        /// <summary>
        /// Gets a value indicating whether this converter can convert the object to the specified type, using the specified context.
        /// </summary>
        /// <param name="context">An <see cref="ITypeDescriptorContext"/>that provides a format context.</param>
        /// <param name="destinationType">The <see cref="System.Type"/> to convert the value parameter to.</param>
        /// <returns>true if this converter can perform the convertion; otherwise, false.</returns>
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            bool ret = false;

            try
            {
                if (destinationType == typeof(BriefcaseType))
                {
                    ret = true;
                }
                else
                {
                    ret = base.CanConvertTo(context, destinationType);
                }
            }
            catch (Exception ex)
            {
                ((Solrovia.Attributes.IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
            }

            return ret;
        }

        /// <summary>
        /// Converts the given value to the specifed type, using the specified as context.
        /// </summary>
        /// <param name="context">An <see cref="ITypeDescriptorContext"/>that provides a format context.</param>
        /// <param name="culture">A <see cref="CultureInfo"/> that holds formatting information.</param>
        /// <param name="value">The <see cref="System.Object"/> to convert.</param>
        /// <param name="destinationType">The <see cref="System.Type"/> to convert the value parameter to.</param>
        /// <returns>An <see cref="System.Object"/> that represents the converted value.</returns>
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            string ret = string.Empty;

            try
            {
                if (destinationType == typeof(string) && value is BriefcaseType)
                {
                    // The map is filled on demand before a value is turned into text.
                    if (!list.ContainsValue((BriefcaseType)value))
                    {
                        GetStandardValues(context);
                    }

                    foreach (KeyValuePair<string, BriefcaseType> pair in list)
                    {
                        if (pair.Value == (BriefcaseType)value)
                        {
                            ret = pair.Key;
                            break;
                        }
                    }
                }
                else
                {
                    ret = (string)base.ConvertTo(context, culture, value, destinationType);
                }
            }
            catch (Exception ex)
            {
                ((Solrovia.Attributes.IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
            }

            return ret;
        }

        /// <summary>
        /// Gets a value indicating whether this converter can convert the object to the specified type, using the specified context.
        /// </summary>
        /// <param name="context">An <see cref="ITypeDescriptorContext"/>that provides a format context.</param>
        /// <param name="sourceType">A <see cref="System.Type"/> that represents the type you want to convert from.</param>
        /// <returns>true if this converter can perform the convertion; otherwise, false.</returns>
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            bool ret = false;

            try
            {
                if (sourceType == typeof(string))
                {
                    ret = true;
                }
                else
                {
                    ret = base.CanConvertFrom(context, sourceType);
                }
            }
            catch (Exception ex)
            {
                ((Solrovia.Attributes.IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
            }

            return ret;
        }

        /// <summary>
        /// Converts the given object to the type of this converter, using the specified context and culture information.
        /// </summary>
        /// <param name="context">An <see cref="ITypeDescriptorContext"/> that provides a format context. </param>
        /// <param name="culture">The <see cref="CultureInfo"/> to use as the current culture.</param>
        /// <param name="value">The <see cref="Object"/> to convert.</param>
        /// <returns>An <see cref="Object"/> that represents the converted value. </returns>
        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {

            object ret = null;

            try
            {

                string val = value as string;
                if (val != null)
                {
                    // Text that is missing from the map throws, the exception is shown, and the
                    // result is null.
                    ret = list[val];
                }
                else
                {
                    ret = base.ConvertFrom(context, culture, value);
                }
            }
            catch (Exception ex)
            {
                if (context != null)
                {
                    ((Solrovia.Attributes.IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
                }
            }

            return ret;
        }
    }

    /// <summary>
    /// The alarm restore user type converter.
    /// </summary>
    public class AlarmRestoreUserTypeConverter : EnumConverter
    {
        /// <summary>
        /// This maps localized alarm restore user text to values and is filled by
        /// GetStandardValues.
        /// </summary>
        private Dictionary<string, AlarmRestoreUserType> list = new Dictionary<string, AlarmRestoreUserType>();

        /// <summary>
        /// Initializes a new instance of the <see cref="AlarmRestoreUserTypeConverter"/> class.
        /// </summary>
        /// <param name="type">A <see cref="System.Type"/> that represents the type of the enumerator.</param>
        public AlarmRestoreUserTypeConverter(Type type)
            : base(type)
        {
        }

        /// <summary>
        /// Gets a value indicating whether this object supports a standard set of values that can be picked from a list.
        /// </summary>
        /// <param name="context">An <see cref="ITypeDescriptorContext" /> that provides a format context.</param>
        /// <returns>true if <see cref="System.ComponentModel.TypeConverter.GetStandardValues"/> should be called to find a common set of values the object supports; otherwise, false.</returns>
        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            return true;
        }

        /// <summary>
        /// Returns a collection of standard values for the data type this type converter is designed for when provided with a format context.
        /// </summary>
        /// <param name="context">An <see cref="ITypeDescriptorContext"/> that provides a format context that can be used to extract additional information about the environment from which this converter is invoked.</param>
        /// <returns>A <see cref="System.ComponentModel.TypeConverter.StandardValuesCollection"/> that holds a standard set of valid values, or null if the data type does not support a standard set of values.</returns>
        public override TypeConverter.StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            TypeConverter.StandardValuesCollection ret = null;

            try
            {
                // The map is rebuilt on every call so the names follow the current culture.
                list.Clear();
                list.Add(ResourceManager.GetString("Area_Enum_AlarmRestoreUserType_" + AlarmRestoreUserType.AllAlarmUsers.ToString()), AlarmRestoreUserType.AllAlarmUsers);
                list.Add(ResourceManager.GetString("Area_Enum_AlarmRestoreUserType_" + AlarmRestoreUserType.AllStaffTypes.ToString()), AlarmRestoreUserType.AllStaffTypes);
                list.Add(ResourceManager.GetString("Area_Enum_AlarmRestoreUserType_" + AlarmRestoreUserType.EngineerType.ToString()), AlarmRestoreUserType.EngineerType);

                ret = new StandardValuesCollection(list.Values);
            }
            catch (Exception ex)
            {
                ((Solrovia.Attributes.IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
            }

            return ret;
        }

        /// <summary>
        /// Gets a value indicating whether the standard values are an exclusive list.
        /// </summary>
        /// <param name="context">An <see cref="ITypeDescriptorContext"/> that provides a format context.</param>
        /// <returns>Always true.</returns>
        public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
        {
            return true;
        }
        /// <summary>
        /// Gets a value indicating whether this converter can convert the object to the specified type, using the specified context.
        /// </summary>
        /// <param name="context">An <see cref="ITypeDescriptorContext"/>that provides a format context.</param>
        /// <param name="destinationType">The <see cref="System.Type"/> to convert the value parameter to.</param>
        /// <returns>true if this converter can perform the convertion; otherwise, false.</returns>
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            bool ret = false;

            try
            {
                if (destinationType == typeof(AlarmRestoreUserType))
                {
                    ret = true;
                }
                else
                {
                    ret = base.CanConvertTo(context, destinationType);
                }
            }
            catch (Exception ex)
            {
                ((Solrovia.Attributes.IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
            }

            return ret;
        }

        /// <summary>
        /// Converts the given value to the specifed type, using the specified as context.
        /// </summary>
        /// <param name="context">An <see cref="ITypeDescriptorContext"/>that provides a format context.</param>
        /// <param name="culture">A <see cref="CultureInfo"/> that holds formatting information.</param>
        /// <param name="value">The <see cref="System.Object"/> to convert.</param>
        /// <param name="destinationType">The <see cref="System.Type"/> to convert the value parameter to.</param>
        /// <returns>An <see cref="System.Object"/> that represents the converted value.</returns>
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            string ret = string.Empty;

            try
            {
                if (destinationType == typeof(string) && value is AlarmRestoreUserType)
                {
                    // The map is filled on demand before a value is turned into text.
                    if (!list.ContainsValue((AlarmRestoreUserType)value))
                    {
                        GetStandardValues(context);
                    }

                    foreach (KeyValuePair<string, AlarmRestoreUserType> pair in list)
                    {
                        if (pair.Value == (AlarmRestoreUserType)value)
                        {
                            ret = pair.Key;
                            break;
                        }
                    }
                }
                else
                {
                    ret = (string)base.ConvertTo(context, culture, value, destinationType);
                }
            }
            catch (Exception ex)
            {
                ((Solrovia.Attributes.IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
            }

            return ret;
        }

        /// <summary>
        /// Gets a value indicating whether this converter can convert the object to the specified type, using the specified context.
        /// </summary>
        /// <param name="context">An <see cref="ITypeDescriptorContext"/>that provides a format context.</param>
        /// <param name="sourceType">A <see cref="System.Type"/> that represents the type you want to convert from.</param>
        /// <returns>true if this converter can perform the convertion; otherwise, false.</returns>
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            bool ret = false;

            try
            {
                if (sourceType == typeof(string))
                {
                    ret = true;
                }
                else
                {
                    ret = base.CanConvertFrom(context, sourceType);
                }
            }
            catch (Exception ex)
            {
                ((Solrovia.Attributes.IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
            }

            return ret;
        }

        /// <summary>
        /// Converts the given object to the type of this converter, using the specified context and culture information.
        /// </summary>
        /// <param name="context">An <see cref="ITypeDescriptorContext"/> that provides a format context. </param>
        /// <param name="culture">The <see cref="CultureInfo"/> to use as the current culture.</param>
        /// <param name="value">The <see cref="Object"/> to convert.</param>
        /// <returns>An <see cref="Object"/> that represents the converted value. </returns>
        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {

            object ret = null;

            try
            {

                string val = value as string;
                if (val != null)
                {
                    // Text that is missing from the map throws, the exception is shown, and the
                    // result is null.
                    ret = list[val];
                }
                else
                {
                    ret = base.ConvertFrom(context, culture, value);
                }
            }
            catch (Exception ex)
            {
                if (context != null)
                {
                    ((Solrovia.Attributes.IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
                }
            }

            return ret;
        }
    }

    /// <summary>
    /// The reminder user type converter.
    /// </summary>
    public class ReminderUserTypeConverter : EnumConverter
    {
        /// <summary>
        /// This maps localized reminder user text to values and is filled by GetStandardValues.
        /// </summary>
        private Dictionary<string, ReminderUserType> list = new Dictionary<string, ReminderUserType>();

        /// <summary>
        /// Initializes a new instance of the <see cref="ReminderUserTypeConverter"/> class.
        /// </summary>
        /// <param name="type">A <see cref="System.Type"/> that represents the type of the enumerator.</param>
        public ReminderUserTypeConverter(Type type)
            : base(type)
        {
        }

        /// <summary>
        /// Gets a value indicating whether this object supports a standard set of values that can be picked from a list.
        /// </summary>
        /// <param name="context">An <see cref="ITypeDescriptorContext" /> that provides a format context.</param>
        /// <returns>true if <see cref="System.ComponentModel.TypeConverter.GetStandardValues"/> should be called to find a common set of values the object supports; otherwise, false.</returns>
        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            return true;
        }

        /// <summary>
        /// Returns a collection of standard values for the data type this type converter is designed for when provided with a format context.
        /// </summary>
        /// <param name="context">An <see cref="ITypeDescriptorContext"/> that provides a format context that can be used to extract additional information about the environment from which this converter is invoked.</param>
        /// <returns>A <see cref="System.ComponentModel.TypeConverter.StandardValuesCollection"/> that holds a standard set of valid values, or null if the data type does not support a standard set of values.</returns>
        public override TypeConverter.StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            TypeConverter.StandardValuesCollection ret = null;

            try
            {
                // The map is rebuilt on every call. All nine resource texts must differ, or Add
                // throws and no list is returned.
                list.Clear();
                list.Add(ResourceManager.GetString("Area_Enum_ReminderUserType_" + ReminderUserType.None.ToString()), ReminderUserType.None);
                list.Add(ResourceManager.GetString("Area_Enum_ReminderUserType_" + ReminderUserType.Atm.ToString()), ReminderUserType.Atm);
                list.Add(ResourceManager.GetString("Area_Enum_ReminderUserType_" + ReminderUserType.Engineer.ToString()), ReminderUserType.Engineer);
                list.Add(ResourceManager.GetString("Area_Enum_ReminderUserType_" + ReminderUserType.Guard.ToString()), ReminderUserType.Guard);
                list.Add(ResourceManager.GetString("Area_Enum_ReminderUserType_" + ReminderUserType.Maintenance.ToString()), ReminderUserType.Maintenance);
                list.Add(ResourceManager.GetString("Area_Enum_ReminderUserType_" + ReminderUserType.StaffType1.ToString()), ReminderUserType.StaffType1);
                list.Add(ResourceManager.GetString("Area_Enum_ReminderUserType_" + ReminderUserType.StaffType2.ToString()), ReminderUserType.StaffType2);
                list.Add(ResourceManager.GetString("Area_Enum_ReminderUserType_" + ReminderUserType.StaffType3.ToString()), ReminderUserType.StaffType3);
                list.Add(ResourceManager.GetString("Area_Enum_ReminderUserType_" + ReminderUserType.StaffType4.ToString()), ReminderUserType.StaffType4);

                ret = new StandardValuesCollection(list.Values);
            }
            catch (Exception ex)
            {
                ((Solrovia.Attributes.IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
            }

            return ret;
        }

        /// <summary>
        /// Gets a value indicating whether the standard values are an exclusive list.
        /// </summary>
        /// <param name="context">An <see cref="ITypeDescriptorContext"/> that provides a format context.</param>
        /// <returns>Always true.</returns>
        public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
        {
            return true;
        }
        /// <summary>
        /// Gets a value indicating whether this converter can convert the object to the specified type, using the specified context.
        /// </summary>
        /// <param name="context">An <see cref="ITypeDescriptorContext"/>that provides a format context.</param>
        /// <param name="destinationType">The <see cref="System.Type"/> to convert the value parameter to.</param>
        /// <returns>true if this converter can perform the convertion; otherwise, false.</returns>
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            bool ret = false;

            try
            {
                if (destinationType == typeof(ReminderUserType))
                {
                    ret = true;
                }
                else
                {
                    ret = base.CanConvertTo(context, destinationType);
                }
            }
            catch (Exception ex)
            {
                ((Solrovia.Attributes.IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
            }

            return ret;
        }

        /// <summary>
        /// Converts the given value to the specifed type, using the specified as context.
        /// </summary>
        /// <param name="context">An <see cref="ITypeDescriptorContext"/>that provides a format context.</param>
        /// <param name="culture">A <see cref="CultureInfo"/> that holds formatting information.</param>
        /// <param name="value">The <see cref="System.Object"/> to convert.</param>
        /// <param name="destinationType">The <see cref="System.Type"/> to convert the value parameter to.</param>
        /// <returns>An <see cref="System.Object"/> that represents the converted value.</returns>
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            string ret = string.Empty;

            try
            {
                if (destinationType == typeof(string) && value is ReminderUserType)
                {
                    // The map is filled on demand before a value is turned into text.
                    if (!list.ContainsValue((ReminderUserType)value))
                    {
                        GetStandardValues(context);
                    }

                    foreach (KeyValuePair<string, ReminderUserType> pair in list)
                    {
                        if (pair.Value == (ReminderUserType)value)
                        {
                            ret = pair.Key;
                            break;
                        }
                    }
                }
                else
                {
                    ret = (string)base.ConvertTo(context, culture, value, destinationType);
                }
            }
            catch (Exception ex)
            {
                ((Solrovia.Attributes.IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
            }

            return ret;
        }

        /// <summary>
        /// Gets a value indicating whether this converter can convert the object to the specified type, using the specified context.
        /// </summary>
        /// <param name="context">An <see cref="ITypeDescriptorContext"/>that provides a format context.</param>
        /// <param name="sourceType">A <see cref="System.Type"/> that represents the type you want to convert from.</param>
        /// <returns>true if this converter can perform the convertion; otherwise, false.</returns>
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            bool ret = false;

            try
            {
                if (sourceType == typeof(string))
                {
                    ret = true;
                }
                else
                {
                    ret = base.CanConvertFrom(context, sourceType);
                }
            }
            catch (Exception ex)
            {
                ((Solrovia.Attributes.IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
            }

            return ret;
        }

        /// <summary>
        /// Converts the given object to the type of this converter, using the specified context and culture information.
        /// </summary>
        /// <param name="context">An <see cref="ITypeDescriptorContext"/> that provides a format context. </param>
        /// <param name="culture">The <see cref="CultureInfo"/> to use as the current culture.</param>
        /// <param name="value">The <see cref="Object"/> to convert.</param>
        /// <returns>An <see cref="Object"/> that represents the converted value. </returns>
        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {

            object ret = null;

            try
            {

                string val = value as string;
                if (val != null)
                {
                    // Text that is missing from the map throws, the exception is shown, and the
                    // result is null.
                    ret = list[val];
                }
                else
                {
                    ret = base.ConvertFrom(context, culture, value);
                }
            }
            catch (Exception ex)
            {
                if (context != null)
                {
                    ((Solrovia.Attributes.IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
                }
            }

            return ret;
        }
    }

    /// <summary>
    /// Type converter to disable the linked areas property editor
    /// </summary>
    public class LinkedAreaCollectionConverter : StringConverter
    {
        /// <summary>
        /// Gets a value indicating whether the standard values are an exclusive list.
        /// </summary>
        /// <param name="context">An <see cref="ITypeDescriptorContext"/> that provides a format context.</param>
        /// <returns>Always true.</returns>
        public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
        {
            // Marking the values exclusive, with no standard values supplied, leaves the grid no
            // free text to accept for this property.
            return true;
        }
    }
    #region AreaTypeDependentConverter
    /// <summary>
    /// The AreaTypeDependantConverter class type converter.
    /// </summary>
    public class AreaTypeDependentConverter : NoTextBooleanConverter
    {
        /// <summary>
        /// Determines wether the the standerd values is supported for thekind of converter is being used or not
        /// </summary>
        /// <param name="context">Calling context</param>
        /// <returns>true is supported; false otherwise</returns>
        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            // This stays false for area types other than Normal and Vault, and for an instance that
            // is not a single area, which leaves the property disabled.
            bool ret = false;

            try
            {
                Area areaObject = context.Instance as Area;

                if (areaObject != null)
                {
                    // Each area type allows exactly one of the properties that use this converter
                    // to be edited. Every other property sharing the converter is disabled.
                    switch (areaObject.AreaType)
                    {
                        case AreaType.Normal:
                            // On a normal area only NoDayMode can be changed.
                            ret = (context.PropertyDescriptor.Name == "NoDayMode");
                            break;
                        case AreaType.Vault:
                            // On a vault only DisableVaultWarnings can be changed.
                            ret = (context.PropertyDescriptor.Name == "DisableVaultWarnings");
                            // NoDayMode is cleared on a vault because it cannot be edited there,
                            // and a value left from normal mode would otherwise persist.
                            areaObject.NoDayMode = false;
                            break;
                    }
                }

                // The check box is disabled whenever standard values are not supported, so the
                // grid's enabled state follows the area type on each refresh.
                TypeConverterUtilities.DisableCheckBox(context.PropertyDescriptor, !ret);
            }
            catch (Exception ex)
            {
                ((Solrovia.Attributes.IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
            }

            return ret;
        }

        /// <summary>
        /// Gets a value indicating whether this converter can convert from the given type, which depends on the area type.
        /// </summary>
        /// <param name="context">An <see cref="ITypeDescriptorContext"/>that provides a format context.</param>
        /// <param name="sourceType">A <see cref="System.Type"/> that represents the type you want to convert from.</param>
        /// <returns>true if this converter can perform the convertion; otherwise, false.</returns>
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            // Text input is accepted only for the property that the current area type allows.
            // Disabled properties therefore cannot be set by typing either.
            return GetStandardValuesSupported(context);
        }
    }
    #endregion
    #region AccessTypeDependantAndHourMinConverter
    /// <summary>
    /// Converter class for the OutsideHourVisiting event
    /// </summary>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Dependant")]
    public class AccessTypeDependantAndHourMinConverter : HourMinConverter
    {
        /// <summary>
        /// Gets a value indicating whether the duration can be edited, adjusting it to the access type.
        /// </summary>
        /// <param name="context">Calling context</param>
        /// <param name="sourceType">The type</param>
        /// <returns>True for duration access; false otherwise</returns>
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            // This stays false unless the access type is Duration, including when an exception is
            // shown.
            bool ret = false;

            try
            {
                Area areaObject = context.Instance as Area;

                if (areaObject != null)
                {
                    // The stored duration is rewritten to match the selected access type every
                    // time the grid asks whether the field can be edited. Only Duration returns
                    // true, so only that mode lets the user type a value.
                    switch (areaObject.OutsideHourDurationType)
                    {
                        case AccessType.Duration:
                            // A duration of 255 or 0 minutes is what the Permanent and NoAccess
                            // branches store, so either value means the area has just left one of
                            // those modes. It is replaced by a 15 minute default. Example:
                            // switching from Permanent (255 min) to Duration gives 15 min, while
                            // an existing 40 min duration is kept as is.
                            if (areaObject.OutsideHourDuration.TotalMinutes == 255 || areaObject.OutsideHourDuration.TotalMinutes == 0)
                                areaObject.OutsideHourDuration = new TimeSpan(0, 15, 0);
                            ret = true;
                            break;
                        case AccessType.NoAccess:
                            // NoAccess always stores a zero duration. The Duration branch later
                            // treats that zero as a value to replace.
                            areaObject.OutsideHourDuration = new TimeSpan(0);
                            break;
                        case AccessType.Permanent:
                            // Permanent always stores 255 minutes, written as 4 h 15 min. The
                            // Duration branch treats this value as something to replace, so the
                            // two numbers must stay in step.
                            areaObject.OutsideHourDuration = new TimeSpan(0, 255, 0);
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                ((Solrovia.Attributes.IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
            }

            return ret;
        }
    }
    #endregion
}
