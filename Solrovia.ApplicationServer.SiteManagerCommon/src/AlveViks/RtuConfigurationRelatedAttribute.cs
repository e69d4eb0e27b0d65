using System;

namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
    /// <summary>
    /// A marker without data; at most one may be applied to a property.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false)]
    public sealed class RtuConfigurationRelatedAttribute : Attribute
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="RtuConfigurationRelatedAttribute"/> class.
        /// </summary>        
        public RtuConfigurationRelatedAttribute()
        {
        }   
    }
}
