using System;
using System.ComponentModel;
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Serialization;

namespace Solrovia.ApplicationServer.Common
{
    /// <summary>
    /// Represents a collection of DialingRule objects
    /// </summary>
    [Serializable]
    [XmlRoot(ElementName="DialingRules")]
    public class DialingRuleCollection : BindingList<DialingRule>
    {
        /// <summary>
        /// Converts the telephone number.
        /// </summary>
        /// <param name="sourceLocationNumber">The source location number.</param>
        /// <param name="destinationNumber">The destination number.</param>
        /// <returns>The calculated dialing string</returns>
        public string ConvertTelephoneNumber(string sourceLocationNumber, string destinationNumber)
        {
            // Default return
            string convertedNumber = null;

            // Prepare the clean source and destination number
            string cleanSource = TelephoneNumberConverter.CleanSeparators(sourceLocationNumber);
            // Both numbers are cleaned with the same routine as the rule prefixes, so the prefix
            // comparison ignores separators.
            string cleanDestination = TelephoneNumberConverter.CleanSeparators(destinationNumber);

            // Loop through all dialing rules and match
            for (int i = 0; i < Count; i++)
            {
                DialingRule rule = this[i];

                // Clean source and destination number prefix
                string cleanSourcePrefix = rule.CleanSourcePrefix ?? string.Empty;
                string cleanDestinationPrefix = rule.CleanDestinationPrefix ?? string.Empty;

                // See if the source and destination number comply to this rule
                if (cleanSource.StartsWith(cleanSourcePrefix)
                    && cleanDestination.StartsWith(cleanDestinationPrefix))
                {
                    // Substitute
                    convertedNumber = rule.DialingReplacement + cleanDestination.Substring(cleanDestinationPrefix.Length);
                    break;
                }
            }

            // Return dialing number
            return convertedNumber;
        }

        /// <summary>
        /// Creates a dialing rule instance from the XML.
        /// </summary>
        /// <param name="xml">The XML.</param>
        /// <returns>A newly created instance</returns>
        public static DialingRuleCollection FromXml(string xml)
        {
            DialingRuleCollection instance = null;

            XmlSerializer serializer = new XmlSerializer(typeof(DialingRuleCollection));

            using (StringReader reader = new StringReader(xml))
            {
                // Malformed XML throws InvalidOperationException; a root element other than
                // DialingRules also fails.
                instance = serializer.Deserialize(reader) as DialingRuleCollection;
            }

            return instance;
        }

        /// <summary>
        /// Converts the dialing rule collection into XML.
        /// </summary>
        /// <returns>The XML string, fully escaped</returns>
        public string ToXml()
        {
            XmlSerializer serializer = new XmlSerializer(typeof(DialingRuleCollection));

            StringBuilder output = new StringBuilder();

            XmlWriterSettings settings = new XmlWriterSettings();
            // The declaration is left out so the XML can be embedded in other text.
            settings.OmitXmlDeclaration = true;
            using (XmlWriter writer = XmlWriter.Create(output, settings))
            {
                serializer.Serialize(writer, this);
            }

            string xml = output.ToString();

            return xml;
        }
    }
}
