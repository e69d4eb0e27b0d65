/*
 * Converts between a comma-separated string and a collection of elements, for use wherever a
 * TypeConverter is consulted. ConvertFrom splits the text on commas, trims each piece, skips blank
 * pieces and parses the rest into new TCollection entries. ConvertTo does the reverse, joining
 * each element's Convert.ToString text with commas. String is the only source and destination type
 * it reports as supported.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Text;

namespace Solrovia.ApplicationServer.SiteManagerCommon
{
    /// <summary>
    /// TCollection needs a public parameterless constructor because ConvertFrom builds the result
    /// with Activator.CreateInstance before adding parsed elements to it.
    /// </summary>
    public class CommaDelimitedCollectionConverter<TElement, TCollection> : TypeConverter
        where TCollection : class, ICollection<TElement>, new()
    {
        private const char ListSeparator = ',';

        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            return sourceType == typeof(string);
        }

        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            return destinationType == typeof(string);
        }

        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            // Any input that is not a string, null included, leaves this null, so the method
            // returns null rather than an empty collection.
            TCollection items = default(TCollection);

            string valueAsString = value as string;
            if (valueAsString != null)
            {
                // parse into collection
                items = Activator.CreateInstance<TCollection>();
                // Example: " Monday, ,Friday" splits into " Monday", " " and "Friday"; the blank
                // piece is skipped and the trimmed names give {Monday, Friday}. Element text must
                // not itself contain a comma, since every comma is treated as a separator.
                foreach (string item in valueAsString.Split(ListSeparator))
                {
                    // add each item to list
                    if (item.Trim().Length > 0)
                    {
                        // Enums are parsed by name or numeric text because Convert.ChangeType
                        // cannot produce an enum from a string. Text that fails to parse throws,
                        // and no partial collection is returned.
                        TElement itemAsElement = typeof(TElement).IsEnum
                            ? (TElement)Enum.Parse(typeof(TElement), item.Trim())
                            : (TElement)Convert.ChangeType(item.Trim(), typeof(TElement), culture);
                        items.Add(itemAsElement);
                    }
                }
            }

            return items;
        }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            if (destinationType == typeof(string))
            {
                // Stays null for a non-collection value and for an empty collection, so an empty
                // collection becomes null text and converts back to null, not an empty collection.
                string stringValue = null;

                // stop if item is not a collection
                TCollection itemsAsCollection = value as TCollection;
                if (itemsAsCollection != null)
                {
                    StringBuilder builder = new StringBuilder();
                    if (itemsAsCollection.Count > 0)
                    {
                        // serialize collection to a list like
                        // <value>,<value>...
                        foreach (TElement valueItem in itemsAsCollection)
                        {
                            // add item seperator
                            if (builder.Length > 0)
                            {
                                // A comma goes in front of an item only once some text has been
                                // written, so {Monday, Friday} becomes "Monday,Friday" with no
                                // trailing separator.
                                builder.Append(ListSeparator);
                            }

                            // add value
                            string itemValueAsString = Convert.ToString(valueItem, culture);
                            builder.Append(itemValueAsString);
                        }
                        stringValue = builder.ToString();
                    }
                }

                // return result
                return stringValue;
            }

            // unhandled
            return null;
        }

    }
}
