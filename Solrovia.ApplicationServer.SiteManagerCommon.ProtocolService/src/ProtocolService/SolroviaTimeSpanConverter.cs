namespace Solrovia.ApplicationServer.SiteManagerCommon.ProtocolService
{
    using System;
    using System.ComponentModel;
    using System.Diagnostics.CodeAnalysis;
    using System.Globalization;
    using Solrovia.Attributes;

    /// <summary>
    /// Type converter for time spans
    /// </summary>
    public class SolroviaTimeSpanConverter : TimeSpanConverter
    {
        /// <summary>
        /// Ignore the convert resend if in recursive mode of converting too
        /// </summary>
        private bool ignoreConvertRequest;

        /// <summary>
        /// Initializes a new instance of the <see cref="SolroviaTimeSpanConverter" /> class
        /// </summary>
        public SolroviaTimeSpanConverter()
        {
        }

        /// <inheritdoc />
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            object result = null;
            try
            {
                var str = value as string;
                if (str != null)
                {
                    TimeSpan span;
                    // Standard TimeSpan text is tried first; the manual split below runs only when
                    // that fails.
                    bool isParsingSuccess = TimeSpan.TryParse(str, out span);
                    if (!isParsingSuccess)
                    {
                        int seconds = 0, minutes = 0, hours = 0;
                       
                        // Three colon-separated integers are accepted even beyond normal ranges,
                        // with the overflow carried upward. For example, "1:75:90" gives 90 s = 1
                        // min 30 s, then 76 min = 1 h 16 min, so 2:16:30.
                        string[] values = str.Split(new char[] {':'});
                        if (values.Length == 3)
                        {
                            hours = int.Parse(values[0], culture);
                            minutes = int.Parse(values[1], culture);
                            seconds = int.Parse(values[2], culture);
                            minutes += seconds / 60;
                            hours += minutes / 60;
                            

                            span = new TimeSpan(hours, minutes % 60, seconds % 60);
                        }
                    }
                    
                    // When parsing fails and the text does not have three parts, span holds the
                    // zero value TryParse left in it.
                    result = span;
                }
                else
                {
                    result = base.ConvertFrom(context, culture, value);
                }
            }
            catch (Exception)
            {
                // The flag stops a second message if ConvertFrom is re-entered while the message
                // is showing.
                if (!this.ignoreConvertRequest)
                {
                    this.ignoreConvertRequest = true;
                    ((IPropertyObject)context.Instance).DisplayProvider.DisplayInfo("Invalid_NumberOfMinutes", "MessageBoxInfoCaption");
                    this.ignoreConvertRequest = false;

                    // do not call this.ConvertFrom(context, culture, value) again as it will try to convert back to standard type
                }
            }

            // a message dialog will be shown to users if there is an exception thrown at this point and a TimeSpan(0, 0, 0) is returned to the client. 
            if (result == null)
            {
                result = new TimeSpan(0, 0, 0);
            }

            return result;
        }
    }
}
