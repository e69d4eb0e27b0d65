using System;

namespace Solrovia.ApplicationServer.Common
{
    /// <summary>
    /// Indicates whether a property is listed as a main property in a <see cref="System.ComponentModel.TypeDescriptor"/>.
    /// </summary>
    /// <topic=raw>
    /// <para>
    /// <b>Note:</b> When you create a class that extends the <see cref="System.ComponentModel.PropertyDescriptor"/> 
    /// class, you can use the information in this namespace and the <see cref="System.ComponentModel.PropertyDescriptor"/>.<see cref="System.ComponentModel.PropertyDescriptor.AttributeArray"/> property to
    /// create custom properties and attributes, and specify design-time attributes that are different from the 
    /// run-time attributes.
    /// </para>
    /// </topic>
    [AttributeUsage(AttributeTargets.Property)]
    public sealed class MainPropertyAttribute : Attribute
    {

        private bool mainField = false;


        /// <summary>
        /// The flag must be given explicitly; there is no parameterless form, so marking a property
        /// with false is how a non-main property is recorded.
        /// </summary>
        /// <summary>
        /// A bare [MainProperty] marks a main property.
        /// </summary>
        public MainPropertyAttribute() : this(true)
        {
        }

        public MainPropertyAttribute(bool mainField)
        {
            this.mainField = mainField;
        }

        /// <summary>
        /// Reports only the value given to the constructor; it is fixed once the attribute is
        /// created.
        /// </summary>
        public bool MainField
        {
            get { return this.mainField; }
        }        
    }
}
