using System;
using System.Diagnostics.CodeAnalysis;

namespace Solrovia.ApplicationServer.Common
{
    /// <summary>
    /// Provides the description for a property or event that can be localized.    
    /// </summary>
    /// <topic=raw>
    /// <para>
    /// When you apply a <see cref="LocDescriptionAttribute"/> to a property or event for a component, 
    /// visual designers can display information about the component in their user interfaces. For example, 
    /// the Visual Studio .NET Properties window has a Description pane that displays the attribute.
    /// </para>
    /// <para>
    /// <b>Note:</b> When you create a class that extends the 
    /// <see cref="System.ComponentModel.PropertyDescriptor"/> class, use the information in this namespace and
    /// the <see cref="System.ComponentModel.PropertyDescriptor"/>.<see cref="System.ComponentModel.PropertyDescriptor.AttributeArray"/> property to 
    /// create custom properties and attributes, and give your properties design-time attributes that are different 
    /// from the run-time attributes.
    /// </para>
    /// </topic>
    [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Loc", Justification = "Too many changes required to fix.")]
    [AttributeUsage(AttributeTargets.Property)]
    public sealed class LocDescriptionAttribute : System.ComponentModel.DescriptionAttribute
    {
        private readonly string key;

        /// <summary>
        /// The raw key is passed to the base class, so code that reads DescriptionValue directly
        /// sees the key rather than the localized text.
        /// </summary>
        public LocDescriptionAttribute(string key) : base(key)
        {
            this.key = key;
        }                

        /// <summary>
        /// Gets the description stored in this attribute.
        /// </summary>
		/// <returns>
		/// The description stored in this attribute.
		/// </returns>
        public override string Description
        {
            get
            {
                // The resource is resolved on each read, so the description changes when the
                // operator switches language.
                return Solrovia.ResourceManagement.ResourceManager.GetString(this.key);
            }
        }        

        /// <summary>
        /// Exposes the unresolved key for callers that do their own lookup.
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
