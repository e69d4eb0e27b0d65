namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
    using System;
    using System.ComponentModel;
    using System.Diagnostics.CodeAnalysis;
    using Solrovia.Attributes;

    /// <summary>
    /// This class represents report threshold's static pulses led properties.
    /// </summary>
    internal class CountReportThresholdDependentIntConverter : Int32Converter
    {
        /// <summary>
        /// Gets a value indicating whether the control provides scope of selection for the
        /// property for which this converter is being used
        /// </summary>
        /// <param name="context">An System.ComponentModel.ITypeDescriptorContext that provides
        /// a formatting context</param>
        /// <param name="sourceType">Source type.</param>
        /// <returns>Returns true is can convert else false .</returns>
        /// TRACKER #7570: introduced CA1031 message supression.
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "See method documentation.")]
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType) 
        {
            // Ignores sourceType. Typed text converts only for a normal pulse counter attached to
            // a device; for every other instance the answer is false, so no entered text is
            // converted.
            bool supported = false;

            try
            {
                Counter counter = context.Instance as Counter;
                if (counter != null)
                {
                    supported = counter.Category == CounterCategory.NormalPulseCounter && counter.DeviceId > 0;
                }
            }
            catch (Exception e)
            {
                (context.Instance as IPropertyObject).DisplayProvider.DisplayError(e);
            }

            return supported;
        }
    }
}
