using System;

using Solrovia.Messaging;

namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
    /// <summary>
    /// Tells the convertor what type of alvevik (collection) to return.  NOTE: some don't use convertor ... like ModeCondition.Mode property.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public sealed class AlveVikTypeAttribute : Attribute
    {
        private OpenAlveVikType objectType;

        public AlveVikTypeAttribute(OpenAlveVikType objectType)
        {
            this.objectType = objectType;
        }

        public OpenAlveVikType ObjectType
        {
            get { return this.objectType; }
        }

        /// <summary>
        /// Optional named argument. AlveVikOfSiteConverter reads only ObjectType, never this value.
        /// </summary>
        public HardwareType HardwareType
        {
            get;
            set;
        }
    }
}
