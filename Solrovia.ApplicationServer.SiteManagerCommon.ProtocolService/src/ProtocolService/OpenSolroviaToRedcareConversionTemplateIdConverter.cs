/*
 * Lets a property grid pick a digital receiver template of the DigitalProtocolToRedcareConversion
 * type by its TemplateId text while the property stores the template's integer row Id.
 * GetStandardValues reads the templates through the controller of the ExternalConnectionFormat's
 * parent, rebuilds the shared dictionary from matching rows and returns the Ids. ConvertTo maps an
 * Id to its text, reloading when the Id is unknown, and ConvertFrom maps text back. No entry for 0
 * is added, so an Id with no matching row, 0 included, is shown as empty text.
 */
namespace Solrovia.ApplicationServer.SiteManagerCommon.ProtocolService
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Diagnostics.CodeAnalysis;
    using System.Globalization;
    using Solrovia.ApplicationServer.SiteManagerCommon.Interfaces;
    using Solrovia.Messaging.Enums;
    using Solrovia.Attributes;
    using Solrovia.ResourceManagement;

    /// <summary>
    /// Type converter for digital receiver templates
    /// </summary>
    public class OpenSolroviaToRedcareConversionTemplateIdConverter : Int32Converter
    {
        /// <summary>
        /// Dictionary containing the customer ID (as a string), and the absolute ID as an int
        /// </summary>
        private Dictionary<string, int> list = new Dictionary<string, int>();
        
        /// <inheritdoc />
        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            return true;
        }

        /// <inheritdoc />
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "All exceptions handled at this point.")]
        public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            // Templates come only from an ExternalConnectionFormat; any other instance leaves the
            // dictionary as it was.
            var dpConfiguration = context.Instance as ExternalConnectionFormat;
            if (dpConfiguration != null)
            {
                try
                {
                    // The format has no controller of its own, so its parent connection's
                    // controller is used.
                    IProtocolServiceController dpConfigurationController = dpConfiguration.Parent.Controller;

                    DataTable templates = dpConfigurationController.ListDigitalReceiverTemplates();
                    // Each call replaces the previous list; if an exception is thrown partway, the
                    // rows added before it remain.
                    this.list.Clear();
                    foreach (DataRow row in templates.Rows)
                    {
                        // Ordinal, case-insensitive comparison of the row's TemplateType with the
                        // enum member's name.
                        if (string.Compare(row["TemplateType"].ToString(), DigitalReceiverTemplateType.DigitalProtocolToRedcareConversion.ToString(), StringComparison.OrdinalIgnoreCase) == 0)
                        {
                            // A repeated TemplateId makes Add throw; the catch reports it and
                            // later rows are skipped.
                            this.list.Add(row["TemplateId"].ToString(), (int)row["Id"]);
                        }
                    }
                }
                catch (Exception ex)
                {
                    ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
                }
            }

            // Return the names of the list. This is used by the property grid for showing a combobox with a list of the user defined Ids.
            return new StandardValuesCollection(this.list.Values);
        }

        /// <inheritdoc />
        public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
        {
            // The template Id must be in by the list returned by GetStandardValues.
            return true;
        }

        /// <inheritdoc />
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            var result = false;

            try
            {
                // Adds long as a reported target alongside Int32Converter's own targets.
                if (destinationType == typeof(long))
                {
                    result = true;
                }
                else
                {
                    result = base.CanConvertTo(context, destinationType);
                }
            }
            catch (NotSupportedException ex)
            {
                ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
            }

            return result;
        }

        /// <inheritdoc />
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            object result = string.Empty;

            try
            {
                // Only int-to-string is resolved through the dictionary; other conversions are
                // delegated to Int32Converter.
                if (destinationType == typeof(string) && value is int)
                {
                    // One reload is attempted for an unknown Id so a value can be shown without
                    // opening the drop-down first.
                    if (context != null && !this.list.ContainsValue((int)value))
                    {
                        this.GetStandardValues(context);
                    }

                    // Example: with {"R1"→4}, value 4 yields "R1"; value 0, with no row, yields
                    // the empty string.
                    foreach (KeyValuePair<string, int> pair in this.list)
                    {
                        if (pair.Value == (int)value)
                        {
                            result = pair.Key;
                            break;
                        }
                    }
                }
                else
                {
                    result = base.ConvertTo(context, culture, value, destinationType);
                }
            }
            catch (NotSupportedException ex)
            {
                // Without a context the error cannot be shown, so it is dropped and the empty
                // string is returned.
                if (context != null)
                {
                    ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
                }
            }

            return result;
        }

        /// <inheritdoc />
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            var result = false;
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
            catch (NotSupportedException ex)
            {
                ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
            }

            return result;
        }

        /// <inheritdoc />
        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            object result = null;

            try
            {
                var str = value as string;

                // Known text returns its Id; anything else, such as numeric text, goes to
                // Int32Converter.
                if (str != null && this.list.ContainsKey(str))
                {
                    result = this.list[str];
                }
                else
                {
                    result = base.ConvertFrom(context, culture, value);
                }
            }
            catch (NotSupportedException ex)
            {
                // On NotSupportedException from the base, null is returned and reported only when
                // a context exists.
                if (context != null)
                {
                    ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
                }
            }

            return result;
        }
    }
}
