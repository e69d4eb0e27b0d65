using System;
using System.Diagnostics.CodeAnalysis;
using Solrovia.ResourceManagement;

namespace Solrovia.ApplicationServer.Common
{
    /// <summary>
    /// Provides a localizable display name and resource key for items such as objects, properties, and methods.
    /// </summary>
    [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Loc", Justification = "Too many changes required to fix.")]
    [AttributeUsage(AttributeTargets.Property)]
    public sealed class LocDisplayNameAttribute : System.ComponentModel.DisplayNameAttribute
    {
        /// <summary>
        /// The resource key to use as the display name.
        /// </summary>
        private readonly string key;

        /// <summary>
        /// Initializes a new instance of the LocDisplayNameAttribute class.
        /// </summary>
        /// <param name="key">The resource key to use as the display name.</param>
        public LocDisplayNameAttribute(string key) : base(key)
        {
            // The key is also passed to the base constructor, so base.DisplayName holds the raw
            // key. The override below always queries resources instead.
            this.key = key;
        }

        /// <summary>
        /// Gets the display name from the resources based on the resource key that
        /// was provided to the constructor.
        /// </summary>
        public override string DisplayName
        {
            get
            {
                // The lookup happens on every read, not once, so the name follows the current UI
                // language.
                return Solrovia.ResourceManagement.ResourceManager.GetString(this.key);
            }
        }

        /// <summary>
        /// Gets the resource key that was passed to the constructor.
        /// </summary>
        public string Key
        {
            get
            {
                return this.key;
            }
        }
    }
}
