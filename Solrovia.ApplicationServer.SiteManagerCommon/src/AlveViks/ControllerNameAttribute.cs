/*
 * Attribute that tags a property, method or enum type with a name string, which it exposes
 * unchanged through Name.
 */
namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
    using System;

    /// <summary>
    /// Enum applies to the enum type itself; single enum members are fields, which this usage does
    /// not allow.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Method | AttributeTargets.Enum)]
    public sealed class ControllerNameAttribute : Attribute
    {
        private readonly string name;

        public ControllerNameAttribute(string name)
        {
            this.name = name;
        }

        public string Name
        {
            get
            {
                return name;
            }
        }
    }
}
