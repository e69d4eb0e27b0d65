/*
 * Adapts an enum type for the property grid using a public dictionary that maps display text to
 * values of T. Standard values, ConvertTo and ConvertFrom all read this dictionary. The class
 * itself never adds to it, so entries come only from callers that fill the List property. Lookups
 * that fail give "" or null, and any exception goes to the DisplayProvider of the context's
 * IPropertyObject instance.
 */
#region using directives
using System;
using Solrovia.Attributes;
using Solrovia.ResourceManagement;
using Solrovia.Configuration.ConfigurationCommon;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Diagnostics.CodeAnalysis;
using Solrovia.Core.Contracts;
using System.Collections.Generic;
#endregion using directives

namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
    /// <summary>
    /// The Type given to the constructor goes to EnumConverter and governs the base-class
    /// conversions. T is only the type of the dictionary values.
    /// </summary>
    public class GenericEnumConverter<T> : EnumConverter
    {
        /// <summary>
        /// Keys are the text shown in the grid. Values are what the property stores.
        /// </summary>
        private Dictionary<string, T> list = new Dictionary<string, T>();

        public GenericEnumConverter(Type type)
            : base(type)
        {
            
        }

        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            return true;
        }

        public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            StandardValuesCollection collection = null;
            try
            {
                // Values come out in dictionary enumeration order, and an empty dictionary gives
                // an empty dropdown.
                collection = new StandardValuesCollection(list.Values);
            }
            catch (Exception ex)
            {
                if (context != null)
                {
                    ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
                }
            }
            return collection;
        }

        public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
        {
            return true;
        }

        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            bool bResult = false;
            try
            {
                // Only exactly T is accepted here. Any other type goes to EnumConverter.
                if (destinationType == typeof(T))
                {
                    bResult = true;
                }
                else
                {
                    bResult = base.CanConvertTo(context, destinationType);
                }
            }
            catch (Exception ex)
            {
                ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
            }
            return bResult;
        }

        public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType)
        {
            string result = string.Empty;
            try
            {
                // The match uses Equals on the boxed value, and the first key whose value equals
                // it is returned. A value with no entry gives "".
                if (destinationType == typeof(string) && value is T)
                {
                    foreach (KeyValuePair<string, T> item in list)
                    {
                        if (item.Value.Equals(value))
                        {
                            result = item.Key;
                            break;
                        }
                    }
                }
                else
                {
                    // Any other destination goes to EnumConverter, and its result is cast to
                    // string.
                    result = (string)base.ConvertTo(context, culture, value, destinationType);
                }
            }
            catch (Exception ex)
            {
                if (context != null)
                {
                    ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
                }
            }
            return result;
        }

        /// <inherited />
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            bool bResult = false;
            try
            {
                if (sourceType == typeof(string))
                {
                    // Accepting strings depends on GetStandardValuesSupported, which is true here.
                    // A subclass that returns false also disables string input.
                    bResult = GetStandardValuesSupported(context);
                }
                else
                {
                    bResult = base.CanConvertFrom(context, sourceType);
                }
            }
            catch (Exception ex)
            {
                ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
            }
            return bResult;
        }

        /// <inherited />
        public override object ConvertFrom(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value)
        {
            object result = null;
            try
            {
                string sValue = value as string;
                if (sValue != null)
                {
                    // Text not present as a key throws KeyNotFoundException. It is displayed and
                    // null is returned.
                    result = list[sValue];
                }
                else
                {
                    // Non-string input is converted by EnumConverter against the constructor's
                    // enum type.
                    result = base.ConvertFrom(context, culture, value);
                }
            }
            catch (Exception ex)
            {
                if (context != null)
                {
                    ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
                }
            }
            return result;
        }

        /// <summary>
        /// The live dictionary is returned, so callers that add or remove entries change what all
        /// the conversions see.
        /// </summary>
        public Dictionary<string, T> List { get { return list; } }
    }
}
