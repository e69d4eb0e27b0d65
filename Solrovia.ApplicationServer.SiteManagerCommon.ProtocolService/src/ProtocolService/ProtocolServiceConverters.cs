/*
 * Lets a property grid edit an integer template Id by picking a template's TemplateId text from a
 * drop-down instead of typing the number. Each of the seven Int32Converter subclasses reaches the
 * controller through the edited ExternalConnectionFormat (context.Instance, then
 * Parent.Controller) and lists its digital receiver templates. It keeps the rows whose
 * TemplateType matches one DigitalReceiverTemplateType member and caches TemplateId text against
 * Id in a per-instance dictionary. GetStandardValues fills that cache, ConvertTo reads it to show
 * text for an Id and refreshes once on a miss, and ConvertFrom reads it without refreshing, so it
 * depends on an earlier fill. The classes differ only in the template type they filter on, and
 * caught errors are shown through the instance's DisplayProvider rather than rethrown.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using Solrovia.Attributes;
using Solrovia.Messaging.Enums;

namespace Solrovia.ApplicationServer.SiteManagerCommon.ProtocolService
{
    /// <summary>
    /// Int32 property converter whose drop-down lists the controller's templates of type
    /// DigitalReceiverTemplateType.IxneDex. The property holds a template Id, and
    /// the grid shows the template's TemplateId text.
    /// </summary>
    public class IxneDexAddressMappingTemplateIdConverter : Int32Converter
    {
        /// <summary>
        /// Cache of TemplateId text to template Id, shared by all methods of this converter
        /// instance. GetStandardValues is its only writer, and ConvertTo and ConvertFrom only read
        /// it. Entries from an earlier refresh remain until a later refresh reaches the Clear call.
        /// </summary>
        private Dictionary<string, int> list = new Dictionary<string, int>();

        /// <summary>
        /// Returning true makes the property grid call GetStandardValues and offer a drop-down for
        /// this property.
        /// </summary>
        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            return true;
        }

        /// <summary>
        /// Rebuilds the cache from the controller's template table and returns the cached Ids as
        /// the drop-down values. The lookup runs only when the edited object is an
        /// ExternalConnectionFormat. With a null context or any other instance type, the method
        /// returns the cache as it stands, which is empty for a converter that has never been
        /// filled.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "All exceptions handled at this point.")]
        public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            // The as cast yields null instead of throwing for other instance types, and the null
            // check that follows is the only guard before the Parent.Controller chain is walked.
            ExternalConnectionFormat protocolServiceBase = context != null ? context.Instance as ExternalConnectionFormat : null;

            if (protocolServiceBase != null)
            {
                try
                {
                    // The table is fetched before the cache is cleared, so if listing throws, the
                    // catch reports it and the previous entries are returned unchanged.
                    DataTable templates = protocolServiceBase.Parent.Controller.ListDigitalReceiverTemplates();
                    list.Clear();

                    foreach (DataRow template in templates.Rows)
                    {
                        // Convert.ToString on an enum member yields its name, so a row matches
                        // only when its TemplateType text equals that name in any letter case. For
                        // example, a TemplateType of "ixnedex" or "IXNEDEX" is kept, while a row
                        // of any other type is skipped.
                        if (string.Compare(Convert.ToString(template["TemplateType"], CultureInfo.CurrentCulture), Convert.ToString(DigitalReceiverTemplateType.IxneDex, CultureInfo.CurrentCulture), StringComparison.OrdinalIgnoreCase) == 0)
                        {
                            // Dictionary.Add throws on a TemplateId already in the cache, and the
                            // Id unboxing throws unless the column holds an Int32. Either
                            // exception ends the loop and goes to the catch, and rows read before
                            // the failure stay cached. With TemplateIds A, B, A, the cache keeps A
                            // and B and the error is displayed.
                            list.Add(template["TemplateId"].ToString(), (int)template["Id"]);
                        }
                    }
                }
                catch (Exception error)
                {
                    ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(error);
                }
            }

            // The values are bare Ids; the grid shows each one through ConvertTo, which turns it
            // back into its TemplateId text.
            return new StandardValuesCollection(list.Values);
        }

        /// <summary>
        /// True tells the grid that only the listed values are valid, so the property is picked
        /// from the list rather than typed freely.
        /// </summary>
        public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
        {
            return true;
        }

        /// <summary>
        /// Accepts long as a target type in addition to whatever Int32Converter accepts; every
        /// other target type is decided by the base class.
        /// </summary>
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            bool result = false;

            // A NotSupportedException from the base check is reported, and the method then answers
            // false.
            try
            {
                if (destinationType == typeof(long))
                {
                    result = true;
                }
                else
                {
                    result = base.CanConvertTo(context, destinationType);
                }
            }
            catch (NotSupportedException cannotConvert)
            {
                ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(cannotConvert);
            }

            return result;
        }

        /// <summary>
        /// Produces the text the grid shows for an Id. Only an int value converted to string uses
        /// the cache; any other pairing is handed to Int32Converter.
        /// </summary>
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            // Starting from an empty string means that an Id with no matching template, or a
            // conversion that fails with NotSupportedException, displays as blank text rather than
            // as a number.
            object result = string.Empty;

            try
            {
                if (destinationType == typeof(string) && value is int)
                {
                    // An Id not in the cache triggers one refresh, which covers an Id set before
                    // the drop-down was ever opened. If the refresh still lacks it, or the context
                    // cannot supply the controller, the loop below finds nothing and the result
                    // stays empty.
                    if (!list.ContainsValue((int)value))
                    {
                        GetStandardValues(context);
                    }

                    // The cache is keyed by text, so finding the text for an Id needs a linear
                    // scan, and the first match ends it. With a cache of Alpha to 5 and Beta to 9,
                    // value 9 gives "Beta". Value 7 refreshes, still misses, and gives an empty
                    // string.
                    foreach (var entry in list)
                    {
                        if (entry.Value == (int)value)
                        {
                            result = entry.Key;
                            break;
                        }
                    }
                }
                else
                {
                    // Covers non-int values, such as a long, and target types other than string,
                    // using the base converter's own rules.
                    result = base.ConvertTo(context, culture, value, destinationType);
                }
            }
            catch (NotSupportedException cannotConvert)
            {
                // Context may be null on this path, and the check keeps the error report from
                // dereferencing it; the empty result is returned either way.
                if (context != null)
                {
                    ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(cannotConvert);
                }
            }

            return result;
        }

        /// <summary>
        /// Reporting string as a source type lets text from the grid reach ConvertFrom; other
        /// source types follow Int32Converter.
        /// </summary>
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            bool result = false;

            try
            {
                if (sourceType == typeof(string))
                {
                    result = true;
                }
                else
                {
                    result = base.CanConvertFrom(context, sourceType);
                }
            }
            catch (NotSupportedException cannotConvert)
            {
                ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(cannotConvert);
            }

            return result;
        }

        /// <summary>
        /// Turns the TemplateId text chosen in the grid back into the template Id stored in the
        /// property. The cache is read but never refreshed here, so this relies on an earlier
        /// GetStandardValues or ConvertTo call on this converter instance having filled it.
        /// </summary>
        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            object result = null;

            try
            {
                string stringValue = value as string;

                // The lookup uses the dictionary's default ordinal, case-sensitive comparison.
                // Text "Alpha" in a cache holding Alpha to 5 returns 5, while "alpha" misses and
                // falls through to the base converter.
                if (stringValue != null && list.ContainsKey(stringValue))
                {
                    result = list[stringValue];
                }
                else
                {
                    // Unlisted text and non-string values go to Int32Converter, which reads a
                    // numeric string as a number, so "12" gives 12 when no cached template carries
                    // the TemplateId "12". A cached TemplateId made of digits takes priority over
                    // that numeric reading.
                    result = base.ConvertFrom(context, culture, value);
                }
            }
            catch (NotSupportedException cannotConvert)
            {
                // Only NotSupportedException is caught, so the method reports it and returns null;
                // any other exception type raised by the base converter reaches the caller.
                if (context != null)
                {
                    ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(cannotConvert);
                }
            }

            return result;
        }
    }

    /// <summary>
    /// Same rules as IxneDexAddressMappingTemplateIdConverter, but the list holds
    /// only templates of type DigitalReceiverTemplateType.Redcare.
    /// </summary>
    public class RedcareAddressMappingTemplateIdConverter : Int32Converter
    {
        /// <summary>
        /// Each converter instance holds its own cache, so the Redcare entries here stay apart from
        /// those of every other converter class in this file.
        /// </summary>
        private Dictionary<string, int> list = new Dictionary<string, int>();

        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            return true;
        }

        /// <summary>
        /// Same refresh steps as the IxneDex converter. Fetching happens before Clear, so a failed
        /// listing leaves the old entries in place and they are returned.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "All exceptions handled at this point.")]
        public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            ExternalConnectionFormat protocolServiceBase = context != null ? context.Instance as ExternalConnectionFormat : null;

            if (protocolServiceBase != null)
            {
                try
                {
                    DataTable templates = protocolServiceBase.Parent.Controller.ListDigitalReceiverTemplates();
                    list.Clear();

                    foreach (DataRow template in templates.Rows)
                    {
                        // The whole TemplateType text must equal the Redcare member name, ignoring
                        // case. A row whose type text is RedcareConversion therefore does not
                        // match here.
                        if (string.Compare(Convert.ToString(template["TemplateType"], CultureInfo.CurrentCulture), Convert.ToString(DigitalReceiverTemplateType.Redcare, CultureInfo.CurrentCulture), StringComparison.OrdinalIgnoreCase) == 0)
                        {
                            // A repeated TemplateId among Redcare rows throws from Add, and the
                            // catch leaves the rows added so far in the cache.
                            list.Add(template["TemplateId"].ToString(), (int)template["Id"]);
                        }
                    }
                }
                catch (Exception error)
                {
                    ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(error);
                }
            }

            return new StandardValuesCollection(list.Values);
        }

        /// <summary>
        /// Keeps the property limited to the Redcare templates returned by GetStandardValues.
        /// </summary>
        public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
        {
            return true;
        }

        /// <summary>
        /// Adds long as a target type; the remaining answers come from Int32Converter.
        /// </summary>
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            bool result = false;

            try
            {
                if (destinationType == typeof(long))
                {
                    result = true;
                }
                else
                {
                    result = base.CanConvertTo(context, destinationType);
                }
            }
            catch (NotSupportedException cannotConvert)
            {
                ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(cannotConvert);
            }

            return result;
        }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            object result = string.Empty;

            try
            {
                if (destinationType == typeof(string) && value is int)
                {
                    // A miss refreshes once. This is how an Id loaded before the drop-down was
                    // opened gets its text on first display.
                    if (!list.ContainsValue((int)value))
                    {
                        GetStandardValues(context);
                    }

                    // Scans for the first entry whose Id equals the value; with no match, the
                    // result remains an empty string.
                    foreach (var entry in list)
                    {
                        if (entry.Value == (int)value)
                        {
                            result = entry.Key;
                            break;
                        }
                    }
                }
                else
                {
                    result = base.ConvertTo(context, culture, value, destinationType);
                }
            }
            catch (NotSupportedException cannotConvert)
            {
                // Skips the error report when no context was given, and still returns the empty
                // result.
                if (context != null)
                {
                    ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(cannotConvert);
                }
            }

            return result;
        }

        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            bool result = false;

            try
            {
                if (sourceType == typeof(string))
                {
                    result = true;
                }
                else
                {
                    result = base.CanConvertFrom(context, sourceType);
                }
            }
            catch (NotSupportedException cannotConvert)
            {
                ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(cannotConvert);
            }

            return result;
        }

        /// <summary>
        /// Maps chosen Redcare TemplateId text back to its Id using the cache filled earlier,
        /// without calling the controller.
        /// </summary>
        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            object result = null;

            try
            {
                string stringValue = value as string;

                // A case-sensitive key match; text not in the cache is passed on to Int32Converter
                // below.
                if (stringValue != null && list.ContainsKey(stringValue))
                {
                    result = list[stringValue];
                }
                else
                {
                    result = base.ConvertFrom(context, culture, value);
                }
            }
            catch (NotSupportedException cannotConvert)
            {
                // Only NotSupportedException is reported here, and null is returned for it.
                if (context != null)
                {
                    ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(cannotConvert);
                }
            }

            return result;
        }
    }

    /// <summary>
    /// Int32 property converter whose drop-down lists the controller's templates of type
    /// DigitalReceiverTemplateType.DigitalReceiverConversion. The property holds the template Id,
    /// and the grid shows the template's TemplateId text, following the same cache rules as the
    /// converters above.
    /// </summary>
    public class DigitalReceiverToOpenSolroviaConversionTemplateIdConverter : Int32Converter
    {
        /// <summary>
        /// Per-instance cache of DigitalReceiverConversion TemplateId text to Id, written only by
        /// GetStandardValues.
        /// </summary>
        private Dictionary<string, int> list = new Dictionary<string, int>();

        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            return true;
        }

        /// <summary>
        /// Returns the Ids of DigitalReceiverConversion templates. Without an
        /// ExternalConnectionFormat instance, it returns the cache untouched.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "All exceptions handled at this point.")]
        public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            ExternalConnectionFormat protocolServiceBase = context != null ? context.Instance as ExternalConnectionFormat : null;

            if (protocolServiceBase != null)
            {
                try
                {
                    // Listing before Clear keeps the previous entries if the controller call
                    // throws.
                    DataTable templates = protocolServiceBase.Parent.Controller.ListDigitalReceiverTemplates();
                    list.Clear();

                    foreach (DataRow template in templates.Rows)
                    {
                        // A row is kept only when its TemplateType text equals the
                        // DigitalReceiverConversion member name in any letter case.
                        if (string.Compare(Convert.ToString(template["TemplateType"], CultureInfo.CurrentCulture), Convert.ToString(DigitalReceiverTemplateType.DigitalReceiverConversion, CultureInfo.CurrentCulture), StringComparison.OrdinalIgnoreCase) == 0)
                        {
                            // A duplicate TemplateId or a non-Int32 Id ends the loop through the
                            // catch, with earlier rows still cached.
                            list.Add(template["TemplateId"].ToString(), (int)template["Id"]);
                        }
                    }
                }
                catch (Exception error)
                {
                    ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(error);
                }
            }

            return new StandardValuesCollection(list.Values);
        }

        /// <summary>
        /// Restricts the property to the listed DigitalReceiverConversion templates.
        /// </summary>
        public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
        {
            return true;
        }

        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            bool result = false;

            try
            {
                if (destinationType == typeof(long))
                {
                    result = true;
                }
                else
                {
                    result = base.CanConvertTo(context, destinationType);
                }
            }
            catch (NotSupportedException cannotConvert)
            {
                ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(cannotConvert);
            }

            return result;
        }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            object result = string.Empty;

            try
            {
                // Only an int shown as string goes through the cache; for example, Id 3 cached
                // under the text Gamma displays as "Gamma".
                if (destinationType == typeof(string) && value is int)
                {
                    // An uncached Id causes one refresh before the scan below.
                    if (!list.ContainsValue((int)value))
                    {
                        GetStandardValues(context);
                    }

                    foreach (var entry in list)
                    {
                        if (entry.Value == (int)value)
                        {
                            result = entry.Key;
                            break;
                        }
                    }
                }
                else
                {
                    // Other value and target types follow Int32Converter, and a
                    // NotSupportedException from it leaves the empty result.
                    result = base.ConvertTo(context, culture, value, destinationType);
                }
            }
            catch (NotSupportedException cannotConvert)
            {
                if (context != null)
                {
                    ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(cannotConvert);
                }
            }

            return result;
        }

        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            bool result = false;

            try
            {
                if (sourceType == typeof(string))
                {
                    result = true;
                }
                else
                {
                    result = base.CanConvertFrom(context, sourceType);
                }
            }
            catch (NotSupportedException cannotConvert)
            {
                ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(cannotConvert);
            }

            return result;
        }

        /// <summary>
        /// Reads the cache only, so text chosen from a drop-down filled earlier maps back to its
        /// Id.
        /// </summary>
        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            object result = null;

            try
            {
                string stringValue = value as string;

                // Exact, case-sensitive text match against the cached TemplateIds.
                if (stringValue != null && list.ContainsKey(stringValue))
                {
                    result = list[stringValue];
                }
                else
                {
                    // Unmatched input goes to Int32Converter; only a NotSupportedException from it
                    // is caught and yields null.
                    result = base.ConvertFrom(context, culture, value);
                }
            }
            catch (NotSupportedException cannotConvert)
            {
                if (context != null)
                {
                    ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(cannotConvert);
                }
            }

            return result;
        }
    }

    /// <summary>
    /// Int32 property converter whose drop-down lists templates of type
    /// DigitalReceiverTemplateType.MonitoringTechnologyConversion. The property holds the template
    /// Id, and the grid shows the TemplateId text, under the same rules as the converters above.
    /// </summary>
    public class IxneDexToOpenSolroviaConversionTemplateIdConverter : Int32Converter
    {
        private Dictionary<string, int> list = new Dictionary<string, int>();

        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            return true;
        }

        /// <summary>
        /// Fills this instance's cache with MonitoringTechnologyConversion templates only, and
        /// returns their Ids.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "All exceptions handled at this point.")]
        public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            ExternalConnectionFormat protocolServiceBase = context != null ? context.Instance as ExternalConnectionFormat : null;

            if (protocolServiceBase != null)
            {
                try
                {
                    DataTable templates = protocolServiceBase.Parent.Controller.ListDigitalReceiverTemplates();
                    list.Clear();

                    foreach (DataRow template in templates.Rows)
                    {
                        // The filter compares against the MonitoringTechnologyConversion member
                        // name, ignoring case.
                        if (string.Compare(Convert.ToString(template["TemplateType"], CultureInfo.CurrentCulture), Convert.ToString(DigitalReceiverTemplateType.MonitoringTechnologyConversion, CultureInfo.CurrentCulture), StringComparison.OrdinalIgnoreCase) == 0)
                        {
                            // Add fails on a TemplateId seen earlier in the table, and that
                            // failure is reported by the catch.
                            list.Add(template["TemplateId"].ToString(), (int)template["Id"]);
                        }
                    }
                }
                catch (Exception error)
                {
                    ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(error);
                }
            }

            return new StandardValuesCollection(list.Values);
        }

        public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
        {
            return true;
        }

        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            bool result = false;

            try
            {
                if (destinationType == typeof(long))
                {
                    result = true;
                }
                else
                {
                    result = base.CanConvertTo(context, destinationType);
                }
            }
            catch (NotSupportedException cannotConvert)
            {
                ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(cannotConvert);
            }

            return result;
        }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            object result = string.Empty;

            try
            {
                if (destinationType == typeof(string) && value is int)
                {
                    // A miss refreshes once; after that, the result stays empty if the Id is still
                    // absent.
                    if (!list.ContainsValue((int)value))
                    {
                        GetStandardValues(context);
                    }

                    // Scans values because the cache is keyed by text.
                    foreach (var entry in list)
                    {
                        if (entry.Value == (int)value)
                        {
                            result = entry.Key;
                            break;
                        }
                    }
                }
                else
                {
                    result = base.ConvertTo(context, culture, value, destinationType);
                }
            }
            catch (NotSupportedException cannotConvert)
            {
                if (context != null)
                {
                    ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(cannotConvert);
                }
            }

            return result;
        }

        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            bool result = false;

            try
            {
                if (sourceType == typeof(string))
                {
                    result = true;
                }
                else
                {
                    result = base.CanConvertFrom(context, sourceType);
                }
            }
            catch (NotSupportedException cannotConvert)
            {
                ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(cannotConvert);
            }

            return result;
        }

        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            object result = null;

            try
            {
                string stringValue = value as string;

                // Text present in the cache returns its Id directly; the controller is not
                // consulted.
                if (stringValue != null && list.ContainsKey(stringValue))
                {
                    result = list[stringValue];
                }
                else
                {
                    // Falls back to Int32Converter for text that is not a cached TemplateId, such
                    // as a numeric string.
                    result = base.ConvertFrom(context, culture, value);
                }
            }
            catch (NotSupportedException cannotConvert)
            {
                // A missing context skips the report, and null is returned.
                if (context != null)
                {
                    ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(cannotConvert);
                }
            }

            return result;
        }
    }

    /// <summary>
    /// Int32 property converter whose drop-down lists templates of type
    /// DigitalReceiverTemplateType.RedcareConversion. The property holds the template Id, and the
    /// grid shows the TemplateId text, under the same rules as the converters above.
    /// </summary>
    public class RedcareToOpenSolroviaConversionTemplateIdConverter : Int32Converter
    {
        private Dictionary<string, int> list = new Dictionary<string, int>();

        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            return true;
        }

        /// <summary>
        /// Refreshes the cache with RedcareConversion templates when the edited object is an
        /// ExternalConnectionFormat.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "All exceptions handled at this point.")]
        public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            ExternalConnectionFormat protocolServiceBase = context != null ? context.Instance as ExternalConnectionFormat : null;

            if (protocolServiceBase != null)
            {
                try
                {
                    DataTable templates = protocolServiceBase.Parent.Controller.ListDigitalReceiverTemplates();
                    list.Clear();

                    foreach (DataRow template in templates.Rows)
                    {
                        // Matches the RedcareConversion member name. A plain Redcare row is
                        // excluded, because the whole text must be equal.
                        if (string.Compare(Convert.ToString(template["TemplateType"], CultureInfo.CurrentCulture), Convert.ToString(DigitalReceiverTemplateType.RedcareConversion, CultureInfo.CurrentCulture), StringComparison.OrdinalIgnoreCase) == 0)
                        {
                            // Each kept row adds one entry, and a repeated TemplateId ends the
                            // fill through the catch.
                            list.Add(template["TemplateId"].ToString(), (int)template["Id"]);
                        }
                    }
                }
                catch (Exception error)
                {
                    ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(error);
                }
            }

            return new StandardValuesCollection(list.Values);
        }

        public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
        {
            return true;
        }

        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            bool result = false;

            try
            {
                if (destinationType == typeof(long))
                {
                    result = true;
                }
                else
                {
                    result = base.CanConvertTo(context, destinationType);
                }
            }
            catch (NotSupportedException cannotConvert)
            {
                ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(cannotConvert);
            }

            return result;
        }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            object result = string.Empty;

            try
            {
                if (destinationType == typeof(string) && value is int)
                {
                    // One refresh on a miss lets a newly listed RedcareConversion template show
                    // its text.
                    if (!list.ContainsValue((int)value))
                    {
                        GetStandardValues(context);
                    }

                    // The first entry whose Id equals the value supplies the displayed text.
                    foreach (var entry in list)
                    {
                        if (entry.Value == (int)value)
                        {
                            result = entry.Key;
                            break;
                        }
                    }
                }
                else
                {
                    result = base.ConvertTo(context, culture, value, destinationType);
                }
            }
            catch (NotSupportedException cannotConvert)
            {
                if (context != null)
                {
                    ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(cannotConvert);
                }
            }

            return result;
        }

        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            bool result = false;

            try
            {
                if (sourceType == typeof(string))
                {
                    result = true;
                }
                else
                {
                    result = base.CanConvertFrom(context, sourceType);
                }
            }
            catch (NotSupportedException cannotConvert)
            {
                ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(cannotConvert);
            }

            return result;
        }

        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            object result = null;

            try
            {
                string stringValue = value as string;

                // Case-sensitive lookup; an unmatched string continues to Int32Converter.
                if (stringValue != null && list.ContainsKey(stringValue))
                {
                    result = list[stringValue];
                }
                else
                {
                    // Base conversion covers numeric text and non-string values.
                    result = base.ConvertFrom(context, culture, value);
                }
            }
            catch (NotSupportedException cannotConvert)
            {
                if (context != null)
                {
                    ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(cannotConvert);
                }
            }

            return result;
        }
    }

    /// <summary>
    /// Same rules as the converters above, but the list holds only templates of type
    /// DigitalReceiverTemplateType.OpenSolroviaConversion.
    /// </summary>
    public class OpenSolroviaToDigitalReceiverConversionTemplateIdConverter : Int32Converter
    {
        /// <summary>
        /// Same members as the other converters; only the filter in GetStandardValues differs.
        /// </summary>
        private Dictionary<string, int> list = new Dictionary<string, int>();

        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            return true;
        }

        /// <summary>
        /// Rebuilds the cache from OpenSolroviaConversion rows and returns their Ids for the
        /// drop-down.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "All exceptions handled at this point.")]
        public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            ExternalConnectionFormat protocolServiceBase = context != null ? context.Instance as ExternalConnectionFormat : null;

            if (protocolServiceBase != null)
            {
                try
                {
                    // The controller is reached through the edited instance's Parent, and a
                    // failure here leaves the earlier cache intact.
                    DataTable templates = protocolServiceBase.Parent.Controller.ListDigitalReceiverTemplates();
                    list.Clear();

                    foreach (DataRow template in templates.Rows)
                    {
                        // Compares each row's TemplateType text with the OpenSolroviaConversion
                        // name, case-insensitively.
                        if (string.Compare(Convert.ToString(template["TemplateType"], CultureInfo.CurrentCulture), Convert.ToString(DigitalReceiverTemplateType.OpenSolroviaConversion, CultureInfo.CurrentCulture), StringComparison.OrdinalIgnoreCase) == 0)
                        {
                            list.Add(template["TemplateId"].ToString(), (int)template["Id"]);
                        }
                    }
                }
                catch (Exception error)
                {
                    ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(error);
                }
            }

            return new StandardValuesCollection(list.Values);
        }

        public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
        {
            return true;
        }

        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            bool result = false;

            try
            {
                if (destinationType == typeof(long))
                {
                    result = true;
                }
                else
                {
                    result = base.CanConvertTo(context, destinationType);
                }
            }
            catch (NotSupportedException cannotConvert)
            {
                ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(cannotConvert);
            }

            return result;
        }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            object result = string.Empty;

            try
            {
                if (destinationType == typeof(string) && value is int)
                {
                    // Refreshes once when the Id is absent; a still-missing Id displays as empty
                    // text.
                    if (!list.ContainsValue((int)value))
                    {
                        GetStandardValues(context);
                    }

                    // Linear search of the cache for the Id, stopping at the first match.
                    foreach (var entry in list)
                    {
                        if (entry.Value == (int)value)
                        {
                            result = entry.Key;
                            break;
                        }
                    }
                }
                else
                {
                    result = base.ConvertTo(context, culture, value, destinationType);
                }
            }
            catch (NotSupportedException cannotConvert)
            {
                if (context != null)
                {
                    ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(cannotConvert);
                }
            }

            return result;
        }

        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            bool result = false;

            try
            {
                if (sourceType == typeof(string))
                {
                    result = true;
                }
                else
                {
                    result = base.CanConvertFrom(context, sourceType);
                }
            }
            catch (NotSupportedException cannotConvert)
            {
                ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(cannotConvert);
            }

            return result;
        }

        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            object result = null;

            try
            {
                string stringValue = value as string;

                // Only text already cached by a previous fill converts through the dictionary.
                if (stringValue != null && list.ContainsKey(stringValue))
                {
                    result = list[stringValue];
                }
                else
                {
                    // Anything else follows Int32Converter's rules for converting to an int.
                    result = base.ConvertFrom(context, culture, value);
                }
            }
            catch (NotSupportedException cannotConvert)
            {
                // Reports a NotSupportedException only when a context exists, then returns null.
                if (context != null)
                {
                    ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(cannotConvert);
                }
            }

            return result;
        }
    }

    /// <summary>
    /// Same rules as the converters above, but the list holds only templates of type
    /// DigitalReceiverTemplateType.OpenSolroviaToMonitoringTechnologyConversion.
    /// </summary>
    public class OpenSolroviaToIxneDexConversionTemplateIdConverter : Int32Converter
    {
        /// <summary>
        /// Same members as the other converters; the filter in GetStandardValues uses
        /// OpenSolroviaToMonitoringTechnologyConversion.
        /// </summary>
        private Dictionary<string, int> list = new Dictionary<string, int>();

        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            return true;
        }

        /// <summary>
        /// Collects OpenSolroviaToMonitoringTechnologyConversion templates into the cache and
        /// returns their Ids.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "All exceptions handled at this point.")]
        public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            ExternalConnectionFormat protocolServiceBase = context != null ? context.Instance as ExternalConnectionFormat : null;

            if (protocolServiceBase != null)
            {
                try
                {
                    DataTable templates = protocolServiceBase.Parent.Controller.ListDigitalReceiverTemplates();
                    list.Clear();

                    foreach (DataRow template in templates.Rows)
                    {
                        // A row whose type text is MonitoringTechnologyConversion does not match
                        // here, since the full member name must be equal.
                        if (string.Compare(Convert.ToString(template["TemplateType"], CultureInfo.CurrentCulture), Convert.ToString(DigitalReceiverTemplateType.OpenSolroviaToMonitoringTechnologyConversion, CultureInfo.CurrentCulture), StringComparison.OrdinalIgnoreCase) == 0)
                        {
                            list.Add(template["TemplateId"].ToString(), (int)template["Id"]);
                        }
                    }
                }
                catch (Exception error)
                {
                    ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(error);
                }
            }

            return new StandardValuesCollection(list.Values);
        }

        public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
        {
            return true;
        }

        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            bool result = false;

            try
            {
                if (destinationType == typeof(long))
                {
                    result = true;
                }
                else
                {
                    result = base.CanConvertTo(context, destinationType);
                }
            }
            catch (NotSupportedException cannotConvert)
            {
                ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(cannotConvert);
            }

            return result;
        }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            object result = string.Empty;

            try
            {
                if (destinationType == typeof(string) && value is int)
                {
                    // A cache miss triggers one refresh from the controller before the scan.
                    if (!list.ContainsValue((int)value))
                    {
                        GetStandardValues(context);
                    }

                    // Scans entries for the Id; if none matches, the empty-string result is kept.
                    foreach (var entry in list)
                    {
                        if (entry.Value == (int)value)
                        {
                            result = entry.Key;
                            break;
                        }
                    }
                }
                else
                {
                    result = base.ConvertTo(context, culture, value, destinationType);
                }
            }
            catch (NotSupportedException cannotConvert)
            {
                if (context != null)
                {
                    ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(cannotConvert);
                }
            }

            return result;
        }

        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            bool result = false;

            try
            {
                if (sourceType == typeof(string))
                {
                    result = true;
                }
                else
                {
                    result = base.CanConvertFrom(context, sourceType);
                }
            }
            catch (NotSupportedException cannotConvert)
            {
                ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(cannotConvert);
            }

            return result;
        }

        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            object result = null;

            try
            {
                string stringValue = value as string;

                // Cached TemplateId text returns its Id; the match is case-sensitive.
                if (stringValue != null && list.ContainsKey(stringValue))
                {
                    result = list[stringValue];
                }
                else
                {
                    // Uncached text or other input is converted by Int32Converter.
                    result = base.ConvertFrom(context, culture, value);
                }
            }
            catch (NotSupportedException cannotConvert)
            {
                // Without a context, the NotSupportedException is not reported, and null is still
                // returned.
                if (context != null)
                {
                    ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(cannotConvert);
                }
            }

            return result;
        }
    }
}
