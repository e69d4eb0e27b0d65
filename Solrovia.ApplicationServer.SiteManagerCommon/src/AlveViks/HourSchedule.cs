/*
 * Type converters that decide, from the schedule object being edited (context.Instance), whether a
 * setting can be edited, and that show the schedule selection enums as localized text. The three
 * NoTextBooleanConverter subclasses enable or disable a checkbox according to the schedule's
 * PermanentSelection, and give the same answer from CanConvertFrom. The four HourMinConverter
 * subclasses accept typed strings only while PermanentSelection is Default. The three
 * EnumConverter subclasses each keep a per-instance dictionary from display text to enum value;
 * GetStandardValues rebuilds it, ConvertTo fills it when needed, and ConvertFrom only reads it.
 * Methods with a try block report exceptions through the instance's DisplayProvider and return a
 * fallback value.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Solrovia.ApplicationServer.SiteManagerCommon.Interfaces;
using Solrovia.Messaging;
using System.ComponentModel;
using Solrovia.ApplicationServer.Common;
using System.Data;
using Solrovia.ResourceManagement;
using Solrovia.Diagnostics;
using System.Drawing.Design;
using Solrovia.Attributes;

namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
    /// <summary>
    /// Checkbox converter for a NormalHourNoDayModeSchedule property: the value can be edited only
    /// while PermanentSelection is Default or Restricted. Any other selection, or an instance of
    /// another type, makes it read-only.
    /// </summary>
    public class NormalNoDayModeForceExitDependent : NoTextBooleanConverter
    {
        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            // Starts false, so an instance that is not a NormalHourNoDayModeSchedule falls through
            // and disables the checkbox.
            bool dependent = false;

            try
            {
                NormalHourNoDayModeSchedule normalSchedule = context.Instance as NormalHourNoDayModeSchedule;

                if (normalSchedule != null)
                {
                    //display is dependent if it is none or restricted so the user can select
                    if (normalSchedule.PermanentSelection == PermanentNormalNoDayModeSelection.Default ||
                        normalSchedule.PermanentSelection == PermanentNormalNoDayModeSelection.Restricted)
                        dependent = true;
                }

                // Runs on every query, not only when the selection changes, so the checkbox
                // follows PermanentSelection each time it is asked. The flag is inverted for
                // DisableCheckBox: Restricted gives dependent true and calls
                // DisableCheckBox(descriptor, false).
                TypeConverterUtilities.DisableCheckBox(context.PropertyDescriptor, !dependent);
            }
            catch (Exception ex) 
            {
                ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
            }

            return dependent;
        }

        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            // Conversion follows the same rule as the checkbox, whatever sourceType is, so a value
            // can only be taken in while the checkbox is enabled; calling this also refreshes the
            // checkbox.
            return GetStandardValuesSupported(context);
        }
    }

    /// <summary>
    /// Hour/minute converter for NormalHourVaultSchedule: typed text is accepted only while
    /// PermanentSelection is Default. Non-string sources keep the base HourMinConverter rules.
    /// </summary>
    public class NormalVaultHourMinConverter : HourMinConverter
    {
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            bool canConvert = false;

            try
            {
                // Only string input depends on the schedule state. For example, a
                // NormalHourVaultSchedule set to Open returns false here, and so does any instance
                // of another type.
                if (sourceType == typeof(string))
                {
                    NormalHourVaultSchedule normalSchedule = context.Instance as NormalHourVaultSchedule;
                    if (normalSchedule != null)
                    {
                        if (normalSchedule.PermanentSelection == PermanentNormalVaultSelection.Default)
                            canConvert = true;
                    }
                }
                else
                {
                    // Source types other than string are not tied to PermanentSelection.
                    canConvert = base.CanConvertFrom(context, sourceType);
                }
            }
            catch (Exception ex)
            {
                ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
            }

            return canConvert;
        }
    }

    /// <summary>
    /// Force exit dependence on Force entry.
    /// </summary>
    public class NormalVaultForceEntryDependent : NoTextBooleanConverter
    {
        /// <summary>
        /// The checkbox is editable only for Default or Open. Close, any other selection, or an
        /// instance that is not a NormalHourVaultSchedule disables it and returns false.
        /// </summary>
        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            bool dependent = false;

            try
            {
                NormalHourVaultSchedule normal = context.Instance as NormalHourVaultSchedule;

                if (normal != null)
                {
                    //display is dependent if it is none or open so the user can select
                    if (normal.PermanentSelection == PermanentNormalVaultSelection.Default ||
                        normal.PermanentSelection == PermanentNormalVaultSelection.Open)
                        dependent = true;
                }

                // Updated on each call, so after PermanentSelection changes to Close the checkbox
                // is disabled the next time this is queried.
                TypeConverterUtilities.DisableCheckBox(context.PropertyDescriptor, !dependent);
            }
            catch (Exception ex)
            {
                ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
            }

            return dependent;
        }

        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            // Same rule as GetStandardValuesSupported, regardless of sourceType, so input is
            // refused whenever the checkbox is disabled.
            return GetStandardValuesSupported(context);
        }
    }


    /// <summary>
    /// Force entry dependence on Force exit.
    /// </summary>
    public class NormalVaultForceExitDependent : NoTextBooleanConverter
    {
        /// <summary>
        /// Same as NormalVaultForceEntryDependent with Close in place of Open. Default or Close
        /// enables the checkbox; Open disables it.
        /// </summary>
        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            bool dependent = false;

            try
            {
                NormalHourVaultSchedule normal = context.Instance as NormalHourVaultSchedule;

                if (normal != null)
                {
                    //display is dependent if it is none or close so the user can select
                    if (normal.PermanentSelection == PermanentNormalVaultSelection.Default ||
                        normal.PermanentSelection == PermanentNormalVaultSelection.Close)
                        dependent = true;
                }

                // Passing !dependent means a selection of Open gives dependent false and a
                // disabled checkbox.
                TypeConverterUtilities.DisableCheckBox(context.PropertyDescriptor, !dependent);
            }
            catch (Exception ex)
            {
                ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
            }

            return dependent;
        }

        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            // Accepts input only under the same Default-or-Close rule.
            return GetStandardValuesSupported(context);
        }
    }

    /// <summary>
    /// Shows PermanentTemporarySelection values as localized strings and parses them back, offering
    /// a fixed list of the four members None, Day, Night and Default.
    /// </summary>
    public class PermanentTemporarySelectionConverter : EnumConverter
    {
        /// <summary>
        /// Maps display text to enum value for this converter instance. It stays empty until
        /// GetStandardValues runs, and each call rebuilds it. ConvertFrom reads it directly, so it
        /// must be filled first.
        /// </summary>
        Dictionary<string, PermanentTemporarySelection> list = new Dictionary<string, PermanentTemporarySelection>();

        public PermanentTemporarySelectionConverter(Type type)
            : base(type)
        {
        }

        /// <summary>
        /// Gets a value indicating whether this converter can provide a standard set of values that can be picked from a list using the specified context.
        /// </summary>
        /// <param name="context">An <see cref="T:System.ComponentModel.ITypeDescriptorContext"/> that provides a format context.</param>
        /// <returns>
        /// true if <see cref="M:System.ComponentModel.TypeConverter.GetStandardValues(System.ComponentModel.ITypeDescriptorContext)"/> should be called to find a common set of values the object supports; otherwise, false.
        /// </returns>
        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            return true;
        }

        /// <summary>
        /// Gets a collection of standard values from the default context for the data type this type converter is designed for.
        /// </summary>
        /// <param name="context">An <see cref="T:System.ComponentModel.ITypeDescriptorContext"/> that provides a format context.</param>
        /// <returns>
        /// A <see cref="T:System.ComponentModel.TypeConverter.StandardValuesCollection"/> that holds a standard set of valid values, or null if the data type does not support a standard set of values.
        /// </returns>
        public override TypeConverter.StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            TypeConverter.StandardValuesCollection scbCollection = null;

            try
            {
                // Clearing first lets every call rebuild the map without Add throwing for keys
                // already present, and picks up the current resource strings.
                list.Clear();

                // Each key is the resource string looked up by the prefix plus the enum member
                // name. Dictionary.Add throws if two lookups give the same text or a null key;
                // that goes to the catch, null is returned and the map is left partly filled.
                list.Add(ResourceManager.GetString("BranchHourSchedule_Enum_PermanentTemporarySelection_" + PermanentTemporarySelection.None.ToString()), PermanentTemporarySelection.None);
                list.Add(ResourceManager.GetString("BranchHourSchedule_Enum_PermanentTemporarySelection_" + PermanentTemporarySelection.Day.ToString()), PermanentTemporarySelection.Day);
                list.Add(ResourceManager.GetString("BranchHourSchedule_Enum_PermanentTemporarySelection_" + PermanentTemporarySelection.Night.ToString()), PermanentTemporarySelection.Night);
                list.Add(ResourceManager.GetString("BranchHourSchedule_Enum_PermanentTemporarySelection_" + PermanentTemporarySelection.Default.ToString()), PermanentTemporarySelection.Default);

                // The collection holds enum values, not strings; ConvertTo turns each one into its
                // display text when it is shown.
                scbCollection = new TypeConverter.StandardValuesCollection(list.Values);
            }
            catch (Exception ex)
            {
                ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
            }
            return scbCollection;
        }

        public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
        {
            // Exclusive: only the listed values can be chosen, and no other text is accepted.
            return true;
        }

        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            bool canConvert = false;

            try
            {
                // Reports conversion to the enum type itself as supported; other targets,
                // including string, are answered by EnumConverter.
                if (destinationType == typeof(PermanentTemporarySelection))
                {
                    canConvert = true;
                }
                else
                {
                    canConvert = base.CanConvertTo(context, destinationType);
                }
            }
            catch (Exception ex)
            {
                ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
            }

            return canConvert;
        }

        public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType)
        {
            // The empty string is returned if the value is not found in the map, or if an
            // exception is caught before converted is assigned.
            string converted = string.Empty;

            try
            {
                if (destinationType == typeof(string)
                    &&
                    value is PermanentTemporarySelection)
                {
                    // Load options if not already loaded
                    if (!list.ContainsValue((PermanentTemporarySelection)value))
                    {
                        // Fills the map on first use or when the value is missing. For example,
                        // converting Night on a new converter finds an empty map, loads all four
                        // entries, and the loop below returns Night's localized text.
                        GetStandardValues(context);
                    }

                    // Reverse lookup by linear scan, because the dictionary is keyed by text. A
                    // value outside the four listed members is still missing after loading, so the
                    // result stays empty.
                    foreach (KeyValuePair<string, PermanentTemporarySelection> o in list)
                    {
                        if (o.Value == (PermanentTemporarySelection)value)
                        {
                            converted = o.Key;
                            break;
                        }
                    }
                }
                else
                {
                    // Other destination types or values go to EnumConverter, and the result is
                    // cast to string.
                    converted = (string)base.ConvertTo(context, culture, value, destinationType);
                }
            }
            catch (Exception ex)
            {
                ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
            }

            return converted;
        }

        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            bool canConvert = false;

            try
            {
                if (sourceType == typeof(string))
                {
                    // Any string is reported as convertible; whether it matches a known entry is
                    // only found out in ConvertFrom.
                    canConvert = true;
                }
                else
                {
                    canConvert = base.CanConvertFrom(context, sourceType);
                }
            }
            catch (Exception ex)
            {
                ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
            }

            return canConvert;
        }

        public override object ConvertFrom(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value)
        {
            object converted = null;

            try
            {
                string stringValue = value as string;
                if (stringValue != null)
                {
                    // Exact, case-sensitive match on the display text, using the map filled by an
                    // earlier GetStandardValues or ConvertTo call on this instance. Unknown text,
                    // or an empty map, throws KeyNotFoundException; it is caught and reported, and
                    // null is returned.
                    converted = list[stringValue];
                }
                else
                {
                    // Non-string input is passed to EnumConverter unchanged.
                    converted = base.ConvertFrom(context, culture, value);
                }
            }
            catch (Exception ex)
            {
                ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
            }

            return converted;
        }
    }

    /// <summary>
    /// Same design as PermanentTemporarySelectionConverter, for
    /// PermanentTemporaryNoDayModeSelection with the members None, Night, Restricted and Default.
    /// </summary>
    public class PermanentTemporaryNoDayModeSelectionConverter : EnumConverter
    {
        /// <summary>
        /// Per-instance map from display text to value, rebuilt only by GetStandardValues.
        /// ConvertFrom depends on it having been filled.
        /// </summary>
        Dictionary<string, PermanentTemporaryNoDayModeSelection> list = new Dictionary<string, PermanentTemporaryNoDayModeSelection>();

        public PermanentTemporaryNoDayModeSelectionConverter(Type type)
            : base(type)
        {
        }

        /// <summary>
        /// Gets a value indicating whether this converter can provide a standard set of values that can be picked from a list using the specified context.
        /// </summary>
        /// <param name="context">An <see cref="T:System.ComponentModel.ITypeDescriptorContext"/> that provides a format context.</param>
        /// <returns>
        /// true if <see cref="M:System.ComponentModel.TypeConverter.GetStandardValues(System.ComponentModel.ITypeDescriptorContext)"/> should be called to find a common set of values the object supports; otherwise, false.
        /// </returns>
        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            return true;
        }

        /// <summary>
        /// Gets a collection of standard values from the default context for the data type this type converter is designed for.
        /// </summary>
        /// <param name="context">An <see cref="T:System.ComponentModel.ITypeDescriptorContext"/> that provides a format context.</param>
        /// <returns>
        /// A <see cref="T:System.ComponentModel.TypeConverter.StandardValuesCollection"/> that holds a standard set of valid values, or null if the data type does not support a standard set of values.
        /// </returns>
        public override TypeConverter.StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            TypeConverter.StandardValuesCollection scbCollection = null;

            try
            {
                // Cleared so that repeated calls do not fail in Add on keys that already exist.
                list.Clear();

                // Keys come from resource lookups built from the member names. Duplicate or null
                // text makes Add throw, and then null is returned.
                list.Add(ResourceManager.GetString("BranchHourSchedule_Enum_PermanentTemporaryNoDayModeSelection_" + PermanentTemporaryNoDayModeSelection.None.ToString()), PermanentTemporaryNoDayModeSelection.None);
                list.Add(ResourceManager.GetString("BranchHourSchedule_Enum_PermanentTemporaryNoDayModeSelection_" + PermanentTemporaryNoDayModeSelection.Night.ToString()), PermanentTemporaryNoDayModeSelection.Night);
                list.Add(ResourceManager.GetString("BranchHourSchedule_Enum_PermanentTemporaryNoDayModeSelection_" + PermanentTemporaryNoDayModeSelection.Restricted.ToString()), PermanentTemporaryNoDayModeSelection.Restricted);
                list.Add(ResourceManager.GetString("BranchHourSchedule_Enum_PermanentTemporaryNoDayModeSelection_" + PermanentTemporaryNoDayModeSelection.Default.ToString()), PermanentTemporaryNoDayModeSelection.Default);

                scbCollection = new TypeConverter.StandardValuesCollection(list.Values);
            }
            catch (Exception ex)
            {
                ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
            }
            return scbCollection;
        }

        public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
        {
            // Only the four listed values can be chosen.
            return true;
        }

        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            bool canConvert = false;

            try
            {
                if (destinationType == typeof(PermanentTemporaryNoDayModeSelection))
                {
                    canConvert = true;
                }
                else
                {
                    canConvert = base.CanConvertTo(context, destinationType);
                }
            }
            catch (Exception ex)
            {
                ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
            }

            return canConvert;
        }

        public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType)
        {
            // Stays empty if the value is not among the four members, or if an exception occurs.
            string converted = string.Empty;

            try
            {
                if (destinationType == typeof(string)
                    &&
                    value is PermanentTemporaryNoDayModeSelection)
                {
                    // Load options if not already loaded
                    if (!list.ContainsValue((PermanentTemporaryNoDayModeSelection)value))
                    {
                        // Loads the map when it is empty or lacks this value, so converting to
                        // text works before the list has ever been shown.
                        GetStandardValues(context);
                    }

                    // Scans the entries because lookup by value is not keyed. The first match
                    // supplies the text.
                    foreach (KeyValuePair<string, PermanentTemporaryNoDayModeSelection> o in list)
                    {
                        if (o.Value == (PermanentTemporaryNoDayModeSelection)value)
                        {
                            converted = o.Key;
                            break;
                        }
                    }
                }
                else
                {
                    converted = (string)base.ConvertTo(context, culture, value, destinationType);
                }
            }
            catch (Exception ex)
            {
                ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
            }

            return converted;
        }

        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            bool canConvert = false;

            try
            {
                if (sourceType == typeof(string))
                {
                    canConvert = true;
                }
                else
                {
                    canConvert = base.CanConvertFrom(context, sourceType);
                }
            }
            catch (Exception ex)
            {
                ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
            }

            return canConvert;
        }

        public override object ConvertFrom(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value)
        {
            object converted = null;

            try
            {
                string stringValue = value as string;
                if (stringValue != null)
                {
                    // Requires the map to be filled already. Text that is not a current key
                    // throws, which is reported, and null is returned.
                    converted = list[stringValue];
                }
                else
                {
                    converted = base.ConvertFrom(context, culture, value);
                }
            }
            catch (Exception ex)
            {
                ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
            }

            return converted;
        }
    }

    /// <summary>
    /// Same design as PermanentTemporarySelectionConverter, for PermanentTemporaryVaultSelection
    /// with the members None, Open, Close and Default.
    /// </summary>
    public class PermanentTemporaryVaultSelectionConverter : EnumConverter
    {
        /// <summary>
        /// Display-text-to-value map for this converter instance. It is empty until
        /// GetStandardValues or ConvertTo loads it.
        /// </summary>
        Dictionary<string, PermanentTemporaryVaultSelection> list = new Dictionary<string, PermanentTemporaryVaultSelection>();

        public PermanentTemporaryVaultSelectionConverter(Type type)
            : base(type)
        {
        }

        /// <summary>
        /// Gets a value indicating whether this converter can provide a standard set of values that can be picked from a list using the specified context.
        /// </summary>
        /// <param name="context">An <see cref="T:System.ComponentModel.ITypeDescriptorContext"/> that provides a format context.</param>
        /// <returns>
        /// true if <see cref="M:System.ComponentModel.TypeConverter.GetStandardValues(System.ComponentModel.ITypeDescriptorContext)"/> should be called to find a common set of values the object supports; otherwise, false.
        /// </returns>
        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            return true;
        }

        /// <summary>
        /// Gets a collection of standard values from the default context for the data type this type converter is designed for.
        /// </summary>
        /// <param name="context">An <see cref="T:System.ComponentModel.ITypeDescriptorContext"/> that provides a format context.</param>
        /// <returns>
        /// A <see cref="T:System.ComponentModel.TypeConverter.StandardValuesCollection"/> that holds a standard set of valid values, or null if the data type does not support a standard set of values.
        /// </returns>
        public override TypeConverter.StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            TypeConverter.StandardValuesCollection scbCollection = null;

            try
            {
                // Rebuilt from scratch on every call, so resource text is reread each time.
                list.Clear();

                // Add throws on duplicate or null text; the catch then returns null and leaves the
                // map partly filled.
                list.Add(ResourceManager.GetString("BranchHourSchedule_Enum_PermanentTemporaryVaultSelection_" + PermanentTemporaryVaultSelection.None.ToString()), PermanentTemporaryVaultSelection.None);
                list.Add(ResourceManager.GetString("BranchHourSchedule_Enum_PermanentTemporaryVaultSelection_" + PermanentTemporaryVaultSelection.Open.ToString()), PermanentTemporaryVaultSelection.Open);
                list.Add(ResourceManager.GetString("BranchHourSchedule_Enum_PermanentTemporaryVaultSelection_" + PermanentTemporaryVaultSelection.Close.ToString()), PermanentTemporaryVaultSelection.Close);
                list.Add(ResourceManager.GetString("BranchHourSchedule_Enum_PermanentTemporaryVaultSelection_" + PermanentTemporaryVaultSelection.Default.ToString()), PermanentTemporaryVaultSelection.Default);

                scbCollection = new TypeConverter.StandardValuesCollection(list.Values);
            }
            catch (Exception ex)
            {
                ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
            }
            return scbCollection;
        }

        public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
        {
            // Only the listed values are accepted.
            return true;
        }

        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            bool canConvert = false;

            try
            {
                if (destinationType == typeof(PermanentTemporaryVaultSelection))
                {
                    canConvert = true;
                }
                else
                {
                    canConvert = base.CanConvertTo(context, destinationType);
                }
            }
            catch (Exception ex)
            {
                ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
            }

            return canConvert;
        }

        public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType)
        {
            string converted = string.Empty;

            try
            {
                if (destinationType == typeof(string)
                    &&
                    value is PermanentTemporaryVaultSelection)
                {
                    // Load options if not already loaded
                    if (!list.ContainsValue((PermanentTemporaryVaultSelection)value))
                    {
                        // Loads the map on demand; for example, converting Close on a new
                        // converter fills all four entries and then finds Close's text.
                        GetStandardValues(context);
                    }

                    // Linear search by value; a value not in the map leaves the result empty.
                    foreach (KeyValuePair<string, PermanentTemporaryVaultSelection> o in list)
                    {
                        if (o.Value == (PermanentTemporaryVaultSelection)value)
                        {
                            converted = o.Key;
                            break;
                        }
                    }
                }
                else
                {
                    converted = (string)base.ConvertTo(context, culture, value, destinationType);
                }
            }
            catch (Exception ex)
            {
                ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
            }

            return converted;
        }

        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            bool canConvert = false;

            try
            {
                if (sourceType == typeof(string))
                {
                    canConvert = true;
                }
                else
                {
                    canConvert = base.CanConvertFrom(context, sourceType);
                }
            }
            catch (Exception ex)
            {
                ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
            }

            return canConvert;
        }

        public override object ConvertFrom(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value)
        {
            object converted = null;

            try
            {
                string stringValue = value as string;
                if (stringValue != null)
                {
                    // Lookup by exact display text. It throws, is reported and returns null when
                    // the map is empty or the text is unknown.
                    converted = list[stringValue];
                }
                else
                {
                    converted = base.ConvertFrom(context, culture, value);
                }
            }
            catch (Exception ex)
            {
                ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
            }

            return converted;
        }
    }

    /// <summary>
    /// Hour/minute converter for TemporaryHourSchedule: typed text is accepted only while
    /// PermanentSelection is Default, not None, Day or Night.
    /// </summary>
    public class TemporaryHourMinConverter : HourMinConverter
    {
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            bool canConvert = false;

            try
            {
                if (sourceType == typeof(string))
                {
                    TemporaryHourSchedule temporarySchedule = context.Instance as TemporaryHourSchedule;
                    if (temporarySchedule != null)
                    {
                        // Any other instance type leaves canConvert false, so string input is
                        // refused.
                        if (temporarySchedule.PermanentSelection == PermanentTemporarySelection.Default)
                            canConvert = true;
                    }
                }
                else
                {
                    canConvert = base.CanConvertFrom(context, sourceType);
                }
            }
            catch (Exception ex)
            {
                ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
            }

            return canConvert;
        }
    }

    /// <summary>
    /// Hour/minute converter for TemporaryHourNoDayModeSchedule: strings are accepted only while
    /// PermanentSelection is Default, not None, Night or Restricted.
    /// </summary>
    public class TemporaryNoDayModeHourMinConverter : HourMinConverter
    {
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            bool canConvert = false;

            try
            {
                if (sourceType == typeof(string))
                {
                    TemporaryHourNoDayModeSchedule temporaryNoDayModeSchedule = context.Instance as TemporaryHourNoDayModeSchedule;
                    if (temporaryNoDayModeSchedule != null)
                    {
                        if (temporaryNoDayModeSchedule.PermanentSelection == PermanentTemporaryNoDayModeSelection.Default)
                            canConvert = true;
                    }
                }
                else
                {
                    // Sources other than string follow the base HourMinConverter.
                    canConvert = base.CanConvertFrom(context, sourceType);
                }
            }
            catch (Exception ex)
            {
                ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
            }

            return canConvert;
        }
    }

    /// <summary>
    /// Hour/minute converter for TemporaryHourVaultSchedule: strings are accepted only while
    /// PermanentSelection is Default, not None, Open or Close.
    /// </summary>
    public class TemporaryVaultHourMinConverter : HourMinConverter
    {
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            bool canConvert = false;

            try
            {
                if (sourceType == typeof(string))
                {
                    TemporaryHourVaultSchedule temporarySchedule = context.Instance as TemporaryHourVaultSchedule;
                    if (temporarySchedule != null)
                    {
                        if (temporarySchedule.PermanentSelection == PermanentTemporaryVaultSelection.Default)
                            canConvert = true;
                    }
                }
                else
                {
                    // Only string input depends on the schedule; other source types are answered
                    // by the base class.
                    canConvert = base.CanConvertFrom(context, sourceType);
                }
            }
            catch (Exception ex)
            {
                ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
            }

            return canConvert;
        }
    }

}
