using System.Text.RegularExpressions;
using Solrovia.ResourceManagement;
using VisualHint.SmartPropertyGrid;

namespace Solrovia.ApplicationServer.Common
{
    /// <summary>
    /// Implements a validator suitable for telephone number input.
    /// </summary>
    public class TelephoneNumberValidator : PropertyValidatorBase
    {
        /// <summary>
        /// Executed when the value requires validation.
        /// </summary>
        /// <param name="value">The value to be validated.</param>
        /// <param name="modify">if set to <c>true</c> allows the validator to modify the value.</param>
        /// <returns><c>true</c> if the value is valid, <c>false</c> otherwise.</returns>
        public override bool Check(object value, bool modify)
        {
            string text = value as string;

            // A null value is valid
            if (string.IsNullOrEmpty(text))
                return true;

            // The converter's own pattern is reused so that the validator and the converter accept
            // the same overall shape.
            Match matchResult = TelephoneNumberConverter.canonicalWithAreaExpression.Match(text);
            if (matchResult.Success)
            {
                string countryCode = matchResult.Groups["country"].Value;
                string localNumber = matchResult.Groups["local"].Value;

                // There were one or more separators in the country code. The
                // converter allows this, but we shouldn't. The country is
                // mandatory
                if (string.IsNullOrEmpty(countryCode))
                {
                    Message = ResourceManager.GetString("PhoneNumber_Error_CountryMissing");
                    return false;
                }

                // The area code and local number are mandatory
                string cleanLocalNumber = TelephoneNumberConverter.nonNumberExpression.Replace(localNumber, "");
                // Separators alone in the local part count as missing digits.
                if (string.IsNullOrEmpty(cleanLocalNumber))
                {
                    Message = ResourceManager.GetString("PhoneNumber_Error_LocalMissingDigits");
                    return false;
                }
            }
            else
            {
                // The submitted value was invalid. Check for at least one digit
                string validatedDigitsOnly = TelephoneNumberConverter.nonNumberExpression.Replace(text, "");
                if (string.IsNullOrEmpty(validatedDigitsOnly))
                {
                    Message = ResourceManager.GetString("PhoneNumber_Error_UnformattedMissingDigits");
                    return false;
                }
            }

            return true;
        }
    }
}
