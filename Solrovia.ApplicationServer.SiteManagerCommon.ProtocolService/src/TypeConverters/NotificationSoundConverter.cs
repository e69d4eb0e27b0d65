using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using Solrovia.Configuration;
using Solrovia.ApplicationServer.SiteManagerCommon.Configuration;
using System.Globalization;
using Solrovia.Attributes;

namespace Solrovia.ApplicationServer.SiteManagerCommon.TypeConverters
{
    /// <summary>
    /// NotificationSoundConverter.
    /// </summary>
    public class NotificationSoundConverter : BooleanConverter
    {
        /// <summary>
        /// Converts the value to the specified destination type.
        /// </summary>
        /// <param name="context">ITypeDescriptorContext.</param>
        /// <param name="culture">CultureInfo.</param>
        /// <param name="value">Object.</param>
        /// <param name="destinationType">Type.</param>
        /// <returns>Always an empty string.</returns>
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            //Do not convert, the displayed text is always empty.
            return string.Empty;
        }

        /// <summary>
        /// Checks whether the value can be converted from the source type.
        /// </summary>
        /// <param name="context">ITypeDescriptorContext.</param>
        /// <param name="sourceType">Type.</param>
        /// <returns>Always false.</returns>
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            // No source type is accepted, so the value cannot be typed in as text. ConvertTo shows
            // it as an empty string whatever the value and destination type.
            return false;
        }

        /// <summary>
        /// Converts from a specified value.
        /// </summary>
        /// <param name="context">ITypeDescriptorContext.</param>
        /// <param name="culture">CultureInfo.</param>
        /// <param name="value">Object.</param>
        /// <returns>Always null.</returns>
        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            // Any input, including a valid Boolean string, converts to null rather than a Boolean.
            return null;
        }
    }
}
