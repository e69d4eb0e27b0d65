using System;
using System.ComponentModel;
using System.Globalization;

namespace Solrovia.ApplicationServer.Common
{
    /// <summary>
    /// Represents a single telephone dialing rule
    /// </summary>
    [Serializable]
    [TypeConverter(typeof(PropertySorter))]
    public class DialingRule
    {
        /// <summary>
        /// The source prefix without separators
        /// </summary>
        string cleanSourcePrefix;

        /// <summary>
        /// The destination prefix without separators
        /// </summary>
        string cleanDestinationPrefix;

        /// <summary>
        /// Initializes a new instance of the <see cref="DialingRule"/> class.
        /// </summary>
        public DialingRule()
        {
        }

        /// <summary>
        /// Gets or sets the source prefix.
        /// </summary>
        /// <value>The source prefix.</value>
        [LocDisplayName("DialingRule_Display_SourcePrefix")]
        [LocCategory("DialingRule_Category_Location", 3)]
        [PropertyOrder(3)]
        [MainProperty(true)]
        [LocDescription("DialingRule_Description_SourcePrefix")]
        public string SourcePrefix
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the destination prefix.
        /// </summary>
        /// <value>The destination prefix.</value>
        [LocDisplayName("DialingRule_Display_DestinationPrefix")]
        [LocCategory("DialingRule_Category_Rules", 4)]
        [PropertyOrder(4)]
        [MainProperty(true)]
        [LocDescription("DialingRule_Description_DestinationPrefix")]
        public string DestinationPrefix
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the dialing replacement.
        /// </summary>
        /// <value>The dialing replacement.</value>
        [LocDisplayName("DialingRule_Display_DialingReplacement")]
        [LocCategory("DialingRule_Category_Rules", 5)]
        [PropertyOrder(5)]
        [MainProperty(true)]
        [LocDescription("DialingRule_Description_DialingReplacement")]
        public string DialingReplacement
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the description.
        /// </summary>
        /// <value>The description.</value>
        [LocDisplayName("Common_Display_Description")]
        [LocCategory("Common_Category_Miscellaneous", 7)]
        [PropertyOrder(7)]
        [MainProperty(true)]
        [LocDescription("Common_Description_Description")]
        public string Description
        {
            get;
            set;
        }

        /// <summary>
        /// Returns a <see cref="System.String"/> that represents this instance.
        /// </summary>
        /// <returns>
        /// A <see cref="System.String"/> that represents this instance.
        /// </returns>
        public override string ToString()
        {
            if (string.IsNullOrEmpty(Description))
            {
                // The invariant culture keeps this display text the same in every locale; null
                // properties are shown as empty.
                return string.Format(CultureInfo.InvariantCulture, "Location({0}), Replace({1}=>{2})",
                    SourcePrefix, DestinationPrefix, DialingReplacement);
            }
            else
            {
                return string.Format(CultureInfo.InvariantCulture, "Location({0}), Replace({1}=>{2}): {3}",
                    SourcePrefix, DestinationPrefix, DialingReplacement, Description);
            }
        }

        /// <summary>
        /// Gets the clean source prefix
        /// </summary>
        /// <value>The source prefix after any separators have been removed</value>
        internal string CleanSourcePrefix
        {
            get
            {
                // Each clean prefix is cached on first read and never refreshed, so changing
                // SourcePrefix afterwards leaves CleanSourcePrefix holding the old value.
                if (cleanSourcePrefix == null && SourcePrefix != null)
                {
                    // For example, a SourcePrefix of "+44 1" becomes whatever CleanSeparators
                    // keeps, with the separators gone.
                    cleanSourcePrefix = TelephoneNumberConverter.CleanSeparators(SourcePrefix);
                }
                return cleanSourcePrefix;
            }
        }

        /// <summary>
        /// Gets the clean destination prefix
        /// </summary>
        /// <value>The destination prefix after any separators have been removed</value>
        internal string CleanDestinationPrefix
        {
            get
            {
                if (cleanDestinationPrefix == null && DestinationPrefix != null)
                {
                    cleanDestinationPrefix = TelephoneNumberConverter.CleanSeparators(DestinationPrefix);
                }
                return cleanDestinationPrefix;
            }
        }
    }
}
