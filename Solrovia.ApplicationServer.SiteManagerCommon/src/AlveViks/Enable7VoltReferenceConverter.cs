/*
 * Lets a property grid show a boolean input setting as one of two localized texts: true is
 * labelled by the Input_Boolean_7V resource and false by Input_Boolean_12V. GetStandardValues
 * fills a shared text-to-bool dictionary. ConvertTo reads that dictionary to turn a bool into its
 * text, and ConvertFrom looks the chosen text back up, so the dictionary must be filled before any
 * text is parsed. Whether the two-value list is offered depends on the owning Input, and every
 * exception is caught and passed to the instance's display provider.
 */
using System;
using System.ComponentModel;
using Solrovia.Attributes;
using Solrovia.ResourceManagement;
using System.Collections.Generic;
using System.Globalization;

namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
    public class Enable7VoltReferenceConverter : BooleanConverter
    {
        #region Private Data

        /// <summary>
        /// Maps each display text to its bool. The two resource texts must differ, since
        /// Dictionary.Add rejects a duplicate key.
        /// </summary>
        private Dictionary<string, bool> list = new Dictionary<string, bool>();

        #endregion

        /// <summary>
        /// Offers the fixed list only when the edited object is an Input whose
        /// DisableVoltageSwitchingForInputs is true; any other instance gives false.
        /// </summary>
        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            bool returnValue = false;
           
            try
            {
                Input inputObject = context.Instance as Input;

                if (inputObject != null)
                {
                    if (inputObject.DisableVoltageSwitchingForInputs == true)
                    {
                        returnValue = true;
                    }
                }

                // Passes the opposite of the result, so the check box call runs on every query,
                // whether or not the list is offered.
                TypeConverterUtilities.DisableCheckBox(context.PropertyDescriptor, !returnValue);
            }
            catch (Exception e)
            {
                ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(e);
            }

            return returnValue;
        }

        public override TypeConverter.StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            TypeConverter.StandardValuesCollection returnValue = null;

            try
            {
                // Cleared first so repeated calls do not add the same keys twice, which
                // Dictionary.Add would reject by throwing.
                list.Clear();
                list.Add(ResourceManager.GetString("Input_Boolean_7V"), true);
                list.Add(ResourceManager.GetString("Input_Boolean_12V"), false);
                // The collection holds the bool values, not the texts; their texts come from
                // ConvertTo.
                returnValue = new StandardValuesCollection(list.Values);
            }
            catch (Exception e)
            {
                ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(e);
            }

            return returnValue;
        }

        /// <summary>
        /// True restricts entry to the two listed values.
        /// </summary>
        public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
        {
            return true;
        }

        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            bool returnValue = false;
            try
            {
                if (destinationType == typeof(bool))
                {
                    returnValue = true;
                }
                else
                {
                    returnValue = base.CanConvertTo(context, destinationType);
                }
            }
            catch (Exception e)
            {
                ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(e);
            }
            return returnValue;
        }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            string returnValue = string.Empty;
            try
            {
                if (destinationType == typeof(string) && value is bool)
                {
                    // Fills the dictionary on first use so a bool can be shown before the list was
                    // ever requested; for example, true becomes the Input_Boolean_7V text.
                    if (list.Count == 0)
                        GetStandardValues(context);
                    foreach (KeyValuePair<string, bool> pair in list)
                    {
                        if (pair.Value == (bool)value)
                        {
                            returnValue = pair.Key;
                            break;
                        }
                    }
                }
                else
                {
                    // Any other destination type, or a non-bool value, is handled by
                    // BooleanConverter.
                    returnValue = (string)base.ConvertTo(context, culture, value, destinationType);
                }
            }
            catch (Exception e)
            {
                ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(e);
            }
            return returnValue;
        }

        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            bool returnValue = false;
            try
            {
                if (sourceType == typeof(string))
                {
                    returnValue = true;
                }
                else
                {
                    returnValue = base.CanConvertFrom(context, sourceType);
                }
            }
            catch (Exception e)
            {
                ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(e);
            }
            return returnValue;
        }

        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            object returnValue = null;
            try
            {
                string cardType = value as string;
                if (cardType != null)
                {
                    // The indexer does not refill the dictionary. Text that is not a current key,
                    // or any text before GetStandardValues or ConvertTo has run, throws; the catch
                    // reports it and null is returned.
                    returnValue = list[cardType];
                }
                else
                {
                    returnValue = base.ConvertFrom(context, culture, value);
                }
            }
            catch (Exception e)
            {
                ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(e);
            }
            return returnValue;
        }
    }
}
