using System;
using System.ComponentModel;
using System.Text.RegularExpressions;
using System.Globalization;
using System.ComponentModel.Design;
using Solrovia.Emcs.MessageBus;

namespace Solrovia.ApplicationServer.Common
{
    /// <summary>
    /// Tidies telephone number text entered in the grid. Input starting with "+" is rebuilt as "+CC
    /// (AA) LLLL", and anything else only has characters stripped. Null becomes an empty string,
    /// and conversion back to text is left to the base converter.
    /// </summary>
    public class TelephoneNumberConverter : TypeConverter
    {
        /// <summary>
        /// Country and area are captured lazily and cleaned to digits afterwards, so stray
        /// characters inside them are tolerated.
        /// </summary>
        internal static readonly Regex canonicalWithAreaExpression = RegexWrapper.CreateRegex(@"^\s*\+\s*(?<country>.*?)\s*\(\s*(?<area>.*?)\s*\)\s*(?<local>.*)\s*$", RegexOptions.Compiled);
        /// <summary>
        /// Needs two separator runs after the country code, so any text it matches also matches the
        /// pattern without an area code. It must be tried first, or area codes would end up in the
        /// local part.
        /// </summary>
        internal static readonly Regex canonicalWithAlternateAreaExpression = RegexWrapper.CreateRegex(@"^\s*\+(?<country>.*?)[\s\-.]+(?<area>.*?)[\s\-.]+(?<local>.*)\s*$", RegexOptions.Compiled);
        private static readonly Regex canonicalWithoutAreaExpression = RegexWrapper.CreateRegex(@"^\s*\+(?<country>.*?)[\s\-.]+(?<local>.*)\s*$", RegexOptions.Compiled);

        /// <summary>
        /// Used for country and area codes, which keep digits only.
        /// </summary>
        internal static readonly Regex nonNumberExpression = RegexWrapper.CreateRegex("[^0-9]", RegexOptions.Compiled);
        /// <summary>
        /// Local parts keep dialling characters as well as digits: *, #, comma, w, +, -, '.', and
        /// parentheses. Everything else, including spaces, is removed.
        /// </summary>
        private static readonly Regex nonTelephoneDigitExpression = RegexWrapper.CreateRegex(@"[^0-9\*#,w\+\-.()]", RegexOptions.Compiled);
        internal static readonly Regex separatorCharactersExpression = RegexWrapper.CreateRegex(@"[^0-9\*#,w\+]", RegexOptions.Compiled);

        private const string CanonicalFormat = "+{0} ({1}) {2}";

        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            return sourceType == typeof(string) || base.CanConvertFrom(context, sourceType);
        }

        /// <summary>
        /// Keeps only digits, *, #, comma, w and +, so "+1 (555) 123-4567" becomes "+15551234567".
        /// </summary>
        public static string CleanSeparators(string telephoneNumber)
        {
            string cleanTelephoneNumber = separatorCharactersExpression.Replace(telephoneNumber, "");

            return cleanTelephoneNumber;
        }

        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            if (value == null)
            {
                return "";
            }

            if (value is string)
            {
                // Use forgiving regular expression matching to extract telephone number elements.

                return ParseTelephoneNumber((string)value);
            }

            return base.ConvertFrom(context, culture, value);
        }

        /// <summary>
        /// Examples: "+1 (555) 123-4567" stays as it is, "+1 555 123 4567" gives "+1 (555)
        /// 1234567", and "+44-20-7946" gives "+44 (20) 7946". "(555) 123-4567" has no leading "+"
        /// and gives "(555)123-4567". "+441234" has no separator after the country code, matches no
        /// pattern and comes back unchanged.
        /// </summary>
        private static string ParseTelephoneNumber(string s)
        {
            string countryCode = null;
            string areaCode = null;
            string localNumber = null;
            string nonTelephoneDigits = null;
            bool isCanonical;

            // Attempt to parse the telephone number in the form +CC (AA) LLLL. Handle includes any number of
            // non-digit characters in the country and area code elements, so check this format first.

            Match m1 = canonicalWithAreaExpression.Match(s);
            if (m1.Success)
            {
                countryCode = m1.Groups["country"].Value;
                countryCode = nonNumberExpression.Replace(countryCode, "");
                areaCode = m1.Groups["area"].Value;
                areaCode = nonNumberExpression.Replace(areaCode, "");
                localNumber = m1.Groups["local"].Value;
                localNumber = nonTelephoneDigitExpression.Replace(localNumber, String.Empty);
                isCanonical = true;
            }
            else
            {
                // Attempt to parse the telephone number in the form +CC-AA-LLLL or +CC.AA.LLLL or nested combination
                // of these forms. Handle includes any number of non-digit characters in the country and area code
                // elements, so check this format next.

                Match m2 = canonicalWithAlternateAreaExpression.Match(s);
                if (m2.Success)
                {
                    countryCode = m2.Groups["country"].Value;
                    countryCode = nonNumberExpression.Replace(countryCode, "");
                    areaCode = m2.Groups["area"].Value;
                    areaCode = nonNumberExpression.Replace(areaCode, "");
                    localNumber = m2.Groups["local"].Value;
                    localNumber = nonTelephoneDigitExpression.Replace(localNumber, String.Empty);
                    isCanonical = true;
                }
                else
                {
                    // Attempt to parse the telephone number in the form of +CCCC-LLLL or +CCCC.LLLL or nested
                    // combination of these forms. Handles any number of non-digit characters in the country 
                    // element, so check this format next.

                    Match m3 = canonicalWithoutAreaExpression.Match(s);
                    if (m3.Success)
                    {
                        countryCode = m3.Groups["country"].Value;
                        countryCode = nonNumberExpression.Replace(countryCode, "");
                        // The canonical format always writes the area parentheses, so "+44
                        // 1234567" becomes "+44 () 1234567".
                        areaCode = String.Empty;
                        localNumber = m3.Groups["local"].Value;
                        localNumber = nonTelephoneDigitExpression.Replace(localNumber, "");
                        isCanonical = true;
                    }
                    else
                    {
                        // Clean non-telephone digits from string.

                        nonTelephoneDigits = nonTelephoneDigitExpression.Replace(s, "");
                        isCanonical = false;
                    }
                }
            }

            // Format parsed telephone number.

            if (isCanonical)
            {
                return String.Format(CultureInfo.InvariantCulture, CanonicalFormat, countryCode, areaCode, localNumber);
            }
            else
            {
                return nonTelephoneDigits;
            }
        }
    }
}
