using System;

namespace Solrovia.Attributes
{
    /// <summary>
    /// Only one instance per property; the member name is held as given, with no check that it
    /// exists.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property, AllowMultiple=false)]
    public sealed class PropertyPrivateImplementerAttribute : Attribute
    {
        private string privateMemberName;

        public string PrivateMemberName
        {
            get { return privateMemberName; }
            set { privateMemberName = value; }
        }

        public PropertyPrivateImplementerAttribute(string privateMemberName)
        {
            this.privateMemberName = privateMemberName;
        }
    }


    /// <summary>
    /// Carries no data; its presence on a property is the whole signal.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false)]
    public sealed class DoNotLogAttribute : Attribute
    {
        public DoNotLogAttribute()
        {
        }
    }


    /// <summary>
    /// This attribute is used on extended properties. It is applied to the (T) ExtendedProperties propery. It simply indicates if the prperty represents an extended property or not, which in turn determines if the default description of the (T) ExtendedProperties property is overridden or not.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false)]
    public sealed class DescriptionFormatPropertyAttribute : Attribute
    {
        private bool isExtendedProperty;

        /// <summary>
        /// The flag is fixed at construction and exposed read-only.
        /// </summary>
        public DescriptionFormatPropertyAttribute(bool isExtendedProperty)
        {
            this.isExtendedProperty = isExtendedProperty;
        }

        /// <summary>
        /// The form the message classes use: whether the property is one of the message's primary
        /// properties, and whether its value is included in the description.
        /// </summary>
        public DescriptionFormatPropertyAttribute(bool isPrimary = true, bool isDescriptionValueIncluded = true)
        {
            IsPrimary = isPrimary;
            IsDescriptionValueIncluded = isDescriptionValueIncluded;
        }

        public bool IsExtendedProperty
        {
            get
            {
                return isExtendedProperty;
            }
        }

        public bool IsPrimary { get; private set; }

        public bool IsDescriptionValueIncluded { get; private set; }
    }
}
