using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Text;
using System.Globalization;

namespace Solrovia.ApplicationServer.SiteManagerCommon
{
    /// <summary>
    /// Converts a string containing a comma delimited list of {TElement} into a Collection object if the
    /// SerializeAsString attribute is present.  This is a reusable converter which can be used with any simple data type.
    /// </summary>
    public class CommaDelimitedCollectionConverter<TElement, TCollection> : TypeConverter where TCollection:class,ICollection<TElement>, new()
    {
        /// <summary>
        /// The same separator is used for parsing and writing, so a value that contains a comma
        /// cannot make the round trip.
        /// </summary>
        const char ListSeparator = ',';

        /// <summary>
        /// Returns whether this converter can convert an object of the given type to the type of this converter, using the specified context.
        /// </summary>
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            return sourceType == typeof(string);
        }

        /// <summary>
        /// Returns whether this converter can convert the object to the specified type, using the specified context.
        /// </summary>
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            return destinationType == typeof(string);
        }

        /// <summary>
        /// Converts the given value to the type of this converter, using the specified context and culture information.
        /// </summary>
        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            TCollection collection = null;
            
            // A value that is not a string, including null, yields null rather than an empty
            // collection.
            string stringValue = value as string;

            if (stringValue != null)
            {
                collection = new TCollection();
                // Blank entries are skipped, so ",5,,7 ," gives {5, 7}; the conversion uses the
                // given culture and throws on an item that does not convert.
                foreach (string item in stringValue.Split(ListSeparator))
                {
                    // Check that what has been input does not just have blanks
                    if(item.Trim().Length > 0)
                    {
                        // Add each item to the collection object
                        TElement collectionItem = typeof(TElement).IsEnum
                            ? (TElement)Enum.Parse(typeof(TElement), item.Trim())
                            : (TElement)Convert.ChangeType(item.Trim(), typeof(TElement), culture);
                        collection.Add(collectionItem);
                    }
                }
            }

            // A string that is empty or only blanks still yields a new, empty collection.
            return collection;
        }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            if (destinationType == typeof(string))
            {
                // An empty collection and a non-collection both give null, not an empty string.
                string stringValue = null;
                TCollection collection = value as TCollection;

                if (collection != null)
                {
                    StringBuilder builder = new StringBuilder();
                    if (collection.Count > 0)
                    {
                        foreach (TElement element in collection)
                        {
                            if (builder.Length > 0)
                            {
                                builder.Append(ListSeparator);
                            }
                            // Items are formatted with the same culture used for parsing, so {
                            // 1.5, 2 } under the invariant culture gives "1.5,2".
                            string s = Convert.ToString(element, culture);
                            builder.Append(s);
                        }
                        stringValue = builder.ToString();
                    }
                }
                return stringValue;
            }
            return null;
        }
     
    }
}
