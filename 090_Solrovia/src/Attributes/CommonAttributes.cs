using System;

namespace Solrovia.Attributes
{
    /// <summary>
    /// Only one instance per property; the member name is held as given, with no check that it
    /// exists.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property, AllowMultiple=false)]
    public sealed class PropertyPrivateImplementer : Attribute
    {
        private string privateMemberName;

        public string PrivateMemberName
        {
            get { return privateMemberName; }
            set { privateMemberName = value; }
        }

        public PropertyPrivateImplementer(string privateMemberName)
        {
            this.privateMemberName = privateMemberName;
        }
    }


    /// <summary>
    /// Carries no data; its presence on a property is the whole signal.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false)]
    public sealed class DoNotLog : Attribute
    {
        public DoNotLog()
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

        public bool IsExtendedProperty
        {
            get
            {
                return isExtendedProperty;
            }
        }
    }
}
