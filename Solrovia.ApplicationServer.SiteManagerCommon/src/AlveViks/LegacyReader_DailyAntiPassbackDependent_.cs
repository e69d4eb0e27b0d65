/*
 * Holds converters that enable or disable single LegacyReader properties from the reader's current
 * settings. Each one casts the context instance to LegacyReader, decides a boolean from its
 * category, model, LED operation or feature flags, and reports any exception through the
 * instance's display provider instead of throwing. The checkbox converters also call
 * TypeConverterUtilities.DisableCheckBox with the inverse of that answer, and their CanConvertFrom
 * repeats GetStandardValuesSupported. The numeric ones decide only in CanConvertFrom.
 */
using Solrovia.Emcs.Translation.Zendenex.Configuration;
using Solrovia.Attributes;
using System;
using System.ComponentModel;

namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
    public class AntiPassbackDependent : NoTextBooleanConverter
    {
        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            // Starts true, so an instance that is not a LegacyReader leaves the checkbox enabled.
            // Only a reader outside the AntiPassback category turns it off.
            bool result = true;
            try
            {
                LegacyReader obj = context.Instance as LegacyReader;

                if (obj != null)
                {
                    if (obj.Category != ReaderCategoryType.AntiPassback)
                        result = false;
                }
                              
                // Runs each time the answer is computed, so the checkbox state follows the
                // category whenever the grid asks. A null context throws before this point; the
                // error is reported and true is returned.
                TypeConverterUtilities.DisableCheckBox(context.PropertyDescriptor, !result);
            }
            catch (Exception ex)
            {
                (context?.Instance as IPropertyObject)?.DisplayProvider?.DisplayError(ex);
            }

            return result;
        }

        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            Boolean result = GetStandardValuesSupported(context);
            return result;
        }
    }

    public class DailyAntiPassbackDependent : Int32Converter
    {
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            // Editable only for an AntiPassback reader with AntiPassbackEnableDailyPassback off.
            // For example, an AntiPassback reader with that flag on returns false, as does a
            // reader in any other category. An instance that is not a LegacyReader returns true.
            bool result = true;
            try
            {
                LegacyReader obj = context.Instance as LegacyReader;

                if (obj != null)
                {
                    if (obj.Category != ReaderCategoryType.AntiPassback)
                    {
                        result = false;
                    }
                    else
                    {
                        if(obj.AntiPassbackEnableDailyPassback)
                            result = false;
                    }
                }

            }
            catch (Exception ex)
            {
                (context?.Instance as IPropertyObject)?.DisplayProvider?.DisplayError(ex);
            }

            return result;
        }
    }

    public class DailyAntiPassbackDependentAndHourMinSecConverter : Common.HourMinSecConverter
    {
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            // Same rule as DailyAntiPassbackDependent, applied on the HourMinSecConverter base:
            // false outside AntiPassback or when daily passback is enabled.
            bool result = true;
            try
            {
                LegacyReader obj = context.Instance as LegacyReader;

                if (obj != null)
                {
                    if (obj.Category != ReaderCategoryType.AntiPassback)
                    {
                        result = false;
                    }
                    else
                    {
                        if (obj.AntiPassbackEnableDailyPassback)
                            result = false;
                    }
                }

            }
            catch (Exception ex)
            {
                (context?.Instance as IPropertyObject)?.DisplayProvider?.DisplayError(ex);
            }

            return result;
        }
    }

    public class StarKeyDependent : NoTextBooleanConverter
    {
        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            // Starts false, so an instance that is not a LegacyReader, or a caught error, reports
            // the feature as unavailable. With a non-LegacyReader instance the checkbox is also
            // disabled.
            bool isEnabled = false;
            try
            {
                LegacyReader obj = context.Instance as LegacyReader;

                if (obj != null)
                {

                    // Eight reader models support the star key; every other model falls to
                    // default.
                    switch (obj.Model)
                    {
                        case ReaderModelType.SmartRdr1Prox:
                        case ReaderModelType.SmrtRdr2:
                        case ReaderModelType.Cp5Prox:
                        case ReaderModelType.Cp10Prox:
                        case ReaderModelType.Cp11Prox:
                        case ReaderModelType.Cp12Pin:
                        case ReaderModelType.Cp16Mif:
                        case ReaderModelType.Cp17DesfireSfi:
                            isEnabled = true;
                            break;

                        default:
                            isEnabled = false;
                            break;
                    }
                }
                // Passes the inverse of isEnabled, which disables the checkbox for unsupported
                // models.
                TypeConverterUtilities.DisableCheckBox(context.PropertyDescriptor, !isEnabled);
            }
            catch (Exception ex)
            {
                (context?.Instance as IPropertyObject)?.DisplayProvider?.DisplayError(ex);
            }

            return isEnabled;
        }

        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            // Checking text input recomputes the model test and reapplies the checkbox state as a
            // side effect.
            Boolean result = GetStandardValuesSupported(context);
            return result;
        }
    }

    public class KeyClickDependent : NoTextBooleanConverter
    {
        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            bool isEnabled = false;
            try
            {
                LegacyReader obj = context.Instance as LegacyReader;

                if (obj != null)
                {

                    // Key click applies only to Cp4Prox and Cp6Prox. Any other model, or an
                    // instance that is not a LegacyReader, disables the checkbox.
                    switch (obj.Model)
                    {
                        case ReaderModelType.Cp4Prox:
                        case ReaderModelType.Cp6Prox:
                            isEnabled = true;
                            break;

                        default:
                            isEnabled = false;
                            break;
                    }
                }
                TypeConverterUtilities.DisableCheckBox(context.PropertyDescriptor, !isEnabled);
            }
            catch (Exception ex)
            {
                (context?.Instance as IPropertyObject)?.DisplayProvider?.DisplayError(ex);
            }

            return isEnabled;
        }

        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            Boolean result = GetStandardValuesSupported(context);
            return result;
        }
    }

    public class GreenLedValidDependent : Int32Converter
    {
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            // True unless GreenLedValidCardOperation is LowForReadDelay; with that setting, the
            // property using this converter rejects text input. An instance that is not a
            // LegacyReader returns true.
            bool result = true;
            try
            {
                LegacyReader obj = context.Instance as LegacyReader;

                if (obj != null)
                {
                    if (obj.GreenLedValidCardOperation == LimitedLedBuzzerOperation.LowForReadDelay)
                    {
                        result = false;
                    }
                }
            }
            catch (Exception ex)
            {
                (context?.Instance as IPropertyObject)?.DisplayProvider?.DisplayError(ex);
            }

            return result;
        }
    }

    public class RedLedInvalidDependent : Int32Converter
    {
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            // Mirrors the green LED rule for the red LED: RedLedInvalidCardOperation set to
            // LowForReadDelay turns text input off.
            bool result = true;
            try
            {
                LegacyReader obj = context.Instance as LegacyReader;

                if (obj != null)
                {
                    if (obj.RedLedInvalidCardOperation == LimitedLedBuzzerOperation.LowForReadDelay)
                    {
                        result = false;
                    }
                }
            }
            catch (Exception ex)
            {
                (context?.Instance as IPropertyObject)?.DisplayProvider?.DisplayError(ex);
            }

            return result;
        }

    }

    public class TimeAndAttendanceDependent : NoTextBooleanConverter
    {
        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            // Starts true and drops to false only when a LegacyReader has TimeAndAttendanceEnable
            // off. In that case the checkbox is disabled through DisableCheckBox below.
            bool result = true;
            try
            {
                LegacyReader obj = context.Instance as LegacyReader;

                if (obj != null)
                {
                    if (!obj.TimeAndAttendanceEnable)
                    {
                        result = false;
                    }
                }

                TypeConverterUtilities.DisableCheckBox(context.PropertyDescriptor, !result);
            }
            catch (Exception ex)
            {
                (context?.Instance as IPropertyObject)?.DisplayProvider?.DisplayError(ex);
            }

            return result;
        }

        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            // Like the other checkbox converters here, asking about text input also refreshes the
            // checkbox state.
            Boolean result = GetStandardValuesSupported(context);
            return result;
        }
    }
}
