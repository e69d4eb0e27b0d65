using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Linq;

namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{    
    /// <summary>
    /// The class is an Input ID converter for the inputs
    /// </summary>
    public class InputIdConverter : BaseDatabaseIdConverter
    {
        #region Constructors 

        /// <summary>
        /// Initializes a new instance of the <see cref="InputIdConverter"/> class.
        /// </summary>
        public InputIdConverter()
            : base(Messaging.OpenAlveVikType.Input)
        {
        }

        #endregion Constructors 
    }
    
    /// <summary>
    /// The class is an Area ID converter for the areas
    /// </summary>
    public class AreaIdConverter : BaseDatabaseIdConverter
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="AreaIdConverter"/> class.
        /// </summary>
        public AreaIdConverter()
            : base(Messaging.OpenAlveVikType.Area)
        {
        }
    }          
    
    /// <summary>
    /// The class is an util class for type converters
    /// </summary>
    public sealed class TypeConverterUtilities
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="TypeConverterUtilities"/> class.
        /// </summary>        
        private TypeConverterUtilities()
        {
        }

        /// <summary>
        /// Disables a check box by changing its read only flag 
        /// </summary>
        /// <param name="descriptor">The member descriptor holding the read only attribute.</param>
        /// <param name="readOnly">The read only value to set.</param>
        public static void DisableCheckBox(MemberDescriptor descriptor, bool readOnly)
        {
            // When no ReadOnlyAttribute instance, or only a shared static instance, is returned, nothing changes.
            ReadOnlyAttribute attr = (ReadOnlyAttribute)descriptor.Attributes[typeof(ReadOnlyAttribute)];
            if (attr != null && !ReferenceEquals(attr, ReadOnlyAttribute.Default) && !ReferenceEquals(attr, ReadOnlyAttribute.Yes) && !ReferenceEquals(attr, ReadOnlyAttribute.No))
            {
                // ReadOnlyAttribute has no public setter, so its non-public "isReadOnly" field is
                // written through reflection. If that field is not found, the method does nothing.
                System.Reflection.FieldInfo isReadOnly =
                    attr.GetType().GetField("isReadOnly", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
                // The field is written only when its current value differs from the requested one.
                if ((isReadOnly != null) && ((bool)isReadOnly.GetValue(attr)) != readOnly)
                    isReadOnly.SetValue(attr, readOnly);
            }
        }
    }
        
    /// <summary>
    /// This attribute class is used to determine what object types the referencing object objects
    /// </summary>
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = true)]
    public sealed class ReferencingObjectAttribute : Attribute
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ReferencingObjectAttribute"/> class.
        /// </summary>        
        public ReferencingObjectAttribute()
        {
        }

        /// <summary>
        /// Gets or sets the type of the referencing object.
        /// </summary>
        /// <value>The type of the referencing object.</value>
        public Messaging.OpenAlveVikType ReferencingObjectType { get; set; }

        /// <summary>
        /// Gets or sets the type of the current object.
        /// </summary>
        /// <value>The type of the current object.</value>
        public Messaging.OpenAlveVikType CurrentObjectType { get; set; }
    }

    /// <summary>
    /// This class is used to convert references of the unicode standard 
    /// </summary>   
    public class UnicodeStringConverter : StringConverter
    {        
        #region Methods (3) 

        // Public Methods (3) 

        /// <summary>
        /// Returns whether the collection of standard values returned from
        ///             <see cref="M:System.ComponentModel.TypeConverter.GetStandardValues(System.ComponentModel.ITypeDescriptorContext)"/> is an exclusive 
        ///             list of possible values, using the specified context.
        /// </summary>
        /// <param name="context">An <see cref="T:System.ComponentModel.ITypeDescriptorContext"/> that provides a format context.</param>
        /// <returns>
        /// true if the <see cref="T:System.Data.DataSet"/> returned from <see cref="M:System.ComponentModel.TypeConverter.GetStandardValues"/> is an exhaustive list of possible values; false if other values are possible.
        /// </returns>
        public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
        {
            // Not exclusive, so free text can be entered as well as any listed values.
            return false;
        }

        /// <summary>
        /// Converts the given value object to the specified type, using the specified context and culture information.
        /// </summary>
        /// <param name="context">An <see cref="T:System.ComponentModel.ITypeDescriptorContext"/> that provides a format context.</param>
        /// <param name="culture">A <see cref="T:System.Globalization.CultureInfo"/>. If null is passed, the current culture is assumed.</param>
        /// <param name="value">The <see cref="T:System.Object"/> to convert.</param>
        /// <param name="destinationType">The <see cref="T:System.Type"/> to convert the value parameter to.</param>
        /// <returns>
        /// An <see cref="T:System.Object"/> that represents the converted value.
        /// </returns>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, System.Type destinationType)
        {
            // A string with any character above code 255 is shown as an empty string; other
            // strings are shown unchanged. For example, "Café" is shown, while text containing 'Ω'
            // (code 937) is shown empty.
            string retVal = string.Empty;
            try
            {
                if (destinationType == typeof(string) && value is string)
                {
                    if (!ContainsUnicodeCharacter((string)value))
                        retVal = (string)value;
                }
                else
                {
                    retVal = (string)base.ConvertTo(context, culture, value, destinationType);
                }
            }
            catch (Exception ex)
            {
                ((Attributes.IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
            }

            return retVal;
        }

        /// <summary>
        /// Returns whether this converter can convert an object of the given type to the type of this converter, using the specified context.
        /// </summary>
        /// <param name="context">An <see cref="T:System.ComponentModel.ITypeDescriptorContext"/> that provides a format context.</param>
        /// <param name="sourceType">A <see cref="T:System.Type"/> that represents the type you want to convert from.</param>
        /// <returns>
        /// true if this converter can perform the conversion; otherwise, false.
        /// </returns>        
        public override bool CanConvertFrom(ITypeDescriptorContext context, System.Type sourceType)
        {
            if (sourceType == typeof(string))
                return true;
            else
                return false;
        }

        /// <summary>
        /// Converts the given value to the type of this converter, using the specified context and culture information.
        /// </summary>
        /// <param name="context">An <see cref="T:System.ComponentModel.ITypeDescriptorContext"/> that provides a format context.</param>
        /// <param name="culture">The <see cref="T:System.Globalization.CultureInfo"/> to use as the current culture.</param>
        /// <param name="value">The <see cref="T:System.Object"/> to convert.</param>
        /// <returns>
        /// An <see cref="T:System.Object"/> that represents the converted value.
        /// </returns>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {                                    
            try
            {
                // Entered text with any character above code 255 becomes an empty string, which
                // clears the property rather than keeping part of the text.
                if (value.GetType() == typeof(string))
                {
                    if (ContainsUnicodeCharacter((string)value))
                        return string.Empty;
                    else
                        return value;
                }
                else
                    return base.ConvertFrom(context, culture, value);
            }
            catch (Exception ex)
            {
                ((Attributes.IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
            }
            // Reached only after an exception has been reported.
            return string.Empty;
        }
        #endregion Methods 

        /// <summary>
        /// True when any UTF-16 code unit is above 255. Both halves of a surrogate pair are above
        /// 255, so such text counts, and an empty string gives false.
        /// </summary>
        private static bool ContainsUnicodeCharacter(string input)
        {
            return input.ToCharArray().Any(c => c > 255);
        }
    }            

    /// <summary>
    /// This class is used to convert references to an index for 
    /// numbers
    /// </summary>    
    public class PasswordIndexTypeConverter : Int32Converter
    {
        /// <summary>
        /// Dictionary of item values
        /// </summary>
        private Dictionary<string, int> list = new Dictionary<string, int>();

        /// <summary>
        /// indicator to include zero in the list
        /// </summary>
        private bool includeZero = false;

        /// <summary>
        /// Initializes a new instance of the <see cref="PasswordIndexTypeConverter"/> class.
        /// </summary>
        protected PasswordIndexTypeConverter()
        {
        }       
       
        /// <summary>
        /// Initializes a new instance of the <see cref="PasswordIndexTypeConverter"/> class.
        /// </summary>
        /// <param name="includeZero">if set to <c>true</c> [include zero].</param>
        protected PasswordIndexTypeConverter(bool includeZero)
        {
            // When true, "0" is offered in addition to 1 through 8. The constructors are
            // protected, so this converter is used only through derived classes.
            this.includeZero = includeZero;
        }
        #region Methods (7) 

        // Public Methods (7) 

        /// <summary>
        /// Gets a value indicating whether this object supports a standard set of values that can be picked from a list using the specified context..
        /// </summary>
        /// <param name="context">The context.</param>
        /// <returns>
        /// true when [get standard values exclusive] [the specified context]; otherwise, false.
        /// </returns>
        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            return true;
        }            

        /// <summary>
        /// Returns whether the collection of standard values returned from
        ///             <see cref="M:System.ComponentModel.TypeConverter.GetStandardValues"/> 
        /// is an exclusive list of possible values, using the specified context.
        /// </summary>
        /// <param name="context">An <see cref="T:System.ComponentModel.ITypeDescriptorContext"/> that provides a format context.</param>
        /// <returns>
        /// true if the <see cref="T:System.Data.DataSet"/> returned from <see cref="M:System.ComponentModel.TypeConverter.GetStandardValues"/> 
        /// is an exhaustive list of possible values; false if other values are possible.
        /// </returns>
        public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
        {
            return true;
        }
       

        /// <summary>
        /// Gets the standard values
        /// </summary>
        /// <param name="context">The context.</param>
        /// <returns>A <see cref="TypeConverter.StandardValuesCollection"/> 
        /// that contains a standard set of valid values, 
        /// or null if the data type does not support a standard set of values.</returns>                
        public override TypeConverter.StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            // The list is rebuilt on every call with keys equal to the decimal text of each value,
            // e.g. "3" maps to 3. That gives 1 to 8, or 0 to 8 with includeZero.
            this.list.Clear();
            if (this.includeZero)
                this.list.Add("0", 0);
            this.list.Add("1", 1);
            this.list.Add("2", 2);
            this.list.Add("3", 3);
            this.list.Add("4", 4);
            this.list.Add("5", 5);
            this.list.Add("6", 6);
            this.list.Add("7", 7);
            this.list.Add("8", 8);

            return new TypeConverter.StandardValuesCollection(this.list.Values);
        }
        
        /// <summary>
        /// Returns whether this converter can convert an object of the given type to the type of this converter, using the specified context.
        /// </summary>
        /// <param name="context">An <see cref="T:System.ComponentModel.ITypeDescriptorContext"/> that provides a format context.</param>
        /// <param name="destinationType">A <see cref="T:System.Type"/> that represents the type you want to convert to.</param>
        /// <returns>
        /// true if this converter can perform the conversion; otherwise, false.
        /// </returns>        
        public override bool CanConvertTo(ITypeDescriptorContext context, System.Type destinationType)
        {
            bool canConvertTo = false;
            try
            {
                // An int destination is always accepted. Only NotSupportedException is caught
                // here, so other exceptions reach the caller.
                if (destinationType == typeof(int))
                {
                    canConvertTo = true;
                }
                else
                {
                    canConvertTo = base.CanConvertTo(context, destinationType);
                }
            }
            catch (NotSupportedException ex)
            {
                ((Attributes.IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
            }
            return canConvertTo;
        }

        /// <summary>
        /// Converts the given value object to the specified type, using the specified context and culture information.
        /// </summary>
        /// <param name="context">An <see cref="T:System.ComponentModel.ITypeDescriptorContext"/> that provides a format context.</param>
        /// <param name="culture">A <see cref="T:System.Globalization.CultureInfo"/>. If null is passed, the current culture is assumed.</param>
        /// <param name="value">The <see cref="T:System.Object"/> to convert.</param>
        /// <param name="destinationType">The <see cref="T:System.Type"/> to convert the value parameter to.</param>
        /// <returns>
        /// An <see cref="T:System.Object"/> that represents the converted value.
        /// </returns>
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, System.Type destinationType)
        {
            string returnValue = string.Empty;
            try
            {
                if (destinationType == typeof(string) && value is int)
                {
                    // An index not yet in the list triggers a rebuild first.
                    if (!this.list.ContainsValue((int)value))
                    {
                        this.GetStandardValues(context);
                    }

                    // An index outside the range, such as 9, or 0 without includeZero, matches no
                    // entry and gives an empty string.
                    foreach (KeyValuePair<string, int> displayString in list)
                    {
                        if (displayString.Value == (int)value)
                        {
                            returnValue = displayString.Key;
                            break;
                        }
                    }

                    //No need to do base.ConvertTo, because this converter will return values of type string
                }
                else
                {
                    return base.ConvertTo(context, culture, value, destinationType);
                }
            }
            catch (NotSupportedException ex)
            {
                if (context != null)
                {
                    ((Attributes.IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
                }
            }

            return returnValue;
        }
        
        /// <summary>
        /// Returns whether this converter can convert an object of the given type to the type of this converter, using the specified context.
        /// </summary>
        /// <param name="context">An <see cref="T:System.ComponentModel.ITypeDescriptorContext"/> that provides a format context.</param>
        /// <param name="sourceType">A <see cref="T:System.Type"/> that represents the type you want to convert from.</param>
        /// <returns>
        /// true if this converter can perform the conversion; otherwise, false.
        /// </returns>
        public override bool CanConvertFrom(ITypeDescriptorContext context, System.Type sourceType)
        {
            bool canConvertFrom = false;
            try
            {
                if (sourceType == typeof(string))
                {
                    canConvertFrom = true;
                }
                else
                {
                    canConvertFrom = base.CanConvertFrom(context, sourceType);
                }
            }
            catch (NotSupportedException ex)
            {
                ((Attributes.IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
            }

            return canConvertFrom;
        }

        /// <summary>
        /// Converts the given value to the type of this converter, using the specified context and culture information.
        /// </summary>
        /// <param name="context">An <see cref="T:System.ComponentModel.ITypeDescriptorContext"/> that provides a format context.</param>
        /// <param name="culture">The <see cref="T:System.Globalization.CultureInfo"/> to use as the current culture.</param>
        /// <param name="value">The <see cref="T:System.Object"/> to convert.</param>
        /// <returns>
        /// An <see cref="T:System.Object"/> that represents the converted value.
        /// </returns>
        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            object returnValue = null;
            try
            {
                string v = value as string;
                if (v != null)
                {
                    // The text must match a key from the last rebuild exactly. "9" or " 3" throws
                    // KeyNotFoundException, which reaches the caller because only
                    // NotSupportedException is caught.
                    returnValue = this.list[v];
                }
                else
                {
                    returnValue = base.ConvertFrom(context, culture, value);
                }
            }
            catch (NotSupportedException ex)
            {
                if (context != null)
                {
                    ((Attributes.IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
                }
            }

            return returnValue;
        }

        #endregion Methods 
    }

    /// <summary>
    /// Class implementing a password index converter where number zero is included
    /// </summary>
    public class PasswordZeroIndexTypeConverter : PasswordIndexTypeConverter
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="PasswordZeroIndexTypeConverter"/> class.
        /// </summary>
        public PasswordZeroIndexTypeConverter()
            : base(true)
        {
        }
    }
}
