using System;
namespace Solrovia.Core.Attributes
{
    /// <summary> 
    /// Class used to attach extra information to enum values.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field, AllowMultiple = false)]
    public sealed class EnumDescriptionValueAttribute : Attribute
    {
        #region Constructors
        /// <summary> Create EnumDescriptionValueAttribute instance. </summary>
        public EnumDescriptionValueAttribute(String descriptionValue)
        {
            // Unlike most of these attributes, DescriptionValue has a public setter, so it can be
            // reassigned after construction.
            DescriptionValue = descriptionValue;
        }
        #endregion
        #region Public properties

        /// <summary>
        /// Gets the descriptionValue.
        /// </summary>
        public String DescriptionValue { get; set; }

        #endregion
    }
}
