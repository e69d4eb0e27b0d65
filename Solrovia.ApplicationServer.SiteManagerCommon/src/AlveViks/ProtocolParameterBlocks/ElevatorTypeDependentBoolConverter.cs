using System;
using System.ComponentModel;
#pragma warning disable CA1031

namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.ProtocolParameterBlocks
{
    /// <summary>
    /// Converter that determines if the boolean value need to be diabled and reset
    /// </summary>
    internal class ElevatorTypeDependentBoolConverter : NoTextBooleanConverter
    {
        /// <summary>
        /// Gets a value indicating whether the object supports a standard set of values
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            var standardValuesSupported = false;
            try
            {
                var parameter = context.Instance as ElevatorInterfaceOverSerialGeneralParameter;
                if (parameter != null)
                {
                    // Only the KoneMK1 elevator type enables the option; any other type or
                    // instance leaves it false.
                    standardValuesSupported = parameter.ElevatorType == ElevatorType.KoneMK1;
                }

                // The check box is disabled whenever standard values are not supported, so it also
                // runs for instances of other types.
                TypeConverterUtilities.DisableCheckBox(context.PropertyDescriptor, !standardValuesSupported);
            }
            catch(Exception exception)
            {
                ((Attributes.IPropertyObject)context.Instance).DisplayProvider.DisplayError(exception);
            }

            return standardValuesSupported;
        }

        /// <summary>
        /// Input is accepted only when the check box is enabled, so both follow the same
        /// elevator-type rule.
        /// </summary>
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            return GetStandardValuesSupported(context);
        }
    }
}
