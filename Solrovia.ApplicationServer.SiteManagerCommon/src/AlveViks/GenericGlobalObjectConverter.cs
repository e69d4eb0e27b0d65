namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
    using System;
    using System.ComponentModel;
    using System.Diagnostics.CodeAnalysis;
    using Solrovia.Messaging;
    using Solrovia.ResourceManagement;

    /// <summary>
    /// A TypeConverter for an Int32 that is a reference to a local or global object (by LogicalId).
    /// </summary>
    public class GenericGlobalObjectConverter : Int32Converter
    {
        #region Member Declarations

        /// <summary>
        /// Kind of object offered in the dropdown; fixed for the life of the converter.
        /// </summary>
        readonly OpenAlveVikType objectType;

        //used for select value from the combobox, and then we set the seelcted value to the int
        System.Collections.Generic.Dictionary<string, int> list = new System.Collections.Generic.Dictionary<string, int>();

        /// <summary>
        /// When true, a "None" entry with value 0 is added ahead of the real objects on every
        /// reload.
        /// </summary>
        readonly bool noneIncluded;
        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="GenericGlobalObjectConverter" /> class.
        /// </summary>
        /// <param name="type">The <see cref="Solrovia.Messaging.OpenAlveVikType" /> of the object being converted.</param>
        public GenericGlobalObjectConverter(OpenAlveVikType type) : this(type, false)
        {
        }

        /// <summary>
        /// Initialises a new instance of the <see cref="GenericGlobalObjectConverter" /> class.
        /// </summary>
        /// <param name="type">The <see cref="Solrovia.Messaging.OpenAlveVikType" /> of the object being converted.</param>
        /// <param name="noneIncluded">If true, add "0. None" to the list with value 0</param>
        public GenericGlobalObjectConverter(OpenAlveVikType type, bool noneIncluded)
        {
            objectType = type;
            this.noneIncluded = noneIncluded;
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// Gets a value indicating whether this object supports a standard set of values that can be picked from a list.
        /// </summary>
        /// <param name="context">An <see cref="T:System.ComponentModel.ITypeDescriptorContext" /> that provides a format context.</param>
        /// <returns><see langword="true" /> if <see cref="M:System.ComponentModel.TypeConverter.GetStandardValues(System.ComponentModel.ITypeDescriptorContext)" /> should be called to find the common set of values the object supports; otherwise, <see langword="false" />.</returns>
        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            return true;
        }

        /// <summary>
        /// Gets a collection of standard values for the data type this validator is designed for.
        /// </summary>
        /// <param name="context">An <see cref="T:System.ComponentModel.ITypeDescriptorContext" /> that provides a format context.</param>
        /// <returns>A <see cref="T:System.ComponentModel.TypeConverter.StandardValuesCollection" /> that holds a standard set of valid values, or <see langword="null" /> if the data type does not support a standard set of values.</returns>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public override TypeConverter.StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            // The list is only reloaded when the grid is editing a AlveVikGenericNodeContainer.
            // With a null context or any other instance, the previous contents are returned
            // unchanged, which may be empty.
            AlveVikGenericNodeContainer container = null;
            if (context != null)
                container = context.Instance as AlveVikGenericNodeContainer;
            if (container != null)
            {
                try
                {
                    var table = container.ParentObject.Controller.GetAlveViksInSystem(objectType);

                    // Cleared before reloading so objects gone from the system drop out. If the
                    // lookup or a row fails part way, the list keeps only the entries added before
                    // the failure.
                    list.Clear();
                    if (noneIncluded)
                    {
                        var nonetext = new System.Text.StringBuilder();
                        nonetext.Append("0. ");
                        nonetext.Append(ResourceManager.GetString("GlobalObjectConverter_None"));
                        // The "0. " prefix keeps this name distinct from any formatted object name
                        // while it still maps to 0.
                        list[nonetext.ToString()] = 0;
                    }
                    foreach (System.Data.DataRow tableRow in table.Rows)
                    {
                        // Both casts throw if a column is missing or holds DBNull. The catch below
                        // reports that to the user instead of failing the grid.
                        var name = CommonUtilities.FormatObjectName((int)tableRow["LogicalId"], (string)tableRow["ObjectName"]);
                        // Two rows that format to the same name overwrite each other, so only the
                        // last LogicalId for that name stays selectable.
                        list[name] = (int)tableRow["LogicalId"];
                    }
                }
                catch (Exception ex)
                {

                    if (context != null)
                    {
                        AlveVikGeneric alveVik = ((AlveVikGenericNodeContainer)context.Instance).ParentObject;
                        alveVik.DisplayProvider.DisplayError(ex);
                    }
                }
            }
            // Returns the LogicalIds, not the names. The grid shows each one through ConvertTo.
            return new TypeConverter.StandardValuesCollection(list.Values);
        }

        /// <summary>
        /// Gets a value indicating whether the collection of standard values returned from GetStandardValues is an exclusive list.
        /// </summary>
        /// <param name="context">An <see cref="T:System.ComponentModel.ITypeDescriptorContext" /> that provides a format context.</param>
        /// <returns><see langword="true" /> if the <see cref="T:System.ComponentModel.TypeConverter.StandardValuesCollection" /> returned from GetStandardValues is an exhaustive list of possible values; <see langword="false" /> if other values are possible.</returns>
        public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
        {
            // The editor accepts only values from the dropdown, so typed text must match a loaded
            // name for ConvertFrom to succeed.
            return true;
        }

        /// <summary>
        /// Returns whether this converter can convert an object to the given destination type using the context.
        /// </summary>
        /// <param name="context">An <see cref="T:System.ComponentModel.ITypeDescriptorContext" /> that provides a format context.</param>
        /// <param name="destinationType">A <see cref="T:System.Type" /> that represents the type you want to convert to.</param>
        /// <returns><see langword="true" /> if this converter can perform the conversion; otherwise, <see langword="false" />.</returns>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            bool converted = false;
            try
            {
                if (destinationType == typeof(int))
                {
                    converted = true;
                }
                else
                {
                    converted = base.CanConvertTo(context, destinationType);
                }
            }
            catch (Exception ex)
            {
                AlveVikGeneric alveVik = ((AlveVikGenericNodeContainer)context.Instance).ParentObject;
                alveVik.DisplayProvider.DisplayError(ex);
            }
            return converted;
        }
        /// <summary>
        /// Converts the given value object to the specified destination type.
        /// </summary>
        /// <param name="context">An <see cref="T:System.ComponentModel.ITypeDescriptorContext" /> that provides a format context.</param>
        /// <param name="culture">A <see cref="T:System.Globalization.CultureInfo" />.</param>
        /// <param name="value">The <see cref="T:System.Object" /> to convert.</param>
        /// <param name="destinationType">The <see cref="T:System.Type" /> to convert the <paramref name="value" /> parameter to.</param>
        /// <returns>An <see cref="T:System.Object" /> that represents the converted value.</returns>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType)
        {
            string converted = string.Empty;
            try
            {
                if (destinationType == typeof(string) && value is int)
                {
                    // The list is reloaded only for a positive id it does not yet hold. 0 and
                    // negative ids never trigger a reload, so 0 shows "None" only if that entry
                    // was already loaded.
                    if ((int)value > 0 && !list.ContainsValue((int)value))
                    {
                        GetStandardValues(context);
                    }
                    // If no entry matches, even after a reload, the result is an empty string.
                    foreach (System.Collections.Generic.KeyValuePair<string, int> pair in list)
                    {
                        if (pair.Value == (int)value)
                        {
                            converted = pair.Key;
                            break;
                        }
                    }
                }
                else
                {
                    return base.ConvertTo(context, culture, value, destinationType);
                }
            }
            catch (Exception ex)
            {

                if (context != null)
                {
                    AlveVikGeneric alveVik = ((AlveVikGenericNodeContainer)context.Instance).ParentObject;
                    alveVik.DisplayProvider.DisplayError(ex);
                }

            }
            return converted;
        }

        /// <summary>
        /// Returns whether this converter can convert an object of the given type to the type of this converter, using the specified context.
        /// </summary>
        /// <param name="context">An <see cref="T:System.ComponentModel.ITypeDescriptorContext" /> that provides a format context.</param>
        /// <param name="sourceType">A <see cref="T:System.Type" /> that represents the type you want to convert from.</param>
        /// <returns><see langword="true" /> if this converter can perform the conversion; otherwise, <see langword="false" />.</returns>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            bool converted = false;
            try
            {
                if (sourceType == typeof(string))
                {
                    converted = true;
                }
                else
                {
                    converted = base.CanConvertFrom(context, sourceType);
                }
            }
            catch (Exception ex)
            {
                AlveVikGeneric alveVik = ((AlveVikGenericNodeContainer)context.Instance).ParentObject;
                alveVik.DisplayProvider.DisplayError(ex);
            }
            return converted;
        }
        /// <summary>
        /// Converts the given object to the type of this converter, using the specified context and culture information.
        /// </summary>
        /// <param name="context">An <see cref="T:System.ComponentModel.ITypeDescriptorContext" /> that provides a format context.</param>
        /// <param name="culture">The <see cref="T:System.Globalization.CultureInfo" /> to use as the current culture.</param>
        /// <param name="value">The <see cref="T:System.Object" /> to convert.</param>
        /// <returns>An <see cref="T:System.Object" /> that represents the converted value.</returns>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public override object ConvertFrom(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value)
        {
            object converted = null;
            try
            {
                // A string is treated as a displayed name. An unknown name throws
                // KeyNotFoundException, the error is shown, and null is returned.
                if (value as string != null)
                {
                    converted = list[(string)value];
                }
                else
                {
                    converted = base.ConvertFrom(context, culture, value);
                }
            }
            catch (Exception ex)
            {
                if (context != null)
                {
                    AlveVikGeneric alveVik = ((AlveVikGenericNodeContainer)context.Instance).ParentObject;
                    alveVik.DisplayProvider.DisplayError(ex);
                }
            }
            return converted;
        }
        public System.Collections.Generic.Dictionary<string, int> List
        {
            // Returns the live dictionary, not a copy. Callers see every reload and can change
            // what ConvertFrom resolves.
            get { return list; }
        }

        #endregion
    }
}
