using System;

namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
    /// <summary>
    /// Attribute to determind whether property should be displayed or not.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public sealed class CommonPropertyAttribute : Attribute
    {
        /// <summary>
        /// Constructor
        /// </summary> 
        public CommonPropertyAttribute()
        {
        }
    }
}
