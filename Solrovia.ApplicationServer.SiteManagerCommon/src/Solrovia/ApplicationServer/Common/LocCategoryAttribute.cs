using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;
using VisualHint.SmartPropertyGrid;
using Solrovia.ResourceManagement;

namespace Solrovia.ApplicationServer.Common
{
    /// <summary>
    /// Attribute that maps a property to a category to describe it on screen.
    /// </summary>
    [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId="Loc", Justification="Too many changes required to fix.")]
    [AttributeUsage(AttributeTargets.Property)]
    public sealed class LocCategoryAttribute : SortedCategoryAttribute
    {
        #region Private Fields

        /// <summary>
        /// The string for this category in a resource dictionary.
        /// </summary>
        private readonly string key;

        /// <summary>
        /// The Property View Control Type.
        /// </summary>
        private PropertyViewAttributes viewType;

        /// <summary>
        /// The maximum length for the edit control.
        /// </summary>
        private int maxLength;

        /// <summary>
        /// The formated mask for the edit control.
        /// </summary>
        private string formattedMask;

        /// <summary>
        /// The format separator charcter
        /// </summary>
        private char formatSeparator;        
        #endregion

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="LocCategoryAttribute"/> class.
        /// </summary>
        /// <param name="key">The key to this category as a resource string.</param>
        public LocCategoryAttribute(string key) : this(key, 0)
        {
        }

        /// <summary>
        /// The key is handed to the base as the category name; the caption shown on screen comes
        /// from GetLocalizedString, not from this string.
        /// </summary>
        public LocCategoryAttribute(string key, int sortedIndex) : base(key, sortedIndex)
        {
            this.key = key;
        }

        /// <summary>
        /// Length settings only: the mask stays null, the separator stays '\0' and the sort
        /// position is 0.
        /// </summary>
        public LocCategoryAttribute(string key, PropertyViewAttributes viewType, int maxLength) : this(key, 0)
        {
            this.viewType = viewType;
            this.maxLength = maxLength;
        }

        public LocCategoryAttribute(string key, PropertyViewAttributes viewType, int maxLength, int sortedIndex) : this(key, sortedIndex)
        {
            this.viewType = viewType;
            this.maxLength = maxLength;
        }

        /// <summary>
        /// Mask settings only: MaxLength stays 0 and the sort position is 0, so no constructor sets
        /// a length and a mask together.
        /// </summary>
        public LocCategoryAttribute(string key, PropertyViewAttributes viewType, string formattedMask, char formatSeparator) : this(key, 0)
        {
            this.viewType = viewType;
            this.formattedMask = formattedMask;
            this.formatSeparator = formatSeparator;
        }

        public LocCategoryAttribute(string key, PropertyViewAttributes viewType, string formattedMask, char formatSeparator, int sortedIndex) : this(key, sortedIndex)
        {
            this.viewType = viewType;
            this.formattedMask = formattedMask;
            this.formatSeparator = formatSeparator;
        }
        #endregion

        #region Public Properties

        public string ResourceKey
        {
            get { return key; }
        }

        /// <summary>
        /// When built with only a key, or a key and sort index, this is the enum's default value.
        /// </summary>
        public PropertyViewAttributes ViewType
        {
            get { return viewType; }    
        }

        public int MaxLength
        {
            get { return maxLength; }
        }

        public string FormattedMask
        {
            get { return formattedMask; }
        }

        public char FormatSeparator
        {
            get { return formatSeparator; }
        }

        /// <summary>
        /// Looked up on every read and not cached.
        /// </summary>
        public string DisplayString
        {
            get { return GetLocalizedString(key); }
        }
        #endregion

        #region Protected Methods

        /// <summary>
        /// Gets the localized string for this category.
        /// </summary>
        /// <param name="value">The resource key to find the localized string from.</param>
        /// <returns>
        /// The localized string for this category's resource key.
        /// </returns>
        protected override string GetLocalizedString(string value)
        {
            // Always looks up the key given at construction.
            return ResourceManager.GetString(key);
        }
        #endregion
    }
}
