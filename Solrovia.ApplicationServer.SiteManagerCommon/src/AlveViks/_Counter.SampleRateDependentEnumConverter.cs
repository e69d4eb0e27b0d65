namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
    using System;
    using System.ComponentModel;
    using System.Diagnostics.CodeAnalysis;
    using Solrovia.ApplicationServer.Common;
    using Solrovia.Attributes;

    /// <summary>
    /// Class to handle sampleRate display in PropertyExplorer EnumEditor
    /// </summary>
    internal class SampleRateDependentEnumConverter : SolroviaResourceEnumConverter
    {
        /// <summary>
        /// Initializes a new instance of the SampleRateDependentEnumConverter class.
        /// </summary>
        /// <param name="type">Type given.</param>
        public SampleRateDependentEnumConverter(Type type)
            : base(type)
        {
        }
        
        /// <summary>
        /// Returns whether this collection of values is valid
        /// </summary>
        /// <param name="context">Formatting context</param>
        /// <returns>returns whether the converter is enabled</returns>
        /// TRACKER #7578: introduced CA1031 message supression.
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "See method documentation.")]
        public override bool IsEnabled(ITypeDescriptorContext context)
        {
            bool isEnabled = false;

            try
            {
                Counter counter = context.Instance as Counter;

                if (counter != null)
                {
                    // Enabled only for a normal pulse counter attached to a device (DeviceId above
                    // zero). Any other instance, including objects that are not a Counter, leaves
                    // the sample rate disabled.
                    isEnabled = counter.Category == CounterCategory.NormalPulseCounter && counter.DeviceId > 0;
                }
            }
            catch (Exception e)
            {
                (context.Instance as IPropertyObject).DisplayProvider.DisplayError(e);
            }

            return isEnabled;
        }
    }
}
