/*
 * Supplies property-grid type converters for keypad properties. The display-area converter makes
 * the field accept only its standard values. The Sonalert converter enables or disables its check
 * box according to the keypad's EnableSonalertForDayDelayInputs flag. The mode converter offers
 * two localized labels mapped to false and true. Exceptions in the two latter converters are shown
 * through the instance's display provider.
 */
#define CODE_ANALYSIS

using System;
using System.ComponentModel;
using System.Data;
using System.Diagnostics.CodeAnalysis;
using Solrovia.Attributes;
using Solrovia.Messaging;
using Solrovia.Serialization;
using Solrovia.ResourceManagement;

namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
    public class DisplayAreaCollectionConverter : StringConverter
	{
        /// <summary>
        /// DisplayAreaCollectionConverter always returns true for GetStandardValuesExclusive.
        /// </summary>
        public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
        {
            // Returning true tells the property grid the value must come from the standard values,
            // not from free typed text.
            return true;
        }

    }

    public class EnableSonalertForDayDelayInputsDependentConverter: NoTextBooleanConverter
    {
        /// <summary>
        /// Standard values are supported only when the instance's EnableSonalertForDayDelayInputs is true;
        /// otherwise the check box is disabled.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            // Stays false when the instance is not a Keypad, so the check box is then disabled.
            bool enableSonalertForDayDelayInputs = false;

            try
            {
                Keypad keypads = context.Instance as Keypad;

                if (keypads != null)
                {
                    enableSonalertForDayDelayInputs = keypads.EnableSonalertForDayDelayInputs;

                }

                // The flag is negated because the call takes a disable flag: false on the keypad
                // disables the check box.
                TypeConverterUtilities.DisableCheckBox(context.PropertyDescriptor, !enableSonalertForDayDelayInputs);
            }
            catch (Exception ex)
            {
                ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
            }

            // After an exception this returns whatever was read before it, false if nothing was.
            return enableSonalertForDayDelayInputs;
        }
    }

    public class EnableNewModeConverter: TextBooleanConverter
    {
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            StandardValuesCollection stdValues = null;

            try
            {
                // List is cleared first, so each call rebuilds the two entries from current
                // resource strings instead of adding to earlier ones.
                List.Clear();
                List.Add(ResourceManager.GetString("Keypad_Boolean_ClassicMode"), false);
                List.Add(ResourceManager.GetString("Keypad_Boolean_NewMode"), true);

                // The standard values are the booleans stored as values, while the localized
                // labels are the keys.
                stdValues = new StandardValuesCollection(List.Values);				
            }
            catch (Exception ex)
            {
                ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
            }

            // Null is returned if building the list failed.
            return stdValues;
        }
    }
}
